/*
 * Shows a search-result style preview of a page's title, URL and description, and debounces
 * updates to it. Fill only stores the three values and restarts a timer. The values reach the
 * preview when the timer ticks, when doFill builds the display URL and passes everything to
 * Initialize. A relative URL is joined to the project's web address with protocol, and an absolute
 * one is used unchanged.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Pages.Edit
{
	public class SearchEngineResultItemPreviewControl : GooglePreviewControl
	{
		private string _description;
		private string _relativeUrl;
		private string _title;

		private readonly Timer _timer1;

		protected override Padding DefaultMargin
		{
			get { return new Padding (0, 0, 0, 0); }
		}

		public SearchEngineResultItemPreviewControl()
		{
			_timer1 = new Timer
			{
				Interval = Math.Max (SystemInformation.KeyboardDelay, 10),
			};
			_timer1.Tick += timer1_Tick;
			BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;
		}

		public void Fill (string title, string relativeUrl, string description)
		{
			_title = title;
			_relativeUrl = relativeUrl;
			_description = description;
			// Stopping before starting restarts the countdown, so a quick series of Fill calls,
			// such as one per keystroke, gives a single refresh with the latest values.
			_timer1.Stop();
			_timer1.Start();
		}

		private void timer1_Tick (object sender, EventArgs e)
		{
			// A tick that arrives after disposal is ignored.
			if (IsDisposed)
				return;
			_timer1.Stop();
			doFill();
		}

		private void doFill()
		{
			string pretty;
			if (UrlAbsoluter.IsAbsoluteUrl (_relativeUrl))
			{
				pretty = _relativeUrl;
			}
			else
			{
				pretty = ZspPathHelper.CombineVirtual (MainHost.Instance.Project.SettingsGeneral.WwwAddressWithProtocol, _relativeUrl);
			}
			Initialize (_title, ProducerStringHelper.PrettyPrintUrl (pretty), _description);
		}
	}
}
