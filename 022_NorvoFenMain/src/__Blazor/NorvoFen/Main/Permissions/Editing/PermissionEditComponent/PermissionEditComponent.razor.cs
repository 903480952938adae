#pragma warning disable 1591

namespace __Blazor.NorvoFen.Main.Permissions.Editing.PermissionEditComponent
{
    #line hidden
    #nullable restore
    /// <summary>
    /// Infers the type arguments of the entail checkbox, the user group combo box and the
    /// permissions list box of the permission dialog from their bound values (the component's
    /// render code is written by hand, so the Razor SDK writes no such class for it).
    /// </summary>
    internal static class TypeInference
    {
        public static void CreateDxCheckBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "ReadOnly", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "Checked", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedChanged", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "CheckedExpression", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "ChildContent", (object)__arg4);
            __builder.CloseComponent();
        }

        public static void CreateDxComboBox_1<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TData> __arg0, int __seq1, string __arg1, int __seq2, string __arg2, int __seq3, bool __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, TValue __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg7, int __seq8, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg8)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxComboBox<TData, TValue>>(seq);
            __builder.AddComponentParameter(__seq0, "Data", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "TextFieldName", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "ValueFieldName", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "ReadOnly", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "NullText", (object)__arg4);
            __builder.AddComponentParameter(__seq5, "CssClass", (object)__arg5);
            __builder.AddComponentParameter(__seq6, "Value", (object)__arg6);
            __builder.AddComponentParameter(__seq7, "ValueChanged", (object)__arg7);
            __builder.AddComponentParameter(__seq8, "ValueExpression", (object)__arg8);
            __builder.CloseComponent();
        }

        public static void CreateDxListBox_2<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TData> __arg0, int __seq1, string __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, global::DevExpress.Blazor.ListBoxSelectionMode __arg4, int __seq5, bool __arg5, int __seq6, global::System.Collections.Generic.IEnumerable<TValue> __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Collections.Generic.IEnumerable<TValue>> __arg7, int __seq8, global::System.Linq.Expressions.Expression<global::System.Func<global::System.Collections.Generic.IEnumerable<TValue>>> __arg8, int __seq9, global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.ListBoxEmptyDataAreaTemplateContext> __arg9)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxListBox<TData, TValue>>(seq);
            __builder.AddComponentParameter(__seq0, "Data", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "TextFieldName", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "ValueFieldName", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "CssClass", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "SelectionMode", (object)__arg4);
            __builder.AddComponentParameter(__seq5, "ShowCheckboxes", (object)__arg5);
            __builder.AddComponentParameter(__seq6, "Values", (object)__arg6);
            __builder.AddComponentParameter(__seq7, "ValuesChanged", (object)__arg7);
            __builder.AddComponentParameter(__seq8, "ValuesExpression", (object)__arg8);
            __builder.AddComponentParameter(__seq9, "EmptyDataAreaTemplate", (object)__arg9);
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
