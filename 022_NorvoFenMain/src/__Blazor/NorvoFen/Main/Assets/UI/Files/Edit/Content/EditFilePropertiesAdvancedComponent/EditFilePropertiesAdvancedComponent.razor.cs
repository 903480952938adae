/*
 * Places one DevExpress DxCheckBox<T> into a Blazor render tree in a single call. T is taken from
 * the checked value, the change callback and the binding expression, so the caller never has to
 * name it. The caller supplies every sequence number, and each parameter gets its own.
 */
#pragma warning disable 1591

namespace __Blazor.NorvoFen.Main.Assets.UI.Files.Edit.Content.EditFilePropertiesAdvancedComponent
{
    #line hidden
    #nullable restore
    internal static class TypeInference
    {
        public static void CreateDxCheckBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::DevExpress.Blazor.CheckType __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CheckType", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "Checked", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedChanged", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "CheckedExpression", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "ChildContent", (object)__arg4);
            // Ends the checkbox opened at seq, so all five parameters added above belong to it and
            // the tree is balanced for the next call.
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
