/*
 * A user control for editing a shop article attribute set model, with a name text box above a
 * nested attributes control in a two-row table panel. Initialize stores the model and hands it to
 * the nested control. The fill overrides then copy data between the model and the controls, doing
 * the name first and then delegating to the nested control. Edits in either child go through
 * notifyNeedUpdateUI. Initialize must run before FillControlsToItem, because that method uses the
 * model without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.ArticleAttributes
{
    public class ShopArticleAttributeSetCoreEditControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize. FillItemToControls tolerates a null model and shows an empty
        /// name, but FillControlsToItem does not.
        /// </summary>
        private NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleAttributeSetModel _model;
        #region Designer
        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private MainShopArticleAttributesControl attributesControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        #endregion
        public ShopArticleAttributeSetCoreEditControl() : base()
        {
            InitializeComponent();
        }
        public void Initialize(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleAttributeSetModel model)
        {
            _model = model;
            attributesControl.Initialize(model);
        }
        /// <summary>
        /// Returns true unconditionally, so this control adds no condition for storing.
        /// </summary>
        public bool CanStore
        {
            get {
                return true;
            }
        }
        #region Methoden
        /// <summary>
        /// Raises the notification to listeners, then runs PerformUpdateUI with a null argument so
        /// this control refreshes as well.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }
        #region Overrides
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            attributesControl.InitiallyFillLists();
        }
        public override void FillItemToControls()
        {
            base.FillItemToControls();
            // A null model or a null name both show as empty, which leaves the "Name" prompt
            // visible.
            nameTextBox.Text = _model?.Name ?? string.Empty;
            attributesControl.FillItemToControls();
            notifyNeedUpdateUI();
        }
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // The text is trimmed, so "  Shoes " is stored as "Shoes".
            _model.Name = nameTextBox.Text.Trim();
            attributesControl.FillControlsToItem();
            // Validation runs after both the name and the nested attributes are written back, so
            // it sees the complete item.
            ValidateItem();
        }
        #endregion
        #endregion
        #region EventHandlers
        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        /// <summary>
        /// Wired up in InitializeComponent. Forwards changes from the nested control so that this
        /// control's own listeners also refresh.
        /// </summary>
        private void attributesControl_NeedUpdateUI(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        #endregion
        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            attributesControl = new MainShopArticleAttributesControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // nameTextBox
            myNormalTablePanel1.SetColumn(nameTextBox, 0);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new Point(0, 0);
            nameTextBox.Margin = new Padding(0, 0, 0, 14);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Name";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new Size(464, 30);
            nameTextBox.TabIndex = 0;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
            // attributesControl
            attributesControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            attributesControl.Appearance.Font = new Font("Segoe UI", 10F);
            attributesControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            attributesControl.Appearance.Options.UseBackColor = true;
            attributesControl.Appearance.Options.UseFont = true;
            attributesControl.Appearance.Options.UseForeColor = true;
            attributesControl.AutoScrollPositionX = 0;
            attributesControl.AutoScrollPositionY = 0;
            myNormalTablePanel1.SetColumn(attributesControl, 0);
            attributesControl.Dock = DockStyle.Fill;
            attributesControl.Location = new Point(0, 44);
            attributesControl.Margin = new Padding(0);
            attributesControl.Name = "attributesControl";
            myNormalTablePanel1.SetRow(attributesControl, 1);
            attributesControl.Size = new Size(464, 427);
            attributesControl.TabIndex = 1;
            attributesControl.NeedUpdateUI += attributesControl_NeedUpdateUI;
            // myNormalTablePanel1
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(attributesControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(464, 471);
            myNormalTablePanel1.TabIndex = 12;
            // ShopArticleAttributeSetCoreEditControl
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "ShopArticleAttributeSetCoreEditControl";
            Size = new Size(464, 471);
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion
    }
}
