/*
 * Shows the results of a hyperlink scan as a grid of ProgressInfoCalculated rows and lets the user
 * act on one selected row. Selection and focus changes call PerformUpdateUI, and DoUpdateUI then
 * decides which buttons apply. Clicking Goto records the row for GetGotoItem and sets the host
 * form's DialogResult to Abort. The control also keeps a cached result list with a completion
 * flag, which callers fill, query and clear. Deactivate edits that cached list, while
 * SetDataSource binds whatever list it is given.
 */
using NorvoFen.Main.ErrorHandling;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorvoFen.Main.Tools.HyperLinkChecking {
	public partial class CheckHyperlinksResultWizardContentControl : DevExpressXtraUserControlBase {
		/// <summary>
		/// ClearCache empties this same list object in place, so a grid bound to it follows those
		/// changes.
		/// </summary>
		private BindingList<ProgressInfoCalculated> _cacheForLastScanResult = new BindingList<ProgressInfoCalculated>();
		private bool _cacheForLastScanResultIsCompleted;
		/// <summary>
		/// RowCellStyle reads both colours, so they stay Color.Empty until Init has run.
		/// </summary>
		private Color _redForeColor;
		private Color _normalForeColor;
		private ProgressInfoCalculated _gotoItem;

		public CheckHyperlinksResultWizardContentControl() {
			InitializeComponent();
		}

		public void Init() {
			buttonDetailsDialog.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
			_redForeColor = Color.Red;
			_normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
			linksGridView.Init();
		}

		public ProgressInfoCalculated GetGotoItem() {
			return this._gotoItem;
		}

		#region UI Update

		public override void DoUpdateUI(UpdateUIInformation information) {
			if (information.CanDoUpdateUI(base.UuiController)) {
				base.DoUpdateUI(information);
				// Goto and Details share one rule: exactly one row is selected, and it is a data
				// row rather than a group row. Deactivate also needs that row to be outside an
				// invisible area.
				buttonGoto.Enabled = buttonDetailsDialog.Visible = linksGridView.SelectedRowsCount == 1 && linksGridView.IsDataRow(linksGridView.GetSelectedRows()[0]);
				buttonDeactivate.Visible = linksGridView.SelectedRowsCount == 1 && linksGridView.IsDataRow(linksGridView.GetSelectedRows()[0])
					&& !((ProgressInfoCalculated)linksGridView.GetRow(linksGridView.GetSelectedRows()[0])).IsInvisibleArea;
			}
		}
		#endregion


		public void SetDataSource(BindingList<ProgressInfoCalculated> ds) {
			linksGridControl.DataSource = ds;
			linksGridView.RefreshData();
		}

		private void linksGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			PerformUpdateUI();
		}

		private void linksGridView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			PerformUpdateUI();
		}

		private void buttonGoto_Click(object sender, EventArgs e) {
			// A form shown modally closes once its DialogResult is set, and the chosen row stays
			// readable through GetGotoItem.
			_gotoItem = (ProgressInfoCalculated)linksGridView.GetRow(linksGridView.GetSelectedRows()[0]);
			var form = FindForm();
			if (form != null) {
				form.DialogResult = DialogResult.Abort;
			}

		}

		private void linksGridView_DoubleClick(object sender, EventArgs e) {
			// Button states are refreshed first, so Enabled matches the row that was just clicked.
			PerformUpdateUI();
			if (buttonGoto.Enabled) {
				buttonGoto.PerformClick();
			}
		}

		private void buttonDetailsDialog_OpenLink(object sender, OpenLinkEventArgs e) {
			// Marking the link handled stops the editor from acting on its own value. The row's
			// full description is shown instead, or an empty string when it is null.
			e.Handled = true;
			ProgressInfoCalculated gotObject = (ProgressInfoCalculated)linksGridView.GetRow(linksGridView.GetSelectedRows()[0]);
			using (TextBoxForm form = new TextBoxForm(gotObject.FullDescriptionIntelligent ?? string.Empty, buttonDetailsDialog.Text)) {
				form.ShowDialog(this);
			}
		}

		private void linksGridView_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			ProgressInfoCalculated info = (ProgressInfoCalculated)linksGridView.GetRow(e.RowHandle);
			// Rows whose IsActive is false are drawn in red, and all other rows use the skin's
			// dialog text colour.
			e.Appearance.ForeColor = info.IsActive ? _normalForeColor : _redForeColor;
		}

		private void buttonDeactivate_Click(object sender, EventArgs e) {
			ProgressInfoCalculated info = (ProgressInfoCalculated)linksGridView.GetRow(linksGridView.GetSelectedRows()[0]);
			WebArticle article = MainHost.Instance.Project.ArticleManager.GetArticleByID(info.ArticleID);
			if (article != null) {
				article.IsActive = false;
				article.Store(StoreInformation.All);
			}
			// The article itself has already been stored as inactive. Here only the first cached
			// entry with the same article ID is removed.
			ProgressInfoCalculated toRemove = this._cacheForLastScanResult.FirstOrDefault(r => r.ArticleID == info.ArticleID);
			if (toRemove != null) {
				this._cacheForLastScanResult.Remove(toRemove);
				PerformUpdateUI();
			}
		}

		public void SetCacheForLastScanResult(BindingList<ProgressInfoCalculated> progressInfoCalculateds, bool prevIsCompleted) {
			_cacheForLastScanResult = progressInfoCalculateds;
			_cacheForLastScanResultIsCompleted = prevIsCompleted;
		}

		public bool HasValidCache() {
			// Both parts are needed: a finished scan with no rows gives false, and so do three
			// rows from a scan flagged as not completed.
			return _cacheForLastScanResult.Any() && _cacheForLastScanResultIsCompleted;
		}

		public BindingList<ProgressInfoCalculated> GetDataSource() {
			return _cacheForLastScanResult;
		}

		public void ClearCache() {
			this._cacheForLastScanResult.Clear();
			this._cacheForLastScanResultIsCompleted = false;
		}

		public bool HasAny() {
			return this._cacheForLastScanResult.Count > 0;
		}

		public void AddToDataSource(ProgressInfoCalculated info) {
			this._cacheForLastScanResult.Add(info);
		}
	}
}
