/*
 * Edits a size as a number in a spin editor plus a unit picked from a combo box, and reads and
 * writes it as one string through the Padding4.CssComboBoxUnitHelper calls. SetData splits the
 * string into the two editors, clears the modified flag and raises EditControlValueChanged. A user
 * edit in either editor sets the flag and raises the same event. GetData joins the two editors
 * back into a string. The height is pinned to one line through the MinimumSize and MaximumSize
 * overrides.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontSizeSelect
{
    public class FontSizeSelectControl : DevExpressXtraUserControlBase, IModifyAware
    {
        IContainer components;
        NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit unitComboBox;
        NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit valueControl;
        NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        public FontSizeSelectControl()
        {
            InitializeComponent();

            // The helper setup runs only at runtime, so in the designer the unit list stays empty
            // and the editors are not linked.
            if (DesignModeHelper.IsDesignMode == false)
            {
                Padding4.CssComboBoxUnitHelper.FillCssUnits
                    (unitComboBox,
                    autoToo: true,
                    emptyToo: false
                    );

                Padding4.CssComboBoxUnitHelper.BindEnsureUnitHandler(valueControl, unitComboBox);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // The height always comes from the one-line height and the width is 16384; the getter
            // ignores whatever was stored through the setter.
            get => new(16384, BasicDimensionsAccessor.OneLineHeight(this));
            set => base.MaximumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get { return (new Size(base.MinimumSize.Width, BasicDimensionsAccessor.OneLineHeight(this))); }
            set
            {
                // Only the width of the incoming size is kept, because the height is replaced
                // before it is stored.
                Size tempSize = (Size)value;
                tempSize.Height = BasicDimensionsAccessor.OneLineHeight(this);
                base.MinimumSize = tempSize;
            }
        }

        /// <summary>
        /// SetData sets this to false and edits in either editor set it to true.
        /// </summary>
        bool IModifyAware.IsModified { get; set; }

        public void Initialize()
        {
        }

        public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;
        public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

        void notifyEditControlLiveValueChanged()
        {
            if (EditControlLiveValueChanged != null)
                EditControlLiveValueChanged.Invoke(this, new EditControlValueChangedEventArgs());
        }

        void notifyEditControlValueChanged()
        {
            if (EditControlValueChanged != null)
                EditControlValueChanged.Invoke(this, new EditControlValueChangedEventArgs());
        }

        public void SetData(string? value)
        {
            // For null or "", the spin editor drops to its own MinValue and the unit text is
            // cleared, rather than being parsed by the helper.
            if (string.IsNullOrEmpty(value))
            {
                valueControl.Value = valueControl.Properties.MinValue;
                unitComboBox.Text = null;
            }
            else
            {
                Padding4.CssComboBoxUnitHelper.SetValue(valueControl, unitComboBox, value);
            }

            ((IModifyAware)this).IsModified = false;
            notifyEditControlValueChanged();
        }

        public void GetData(out string value)
        {
            // The string is built from the current contents of both editors, so it reflects
            // unsaved edits as well.
            value = Padding4.CssComboBoxUnitHelper.GetValue(valueControl, unitComboBox);
        }

        void valueControl_EditValueChanged(object sender, EventArgs e)
        {
            ((IModifyAware)this).IsModified = true;
            notifyEditControlValueChanged();
        }

        void unitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((IModifyAware)this).IsModified = true;
            notifyEditControlValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The table panel puts the spin editor in a relative column and the combo box in a fixed
        /// 70-pixel column, both in the 26-pixel first row. The spin editor starts at 10 and uses
        /// an "f2" mask, which shows two decimal places.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();

            unitComboBox = new()
            {
                DisplayMember = null,
                Dock = DockStyle.Fill,
                Location = new(70, 0),
                Margin = new(0),
                MaxWidth = 0,
                MinWidth = 70,
                Name = nameof(unitComboBox),
            };
            ((ISupportInitialize)unitComboBox.Properties).BeginInit();

            unitComboBox.Properties.AllowFocused = false;
            unitComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            unitComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            unitComboBox.Properties.Appearance.Options.UseFont = true;
            unitComboBox.Properties.Appearance.Options.UseForeColor = true;
            unitComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            unitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            unitComboBox.Properties.AutoHeight = false;
            unitComboBox.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            unitComboBox.Properties.DropDownRows = 20;
            unitComboBox.Properties.NullValuePrompt = null;
            unitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            unitComboBox.Size = new(70, 30);
            unitComboBox.TabIndex = 4;
            unitComboBox.SelectedIndexChanged += unitComboBox_SelectedIndexChanged;

            valueControl = new()
            {
                Dock = DockStyle.Fill,
                EditValue = new decimal([10, 0, 0, 0]),
                Location = new(0, 0),
                Margin = new(0, 0, 3, 0),
                MaxWidth = 0,
                MinWidth = 0,
                Name = "valueControl",
            };
            ((ISupportInitialize)valueControl).BeginInit();
            ((ISupportInitialize)valueControl.Properties).BeginInit();

            valueControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            valueControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            valueControl.Properties.Appearance.Options.UseFont = true;
            valueControl.Properties.Appearance.Options.UseForeColor = true;
            valueControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            valueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            valueControl.Properties.AutoHeight = false;
            valueControl.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton()]);
            valueControl.Properties.MaskSettings.Set("mask", "f2");
            valueControl.Size = new(67, 30);
            valueControl.TabIndex = 3;
            valueControl.EditValueChanged += valueControl_EditValueChanged;

            myNormalTablePanel1 = new();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange([new(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 70F)]);
            myNormalTablePanel1.Rows.AddRange([new(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)]);
            myNormalTablePanel1.Controls.Add(unitComboBox);
            myNormalTablePanel1.Controls.Add(valueControl);
            myNormalTablePanel1.SetColumn(unitComboBox, 1);
            myNormalTablePanel1.SetColumn(valueControl, 0);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new(0, 0);
            myNormalTablePanel1.Name = nameof(myNormalTablePanel1);
            myNormalTablePanel1.SetRow(unitComboBox, 0);
            myNormalTablePanel1.SetRow(valueControl, 0);
            myNormalTablePanel1.Size = new(140, 30);
            myNormalTablePanel1.TabIndex = 0;

            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new(0);
            Name = nameof(FontSizeSelectControl);
            Size = new(140, 30);

            ((ISupportInitialize)unitComboBox.Properties).EndInit();
            ((ISupportInitialize)valueControl.Properties).EndInit();
            ((ISupportInitialize)valueControl).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
