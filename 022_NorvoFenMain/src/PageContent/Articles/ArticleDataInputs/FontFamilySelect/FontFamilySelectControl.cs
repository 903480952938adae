/*
 * Provides a DevExpress user control for picking a font family from a combo box. fillList rebuilds
 * the items from the current project's layout: preset font names (quoted through
 * WebFontsQuotationHelper) and, when the layout allows web fonts, the project's used-font history
 * followed by a sentinel entry. Choosing the sentinel opens WebFontsSelectForm, stores the picked
 * family in that history, refills the list and raises EditControlValueChanged. Initialize fills
 * the list and sets whether typing is allowed, so it belongs before SetData, which puts any value
 * missing from the list at the top.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using MoreLinq;

using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.Fonts.Selection;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontFamilySelect
{
    public class FontFamilySelectControl :
        DevExpressXtraUserControlBase,
        IParentPopupButtonAdditionalDialogNotifer,
        IGetSetValue,
        IModifyAware
    {
        /// <summary>
        /// Sentinel item that fillList appends last; the selection handler matches it by string
        /// equality and opens the web font dialog instead of keeping it as a value.
        /// </summary>
        private const string MoreFonts = @"<Weitere Schriftarten>";

        private IContainer components;
        private MyComboBoxEdit fontFamilyComboBox;
        private MyNormalTablePanel myNormalTablePanel1;

        public FontFamilySelectControl()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // The getter ignores the stored value: height is always one line height and width is a
            // fixed large bound.
            get
            {
                return new Size(
                    16384,
                    BasicDimensionsAccessor.OneLineHeight(this));
            }
            set
            {
                // Stored in the base only; the getter above never reads it back.
                base.MaximumSize = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                return new Size(base.MinimumSize.Width,
                    BasicDimensionsAccessor.OneLineHeight(this));
            }
            set
            {
                // Only the width of an assigned minimum survives. For example, InitializeComponent
                // assigns (80, 0), which becomes (80, OneLineHeight(this)).
                Size val2Set = value;
                val2Set.Height = BasicDimensionsAccessor.OneLineHeight(this);
                base.MinimumSize = val2Set;
            }
        }

        public object ControlValue
        {
            get
            {
                // Unlike GetData, which returns only the trimmed text, this getter also passes the
                // text through EnsureQuotes.
                return WebFontsQuotationHelper.EnsureQuotes(
                    fontFamilyComboBox.Text.Trim());
            }
            set
            {
                // Null becomes an empty string; any other object is shown through its ToString.
                fontFamilyComboBox.Text = (value ?? string.Empty).ToString();
            }
        }

        /// <summary>
        /// SetData sets this to true, and nothing in this class resets it.
        /// </summary>
        bool IModifyAware.IsModified { get; set; }


        public event EventHandler BeforeShowAdditionalDialog;

        public event EventHandler AfterShowAdditionalDialog;

        public event EventHandler<EditControlValueChangedEventArgs>
            EditControlValueChanged;

        public event EventHandler<EditControlValueChangedEventArgs>
            EditControlLiveValueChanged;

        private void notifyEditControlLiveValueChanged()
        {
            // The local copy makes the null check and the call use the same delegate even if
            // subscribers change in between.
            var handler = EditControlLiveValueChanged;
            if (handler != null)
            {
                handler(this, new EditControlValueChangedEventArgs());
            }
        }

        private void notifyEditControlValueChanged()
        {
            var handler = EditControlValueChanged;
            if (handler != null)
            {
                handler(this, new EditControlValueChangedEventArgs());
            }
        }

        private void fillList()
        {
            // Clearing first keeps repeated calls (from Initialize and after the dialog) from
            // duplicating entries.
            this.fontFamilyComboBox.Properties.Items.Clear();

            var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;
            var layout = project.GetLayout(false);
            // With no layout the list stays empty and has no sentinel, so the dialog cannot be
            // reached.
            if (layout != null)
            {
                layout.Configuration.PresetFontNames.ForEach(
                    font =>
                    {
                        this.fontFamilyComboBox.Properties.Items.Add(
                            WebFontsQuotationHelper.EnsureQuotes(font));
                    }
                );
                if (layout.Configuration.CanWebFonts)
                {
                    var helper = new WebProjectWebFontsHistoryController(
                        project.SettingsDynamic);

                    // History entries are added as stored, without EnsureQuotes; a null result
                    // adds nothing.
                    var fonts = helper.GetUsedFontFamilies();
                    if (fonts != null)
                    {
                        fonts.ForEach((string font) =>
                        {
                            this.fontFamilyComboBox.Properties.Items.Add(
                                font);
                        });
                    }

                    this.fontFamilyComboBox.Properties.Items.Add(
                        MoreFonts);
                }
            }
        }

        public void Initialize(bool editorHasTextField)
        {
            this.fillList();

            // HideTextEditor limits the editor to list selection; Standard also accepts typed
            // names.
            this.fontFamilyComboBox.Properties.TextEditStyle = editorHasTextField ?
                TextEditStyles.Standard : TextEditStyles.HideTextEditor;
        }

        public void SetData(string family)
        {
            this.fontFamilyComboBox.Text = family ?? string.Empty;
            // Keeps an unknown family visible as an item: it is inserted at index 0 and the rest
            // of the list is left in place.
            if (!this.fontFamilyComboBox.Properties.Items.Contains(
                this.fontFamilyComboBox.Text))
            {
                this.fontFamilyComboBox.Properties.Items.Insert(
                    0, this.fontFamilyComboBox.Text);
            }

            (this as IModifyAware).IsModified = true;
        }

        public void GetData(out string family)
        {
            // Returns the trimmed text without quoting, so it can differ from ControlValue.
            family = this.fontFamilyComboBox.Text.Trim();
        }

        private void fontFamilyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.fontFamilyComboBox.SelectedItem as string == MoreFonts)
            {
                // Dropping the selection keeps the sentinel text from becoming the value; if the
                // dialog is cancelled, nothing stays selected. This reset does not reopen the
                // dialog, because SelectedItem is then no longer the sentinel.
                this.fontFamilyComboBox.SelectedIndex = -1;
                using (var selectDialog =
                    new WebFontsSelectForm())
                {
                    selectDialog.Initialize(null);

                    // Before and After bracket the modal ShowDialog, and After is raised whatever
                    // the dialog result.
                    if (BeforeShowAdditionalDialog != null)
                    {
                        BeforeShowAdditionalDialog(this, EventArgs.Empty);
                    }
                    var dialogResult = selectDialog.ShowDialog(this);
                    if (AfterShowAdditionalDialog != null)
                    {
                        AfterShowAdditionalDialog(this, EventArgs.Empty);
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

                        // The family string carries the chosen font plus its fallbacks as supplied
                        // by the project.
                        var family =  selectDialog.SelectedFont.GetFamilyPlusFallbacks(
                            project);

                        var helper = new WebProjectWebFontsHistoryController(
                            project.SettingsDynamic);
                        helper.AddUsedFontFamily(family, 10);
                        // The list is rebuilt after recording the family so that the new history
                        // entry appears among the items.
                        this.fillList();

                        // Text is set only after the refill, then the UI is updated and only the
                        // committed-change event is raised, not the live one.
                        this.fontFamilyComboBox.Text = family;
                        this.PerformUpdateUI(null);
                        this.notifyEditControlValueChanged();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container along with the control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table panel with a 26-pixel fixed first row holding the combo,
        /// which shows 20 drop-down rows and does not take focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.fontFamilyComboBox = new MyComboBoxEdit();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)this.fontFamilyComboBox.Properties).BeginInit();
            ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fontFamilyComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.fontFamilyComboBox, 0);
            this.fontFamilyComboBox.DisplayMember = null;
            this.fontFamilyComboBox.Dock = DockStyle.Fill;
            this.fontFamilyComboBox.Location = new Point(0, 0);
            this.fontFamilyComboBox.Margin = new Padding(0);
            this.fontFamilyComboBox.MaxWidth = 0;
            this.fontFamilyComboBox.MinWidth = 0;
            this.fontFamilyComboBox.Name = "fontFamilyComboBox";
            this.fontFamilyComboBox.Properties.AllowFocused = false;
            this.fontFamilyComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.fontFamilyComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.fontFamilyComboBox.Properties.Appearance.Options.UseFont = true;
            this.fontFamilyComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.fontFamilyComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.fontFamilyComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fontFamilyComboBox.Properties.AutoHeight = false;
            this.fontFamilyComboBox.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.fontFamilyComboBox.Properties.DropDownRows = 20;
            this.fontFamilyComboBox.Properties.NullValuePrompt = null;
            this.fontFamilyComboBox.Properties.ShowNullValuePrompt =
                ShowNullValuePromptOptions.EmptyValue |
                ShowNullValuePromptOptions.EditorFocused |
                ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.fontFamilyComboBox, 0);
            this.fontFamilyComboBox.Size = new Size(80, 30);
            this.fontFamilyComboBox.TabIndex = 5;
            this.fontFamilyComboBox.SelectedIndexChanged += new EventHandler(this.fontFamilyComboBox_SelectedIndexChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Controls.Add(this.fontFamilyComboBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Size = new Size(80, 30);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FontFamilySelectControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(80, 0);
            this.Name = "FontFamilySelectControl";
            this.Size = new Size(80, 30);
            ((ISupportInitialize)this.fontFamilyComboBox.Properties).EndInit();
            ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
