/*
 * Clears caches on demand with two buttons. One invalidates the SQL and memory caches on MainHost,
 * then runs a collection through GCHelper and clears the thread pool's queue item log. The other
 * does only the collection and the log clearing. Both run under a wait cursor and then disable
 * their own button.
 */
using System;

using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

using System.Windows.Forms;

namespace NorvoFen.Main.Tools.Options
{
	public partial class OptionsCacheContentControl : DevExpressXtraUserControlBase
	{
		private OptionsForm _owner;

		public OptionsCacheContentControl()
		{
			this.InitializeComponent();
		}

		public void Initialize(OptionsForm owner)
		{
			this._owner = owner;
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		private void buttonClearMemoryCache_Click(object sender, EventArgs e)
		{
			using (new WaitCursor(this))
			{
				MainHost.Instance.SqlCacheManager.InvalidateData();
				MainHost.Instance.MemCacheManager.InvalidateData();
				GCHelper.SafeSimpleCollect();
				NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.ClearQueueItemLog();

				// Only this button is disabled; the PerformUpdateUI call that follows goes through
				// DoUpdateUI, which here changes no button state.
				this.buttonClearMemoryCache.Enabled = false;
				this.PerformUpdateUI();
			}
		}

		private void buttonGac_Click(object sender, EventArgs e)
		{
			using (new WaitCursor(this))
			{
				GCHelper.SafeSimpleCollect();
				NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.ClearQueueItemLog();
				this.buttonGac.Enabled = false;
			}
		}
	}
}
