/*
 * Shows in a dialog where one file asset is used, and lets the user jump to a page or article that
 * uses it. The caller passes the asset to Initialize before showing the form. When the form is
 * first shown, scan looks up the usages through a background progress worker, wraps each one and
 * appends it to the grid's list. The Goto button is enabled only for a single selected row that
 * allows jumping; clicking it fills ArticleID and PageID and closes with DialogResult.Yes. If no
 * usages turn up, a message is shown and the dialog closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Assets.Files.Usage
{
	public partial class ShowFileAssetUsageForm : DevExpressXtraFormBase
	{
		#region Felder

		/// <summary>
		/// Set by Initialize before the form is shown, since scan reads it from the Shown handler.
		/// </summary>
		private WebFileAsset _fileAsset;

		#endregion

		#region Konstruktion

		public ShowFileAssetUsageForm()
		{
			this.InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				// Grid setup is skipped while DesignModeHelper reports design mode.
				this.elementsGridView.Init();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Die ID des sichtbaren Elementes.
		/// </summary>
		public int ArticleID { get; private set; }

		/// <summary>
		/// Filled by buttonGoto_Click; for an article usage it is the page that holds that article.
		/// </summary>
		public int PageID { get; private set; }

		#endregion

		#region Initialisierung

		public void Initialize(WebFileAsset fileAsset)
		{
			this._fileAsset = fileAsset;
		}

		#endregion

		#region UpdateUI

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);
				// The && order matters: GetSelectedRows()[0] is only read once exactly one row is
				// selected, and the cast to the wrapper only runs for a data row, not a group row.
				this.buttonGoto.Enabled = this.elementsGridView.SelectedRowsCount == 1 &&
					this.elementsGridView.IsDataRow(this.elementsGridView.GetSelectedRows()[0]) &&
					((UsedElementUsageWrapper)this.elementsGridView.GetRow(this.elementsGridView.GetSelectedRows()[0])).CanGoto;
			}
		}

		#endregion

		#region Suchen

		private void scan()
		{
			// Starts from a fresh empty list so add can cast DataSource back to
			// List<UsedElementUsageWrapper>; the following UpdateUI disables Goto while the grid
			// is empty.
			this.elementsGridControl.DataSource = new List<UsedElementUsageWrapper>();
			this.elementsGridView.RefreshData();
			this.PerformUpdateUI(null);
			BackgroundWorkerLongProgressGuiParameters parameters = new BackgroundWorkerLongProgressGuiParameters();
			parameters.Worker = delegate(object sender, DoWorkEventArgs _)
			{
				BackgroundWorkerLongProgress worker = (BackgroundWorkerLongProgress)sender;
				List<WebFileAsset> list = new List<WebFileAsset>
				{
					this._fileAsset,
				};

				FileAssetUsage[] usages = FileAssetUsageDeterminationController.GetUsages(list, false);
				if (usages != null)
				{
					foreach (var u in usages)
					{
						var wrapper = new UsedElementUsageWrapper();
						// An article usage keeps only ArticleID, so ArticleID 7 leaves PageID at
						// 0; otherwise only PageID is copied. buttonGoto_Click relies on this
						// split.
						if (u.ArticleID > 0)
						{
							wrapper.ArticleID = u.ArticleID;
						}
						else
						{
							wrapper.PageID = u.PageID;
						}
						wrapper.UnderlyingFileUsage = u;
						wrapper.CanGoto = u.CanGoto();
						wrapper.UIName = u.GetUIName();
						// Each wrapper reaches the form as the progress user state and is picked
						// up by the ProgressChanged handler below.
						worker.ReportProgress(0, wrapper);
					}
				}
				return Task.CompletedTask;
			};
			parameters.ProgressChanged = delegate(object _, ProgressChangedEventArgs e)
			{
				UsedElementUsageWrapper item = e.UserState as UsedElementUsageWrapper;
				this.add(item);
			};
			parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.RestartOrCancel;
			using (new BackgroundWorkerLongProgressGui(parameters))
			{
			}
			// The grid is read right after the using block; zero rows means no usage was reported,
			// so the dialog closes with Cancel.
			if (this.elementsGridView.RowCount <= 0)
			{
				MainHost.Instance.MessageBoxShow(this, "Die Datei wird in Ihrer Website nicht verwendet.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		private void add(UsedElementUsageWrapper item)
		{
			// Refreshing after each add lets rows appear one by one as they are reported.
			var list = (List<UsedElementUsageWrapper>)this.elementsGridControl.DataSource;
			list.Add(item);
			this.elementsGridView.RefreshData();
		}

		#endregion

		#region Controls

		private void ShowFileAssetUsageForm_Load(object sender, EventArgs e)
		{
			this.CenterToParent();
			this.PerformUpdateUI(null);
		}

		private void ShowFileAssetUsageForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void elementListView_DoubleClick(object sender, EventArgs e)
		{
			// Refreshing first makes Enabled match the row just double-clicked before the Goto
			// handler is reused.
			this.PerformUpdateUI(null);
			if (this.buttonGoto.Enabled)
			{
				this.buttonGoto.PerformClick();
			}
		}

		private void ShowFileAssetUsageForm_Shown(object sender, EventArgs e)
		{
			this.scan();
		}

		private void buttonGoto_Click(object sender, EventArgs e)
		{
			var x = (UsedElementUsageWrapper)this.elementsGridView.GetRow(this.elementsGridView.GetSelectedRows()[0]);
			if (x.ArticleID > 0)
			{
				this.ArticleID = x.ArticleID;
				WebArticle article = MainHost.Instance.Project.ArticleManager.GetArticleByID(this.ArticleID);
				this.PageID = article.PageID;
			}
			else
			{
				this.ArticleID = 0;
				this.PageID = x.PageID;
			}
			// Yes sets this result apart from the OK of the SCHLIESSEN button and the Cancel used
			// when nothing is found, so the caller knows ArticleID and PageID are filled.
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		/// <summary>
		/// Die Auswahl wurde geändert.
		/// </summary>
		private void elementsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			this.PerformUpdateUI(null);
		}

		/// <summary>
		/// In das neue Element wurde gewechselt.
		/// </summary>
		private void elementsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			this.PerformUpdateUI(null);
		}

		#endregion
	}
}
