/*
 * Performs the layout editor's variant operations on the LayoutEditorInformation passed to its
 * primary constructor. StateMachineControllerHelper creates a new instance for each call.
 * FillVariantsList reads the working layout's variants except Application-scoped ones, adds the
 * automatic temporary variants, shows them and selects one.
 * EnsureEditableVariantCreatedAndWorkingCopy either stores an editable variant as it is, or
 * records an automatic copy in the temporary folder and reloads the working copy from it.
 */
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

internal sealed class StateMachineControllerHelperHelper(LayoutEditorInformation information)
{
    /// <summary>
    /// Sammelt alle existierenden Varianten und lädt sie in das VariantSelectControl.
    /// </summary>
    /// <param name="selectWhat">Was soll nach dem Laden selektiert werden?</param>
    /// <param name="selectionTriggersEvent">Soll ein Selektieren das SelectedIndexChanged-Event auslösen?</param>
    /// <returns>Liefert zurück, ob und was selektiert wurde.</returns>
    public DidSelectVariantResult FillVariantsList(SelectWhatVariant selectWhat, TriggerEvent selectionTriggersEvent)
    {
        #region Alte Bestehende ExpandCollapse

        // The control's visibility is saved here and restored in catch if the branches below
        // throw.
        bool oldVariantExpandVisible=information.GuiInfo.VariantSelectControl.Visible;

        #endregion

        try
        {
            // We can pass workingCopyOfLayout null here, because we scan the entire website there
            Layout? workingCopyOfLayout=information.EditingContext.WorkingCopyOfLayout?.Value;
            // Application-scoped variants from the scan are excluded, and the next step adds the
            // automatic temporary variants from the temporary folder instead.
            List<LayoutVariant> variants=new ScopedVariantReadController(
            new FolderScopeSearchContext(information.WebProject.Context.GlobalFolderEnvironment,
            information.WebProject.Context.CachingEnvironment,
            information.WebProject.Context.PersistanceEnvironment,
            information.WebProject)).ReadAllVariants(workingCopyOfLayout).
                Where(v => v.Scope!=FolderScope.Application).ToList();

            variants=new AutomaticTemporaryVariantController(information.EditingContext.AutomaticVariantTemporaryFolderPath).
                CheckAddTemporaryVariants(variants, information.EditingContext.WorkingCopyOfLayout?.Value).ToList();

            // With an empty list the control is hidden and No is returned without any selection.
            if (variants.Count > 0)
            {
                // The list and the old-layouts link are shown only while the expand/collapse link
                // is not collapsed.
                bool isExpandedAndVisible=information.GuiInfo.ExpandCollapseHyperLink.IsCollapsed==false;
                information.GuiInfo.VariantSelectControl.Visible=isExpandedAndVisible;
                information.GuiInfo.ShowHideOldLayoutsHyperLink.Visible=isExpandedAndVisible;

                // Adding is wrapped in an EventPauser with no condition, whereas the selection
                // step below passes selectionTriggersEvent==No as its condition.
                using (new EventPauser(information.GuiInfo.VariantSelectControl))
                {
                    // Each entry keeps its variant as both Tag and Variant; a variant without a
                    // GuiColor gets Transparent.
                    information.GuiInfo.VariantSelectControl.AddVariants(variants.Select(
                        variant => new VariantInfo(variant)
                        {
                            Color=variant?.GuiColor??Color.Transparent,
                            Tag=variant,
                            Variant=variant,
                        }).Cast<BaseVariantInfo>().ToArray());
                }

                using (new EventPauser(information.GuiInfo.VariantSelectControl, selectionTriggersEvent==TriggerEvent.No))
                {
                    switch (selectWhat)
                    {
                        case SelectWhatVariant.First:
                            // Index 0 exists here because the list is non-empty.
                            information.GuiInfo.VariantSelectControl.SetActiveVariant(0);
                            return DidSelectVariantResult.Yes;

                        case SelectWhatVariant.WorkingCopyOfVariant:
                            // Without a working copy, or without an entry whose folder name
                            // matches it ignoring case, the method returns No without calling
                            // SetActiveVariant.
                            if (information.EditingContext.WorkingCopyOfVariant?.Value==null)
                                return DidSelectVariantResult.No;

                            int index=information.GuiInfo.VariantSelectControl.FindVariant(
                            (BaseVariantInfo variant) =>
                            {
                                string variantFolderName=((VariantInfo)variant).Variant!.FolderNameIntelligent;
                                string workingFolderName=information.EditingContext.WorkingCopyOfVariant.Value.FolderNameIntelligent;

                                return variantFolderName.EqualsNoCase(workingFolderName);
                            });

                            if (index<0)
                                return DidSelectVariantResult.No;
                            information.GuiInfo.VariantSelectControl.SetActiveVariant(index);
                            return DidSelectVariantResult.Yes;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            information.GuiInfo.VariantSelectControl.Visible=false;
            return DidSelectVariantResult.No;
        }
        catch
        {
            information.GuiInfo.VariantSelectControl.Visible=oldVariantExpandVisible;
            throw;
        }
    }

    /// <summary>
    /// Public entry to the private check; returns Yes when an automatic variant was created.
    /// </summary>
    internal DidCreateAutomaticVariant EnsureEditableVariantCreatedAndWorkingCopy()
    {
        DidCreateAutomaticVariant didCreateAutomaticVariant=ensureThatWorkingCopyOfVariantIsAnEditableVariant();
        return didCreateAutomaticVariant;
    }

    /// <summary>
    /// An editable working copy is stored as it is and the modified flag is cleared. Otherwise an
    /// automatic variant name is computed and the variant is recorded into the temporary folder.
    /// The working copy is then reloaded from that folder, given Application scope, and given the
    /// name as its alternative folder name.
    /// </summary>
    private DidCreateAutomaticVariant ensureThatWorkingCopyOfVariantIsAnEditableVariant()
    {
        if (information.EditingContext.WorkingCopyOfVariant.Value!.CanNormalUserEdit(information.EditingContext.WorkingCopyOfLayout.Value!))
        {
            information.EditingContext.WorkingCopyOfVariant.Value.Store();
            information.ModificationController?.MarkAsUnmodified();
            return DidCreateAutomaticVariant.No;
        }

        // The name is computed before recording, from the same layout, variant and temporary path.
        string variantName=LayoutVariantController.GetAutomaticVariantName(
        information.EditingContext.WorkingCopyOfLayout.Value!,
        information.EditingContext.WorkingCopyOfVariant.Value,
        information.EditingContext.AutomaticVariantTemporaryFolderPath);

        DirectoryInfo variantSourceFolder=LayoutVariantController.RecordAutomaticVariant(
        information.EditingContext.WorkingCopyOfLayout.Value!,
        information.EditingContext.WorkingCopyOfVariant.Value,
        information.EditingContext.AutomaticVariantTemporaryFolderPath);

        information.EditingContext.WorkingCopyOfVariant.Value.Load(variantSourceFolder);
        information.EditingContext.WorkingCopyOfVariant.Value.Scope=FolderScope.Application;
        information.EditingContext.WorkingCopyOfVariant.Value.AlternativeFolderName=variantName;

        information.ModificationController.MarkAsUnmodified();
        return DidCreateAutomaticVariant.Yes;
    }
}
