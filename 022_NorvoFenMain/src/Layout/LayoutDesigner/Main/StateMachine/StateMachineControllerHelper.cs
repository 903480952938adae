/*
 * Runs the layout editor's user actions (adding a variant, editing a value, OK and Cancel) against
 * the shared LayoutEditorInformation, which Initialize must set before any handler runs. Every
 * handler except HandleAddedVariant acts only while the state machine is Waiting. It switches to
 * an action-specific state for the duration and sets Waiting back afterwards, so a re-entrant
 * guarded call returns immediately. Variant work is delegated to a fresh
 * StateMachineControllerHelperHelper per call. On OK, the user must confirm a layout switch that
 * would leave pages using a missing page template, and those pages then have their template
 * cleared.
 */
using System.Windows.Forms;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.LicensingV17;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.WebProjects;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBase.Configuration;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

internal sealed class StateMachineControllerHelper
{
    /// <summary>
    /// Set by Initialize; every handler dereferences it with !, so it must be set first.
    /// </summary>
    private LayoutEditorInformation? _information;

    /// <summary>
    /// Makes the working-copy variant editable, records it as a new variant with the given name and
    /// colour, and makes the recorded folder the new working copy. It then refills the list,
    /// selecting that copy and raising the selection event. Unlike the other handlers, it neither
    /// checks nor changes the state machine state.
    /// </summary>
    public void HandleAddedVariant(string? newName, Color? newColor)
    {
        new StateMachineControllerHelperHelper(_information!).EnsureEditableVariantCreatedAndWorkingCopy();

        DirectoryInfo variantSourceFolder =LayoutVariantController.RecordVariant(
        _information!.EditingContext.WorkingCopyOfLayout.Value!, _information.EditingContext.WorkingCopyOfVariant.Value!,
        newName, newColor, false, false, _information.EditingContext.AutomaticVariantTemporaryFolderPath);

        if (_information.EditingContext.WorkingCopyOfVariant.Value==null)
        {
            _information.EditingContext.WorkingCopyOfVariant.Value=new LayoutVariant(variantSourceFolder);
            // A recorded folder under the automatic-variant temporary path gives the new variant
            // Application scope.
            if (variantSourceFolder.StartsWith(_information.EditingContext.AutomaticVariantTemporaryFolderPath))
                _information.EditingContext.WorkingCopyOfVariant.Value.Scope=FolderScope.Application;
        }
        else
        {
            _information.EditingContext.WorkingCopyOfVariant.Value=new LayoutVariant(variantSourceFolder);
            if (variantSourceFolder.StartsWith(_information.EditingContext.AutomaticVariantTemporaryFolderPath))
                _information.EditingContext.WorkingCopyOfVariant.Value.Scope=FolderScope.Application;
        }

        _ = new StateMachineControllerHelperHelper(_information).FillVariantsList(SelectWhatVariant.WorkingCopyOfVariant, TriggerEvent.Yes);
    }

    /// <summary>
    /// Returns this so construction and initialisation can be chained.
    /// </summary>
    public StateMachineControllerHelper Initialize(LayoutEditorInformation information)
    {
        _information=information;
        return this;
    }

    /// <summary>
    /// Converts a non-editable working-copy variant into an automatic variant. Only when one was
    /// created is editor refresh disabled and the list refilled with that copy selected.
    /// </summary>
    public void HandleEnsureEditableVariantWorkingCopyAndSelected()
    {
        if (_information!.StateMachine.State!=State.Waiting)
            return;

        // Because of the guard this is always Waiting. The transient state set next makes any
        // re-entrant guarded handler return early until it is restored at the end.
        State previousState=_information.StateMachine.State;

        _information.StateMachine.State=State.EnsuringAutomaticVariantPresent;
        DidCreateAutomaticVariant didCreateAutomaticVariant=new StateMachineControllerHelperHelper(_information).EnsureEditableVariantCreatedAndWorkingCopy();
        if (didCreateAutomaticVariant==DidCreateAutomaticVariant.Yes)
        {
            _information.EditorController.AllowRefresh=false;
            _ = new StateMachineControllerHelperHelper(_information).FillVariantsList(SelectWhatVariant.WorkingCopyOfVariant, TriggerEvent.Yes);
        }

        _information.StateMachine.State=previousState;
    }

