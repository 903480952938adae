#pragma warning disable 1591

namespace __Blazor.NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content.SqlServerProjectMoveWelcomeComponent
{
    #line hidden
    #nullable restore
    /// <summary>
    /// Infers T for the radio group of the move target and its two radio buttons from the bound
    /// value (the component's render tree stands in its .razor.cs, without markup).
    /// </summary>
    internal static class TypeInference
    {
        public static void CreateInputRadioGroup_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, T __arg0, int __seq1, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg1, int __seq2, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.RenderFragment __arg3)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputRadioGroup<T>>(seq);
            __builder.AddComponentParameter(__seq0, "Value", (object)__arg0);
            __builder.AddComponentParameter(__seq1, "ValueChanged", (object)__arg1);
            __builder.AddComponentParameter(__seq2, "ValueExpression", (object)__arg2);
            __builder.AddComponentParameter(__seq3, "ChildContent", (object)__arg3);
            __builder.CloseComponent();
        }

        public static void CreateInputRadio_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, object __arg0, int __seq1, object __arg1, int __seq2, object __arg2, int __seq3, T __arg3, int __seq4, object __arg4)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputRadio<T>>(seq);
            __builder.AddComponentParameter(__seq0, "id", __arg0);
            __builder.AddComponentParameter(__seq1, "class", __arg1);
            __builder.AddComponentParameter(__seq2, "type", __arg2);
            __builder.AddComponentParameter(__seq3, "Value", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "autocomplete", __arg4);
            __builder.CloseComponent();
        }

        public static void CreateInputRadio_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, object __arg0, int __seq1, object __arg1, int __seq2, object __arg2, int __seq3, T __arg3, int __seq4, object __arg4, int __seq5, object __arg5)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.InputRadio<T>>(seq);
            __builder.AddComponentParameter(__seq0, "id", __arg0);
            __builder.AddComponentParameter(__seq1, "class", __arg1);
            __builder.AddComponentParameter(__seq2, "type", __arg2);
            __builder.AddComponentParameter(__seq3, "Value", (object)__arg3);
            __builder.AddComponentParameter(__seq4, "disabled", __arg4);
            __builder.AddComponentParameter(__seq5, "autocomplete", __arg5);
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
