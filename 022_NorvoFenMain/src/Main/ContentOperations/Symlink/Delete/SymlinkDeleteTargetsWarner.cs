/*
 * Asks the user to confirm deleting items that contain linked articles. CheckWarnDeleteTarget runs
 * the caller's check inside a progress helper. Only when that check reports link targets does it
 * show a Yes/No box, whose answer becomes Continue or Cancel. Without link targets it returns
 * Continue without asking.
 */
using System;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base.MainOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.Main.Main.ContentOperations.General;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.ContentOperations.Symlink.Delete
{
    internal static class SymlinkDeleteTargetsWarner
    {
        public static SymlinkDeleteWarnResult CheckWarnDeleteTarget(IWin32Window owner, int count, Func<bool> checkHasLinkTargets)
        {
            // Set from inside the progress callback. A null delegate or a false result leaves it
            // false.
            bool has = false;

            // owner as Control is null when owner is an IWin32Window but not a Control.
            LongProgressHelper.Process(owner as Control, _ => {
                if (checkHasLinkTargets?.Invoke() ?? false)
                    has = true;
            });

            if (has)
            {

                // A count of 1 selects the singular wording, and any other count, including 0,
                // selects the plural. No is the default button. If MainHost.Instance is null, the
                // result is compared against null, which gives false, so the delete is cancelled.
                bool yesNo = MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = owner,

                    Text = count == 1
                        ? ("Es sind verknüpfte Artikel enthalten. Wenn Sie das Element jetzt löschen," +
                           " werden alle Verknüpfungen auf die Artikel ebenfalls gelöscht.") +
                           Environment.NewLine + Environment.NewLine +
                           "Möchten Sie das Element wirklich löschen?"
                        : ("Es sind verknüpfte Artikel enthalten. Wenn Sie die Elemente jetzt löschen," +
                           " werden alle Verknüpfungen auf die Artikel ebenfalls gelöscht.") +
                           Environment.NewLine + Environment.NewLine +
                           "Möchten Sie die Elemente wirklich löschen?",

                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.Yes, "Trotzdem löschen").SetButtonText(DialogResult.No, Resources.SR_Cancel))
                == DialogResult.Yes;
                return yesNo ? SymlinkDeleteWarnResult.Continue : SymlinkDeleteWarnResult.Cancel;
            }

            return SymlinkDeleteWarnResult.Continue;
        }
    }
}
