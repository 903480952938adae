using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.LegalEntities
{
	public class ShopLegalEntityMoreEditControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Set only by Initialize; the fill and validate methods dereference it, so calling them
		/// earlier throws a NullReferenceException.
		/// </summary>
		ShopLegalEntityModel _model;
		private System.ComponentModel.IContainer components = null;
		private FileEnterUserControl attachment2Control;
		private FileEnterUserControl attachment1Control;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl6;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
		private UrlEnterUserControl agbControl;
		private UrlEnterUserControl revocationControl;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
		private UrlEnterUserControl shipmentCostsControl;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
		private UrlEnterUserControl privacyControl;
		ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
		public ShopLegalEntityMoreEditControl()
		{
			this.InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				// The grid setting comes from runtime configuration, so it is applied only outside
				// design mode.
				this.mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
			}
		}

		public void Initialize(ShopLegalEntityModel model)
		{
			_model = model;

			UrlEnterInformation info1 = new UrlEnterInformation()
			{
				CanEnterLinkTarget = false,
				NoFollow = false,
				HasNoLinkButton = false
			};
			// Differs from info1 only in HasNoLinkButton; only the privacy editor gets it.
			UrlEnterInformation info2 = new UrlEnterInformation()
			{
				CanEnterLinkTarget = false,
				NoFollow = false,
				HasNoLinkButton = true
			};
			agbControl.Initialize(info1);
			revocationControl.Initialize(info1);
			shipmentCostsControl.Initialize(info1);
			privacyControl.Initialize(info2);
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();
			this.attachment1Control.ControlValue = _model.EMailAttachment01FileOid;
			this.attachment2Control.ControlValue = _model.EMailAttachment02FileOid;

			this.agbControl.ControlValue = _model.AgbPageOid;
			this.revocationControl.ControlValue = _model.RevocationPageOid;
			this.shipmentCostsControl.ControlValue = _model.ShipmentCostsPageOid;
			this.privacyControl.ControlValue = _model.PrivacyPageOid;
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			// The "as string" cast turns any non-string editor value into null instead of
			// throwing.
			_model.EMailAttachment01FileOid = this.attachment1Control.ControlValue as string;
			_model.EMailAttachment02FileOid = this.attachment2Control.ControlValue as string;

			_model.AgbPageOid = this.agbControl.ControlValue as string;
			_model.RevocationPageOid = this.revocationControl.ControlValue as string;
			_model.ShipmentCostsPageOid = this.shipmentCostsControl.ControlValue as string;
			_model.PrivacyPageOid = this.privacyControl.ControlValue as string;

			// Runs after the copy so it checks the new values; on failure the model already holds
			// them when the exception propagates.
			this.ValidateItem();
		}

		public override void ValidateItem()
		{
			base.ValidateItem();

			if (_model.AgbPageOid.StartsWithNoCase("oid://") == false)
			{
				throw new ValidationException("Bitte wählen Sie eine AGB-Seite aus.", this.agbControl);
			}

			if (_model.RevocationPageOid.StartsWithNoCase("oid://") == false)
			{
				throw new ValidationException("Bitte wählen Sie eine Widerrufs-Seite aus.", this.revocationControl);
			}

			if (_model.ShipmentCostsPageOid.StartsWithNoCase("oid://") == false)
			{
				throw new ValidationException("Bitte wählen Sie eine Versandkosten-Seite aus.", this.shipmentCostsControl);
			}

			// Null or "" skips the check, so privacy may stay unset; any other value must meet the
			// same prefix rule as the required pages.
			if (!string.IsNullOrEmpty(_model.PrivacyPageOid))
			{
				if (_model.PrivacyPageOid.StartsWithNoCase("oid://") == false)
				{
					throw new ValidationException("Bitte wählen Sie eine Datenschutz-Seite aus.", this.privacyControl);
				}
			}
		}

		/// <summary>
		/// No condition in this control ever blocks storing; invalid input is stopped only by
		/// ValidateItem's exceptions.
		/// </summary>
		public bool CanStore
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Flags the base class that the UI needs refreshing, then performs the refresh immediately
		/// with a null argument.
		/// </summary>
		void notifyNeedUpdateUI()
		{
			base.NotifyNeedUpdateUI();
			base.PerformUpdateUI(null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.attachment2Control = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect.FileEnterUserControl();
			this.attachment1Control = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect.FileEnterUserControl();
			this.myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.agbControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
			this.revocationControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
			this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.shipmentCostsControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
			this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.privacyControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
			this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
			this.mainTablePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// attachment2Control
			// 
			this.attachment2Control.AllowedFileTypes = null;
			this.attachment2Control.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.attachment2Control.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.attachment2Control.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.attachment2Control.Appearance.Options.UseBackColor = true;
			this.attachment2Control.Appearance.Options.UseFont = true;
			this.attachment2Control.Appearance.Options.UseForeColor = true;
			this.attachment2Control.AutoScrollPositionX = 0;
			this.attachment2Control.AutoScrollPositionY = 0;
			this.attachment2Control.AutoSize = true;
			this.attachment2Control.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainTablePanel.SetColumn(this.attachment2Control, 1);
			this.attachment2Control.Dock = System.Windows.Forms.DockStyle.Top;
			this.attachment2Control.EnableNoneButton = true;
			this.attachment2Control.FileObjectID = null;
			this.attachment2Control.IsModified = false;
			this.attachment2Control.Location = new System.Drawing.Point(129, 36);
			this.attachment2Control.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
			this.attachment2Control.Name = "attachment2Control";
			this.mainTablePanel.SetRow(this.attachment2Control, 1);
			this.attachment2Control.Size = new System.Drawing.Size(265, 30);
			this.attachment2Control.TabIndex = 3;
			// 
			// attachment1Control
			// 
			this.attachment1Control.AllowedFileTypes = null;
			this.attachment1Control.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.attachment1Control.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.attachment1Control.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.attachment1Control.Appearance.Options.UseBackColor = true;
			this.attachment1Control.Appearance.Options.UseFont = true;
			this.attachment1Control.Appearance.Options.UseForeColor = true;
			this.attachment1Control.AutoScrollPositionX = 0;
			this.attachment1Control.AutoScrollPositionY = 0;
			this.attachment1Control.AutoSize = true;
			this.attachment1Control.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainTablePanel.SetColumn(this.attachment1Control, 1);
			this.attachment1Control.Dock = System.Windows.Forms.DockStyle.Top;
			this.attachment1Control.EnableNoneButton = true;
			this.attachment1Control.FileObjectID = null;
			this.attachment1Control.IsModified = false;
			this.attachment1Control.Location = new System.Drawing.Point(129, 0);
			this.attachment1Control.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.attachment1Control.Name = "attachment1Control";
			this.mainTablePanel.SetRow(this.attachment1Control, 0);
			this.attachment1Control.Size = new System.Drawing.Size(265, 30);
			this.attachment1Control.TabIndex = 1;
			// 
			// myLabelControl6
			// 
			this.myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl6.Appearance.Options.UseFont = true;
			this.myLabelControl6.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl6, 0);
			this.myLabelControl6.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl6.IsGrayed = false;
			this.myLabelControl6.Location = new System.Drawing.Point(0, 36);
			this.myLabelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 7, 12);
			this.myLabelControl6.Name = "myLabelControl6";
			this.mainTablePanel.SetRow(this.myLabelControl6, 1);
			this.myLabelControl6.Size = new System.Drawing.Size(100, 32);
			this.myLabelControl6.TabIndex = 2;
			this.myLabelControl6.Text = "E-Mail-Anhang 2:";
			// 
			// myLabelControl5
			// 
			this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl5.Appearance.Options.UseFont = true;
			this.myLabelControl5.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl5, 0);
			this.myLabelControl5.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl5.IsGrayed = false;
			this.myLabelControl5.Location = new System.Drawing.Point(0, 0);
			this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
			this.myLabelControl5.Name = "myLabelControl5";
			this.mainTablePanel.SetRow(this.myLabelControl5, 0);
			this.myLabelControl5.Size = new System.Drawing.Size(100, 30);
			this.myLabelControl5.TabIndex = 0;
			this.myLabelControl5.Text = "E-Mail-Anhang 1:";
			// 
			// myLabelControl4
			// 
			this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl4.Appearance.Options.UseFont = true;
			this.myLabelControl4.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl4, 0);
			this.myLabelControl4.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl4.IsGrayed = false;
			this.myLabelControl4.Location = new System.Drawing.Point(0, 116);
			this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
			this.myLabelControl4.Name = "myLabelControl4";
			this.mainTablePanel.SetRow(this.myLabelControl4, 3);
			this.myLabelControl4.Size = new System.Drawing.Size(93, 30);
			this.myLabelControl4.TabIndex = 6;
			this.myLabelControl4.Text = "Widerrufs-Seite:";
			// 
			// myLabelControl3
			// 
			this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl3.Appearance.Options.UseFont = true;
			this.myLabelControl3.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
			this.myLabelControl3.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl3.IsGrayed = false;
			this.myLabelControl3.Location = new System.Drawing.Point(0, 80);
			this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
			this.myLabelControl3.Name = "myLabelControl3";
			this.mainTablePanel.SetRow(this.myLabelControl3, 2);
			this.myLabelControl3.Size = new System.Drawing.Size(60, 30);
			this.myLabelControl3.TabIndex = 4;
			this.myLabelControl3.Text = "AGB-Seite:";
			// 
			// agbControl
			// 
			this.agbControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.agbControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.agbControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.agbControl.Appearance.Options.UseBackColor = true;
			this.agbControl.Appearance.Options.UseFont = true;
			this.agbControl.Appearance.Options.UseForeColor = true;
			this.agbControl.AutoScrollPositionX = 0;
			this.agbControl.AutoScrollPositionY = 0;
			this.agbControl.AutoSize = true;
			this.mainTablePanel.SetColumn(this.agbControl, 1);
			this.agbControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.agbControl.IsModified = true;
			this.agbControl.Location = new System.Drawing.Point(129, 80);
			this.agbControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.agbControl.Name = "agbControl";
			this.agbControl.NullValuePrompt = "Klick zum URL auswählen";
			this.mainTablePanel.SetRow(this.agbControl, 2);
			this.agbControl.Size = new System.Drawing.Size(265, 30);
			this.agbControl.TabIndex = 5;
			// 
			// revocationControl
			// 
			this.revocationControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.revocationControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.revocationControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.revocationControl.Appearance.Options.UseBackColor = true;
			this.revocationControl.Appearance.Options.UseFont = true;
			this.revocationControl.Appearance.Options.UseForeColor = true;
			this.revocationControl.AutoScrollPositionX = 0;
			this.revocationControl.AutoScrollPositionY = 0;
			this.revocationControl.AutoSize = true;
			this.mainTablePanel.SetColumn(this.revocationControl, 1);
			this.revocationControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.revocationControl.IsModified = true;
			this.revocationControl.Location = new System.Drawing.Point(129, 116);
			this.revocationControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.revocationControl.Name = "revocationControl";
			this.revocationControl.NullValuePrompt = "Klick zum URL auswählen";
			this.mainTablePanel.SetRow(this.revocationControl, 3);
			this.revocationControl.Size = new System.Drawing.Size(265, 30);
			this.revocationControl.TabIndex = 7;
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl1, 0);
			this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(0, 152);
			this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
			this.myLabelControl1.Name = "myLabelControl1";
			this.mainTablePanel.SetRow(this.myLabelControl1, 4);
			this.myLabelControl1.Size = new System.Drawing.Size(122, 30);
			this.myLabelControl1.TabIndex = 8;
			this.myLabelControl1.Text = "Versandkosten-Seite:";
			// 
			// shipmentCostsControl
			// 
			this.shipmentCostsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.shipmentCostsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.shipmentCostsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.shipmentCostsControl.Appearance.Options.UseBackColor = true;
			this.shipmentCostsControl.Appearance.Options.UseFont = true;
			this.shipmentCostsControl.Appearance.Options.UseForeColor = true;
			this.shipmentCostsControl.AutoScrollPositionX = 0;
			this.shipmentCostsControl.AutoScrollPositionY = 0;
			this.shipmentCostsControl.AutoSize = true;
			this.mainTablePanel.SetColumn(this.shipmentCostsControl, 1);
			this.shipmentCostsControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.shipmentCostsControl.IsModified = true;
			this.shipmentCostsControl.Location = new System.Drawing.Point(129, 152);
			this.shipmentCostsControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.shipmentCostsControl.Name = "shipmentCostsControl";
			this.shipmentCostsControl.NullValuePrompt = "Klick zum URL auswählen";
			this.mainTablePanel.SetRow(this.shipmentCostsControl, 4);
			this.shipmentCostsControl.Size = new System.Drawing.Size(265, 30);
			this.shipmentCostsControl.TabIndex = 9;
			// 
			// myLabelControl2
			// 
			this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl2.Appearance.Options.UseFont = true;
			this.myLabelControl2.Appearance.Options.UseForeColor = true;
			this.mainTablePanel.SetColumn(this.myLabelControl2, 0);
			this.myLabelControl2.Dock = System.Windows.Forms.DockStyle.Left;
			this.myLabelControl2.IsGrayed = false;
			this.myLabelControl2.Location = new System.Drawing.Point(0, 188);
			this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
			this.myLabelControl2.Name = "myLabelControl2";
			this.mainTablePanel.SetRow(this.myLabelControl2, 5);
			this.myLabelControl2.Size = new System.Drawing.Size(106, 30);
			this.myLabelControl2.TabIndex = 10;
			this.myLabelControl2.Text = "Datenschutz-Seite:";
			// 
			// privacyControl
			// 
			this.privacyControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.privacyControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.privacyControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.privacyControl.Appearance.Options.UseBackColor = true;
			this.privacyControl.Appearance.Options.UseFont = true;
			this.privacyControl.Appearance.Options.UseForeColor = true;
			this.privacyControl.AutoScrollPositionX = 0;
			this.privacyControl.AutoScrollPositionY = 0;
			this.privacyControl.AutoSize = true;
			this.mainTablePanel.SetColumn(this.privacyControl, 1);
			this.privacyControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.privacyControl.IsModified = true;
			this.privacyControl.Location = new System.Drawing.Point(129, 188);
			this.privacyControl.Margin = new System.Windows.Forms.Padding(0);
			this.privacyControl.Name = "privacyControl";
			this.privacyControl.NullValuePrompt = "Klick zum URL auswählen";
			this.mainTablePanel.SetRow(this.privacyControl, 5);
			this.privacyControl.Size = new System.Drawing.Size(265, 30);
			this.privacyControl.TabIndex = 11;
			// 
			// mainTablePanel
			// 
			this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.mainTablePanel.Controls.Add(this.myLabelControl5);
			this.mainTablePanel.Controls.Add(this.attachment1Control);
			this.mainTablePanel.Controls.Add(this.attachment2Control);
			this.mainTablePanel.Controls.Add(this.agbControl);
			this.mainTablePanel.Controls.Add(this.revocationControl);
			this.mainTablePanel.Controls.Add(this.shipmentCostsControl);
			this.mainTablePanel.Controls.Add(this.privacyControl);
			this.mainTablePanel.Controls.Add(this.myLabelControl6);
			this.mainTablePanel.Controls.Add(this.myLabelControl3);
			this.mainTablePanel.Controls.Add(this.myLabelControl2);
			this.mainTablePanel.Controls.Add(this.myLabelControl4);
			this.mainTablePanel.Controls.Add(this.myLabelControl1);
			this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTablePanel.Location = new System.Drawing.Point(0, 0);
			this.mainTablePanel.Name = "mainTablePanel";
			this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.mainTablePanel.Size = new System.Drawing.Size(394, 218);
			this.mainTablePanel.TabIndex = 12;
			// 
			// ShopLegalEntityMoreEditControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.mainTablePanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ShopLegalEntityMoreEditControl";
			this.Size = new System.Drawing.Size(394, 218);
			((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
			this.mainTablePanel.ResumeLayout(false);
			this.mainTablePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
