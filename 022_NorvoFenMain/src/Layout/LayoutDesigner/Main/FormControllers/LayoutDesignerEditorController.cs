using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

/// <summary>
///     #impl Helper class containing the logic and calls/ routing to the logic required by the LayoutDesignerMainForm.
///     Providing the data used by the editor and controlling the displaying of it.
/// </summary>
internal class LayoutDesignerEditorController
{
    private bool _hasVariants;
    private LayoutEditorInformation _information;

    public bool AllowRefresh { private get; set; } = true;

    /// <summary>
    ///     #implementation helper <br />
    ///     Stores the information, adjusts the editor display and calls the „Initialize()“ method
    ///     of the current editor.
    /// </summary>
    public void Initialize(LayoutEditorInformation information, bool force)
    {
        _information = information;
        CheckShowHideSimpleMode(InvokeMode.Synchronously);
        adjustEditorUI();

        // Initialization may report the editor as unmodified, unlike the re-initialization in
        // coreSwitchToEditor.
        getCurrentLayoutEditor()?.Initialize(_information, AllowMarkAsUnmodified.Yes, force);
    }

    /// <summary>
    ///     #implementation helper <br />
    ///     This method is used during the loading process. It is responsible for
    ///     reloading the data already loaded into the temporary editing context
    ///     used by the form into the current editor.
    /// </summary>
    public void NotifyLoaded(bool force = false)
    {
        // Reloads the editing context into the editor before it is told loading has finished.
        getCurrentLayoutEditor()?.Initialize(_information, AllowMarkAsUnmodified.Yes, force);
        getCurrentLayoutEditor()?.NotifyLoaded(force);

        CheckShowHideSimpleMode(default);
        adjustEditorUI();
    }

    /// <summary>
    ///     #implementation helper <br />
    ///     #impl This method is called when a new layout has been selected. It makes the layout data
    ///     available to the editor and marks the layout as unmodified.
    /// </summary>
    public void NotifyLayoutChanged()
    {
        // Marks the layout unmodified after the editor takes the new layout, so loading does not
        // count as an edit.
        _information?.GuiInfo?.FullEditor?.NotifyLayoutChanged(_information);
        _information?.ModificationController?.MarkAsUnmodified();

        CheckShowHideSimpleMode(default);
    }

    public void NotifyVariantChanged()
    {
        // FN-1 Check if window is already closing and so forbid triggering someting,
        // which would cause access to other services, which are already
        // disposed, but not set null, which would cause
        // an ugly exception handling. So we avoid it at the spot.
        if (checkIsClosing())
            _information?.GuiInfo?.FullEditor?.NotifyVariantChanged();
    }

    /// <summary>
    /// Despite its name, true means the form is not closing, or no IsClosing callback is set.
    /// </summary>
    private bool checkIsClosing()
    {
        return (_information?.IsClosing == null) || !_information.IsClosing();
    }


    /// <summary>
    /// Only acts when the working copy has variants; with none the editor is left as it is.
    /// </summary>
    public void CheckShowHideSimpleMode(InvokeMode asyncMode)
    {
        _hasVariants = getHasAnyVariants();

        if (_hasVariants)
        {
            coreSwitchToEditor();
            if (_information?.GuiInfo?.ConfigurationInformation?.HasInitialCategory == true)
            {
                // Switches a second time before the initial category is selected.
                coreSwitchToEditor();
                _information.GuiInfo.FullEditor?.SelectCategory(_information.GuiInfo.ConfigurationInformation.InitialCategory);
            }
        }
    }

    /// <summary>
    /// False when no working copy is loaded.
    /// </summary>
    private bool getHasAnyVariants()
    {
        if (_information?.EditingContext?.WorkingCopyOfLayout != null)
        {
            ScopedVariantReadController svc = new (new FolderScopeSearchContext(_information.WebProject?.Context?.GlobalFolderEnvironment, _information.WebProject?.Context?.CachingEnvironment,
                _information.WebProject?.Context?.PersistanceEnvironment, _information.WebProject));
            return svc.HasAnyVariants(_information.EditingContext.WorkingCopyOfLayout.Value);
        }

        return false;
    }

    /// <summary>
    ///     #implementation helper <br />
    ///     Might be called externally
    /// </summary>
    public void Refresh()
    {
        // A suppressed refresh is skipped once; the flag then resets so the next call refreshes.
        if (AllowRefresh) getCurrentLayoutEditor()?.Refresh();

        AllowRefresh = true;
    }

    private void coreSwitchToEditor()
    {
        // Re-Initialize the editor with the context, so it gets properly initialized.
        if (_information != null) getCurrentLayoutEditor()?.Initialize(_information, AllowMarkAsUnmodified.No, false);

        getCurrentLayoutEditor()?.NotifyAfterSwitchTo();
        adjustEditorUI();
    }

    private void adjustEditorUI()
    {
        // The cast throws if the editor is not a Control; when no editor is present, the UI step
        // does nothing.
        var c = (Control) _information?.GuiInfo?.FullEditor;
        FormHelper.InvokeOnUiThread(c, default, () =>
        {
            if (c != null)
            {
                c.Dock = DockStyle.Fill;
                c.Visible = true;
            }
        });
    }

    private ILayoutEditor getCurrentLayoutEditor()
    {
        return _information?.GuiInfo?.FullEditor;
    }

    public void PerformUpdateUI()
    {
        // Update the editing controller's internal data, so stuff is up-to-date if called after the loading has been done.
        CheckShowHideSimpleMode(InvokeMode.Synchronously);
    }
}
