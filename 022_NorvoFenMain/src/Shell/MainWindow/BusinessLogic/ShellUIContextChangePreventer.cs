/*
 * Guards unsaved changes in the main shell form through the ChangeAllowed flag on its
 * PagesAndPreview context. SetChangeAllowed writes the flag and queues a UI refresh.
 * CheckNotifyChangeAllowed passes at once while changes are allowed. Otherwise it asks the user on
 * the UI thread whether to discard them, and then either sets the flag to true or refuses, by
 * returning false or by throwing.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.UI.MessageBoxes;
using System;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic
{
    public sealed class ShellUIContextChangePreventer
    {
        private MainShellForm _mainForm;

        public ShellUIContextChangePreventer(MainShellForm mainForm)
        {
            _mainForm = mainForm;
        }

        public bool ChangeAllowed => _mainForm.Context.PagesAndPreview.ChangeAllowed;

        public void SetChangeAllowed(bool changeAllowed)
        {
            _mainForm.Context.PagesAndPreview.ChangeAllowed = changeAllowed;

            // The refresh goes through the idle queue, so the UI updates when the application is
            // idle and not within this call.
            MainHost.Instance.IdleQueueProcessor.Add(
                "UIContextChangePreventer.SetChangeAllowed",
                () => _mainForm.PerformUpdateUI(null));
        }

        public bool CheckNotifyChangeAllowed(bool throwIfCannot = true)
        {
            if (ChangeAllowed) return true;

            // Starts as Yes, so only an explicit No from the dialog leads to refusal.
            var dr = DialogResult.Yes;

            // The call blocks, so dr holds the user's answer before it is checked below.
            FormHelper.InvokeBlockingOnUiThread(_mainForm, new Action(() =>
            {
                dr = MainHost.Instance.MessageBoxShow(
                    new MessageBoxComponentInformation
                        {
                            Owner = _mainForm,
                            Text = "Sie haben nicht gespeicherte Änderungen. Möchten Sie diese wirklich verwerfen?",
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }
                        .SetButtonText(DialogResult.Yes, "Änderungen verwerfen")
                        .SetButtonText(DialogResult.No, "Abbrechen"));
            }));

            // A refusal either returns false or throws a SilentException, depending on
            // throwIfCannot.
            if (dr == DialogResult.No)
            {
                if (!throwIfCannot) return false;

                throw new SilentException("Verwerfen der Änderungen wurde abgebrochen.");
            }

            // After the user confirms, the flag is set directly, without the queued UI refresh
            // that SetChangeAllowed adds, so later checks pass without asking again.
            _mainForm.Context.PagesAndPreview.ChangeAllowed = true;
            return true;
        }
    }
}
