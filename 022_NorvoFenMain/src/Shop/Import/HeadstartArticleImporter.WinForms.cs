using System;
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Shop.Import;

public static partial class HeadstartArticleImporter
{
    /// <summary>
    /// Imports articles from an Excel file into the category, from a WinForms window: offers the
    /// import format's help (at most three times), asks for the file (in the folder used last),
    /// imports it and tells when no article was imported. Returns the number of imported articles.
    /// </summary>
    public static int Import(ShopCategoryModel category, IWin32Window? owner = null)
    {
        if (ShouldAskImportFormatTutorial())
        {
            var answer = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = owner,
                Text = "Möchten Sie Informationen zum Import-Format lesen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button1,
            }.SetButtonText(DialogResult.Yes, "Ja, Informationen anzeigen").SetButtonText(DialogResult.No, "Nein"));
            MarkImportFormatTutorialAsked();
            if (answer == DialogResult.Yes)
            {
                MainHost.Instance.ExecuteOnlineCommand(ImportFormatCommand);
            }
        }

        using var dialog = new OpenFileDialog
        {
            Filter = "Excel-Dateien|*.xlsx",
            FilterIndex = 0,
            InitialDirectory = (string)PersistanceHelper.RestoreValue(ImportPersistenceKey, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)),
            CheckFileExists = true,
            Multiselect = false,
        };
        if (dialog.ShowDialog(owner) != DialogResult.OK)
        {
            return 0;
        }

        PersistanceHelper.SaveValue(ImportPersistenceKey, ZetaShortPaths.ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName));

        HeadstartArticleImportResult result;
        using (new WaitCursor())
        {
            result = ImportFile(category, new FileInfo(dialog.FileName));
        }

        if (result.ImportCount <= 0)
        {
            var answer = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = owner,
                Text = "Es wurden keine Artikel importiert.",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OKCancel,
                Icon = MessageBoxIcon.Warning,
                DefaultButton = MessageBoxDefaultButton.Button1,
            }.SetButtonText(DialogResult.OK, "Informationen anzeigen").SetButtonText(DialogResult.Cancel, Properties.Resources.SR_Close));
            if (answer == DialogResult.OK)
            {
                MainHost.Instance.ExecuteOnlineCommand(ImportFormatCommand);
            }
        }

        return result.ImportCount;
    }
}
