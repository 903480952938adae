/*
 * Shows a fixed-size dialog saying that a license limit was reached, with the count and feature
 * name filled into the label's designer text. The upgrade button starts an online command chosen
 * by license type and then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Tools.Licensing {
	public partial class LicenseLimitExeededMessageBoxForm : DevExpressXtraFormBase {
		public LicenseLimitExeededMessageBoxForm() {
			InitializeComponent();
		}

		public static DialogResult ShowAsMessageBox( IWin32Window owner, int limitCount, string featureTypeUIName ) {
			using ( var form = new LicenseLimitExeededMessageBoxForm() ) {
				// The designer text holds {0} and {1}: the limit count goes into {0} and the
				// feature name into {1}. The using block disposes the form after ShowDialog
				// returns.
				form.myLargeLabelControl2.Text = string.Format( form.myLargeLabelControl2.Text, limitCount, featureTypeUIName );
				return form.ShowDialog( owner );
			}
		}

		private void buttonUpgrade_Click( object sender, EventArgs e ) {
			// When there is no current version it counts as freeware, which picks the buy command
			// instead of the upgrade command.
			var isFreeware = LicenseManager.Instance.CurrentVersion == null || LicenseManager.Instance.CurrentVersion.VersionType == VersionTypes.Freeware;
			var verb = isFreeware ? "buyfromfreewareversion" : "UpgradeLicense";
			MainHost.Instance.ExecuteOnlineCommand( verb, (IDictionary<string, string>) null );

			Close();
		}
	}
}
