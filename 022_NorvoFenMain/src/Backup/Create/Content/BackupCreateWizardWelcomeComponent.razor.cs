/*
 * A Blazor component for the opening page of the backup wizard: it shows four switches bound to a
 * shared wizard model and a button that resets the model to recommended defaults. On the first
 * parameter set with a model, it loads the four values once from the project's per-user settings,
 * or from its dynamic settings, and starts a background task that adds the media folder size to
 * the media label. Every real change to a switch asks the parent to refresh through NeedUpdateUi.
 * Dispose stops the size calculation if it is still running and saves the four values back under
 * the same keys, at most once.
 */
#nullable enable
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup.Create.Content.Shared;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools;

namespace NorvoFen.Main.Backup.Create.Content;

public sealed class BackupCreateWizardWelcomeComponent : RalvenorComponentBase, IDisposable
{
    /// <summary>
    /// Injected by the Blazor DI container; not read anywhere in this class.
    /// </summary>
    [Inject]
    private MainFormContext Context { get; set; } = default!;
    [Parameter] public BackupCreateWizardComponentModel? Model { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }
    /// <summary>
    /// Cancelled in Dispose only while the size calculation has not finished, so a page closed
    /// early does not keep walking the media folder.
    /// </summary>
    private CancellationTokenSource _wantCancelCalculation = new CancellationTokenSource();
    /// <summary>
    /// Starts empty and gets " (N MB)" appended once by calculateMediaSize, so the label shows no
    /// size until the calculation is done.
    /// </summary>
    private string mediaSize = string.Empty;

    /// <summary>
    /// Ensures the size calculation is started only once per component instance, even though
    /// checkFillModel can run on every parameter set.
    /// </summary>
    private bool _everRunBw = false;
    /// <summary>
    /// Set at the end of calculateMediaSize; after that, Dispose does not cancel the token.
    /// </summary>
    private bool _finishedBw = false;
    /// <summary>
    /// Makes PersistSettingsSafely one-shot, whether it is called from outside or from Dispose.
    /// </summary>
    private bool _didPersistSettings = false;
    private bool _modelFilled = false;
    /// <summary>
    /// Reentry guard for updateUi, so a parent reacting to NeedUpdateUi cannot start a nested
    /// notification.
    /// </summary>
    private bool _insideUpdateUi = false;

    // Camelcase-wrappers for the properties of the shared model.
    private bool wrappedModelBackupIncludeMedia
    {
        // Reads as false while no model is bound, so the checkbox can render before the parent
        // supplies one.
        get => Model?.BackupIncludeMedia ?? false;
        set
        {
            // Writes and notifies only on a real change, so a re-render that passes the same value
            // back does not call the parent again.
            if (Model != null && Model.BackupIncludeMedia != value)
            {
                Model.BackupIncludeMedia = value;
                updateUi();
            }
        }
    }

    private bool wrappedModelBackupDownloadOnlineData
    {
        get => Model?.BackupDownloadOnlineData ?? false;
        set
        {
            if (Model != null && Model.BackupDownloadOnlineData != value)
            {
                Model.BackupDownloadOnlineData = value;
                updateUi();
            }
        }
    }

    private bool wrappedModelBackupIncludeTemplates
    {
        get => Model?.BackupIncludeTemplates ?? false;
        set
        {
            if (Model != null && Model.BackupIncludeTemplates != value)
            {
                Model.BackupIncludeTemplates = value;
                updateUi();
            }
        }
    }

    private bool wrappedModelBackupIncludeCurrentLayout
    {
        get => Model?.BackupIncludeCurrentLayout ?? false;
        set
        {
            if (Model != null && Model.BackupIncludeCurrentLayout != value)
            {
                Model.BackupIncludeCurrentLayout = value;
                updateUi();
            }
        }
    }

