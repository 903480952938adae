/*
 * Adds a DevExpress checkbox component to a Blazor render tree through a generic helper, so the
 * checkbox's value type T comes from the bound value, its change callback and its expression
 * rather than being written out.
 */
namespace __Blazor.NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing.AttributeEditSimpleComponent
{
    #pragma warning disable 1591

    internal static class TypeInference
    {
        public static void CreateDxCheckBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, global::System.Int32 seq, global::System.Int32 __seq0, global::DevExpress.Blazor.CheckType __arg0, global::System.Int32 __seq1, T __arg1, global::System.Int32 __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, global::System.Int32 __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3, global::System.Int32 __seq4, Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
            // Every parameter has to be added after OpenComponent and before CloseComponent, each
            // with its own sequence number from the caller, so renders can match frames.
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CheckType", __arg0);
            __builder.AddComponentParameter(__seq1, "Checked", __arg1);
            __builder.AddComponentParameter(__seq2, "CheckedChanged", __arg2);
            __builder.AddComponentParameter(__seq3, "CheckedExpression", __arg3);
            __builder.AddComponentParameter(__seq4, "ChildContent", __arg4);
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
