/*
 * Static helpers let UI type editors reach layout designer state through the
 * ITypeDescriptorContext of a property edit. Each one casts context.Instance to
 * BaseLayoutConfigurationDesignerGridProvider and reads one member. A null context or null
 * instance yields null, while an instance of another type throws InvalidCastException. Every
 * helper logs any exception and rethrows it unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
#nullable enable
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public abstract class UITypeEditorBase : UITypeEditor
{

    /// <summary>
    /// The 'Editor' entry of Data is converted with as, so a value of another type gives null
    /// rather than an error.
    /// </summary>
    protected static IAnotherLayoutEditor? GetFullEditor(ITypeDescriptorContext? context)
    {
        try
        {
            return (((BaseLayoutConfigurationDesignerGridProvider?)context?.Instance)?.Data["Editor"]) as IAnotherLayoutEditor;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error in '{nameof(UITypeEditorBase)}.{nameof(GetFullEditor)}'.");
            throw;
        }
    }

    internal static RuntimeBusinessLogic.Layouts.Core.Layout? GetLayout(ITypeDescriptorContext? context)
    {
        try
        {
            return ((BaseLayoutConfigurationDesignerGridProvider?)context?.Instance)?.Layout;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error in '{nameof(UITypeEditorBase)}.{nameof(GetLayout)}'.");
            throw;
        }
    }

    /// <summary>
    /// Delegates to GetFullEditor, so an exception raised there is logged twice, once in each
    /// method, before it reaches the caller.
    /// </summary>
    internal static ISimpleEditControlOwner? GetOwner(ITypeDescriptorContext? context)
    {
        try
        {
            return GetFullEditor(context) as ISimpleEditControlOwner;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error in '{nameof(UITypeEditorBase)}.{nameof(GetOwner)}'.");
            throw;
        }
    }

    internal static Ref<LayoutVariant>? GetVariant(ITypeDescriptorContext? context)
    {
        try
        {
            return ((BaseLayoutConfigurationDesignerGridProvider?)context?.Instance)?.Variant;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error in '{nameof(UITypeEditorBase)}.{nameof(GetVariant)}'.");
            throw;
        }
    }

}
