/*
 * Holds six helpers, each of which puts one DevExpress editor into a Blazor render tree: four
 * build a DxCheckBox<T> and two build a DxSpinEdit<T>. In each, T is inferred from the value,
 * callback and expression arguments. Each helper opens the component at the caller's seq, adds its
 * parameters under caller-chosen sequence numbers, and closes it, so every call leaves the tree
 * balanced. Helpers 0 and 5 set CheckType and helpers 1 and 3 do not. Helpers 2 and 4 have
 * identical bodies.
 */
#pragma warning disable 1591

namespace __Blazor.NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings.AskExtendedImportSettingsComponent
{
    #line hidden
    #nullable restore
    internal static class TypeInference
    {
        /// <summary>
        /// Sets CheckType from __arg0 before the bound value, so the caller chooses this checkbox's
        /// check style. CreateDxCheckBox_5 repeats the same steps.
        /// </summary>
        public static void CreateDxCheckBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::DevExpress.Blazor.CheckType __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
            // seq positions the component frame, and __seq0 onward give each parameter its own
            // position. The caller chooses all of them.
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CheckType", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "Checked", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedChanged", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "CheckedExpression", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "ChildContent", (object)__arg4);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Builds a DxCheckBox&lt;T&gt; like CreateDxCheckBox_0 but without a CheckType parameter,
        /// so the slots shift down by one and __seq0 and __arg0 now carry Checked.
        /// </summary>
        public static void CreateDxCheckBox_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, T __arg0, int __seq1, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg1, int __seq2, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.RenderFragment __arg3)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            // Checked, CheckedChanged and CheckedExpression all share T. The value, the callback
            // that receives a new value and the expression naming the bound member must therefore
            // agree on one type.
            __builder.AddComponentParameter(__seq0, "Checked", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "CheckedChanged", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedExpression", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "ChildContent", (object)__arg3);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Builds a DxSpinEdit&lt;T&gt;, where T comes from the bounds, the value, the callback and
        /// the expression together. The two strings and the bool are not generic.
        /// </summary>
        public static void CreateDxSpinEdit_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1, int __seq2, bool __arg2, int __seq3, T __arg3, int __seq4, T __arg4, int __seq5, T __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg7)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxSpinEdit<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CssClass", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "DisplayFormat", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "Enabled", (object)__arg2);
            // MinValue, MaxValue and Value are all typed T, so the bounds have the same numeric
            // type as the edited value.
            __builder.AddComponentParameter(__seq3, "MinValue", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "MaxValue", (object)__arg4);
            __builder.AddComponentParameter(__seq5, "Value", (object)__arg5);
            // ValueChanged and ValueExpression follow Value so the editor can hand a new T back to
            // the caller and name the member it is bound to.
            __builder.AddComponentParameter(__seq6, "ValueChanged", (object)__arg6);
            __builder.AddComponentParameter(__seq7, "ValueExpression", (object)__arg7);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Same body as CreateDxCheckBox_1: Checked, CheckedChanged, CheckedExpression and
        /// ChildContent, with no CheckType.
        /// </summary>
        public static void CreateDxCheckBox_3<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, T __arg0, int __seq1, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg1, int __seq2, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.RenderFragment __arg3)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "Checked", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "CheckedChanged", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedExpression", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "ChildContent", (object)__arg3);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Same body as CreateDxSpinEdit_2. Each caller passes its own CSS class, display format,
        /// enabled flag, bounds and value.
        /// </summary>
        public static void CreateDxSpinEdit_4<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, string __arg1, int __seq2, bool __arg2, int __seq3, T __arg3, int __seq4, T __arg4, int __seq5, T __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg7)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxSpinEdit<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CssClass", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "DisplayFormat", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "Enabled", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "MinValue", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "MaxValue", (object)__arg4);
            __builder.AddComponentParameter(__seq5, "Value", (object)__arg5);
            __builder.AddComponentParameter(__seq6, "ValueChanged", (object)__arg6);
            __builder.AddComponentParameter(__seq7, "ValueExpression", (object)__arg7);
            __builder.CloseComponent();
        }
        /// <summary>
        /// Same body as CreateDxCheckBox_0, including the caller-chosen CheckType as the first
        /// parameter.
        /// </summary>
        public static void CreateDxCheckBox_5<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::DevExpress.Blazor.CheckType __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3, int __seq4, global::Microsoft.AspNetCore.Components.RenderFragment __arg4)
        {
            __builder.OpenComponent<global::DevExpress.Blazor.DxCheckBox<T>>(seq);
            __builder.AddComponentParameter(__seq0, "CheckType", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "Checked", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "CheckedChanged", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "CheckedExpression", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "ChildContent", (object)__arg4);
            // Ends this DxCheckBox frame, so the next helper call starts from a balanced tree.
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