    /// <summary>
    /// Persists an edit from the simple or full editor. It requires a working-copy variant and
    /// converts it to an automatic variant if it is not editable. It then recalculates the layout
    /// formulas against it, stores it, and clears the modified flag.
    /// </summary>
    public void HandleModifiedSimpleOrFullEditorValue()
    {
        if (_information!.StateMachine.State!=State.Waiting)
            return;

        State previousState=_information.StateMachine.State;

        _information.StateMachine.State=State.ModifiedSimpleOrFullEditorValue;

        if (_information.EditingContext.WorkingCopyOfVariant.Value==null)
            throw new ZpMainException("Variante muss vorhanden sein.");

        DidCreateAutomaticVariant didCreateAutomaticVariant=new StateMachineControllerHelperHelper(_information).EnsureEditableVariantCreatedAndWorkingCopy();

        // The flag is set before the formula and store steps and cleared only after Store returns,
        // so a throw in between leaves it modified.
        _information.ModificationController.MarkAsModified(false);

        if (didCreateAutomaticVariant==DidCreateAutomaticVariant.Yes)
            _= new StateMachineControllerHelperHelper(_information).FillVariantsList(SelectWhatVariant.WorkingCopyOfVariant, TriggerEvent.Yes);

        // Formulas run before Store, so anything they write to the variant is part of what gets
        // stored.
        _information.EditingContext.WorkingCopyOfLayout.Value!.CalculateFormulas(_information.EditingContext.WorkingCopyOfVariant.Value);

        _information.EditingContext.WorkingCopyOfVariant.Value.Store();
        _information.ModificationController.MarkAsUnmodified();

        _information.StateMachine.State=previousState;
    }

