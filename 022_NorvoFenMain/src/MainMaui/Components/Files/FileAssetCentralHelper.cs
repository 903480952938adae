/*
 * Chooses at call time between two file asset management UIs: a persisted setting decides whether
 * the Blazor modal component or the WinForms dialog opens. The setting property is evaluated anew
 * on every call, so a changed value applies the next time the form is opened.
 */
using System;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Utils;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.WinForms.GuiHelper;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Files.Main;
using NorvoFen.Main.Assets.FileUtils;
using NorvoFen.Main.MainMaui.Components.Editors.SimpleEditors.Popups;
using NorvoFen.Main.MainMaui.Components.Files.Main;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.RuntimeBase.Host;


namespace NorvoFen.Main.MainMaui.Components.Files
{
    public static class FileAssetCentralHelper
    {
        private const bool DefaultUseBlazor = false;
        /// <summary>
        /// Falls back to false both when nothing is stored (DefaultUseBlazor) and when the stored
        /// value does not convert to a boolean.
        /// </summary>
        public static bool UseBlazorFileAssetCentral => PersistanceHelper.RestoreValue("fileAssetsUI.useBlazor", DefaultUseBlazor).ToBoolean(false);
        public static async System.Threading.Tasks.Task ShowFileAssetManagementForm(MauiMainForm mainForm, IModalService modal)
        {
            if (UseBlazorFileAssetCentral)
            {
                await AssetManagementFilesComponentHelper.ShowAssetManagementFilesComponent(modal);
            }
            else
            {
                // The WinForms dialog is modal to mainForm and is disposed once ShowDialog
                // returns.
                using var f = new AssetManagementFilesForm();
                f.ShowDialog(mainForm);
            }
        }
    }
}
