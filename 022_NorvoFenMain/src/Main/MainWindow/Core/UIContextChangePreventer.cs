using System;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	/// <summary>
	/// Asks before a context switch of the main window (another page, another element) throws away
	/// the changes that the editing on the page has not saved yet.
	/// </summary>
	public sealed class UIContextChangePreventer
	{
		private readonly MainForm _mainForm;

		public UIContextChangePreventer(MainForm mainForm)
		{
			_mainForm = mainForm;
		}

		/// <summary>False while the editing on the page holds unsaved changes.</summary>
		public bool ChangeAllowed { get; private set; } = true;

		public void SetChangeAllowed(bool changeAllowed)
		{
			ChangeAllowed = changeAllowed;

			// Queued, so that the setter may be called from any thread.
			MainHost.Instance.IdleQueueProcessor.Add(
				"UIContextChangePreventer.SetChangeAllowed",
				() => _mainForm.PerformUpdateUI(null));
		}

		public bool CheckNotifyChangeAllowed(bool throwIfCannot = true)
		{
			if (ChangeAllowed) return true;

			var dr = DialogResult.Yes;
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

			if (dr == DialogResult.No)
			{
				if (!throwIfCannot) return false;
				throw new SilentException("Verwerfen der Änderungen wurde abgebrochen.");
			}

			ChangeAllowed = true;
			return true;
		}
	}
}