    /// <summary>
    /// Returns true when the edit was committed, and false when the handler was busy or the user
    /// refused a layout change that breaks page templates. On continue it copies the working copies
    /// back and moves the webFontsHistory value from the usage storage into the original project's
    /// settings. It then clears page templates if needed.
    /// </summary>
    public bool HandleOKButtonClickInMainForm()
    {
        if (_information!.StateMachine.State!=State.Waiting)
            return false;

        State previousState=_information.StateMachine.State;

        _information.StateMachine.State=State.OKButtonClickInMainForm;

        PageTemplateChangResult result=checkHandleChangingPageTemplates();

        switch (result.Want)
        {
            // This path restores the previous state and returns.
            case WhatChanged.WantCancel: // Escape
                _information.StateMachine.State=previousState;
                return false;

            case WhatChanged.WantContinue:
                // CopyBack runs before checkApplyPageTemplateChanges, which reads the working-copy
                // layout and the original project's pages.
                _information.EditingContext.CopyBack();
                _information.WebProjectOriginal.SettingsDynamic!.PersistValue("webFontsHistory", _information.WebFontUsageStorage.RetrieveValue("webFontsHistory"));
                checkApplyPageTemplateChanges(result);
                _information.StateMachine.State=previousState;
                return true;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Hands cancellation to the editing context's CopyBackOnCancel, while the transient state
    /// blocks re-entrant handlers.
    /// </summary>
    public void HandleCancelButtonClickInMainForm()
    {
        if (_information!.StateMachine.State!=State.Waiting)
            return;

        State previousState=_information.StateMachine.State;

        _information.StateMachine.State=State.CancelButtonClickInMainForm;
        _information.EditingContext.CopyBackOnCancel();
        _information.StateMachine.State=previousState;
    }

    /// <summary>
    /// Outcome of the page template check: stop the OK action or go on with it.
    /// </summary>
    private enum WhatChanged
    {
        WantCancel,
        WantContinue,
    }

    /// <summary>
    /// Starts as WantContinue. Only when the core check reports a used template missing from the
    /// new layout does it flag NeedChangePageTemplates and ask the user, with Cancel as the default
    /// button.
    /// </summary>
    private PageTemplateChangResult checkHandleChangingPageTemplates()
    {
        PageTemplateChangResult result=new()
        {
            Want=WhatChanged.WantContinue,
        };

        bool done=coreCheckHandleChangingPageTemplates();

        if (done==false)
        {
            result.NeedChangePageTemplates=true;
            DialogResult layoutChangeMessageResult=
            MainHost.Instance.MessageBoxShow(
                new MyMessageBoxInformation
                {
                    Owner=MainHost.GetIntelligentActiveForm(),
                    Caption=RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons=MessageBoxButtons.OKCancel,
                    Icon=MessageBoxIcon.Question,
                    DefaultButton=MessageBoxDefaultButton.Button2,

                    Text="Wenn Sie jetzt das Layout wechseln, ändert sich die Darstellung einiger Seiten, weil "+
                    "diese eine spezielle Seitenvorlage verwenden, die im neuen Layout nicht existiert.\r\n\r\n"+
                    "Möchten Sie wirklich das Layout wechseln und auf den entsprechenden Seiten, die Seitenvorlage anpassen lassen?",
                }.SetButtonText(DialogResult.OK, "Ja, Layout wechseln")
                    .SetButtonText(DialogResult.Cancel, "Abbrechen"));

            // Any answer other than OK turns the result into WantCancel.
            if (layoutChangeMessageResult!=DialogResult.OK) // Abort
                result.Want=WhatChanged.WantCancel;
        }

        return result;
    }

    /// <summary>
    /// Returns false only when the layout really changes and some page template name used by the
    /// project's pages is absent from the new layout; every other exit returns true. Example: old
    /// templates {a.html, b.html}, new {a.html}, pages use b.html, so the result is false; if pages
    /// use only a.html, it is true.
    /// </summary>
    private bool coreCheckHandleChangingPageTemplates()
    {
        Layout? oldLayout=_information!.WebProjectOriginal.GetLayout(false);
        Layout? newLayout=_information.EditingContext.WorkingCopyOfLayout?.Value;

        string oldLayoutName=oldLayout?.Name??string.Empty;
        string newLayoutName=newLayout?.Name??string.Empty;

        // A missing old or new layout, or the same name ignoring case, counts as no change.
        if (oldLayout==null || newLayout==null || oldLayoutName.EqualsNoCase(newLayoutName))
            return true; // Layout hat sich nicht geändert, use ok die reguläre Logik

        PageTemplateInfo[] oldTemplateInfos=
        PageTemplateFileManager.GetPageTemplateInfos(_information.WebProject.Context, oldLayout);

        PageTemplateInfo[] newTemplateInfos=
        PageTemplateFileManager.GetPageTemplateInfos(_information.WebProject.Context, newLayout);

        // Lower-cased, sorted names joined with a separator let two template sets be compared as
        // one string regardless of their order.
        string namesOld=string.Join("~~::~~",
            oldTemplateInfos.OrderBy(t => t.FileName.ToLowerInvariant()).Select(t => t.FileName.ToLowerInvariant()));

        string namesNew=string.Join("~~::~~",
            newTemplateInfos.OrderBy(t => t.FileName.ToLowerInvariant()).Select(t => t.FileName.ToLowerInvariant()));

        if (namesOld.EqualsNoCase(namesNew))
            return true; // Namen der PageTemplates sind die selben

        // Null or empty means no page names a template, so nothing can break.
        string[] usedPageTemplateNames=_information.WebProjectOriginal.PageManager.GetDistinctEnteredPageTemplateNames();
        if (usedPageTemplateNames is null || usedPageTemplateNames.Length<=0)
            return true; // Es werden keine page templates verwendet

        foreach (string usedPageTemplateName in usedPageTemplateNames)
        {
            // The name match ignores case, and the first missing name ends the check.
            if (newTemplateInfos.None(t => t.FileName.EqualsNoCase(usedPageTemplateName)))
                return false; // mindestens eine Page Template wird im neuen Layout nicht existieren
        }

        return true;
    }

    /// <summary>
    /// Acts only when the user confirmed a breaking change. The UI command routing and developer
    /// mode pausers wrap the work and are disposed when their using blocks exit, even on exception.
    /// </summary>
    private void checkApplyPageTemplateChanges(PageTemplateChangResult result)
    {
        if (result.NeedChangePageTemplates)
        {
            using (new UICommandRoutingIdlePauser())
            {
                using (new DeveloperModePauser())
                {
                    coreCheckApplyPageTemplateChanges(result);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears and stores the template of every page whose non-default template is not found among
    /// the new layout's templates; other pages keep theirs.
    /// </summary>
    private void coreCheckApplyPageTemplateChanges(PageTemplateChangResult result)
    {
        Layout? newLayout=_information!.EditingContext.WorkingCopyOfLayout?.Value;

        PageTemplateInfo[] templateInfos=
        PageTemplateFileManager.GetPageTemplateInfos(_information.WebProject.Context, newLayout);

        IEnumerable<WebPage> pagesWithNonDefaultPageTemplate=
        _information.WebProjectOriginal.PageManager.GetAllPagesWithNonDefaultPageTemplate();

        foreach (WebPage page in pagesWithNonDefaultPageTemplate)
        {
            string templateName=page.TemplateFile!;

            if (templateInfos.None(t => t.FileName.EqualsNoCase(templateName)))
            {
                string oldTemplateName=page.TemplateFile!;
                // The template is set to null before logging, so the log line prints an empty
                // target name.
                page.TemplateFile=null;
                page.Store();
                LogAndTraceHelper.LogInfo($"Changes page template of page „{page.TitleOrName}“ ({page.ID}) from „{oldTemplateName}“ to „{page.TemplateFile}“.");
            }
        }
    }

    /// <summary>
    /// Carries the user's choice, and whether page templates must be cleared, from the check step
    /// to the apply step.
    /// </summary>
    private sealed class PageTemplateChangResult
    {
        public WhatChanged Want { get; set; }
        public bool NeedChangePageTemplates { get; set; }
    }
}
