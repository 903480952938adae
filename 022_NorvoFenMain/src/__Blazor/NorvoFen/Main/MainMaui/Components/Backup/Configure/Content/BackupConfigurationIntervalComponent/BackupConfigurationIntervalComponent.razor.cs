/*
 * Adds a DevExpress spin editor to a Blazor render tree through a generic helper whose type
 * argument T comes from the minimum, maximum and current values together with the change callback
 * and the expression.
 */
namespace __Blazor.NorvoFen.Main.MainMaui.Components.Backup.Configure.Content.BackupConfigurationIntervalComponent
{
    #pragma warning disable 1591

    internal static class TypeInference
    {
        public static void CreateDxSpinEdit_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, global::System.Int32 seq, global::System.Int32 __seq0, global::System.String __arg0, global::System.Int32 __seq1, global::System.String __arg1, global::System.Int32 __seq2, T __arg2, global::System.Int32 __seq3, T __arg3, global::System.Int32 __seq4, T __arg4, global::System.Int32 __seq5, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg5, global::System.Int32 __seq6, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg6)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxSpinEdit<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CssClass", __arg0);
            __builder.AddComponentParameter(__seq1, "DisplayFormat", __arg1);
            // The limits, the bound value and the callback all share T, so the limits are given in
            // the bound value's own type. All seven parameters sit between the open and close
            // calls, each under a caller-given sequence number.
            __builder.AddComponentParameter(__seq2, "MinValue", __arg2);
            __builder.AddComponentParameter(__seq3, "MaxValue", __arg3);
            __builder.AddComponentParameter(__seq4, "Value", __arg4);
            __builder.AddComponentParameter(__seq5, "ValueChanged", __arg5);
            __builder.AddComponentParameter(__seq6, "ValueExpression", __arg6);
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
