/*
 * Edits one shop article option: a name text box bound to multilingual "Name" text through a
 * legal-entity switch, plus a nested control for the option's values. Initialize must run first,
 * since it stores the model and connects both parts to the switch. After that, the base class
 * lifecycle overrides pass each fill step on to the values control. The values grid is refilled in
 * the language code of the switch's current selection whenever the name text changes.
 */
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace NorvoFen.Main.Shop.ArticleOptions
{
    public class ShopArticleOptionCoreEditControl 
        : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize; FillControlsToItem skips the model write-back while this is
        /// still null.
        /// </summary>
        private ShopArticleOptionModel _model;
        private IContainer components;

        public ShopArticleOptionCoreEditControl()
        {
            InitializeComponent();
        }

        public void Initialize(ShopArticleOptionModel model)
        {
            _model = model;
            nameLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new[] {
                    new ConnectBindingInformation()
                    {
                        BindedControl = nameTextBox,
                        BindedText = _model.ToMultiLanguageText(MainHost.Instance.ShopContext)["Name"]
                    }
                },
                OnSelectedLegalEntityChanged = () => { },
                DisplayKind = DisplayKind.Language
            });
            // The values control gets the same switch, so both parts follow one language
            // selection.
            optionValuesControl.Initialize(model, nameLegalEntityControl);

            var controller = new ShopSettingsController(MainHost.Instance.ShopContext);
            // In simple shop mode the switch column is hidden and the text box loses its right
            // margin, so it fills the row alone.
            if (controller.CalculatedUseSimpleOnlineShop)
            {
                nameLegalEntityControl.SetParentTablePanelColumnVisibility(visible: false);
                var margin = nameTextBox.Margin;
                margin.Right = 0;
                nameTextBox.Margin = margin;
                nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            optionValuesControl.InitiallyFillLists();
            // With no selected legal entity the grid is filled with an empty language code.
            optionValuesControl.FillGrid(nameLegalEntityControl.SelectedLegalEntity?.LanguageCode ?? string.Empty);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // Writes every language's name text from the switch back into the model before the
            // values are copied and the item is validated.
            _model?.FromMultiLanguageText(nameLegalEntityControl.GetBindedTextGroup(true), MainHost.Instance.ShopContext);
            optionValuesControl.FillControlsToItem();

            ValidateItem();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            optionValuesControl.FillItemToControls();
        }

        /// <summary>
        /// Storing is allowed only when the default language's name is not empty.
        /// </summary>
        public async Task<bool> CanStore()
        {
            return !await nameLegalEntityControl.GetIsDefaultEmpty();
        }

        /// <summary>
        /// Raises the base update notification, then applies it at once with no argument.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            base.NotifyNeedUpdateUI();
            base.PerformUpdateUI(null);
        }

        private void shopArticleOptionValuesControl1_NeedUpdateUI(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void nameLegalEntityControl_TextHasChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
            // Keeps the values grid in the language the switch now shows.
            optionValuesControl.FillGrid(nameLegalEntityControl.SelectedLegalEntity?.LanguageCode ?? string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the name box (relative column) and the switch (auto-size column), and row 1
        /// holds the values control spanning both columns.
        /// </summary>
        private void InitializeComponent()
        {
            nameLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            nameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            optionValuesControl = new ShopArticleOptionValuesControl();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nameLegalEntityControl
            // 
            nameLegalEntityControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            nameLegalEntityControl.Appearance.Font = new Font("Segoe UI", 10F);
            nameLegalEntityControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            nameLegalEntityControl.Appearance.Options.UseFont = true;
            nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            nameLegalEntityControl.AutoScrollPositionX = 0;
            nameLegalEntityControl.AutoScrollPositionY = 0;
            nameLegalEntityControl.AutoSize = true;
            myNormalTablePanel1.SetColumn(nameLegalEntityControl, 1);
            nameLegalEntityControl.Dock = DockStyle.Top;
            nameLegalEntityControl.Location = new Point(208, 0);
            nameLegalEntityControl.Margin = new Padding(0);
            nameLegalEntityControl.MaximumSize = new Size(3584, 26);
            nameLegalEntityControl.MinimumSize = new Size(70, 26);
            nameLegalEntityControl.Name = "nameLegalEntityControl";
            myNormalTablePanel1.SetRow(nameLegalEntityControl, 0);
            nameLegalEntityControl.Size = new Size(70, 26);
            nameLegalEntityControl.TabIndex = 3;
            nameLegalEntityControl.TextHasChanged += nameLegalEntityControl_TextHasChanged;
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 0);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new Point(0, 0);
            nameTextBox.Margin = new Padding(0, 0, 4, 12);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Name";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new Size(204, 30);
            nameTextBox.TabIndex = 2;
            // 
            // optionValuesControl
            // 
            optionValuesControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            optionValuesControl.Appearance.Font = new Font("Segoe UI", 10F);
            optionValuesControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            optionValuesControl.Appearance.Options.UseBackColor = true;
            optionValuesControl.Appearance.Options.UseFont = true;
            optionValuesControl.Appearance.Options.UseForeColor = true;
            optionValuesControl.AutoScrollPositionX = 0;
            optionValuesControl.AutoScrollPositionY = 0;
            optionValuesControl.AutoSize = true;
            myNormalTablePanel1.SetColumn(optionValuesControl, 0);
            myNormalTablePanel1.SetColumnSpan(optionValuesControl, 2);
            optionValuesControl.Dock = DockStyle.Fill;
            optionValuesControl.Location = new Point(0, 42);
            optionValuesControl.Margin = new Padding(0);
            optionValuesControl.Name = "optionValuesControl";
            myNormalTablePanel1.SetRow(optionValuesControl, 1);
            optionValuesControl.Size = new Size(278, 245);
            optionValuesControl.TabIndex = 4;
            optionValuesControl.NeedUpdateUI += shopArticleOptionValuesControl1_NeedUpdateUI;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(nameLegalEntityControl);
            myNormalTablePanel1.Controls.Add(optionValuesControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new Size(278, 287);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopArticleOptionCoreEditControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "ShopArticleOptionCoreEditControl";
            Size = new Size(278, 287);
            ((ISupportInitialize)nameTextBox.Properties).EndInit();
            ((ISupportInitialize)nameTextBox).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        private LegalEntitySwitchControl nameLegalEntityControl;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ShopArticleOptionValuesControl optionValuesControl;
        private MyNormalTablePanel myNormalTablePanel1;
    }
}