    // updateUi only calls the NeedUpdateUi callback, and ONLY when NOT already doing it
    private void updateUi()
    {
        // Does nothing when the parent bound no NeedUpdateUi handler.
        if (_insideUpdateUi || !NeedUpdateUi.HasDelegate) return;
        _insideUpdateUi = true;
        // The returned task is not awaited, so the guard covers only the synchronous start of the
        // callback; the finally block clears the flag even if that start throws.
        try { _ = NeedUpdateUi.InvokeAsync(); } finally { _insideUpdateUi = false; }
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Runs on every parameter update, but checkFillModel fills the model only once.
        checkFillModel();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // After the first render, tells the parent once so it can reflect the values
            // checkFillModel loaded.
            updateUi();
        }
    }

    private void checkFillModel()
    {
        if (Model == null)
        {
            return;
        }

        // Later parameter sets must not overwrite choices the user has already made in the model.
        if (_modelFilled)
        {
            return;
        }

        // Set before loading, so if a settings read throws, the load is not tried again on later
        // parameter sets.
        _modelFilled = true;

        WebProject webProject = MainHost.Instance.Project;
        // Uses the current user's settings when they exist and falls back to the project's dynamic
        // settings; persistSettings picks the store the same way, so loads and saves meet.
        IPersistentPairStorage settingsStorage
            = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser ?? MainHost.Instance.Project.SettingsDynamic;
        ProjectBackupSettings projectBackupSettings = new ProjectBackupSettings(webProject, (IBackupEnvironment)MainHost.Instance);
        // Each key is read with the matching scheduled-backup setting passed along; the keys must
        // stay equal to those written in persistSettings.
        Model.BackupIncludeMedia
            = ConvertHelper.ToBoolean(settingsStorage.RestoreValue("BackupIncludeMediaControl.Checked",
                projectBackupSettings.ScheduledBackupIncludeMedia));
        Model.BackupDownloadOnlineData
            = ConvertHelper.ToBoolean(settingsStorage.RestoreValue("BackupDownloadOnlineDataControl.Checked",
                projectBackupSettings.ScheduledBackupDownloadOnlineData));
        Model.BackupIncludeTemplates
            = ConvertHelper.ToBoolean(settingsStorage.RestoreValue("BackupIncludeTemplatesControl.Checked",
                projectBackupSettings.ScheduledBackupIncludeTemplates));
        Model.BackupIncludeCurrentLayout
            = ConvertHelper.ToBoolean(settingsStorage.RestoreValue("backupCurrentLayoutCheckBox.Checked",
                projectBackupSettings.BackupCurrentLayoutFolder));
        
        if (!_everRunBw)
        {
            _everRunBw = true;
            // Runs on the thread pool without being awaited, so the wizard page is not blocked
            // while the folder is measured.
            _ = Task.Run(() => calculateMediaSize(_wantCancelCalculation.Token));
        }
    }

    private async Task calculateMediaSize(CancellationToken cancellationToken)
    {
        long mediaFolderSize = FolderSizeCalculator.CalculateSizeOfFolder(MainHost.Instance.Project.SettingsGeneral.MediaFolder?.FullName, cancellationToken);
        // Bytes to whole megabytes, truncated: 5,767,168 bytes is 5.5 MB and shows as 5.
        int mediaFolderSizeMb = (int)(mediaFolderSize / 1024d / 1024d);
        // A tiny or empty folder would truncate to 0, for example 524,288 bytes is 0.5 MB, so the
        // label shows at least 1 MB.
        if (mediaFolderSizeMb <= 0)
        {
            mediaFolderSizeMb = 1;
        }

        mediaSize += " (" + mediaFolderSizeMb + " MB)";

        _finishedBw = true;
        // The calculation runs off the renderer's thread, so StateHasChanged must be dispatched
        // through InvokeAsync to redraw the label.
        await InvokeAsync(StateHasChanged);
    }

    public void PersistSettingsSafely()
    {
        if (_didPersistSettings)
        {
            return;
        }

        // Set before trying, so a failed save is logged once and not repeated on a later call.
        _didPersistSettings = true;
        try
        {
            persistSettings();
        }
        catch (Exception exp)
        {
            // Exceptions are logged as a warning and swallowed, so Dispose never throws because of
            // a settings store.
            LogAndTraceHelper.LogWarn(exp, "Failed to persist BackupCreateWizard settings (Welcome).");
        }
    }

    public void Dispose()
    {
        if (!_finishedBw)
        {
            // Cancellation is cooperative; the token reaches FolderSizeCalculator through
            // calculateMediaSize.
            _wantCancelCalculation.Cancel();
        }        
        // Saving on disposal keeps the user's choices even if the wizard closes without an
        // explicit call.
        PersistSettingsSafely();
    }

    private void persistSettings()
    {

        if (Model == null)
        {
            return;
        }

        // Same store selection as in checkFillModel.
        IPersistentPairStorage settingsStorage
            = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser ?? MainHost.Instance.Project.SettingsDynamic;
        settingsStorage.SaveValue("BackupIncludeMediaControl.Checked", Model.BackupIncludeMedia);
        settingsStorage.SaveValue("BackupDownloadOnlineDataControl.Checked", Model.BackupDownloadOnlineData);
        settingsStorage.SaveValue("BackupIncludeTemplatesControl.Checked", Model.BackupIncludeTemplates);
        settingsStorage.SaveValue("backupCurrentLayoutCheckBox.Checked", Model.BackupIncludeCurrentLayout);
        // The four values are written first and then flushed together.
        settingsStorage.Flush();
    }

    private void UseRecommendedSettings()
    {
        // With no model, nothing changes, but the success toast is still shown.
        doSetModelToDefaults(Model);
        updateUi();
        Toast.ShowSuccess("Empfohlene Einstellungen wurden erfolgreich gesetzt");
    }

    private void doSetModelToDefaults(BackupCreateWizardComponentModel? model)
    {
        if (model != null)
        {
            WebProject webProject = MainHost.Instance.Project;
            WebPublishingServer webPublishingServer = webProject.SettingsPublishing.PublishingServer;
            // Storing on the web server is offered unless a publishing server is set up with the
            // local filesystem protocol; with no publishing server at all it is allowed.
            bool isStoreOnMyWebserverPossible = !(webPublishingServer != null && webPublishingServer.WebPublishingProtocol == WebPublishingProtocolType.LocalFilesystem);
            model.StoreInNormalLocation = true;
            // Becomes null when the global backup folder is not set.
            model.NormalLocationFolderPath = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;
            // Clears every cloud target, so the defaults use only the normal location and, where
            // possible, the web server.
            model.CloudLocations.ForEach(cl => cl.IsSelected = false);
            model.StoreOnMyWebserver = isStoreOnMyWebserverPossible;
            model.BackupDownloadOnlineData = true;
            model.BackupIncludeMedia = true;
            model.BackupIncludeTemplates = true;
            model.BackupIncludeCurrentLayout = true;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The numbers are fixed sequence numbers that the renderer uses to diff frames; they must
        // stay unique and in order when markup is added or moved.
        builder.AddMarkupContent(0, "<div class=\"pb-3\"><h3>Website sichern</h3></div>\r\n\r\n");
        // The website-data switch is static markup, always checked and disabled, so website data
        // cannot be deselected.
        builder.AddMarkupContent(1, "<div class=\"pb-2\"><div class=\"form-check form-switch\"><label class=\"form-check-label\" for=\"BackupWebsiteData\"><input class=\"form-check-input\" type=\"checkbox\" id=\"BackupWebsiteData\" checked disabled>\r\n\t\t    Website-Daten sichern\r\n\t    </label></div></div>\r\n\r\n");

        // Pictures and files.
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pb-2");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-check form-switch");
        builder.OpenElement(6, "label");
        builder.AddAttribute(7, "class", "form-check-label");
        builder.AddAttribute(8, "for", "wrappedModelBackupIncludeMedia");
        // Value, ValueChanged and ValueExpression together form the manual version of two-way
        // binding; ValueChanged goes through the wrapper property so that each change also calls
        // updateUi.
        builder.OpenComponent<InputCheckbox>(9);
        builder.AddComponentParameter(10, "class", "form-check-input");
        builder.AddComponentParameter(11, "type", "checkbox");
        builder.AddComponentParameter(12, "role", "switch");
        builder.AddComponentParameter(13, "id", "wrappedModelBackupIncludeMedia");
        builder.AddComponentParameter(14, "Value", wrappedModelBackupIncludeMedia);
        builder.AddComponentParameter(15, "ValueChanged",
            EventCallback.Factory.Create<bool>(this, value => { wrappedModelBackupIncludeMedia = value; }));
        builder.AddComponentParameter(16, "ValueExpression",
            (Expression<Func<bool>>)(() => wrappedModelBackupIncludeMedia));
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n\t\t    Bilder und Dateien sichern ");
        // Empty until the background calculation appends the size.
        builder.AddContent(18, mediaSize);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(19, "\r\n\r\n");

        // Online data.
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "pb-2");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "form-check form-switch");
        builder.OpenElement(24, "label");
        builder.AddAttribute(25, "class", "form-check-label");
        builder.AddAttribute(26, "for", "wrappedModelBackupDownloadOnlineData");
        builder.OpenComponent<InputCheckbox>(27);
        builder.AddComponentParameter(28, "class", "form-check-input");
        builder.AddComponentParameter(29, "type", "checkbox");
        builder.AddComponentParameter(30, "role", "switch");
        builder.AddComponentParameter(31, "id", "wrappedModelBackupDownloadOnlineData");
        builder.AddComponentParameter(32, "Value", wrappedModelBackupDownloadOnlineData);
        builder.AddComponentParameter(33, "ValueChanged",
            EventCallback.Factory.Create<bool>(this, value => { wrappedModelBackupDownloadOnlineData = value; }));
        builder.AddComponentParameter(34, "ValueExpression",
            (Expression<Func<bool>>)(() => wrappedModelBackupDownloadOnlineData));
        builder.CloseComponent();
        builder.AddMarkupContent(35, "\r\n\t\t    Online-Daten sichern\r\n\t    ");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(36, "\r\n\r\n");

        // Template projects.
        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "pb-2");
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "form-check form-switch");
        builder.OpenElement(41, "label");
        builder.AddAttribute(42, "class", "form-check-label");
        builder.AddAttribute(43, "for", "wrappedModelBackupIncludeTemplates");
        builder.OpenComponent<InputCheckbox>(44);
        builder.AddComponentParameter(45, "class", "form-check-input");
        builder.AddComponentParameter(46, "type", "checkbox");
        builder.AddComponentParameter(47, "role", "switch");
        builder.AddComponentParameter(48, "id", "wrappedModelBackupIncludeTemplates");
        builder.AddComponentParameter(49, "Value", wrappedModelBackupIncludeTemplates);
        builder.AddComponentParameter(50, "ValueChanged",
            EventCallback.Factory.Create<bool>(this, value => { wrappedModelBackupIncludeTemplates = value; }));
        builder.AddComponentParameter(51, "ValueExpression",
            (Expression<Func<bool>>)(() => wrappedModelBackupIncludeTemplates));
        builder.CloseComponent();
        builder.AddMarkupContent(52, "\r\n\t\t    Vorlagenprojekte sichern\r\n\t    ");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(53, "\r\n\r\n");

        // Current layout.
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "pb-2");
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "form-check form-switch");
        builder.OpenElement(58, "label");
        builder.AddAttribute(59, "class", "form-check-label");
        builder.AddAttribute(60, "for", "wrappedModelBackupIncludeCurrentLayout");
        builder.OpenComponent<InputCheckbox>(61);
        builder.AddComponentParameter(62, "class", "form-check-input");
        builder.AddComponentParameter(63, "type", "checkbox");
        builder.AddComponentParameter(64, "role", "switch");
        builder.AddComponentParameter(65, "id", "wrappedModelBackupIncludeCurrentLayout");
        builder.AddComponentParameter(66, "Value", wrappedModelBackupIncludeCurrentLayout);
        builder.AddComponentParameter(67, "ValueChanged",
            EventCallback.Factory.Create<bool>(this, value => { wrappedModelBackupIncludeCurrentLayout = value; }));
        builder.AddComponentParameter(68, "ValueExpression",
            (Expression<Func<bool>>)(() => wrappedModelBackupIncludeCurrentLayout));
        builder.CloseComponent();
        builder.AddMarkupContent(69, "\r\n\t\t    Das aktuelle Layout sichern\r\n\t    ");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(70, "\r\n\r\n");

        // Recommended settings button.
        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "pb-2 pt-3");
        builder.OpenElement(73, "button");
        builder.AddAttribute(74, "type", "button");
        builder.AddAttribute(75, "class", "btn btn-primary");
        // Clicking runs UseRecommendedSettings, which overwrites the model and notifies the
        // parent.
        builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UseRecommendedSettings));
        builder.AddContent(77, "Empfohlene Einstellungen verwenden");
        builder.CloseElement();
        builder.CloseElement();
    }
}
