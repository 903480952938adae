/*
 * Edits the display styles of a tabular data field: whether the table head is shown, and text and
 * background colors for the head row, odd rows and even rows. SetInformation reads a
 * TabularDataModel out of a value dictionary through TabularDataController and fills six color
 * pickers from the CSS in each row's HTML attribute string. GetInformationShared writes the colors
 * back, and GetInformationUnique writes only the head checkbox. Each does a load, change and store
 * on the same dictionary entry. Changes to the pickers raise ChangedByUser, unless the shared
 * _ignore flag is set.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Css;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing
{
    public class TabularDataStylesSimpleEditUserControl : DevExpressXtraUserControlBase
    {
        // Member
        private WebArticle _article;
        private string _fieldName;
        /// <summary>
        /// True while SetInformation fills the controls and while ChangedByUser runs. In those
        /// windows notifyChanged does nothing, so values set by code and re-entrant changes made by
        /// event handlers never raise the event again.
        /// </summary>
        private bool _ignore;

        private System.ComponentModel.IContainer components;
        private MyLabelControl myLabelControl5;
        private MyLabelControl myLabelControl1;
        private MyLabelControl myLabelControl2;
        private MyLabelControl myLabelControl3;
        private MyLabelControl myLabelControl4;
        private ColorSelectWithFormUserControl bgColorOddRowsControl;
        private ColorSelectWithFormUserControl fgColorOddRowsControl;
        private ColorSelectWithFormUserControl fgColorEvenRowsControl;
        private ColorSelectWithFormUserControl bgColorEvenRowsControl;
        private ColorSelectWithFormUserControl fgColorHeadControl;
        private ColorSelectWithFormUserControl bgColorHeadControl;
        private MyCheckEdit showTableHeadCheckBox;
        private MyNormalTablePanel myNormalTablePanel1;

        public TabularDataStylesSimpleEditUserControl()
        {
            InitializeComponent();

            // Done at runtime only. Each picker treats Color.Transparent as its empty color and
            // gets an extra button labelled "Transparent" with that color. convert and
            // checkSetCssProp later turn this value into removal of the CSS property.
            if (!DesignModeHelper.IsDesignMode)
            {
                fgColorHeadControl.NullColor = System.Drawing.Color.Transparent;
                bgColorHeadControl.NullColor = System.Drawing.Color.Transparent;
                fgColorEvenRowsControl.NullColor = System.Drawing.Color.Transparent;
                bgColorEvenRowsControl.NullColor = System.Drawing.Color.Transparent;
                fgColorOddRowsControl.NullColor = System.Drawing.Color.Transparent;
                bgColorOddRowsControl.NullColor = System.Drawing.Color.Transparent;

                bgColorOddRowsControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
                fgColorOddRowsControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
                fgColorEvenRowsControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
                bgColorEvenRowsControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
                fgColorHeadControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
                bgColorHeadControl.SetAdditionalButtonText("Transparent", System.Drawing.Color.Transparent);
            }
        }

        /// <summary>
        /// Raised through notifyChanged from the ValueChanged handlers of the six color pickers.
        /// </summary>
        public event EventHandler ChangedByUser;

        /// <summary>
        /// Sets _ignore around the invocation, so a subscriber that changes a picker does not
        /// trigger a nested ChangedByUser.
        /// </summary>
        private void notifyChanged()
        {
            if (!_ignore && ChangedByUser != null)
            {
                _ignore = true;
                ChangedByUser(this, EventArgs.Empty);
                _ignore = false;
            }
        }

        /// <summary>
        /// _ignore is raised first so the six ControlValue assignments below do not fire
        /// ChangedByUser. When excludeHeadCheck is true, the checkbox keeps whatever state it
        /// already has.
        /// </summary>
        public void SetInformation(StringObjectDictionary values, string fieldName, WebArticle article, bool excludeHeadCheck)
        {
            _ignore = true;

            _article = article;
            _fieldName = fieldName;

            TabularDataModel model = TabularDataController.GetTabularData(values, fieldName);

            if (!excludeHeadCheck)
            {
                showTableHeadCheckBox.Checked = model.ShowTableHead;
            }
            // Each row's attribute string is queried twice: once for the text color ("color") and
            // once for "background-color".
            fgColorHeadControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesHeadRow, "color");
            bgColorHeadControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesHeadRow, "background-color");
            fgColorEvenRowsControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesEvenRows, "color");
            bgColorEvenRowsControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesEvenRows, "background-color");
            fgColorOddRowsControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesOddRows, "color");
            bgColorOddRowsControl.ControlValue = CssHelper.GetCssProp(model.HtmlAttributesOddRows, "background-color");
            
            _ignore = false;
        }

        /// <summary>
        /// Loads the stored model first, so settings not edited here, such as ShowTableHead,
        /// survive the round trip. Each attribute string is updated twice in a row, and the second
        /// call works on the output of the first.
        /// </summary>
        public void GetInformationShared(StringObjectDictionary values, string fieldName)
        {
            var model = TabularDataController.GetTabularData(values, fieldName);

            model.HtmlAttributesHeadRow = checkSetCssProp(model.HtmlAttributesHeadRow, "color", convert((string)fgColorHeadControl.ControlValue));
            model.HtmlAttributesHeadRow = checkSetCssProp(model.HtmlAttributesHeadRow, "background-color", convert((string)bgColorHeadControl.ControlValue));
            model.HtmlAttributesEvenRows = checkSetCssProp(model.HtmlAttributesEvenRows, "color", convert((string)fgColorEvenRowsControl.ControlValue));
            model.HtmlAttributesEvenRows = checkSetCssProp(model.HtmlAttributesEvenRows, "background-color", convert((string)bgColorEvenRowsControl.ControlValue));
            model.HtmlAttributesOddRows = checkSetCssProp(model.HtmlAttributesOddRows, "color", convert((string)fgColorOddRowsControl.ControlValue));
            model.HtmlAttributesOddRows = checkSetCssProp(model.HtmlAttributesOddRows, "background-color", convert((string)bgColorOddRowsControl.ControlValue));

            TabularDataController.PutTabularData(values, fieldName, model);
        }

        /// <summary>
        /// A value that is empty, null or "transparent" in any letter case deletes the property
        /// instead of writing it. For example, "TRANSPARENT" for "background-color" removes that
        /// declaration, while "red" sets it.
        /// </summary>
        private static string checkSetCssProp(string htmlAttributes, string styleName, string color)
        {
            if (string.IsNullOrEmpty(color) || color.EqualsNoCase("transparent"))
            {
                return CssHelper.RemoveCssProp(htmlAttributes, styleName);
            }
            else
            {
                return CssHelper.SetCssProp(htmlAttributes, styleName, color);
            }
        }

        /// <summary>
        /// Uses the same load, change and store pattern as GetInformationShared, but only
        /// ShowTableHead is taken from this control.
        /// </summary>
        public void GetInformationUnique(StringObjectDictionary values, string fieldName)
        {
            var model = TabularDataController.GetTabularData(values, fieldName);

            model.ShowTableHead = showTableHeadCheckBox.Checked;

            TabularDataController.PutTabularData(values, fieldName, model);
        }

        /// <summary>
        /// Maps empty values and "transparent" (ignoring case) to null. checkSetCssProp treats null
        /// as removal too, so both steps agree on what counts as no color.
        /// </summary>
        private static string convert(string value)
        {
            if (string.IsNullOrEmpty(value) || value.EqualsNoCase("transparent"))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Each of the six ValueChanged handlers only forwards to notifyChanged. The handler names
        /// do not always match their picker: the even-row pickers use the *Table* handlers, and
        /// bgColorHeadControl uses ggColorHeadControl_EditControlValueChanged.
        /// </summary>
        private void bgColorOddRowsControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void fgColorOddRowsControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void bgColorTableControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void fgColorTableControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void ggColorHeadControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void fgColorHeadControl_EditControlValueChanged(object sender, EventArgs eventArgs)
        {
            notifyChanged();
        }

        private void showTableHeadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components is disposed only when it is non-null. InitializeComponent never assigns it,
        /// so the child controls are released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid. Row 0 holds the column captions, row 1 the head row, row 2 the odd rows
        /// and row 3 the even rows. Column 1 holds the text-color pickers and column 3 the
        /// background pickers, with the head checkbox in column 5 of row 1. The BeginInit and
        /// SuspendLayout calls here are paired with EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            myLabelControl5 = new MyLabelControl();
            myLabelControl1 = new MyLabelControl();
            myLabelControl2 = new MyLabelControl();
            myLabelControl3 = new MyLabelControl();
            myLabelControl4 = new MyLabelControl();
            bgColorOddRowsControl = new ColorSelectWithFormUserControl();
            fgColorOddRowsControl = new ColorSelectWithFormUserControl();
            fgColorEvenRowsControl = new ColorSelectWithFormUserControl();
            bgColorEvenRowsControl = new ColorSelectWithFormUserControl();
            fgColorHeadControl = new ColorSelectWithFormUserControl();
            bgColorHeadControl = new ColorSelectWithFormUserControl();
            showTableHeadCheckBox = new MyCheckEdit();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)showTableHeadCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myLabelControl5
            // 
            myLabelControl5.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl5.Appearance.Options.UseFont = true;
            myLabelControl5.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl5, 0);
            myLabelControl5.IsGrayed = false;
            myLabelControl5.Location = new Point(0, 30);
            myLabelControl5.Name = "myLabelControl5";
            myNormalTablePanel1.SetRow(myLabelControl5, 1);
            myLabelControl5.Size = new Size(78, 17);
            myLabelControl5.TabIndex = 2;
            myLabelControl5.Text = "Tabellenkopf:";
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 1);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(107, 0);
            myLabelControl1.Margin = new Padding(0, 0, 0, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new Size(55, 17);
            myLabelControl1.TabIndex = 0;
            myLabelControl1.Text = "Textfarbe";
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 3);
            myNormalTablePanel1.SetColumnSpan(myLabelControl2, 3);
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new Point(229, 0);
            myLabelControl2.Margin = new Padding(0, 0, 0, 3);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 0);
            myLabelControl2.Size = new Size(101, 17);
            myLabelControl2.TabIndex = 1;
            myLabelControl2.Text = "Hintergrundfarbe";
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new Point(0, 100);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 3);
            myLabelControl3.Size = new Size(84, 17);
            myLabelControl3.TabIndex = 9;
            myLabelControl3.Text = "Gerade Zeilen:";
            // 
            // myLabelControl4
            // 
            myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl4, 0);
            myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new Point(0, 67);
            myLabelControl4.Name = "myLabelControl4";
            myNormalTablePanel1.SetRow(myLabelControl4, 2);
            myLabelControl4.Size = new Size(99, 17);
            myLabelControl4.TabIndex = 6;
            myLabelControl4.Text = "Ungerade Zeilen:";
            // 
            // bgColorOddRowsControl
            // 
            bgColorOddRowsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            bgColorOddRowsControl.Appearance.Font = new Font("Segoe UI", 10F);
            bgColorOddRowsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            bgColorOddRowsControl.Appearance.Options.UseBackColor = true;
            bgColorOddRowsControl.Appearance.Options.UseFont = true;
            bgColorOddRowsControl.Appearance.Options.UseForeColor = true;
            bgColorOddRowsControl.AutoScrollPositionX = 0;
            bgColorOddRowsControl.AutoScrollPositionY = 0;
            bgColorOddRowsControl.AutoSize = true;
            bgColorOddRowsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(bgColorOddRowsControl, 3);
            bgColorOddRowsControl.Dock = DockStyle.Top;
            bgColorOddRowsControl.IsModified = false;
            bgColorOddRowsControl.Location = new Point(229, 57);
            bgColorOddRowsControl.Name = "bgColorOddRowsControl";
            myNormalTablePanel1.SetRow(bgColorOddRowsControl, 2);
            bgColorOddRowsControl.Size = new Size(102, 30);
            bgColorOddRowsControl.TabIndex = 8;
            bgColorOddRowsControl.ValueChanged += bgColorOddRowsControl_EditControlValueChanged;
            // 
            // fgColorOddRowsControl
            // 
            fgColorOddRowsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            fgColorOddRowsControl.Appearance.Font = new Font("Segoe UI", 10F);
            fgColorOddRowsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            fgColorOddRowsControl.Appearance.Options.UseBackColor = true;
            fgColorOddRowsControl.Appearance.Options.UseFont = true;
            fgColorOddRowsControl.Appearance.Options.UseForeColor = true;
            fgColorOddRowsControl.AutoScrollPositionX = 0;
            fgColorOddRowsControl.AutoScrollPositionY = 0;
            fgColorOddRowsControl.AutoSize = true;
            fgColorOddRowsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(fgColorOddRowsControl, 1);
            fgColorOddRowsControl.Dock = DockStyle.Top;
            fgColorOddRowsControl.IsModified = false;
            fgColorOddRowsControl.Location = new Point(107, 57);
            fgColorOddRowsControl.Name = "fgColorOddRowsControl";
            myNormalTablePanel1.SetRow(fgColorOddRowsControl, 2);
            fgColorOddRowsControl.Size = new Size(102, 30);
            fgColorOddRowsControl.TabIndex = 7;
            fgColorOddRowsControl.ValueChanged += fgColorOddRowsControl_EditControlValueChanged;
            // 
            // fgColorEvenRowsControl
            // 
            fgColorEvenRowsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            fgColorEvenRowsControl.Appearance.Font = new Font("Segoe UI", 10F);
            fgColorEvenRowsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            fgColorEvenRowsControl.Appearance.Options.UseBackColor = true;
            fgColorEvenRowsControl.Appearance.Options.UseFont = true;
            fgColorEvenRowsControl.Appearance.Options.UseForeColor = true;
            fgColorEvenRowsControl.AutoScrollPositionX = 0;
            fgColorEvenRowsControl.AutoScrollPositionY = 0;
            fgColorEvenRowsControl.AutoSize = true;
            fgColorEvenRowsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(fgColorEvenRowsControl, 1);
            fgColorEvenRowsControl.Dock = DockStyle.Top;
            fgColorEvenRowsControl.IsModified = false;
            fgColorEvenRowsControl.Location = new Point(107, 94);
            fgColorEvenRowsControl.Margin = new Padding(0);
            fgColorEvenRowsControl.Name = "fgColorEvenRowsControl";
            myNormalTablePanel1.SetRow(fgColorEvenRowsControl, 3);
            fgColorEvenRowsControl.Size = new Size(102, 30);
            fgColorEvenRowsControl.TabIndex = 10;
            fgColorEvenRowsControl.ValueChanged += fgColorTableControl_EditControlValueChanged;
            // 
            // bgColorEvenRowsControl
            // 
            bgColorEvenRowsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            bgColorEvenRowsControl.Appearance.Font = new Font("Segoe UI", 10F);
            bgColorEvenRowsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            bgColorEvenRowsControl.Appearance.Options.UseBackColor = true;
            bgColorEvenRowsControl.Appearance.Options.UseFont = true;
            bgColorEvenRowsControl.Appearance.Options.UseForeColor = true;
            bgColorEvenRowsControl.AutoScrollPositionX = 0;
            bgColorEvenRowsControl.AutoScrollPositionY = 0;
            bgColorEvenRowsControl.AutoSize = true;
            bgColorEvenRowsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(bgColorEvenRowsControl, 3);
            bgColorEvenRowsControl.Dock = DockStyle.Top;
            bgColorEvenRowsControl.IsModified = false;
            bgColorEvenRowsControl.Location = new Point(229, 94);
            bgColorEvenRowsControl.Margin = new Padding(0);
            bgColorEvenRowsControl.Name = "bgColorEvenRowsControl";
            myNormalTablePanel1.SetRow(bgColorEvenRowsControl, 3);
            bgColorEvenRowsControl.Size = new Size(102, 30);
            bgColorEvenRowsControl.TabIndex = 11;
            bgColorEvenRowsControl.ValueChanged += bgColorTableControl_EditControlValueChanged;
            // 
            // fgColorHeadControl
            // 
            fgColorHeadControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            fgColorHeadControl.Appearance.Font = new Font("Segoe UI", 10F);
            fgColorHeadControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            fgColorHeadControl.Appearance.Options.UseBackColor = true;
            fgColorHeadControl.Appearance.Options.UseFont = true;
            fgColorHeadControl.Appearance.Options.UseForeColor = true;
            fgColorHeadControl.AutoScrollPositionX = 0;
            fgColorHeadControl.AutoScrollPositionY = 0;
            fgColorHeadControl.AutoSize = true;
            fgColorHeadControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(fgColorHeadControl, 1);
            fgColorHeadControl.Dock = DockStyle.Top;
            fgColorHeadControl.IsModified = false;
            fgColorHeadControl.Location = new Point(107, 20);
            fgColorHeadControl.Name = "fgColorHeadControl";
            myNormalTablePanel1.SetRow(fgColorHeadControl, 1);
            fgColorHeadControl.Size = new Size(102, 30);
            fgColorHeadControl.TabIndex = 3;
            fgColorHeadControl.ValueChanged += fgColorHeadControl_EditControlValueChanged;
            // 
            // bgColorHeadControl
            // 
            bgColorHeadControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            bgColorHeadControl.Appearance.Font = new Font("Segoe UI", 10F);
            bgColorHeadControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            bgColorHeadControl.Appearance.Options.UseBackColor = true;
            bgColorHeadControl.Appearance.Options.UseFont = true;
            bgColorHeadControl.Appearance.Options.UseForeColor = true;
            bgColorHeadControl.AutoScrollPositionX = 0;
            bgColorHeadControl.AutoScrollPositionY = 0;
            bgColorHeadControl.AutoSize = true;
            bgColorHeadControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(bgColorHeadControl, 3);
            bgColorHeadControl.Dock = DockStyle.Top;
            bgColorHeadControl.IsModified = false;
            bgColorHeadControl.Location = new Point(229, 20);
            bgColorHeadControl.Name = "bgColorHeadControl";
            myNormalTablePanel1.SetRow(bgColorHeadControl, 1);
            bgColorHeadControl.Size = new Size(102, 30);
            bgColorHeadControl.TabIndex = 4;
            bgColorHeadControl.ValueChanged += ggColorHeadControl_EditControlValueChanged;
            // 
            // showTableHeadCheckBox
            // 
            myNormalTablePanel1.SetColumn(showTableHeadCheckBox, 5);
            showTableHeadCheckBox.Location = new Point(351, 26);
            showTableHeadCheckBox.Name = "showTableHeadCheckBox";
            showTableHeadCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            showTableHeadCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            showTableHeadCheckBox.Properties.Appearance.Options.UseFont = true;
            showTableHeadCheckBox.Properties.Appearance.Options.UseForeColor = true;
            showTableHeadCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            showTableHeadCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showTableHeadCheckBox.Properties.AutoWidth = true;
            showTableHeadCheckBox.Properties.Caption = "Sichtbar";
            myNormalTablePanel1.SetRow(showTableHeadCheckBox, 1);
            showTableHeadCheckBox.Size = new Size(71, 17);
            showTableHeadCheckBox.TabIndex = 5;
            showTableHeadCheckBox.ToolTip = "Ob Tabellenkopf angezeigt werden soll oder nicht";
            showTableHeadCheckBox.CheckedChanged += showTableHeadCheckBox_CheckedChanged;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Separator, 50F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Separator, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Controls.Add(myLabelControl5);
            myNormalTablePanel1.Controls.Add(showTableHeadCheckBox);
            myNormalTablePanel1.Controls.Add(bgColorEvenRowsControl);
            myNormalTablePanel1.Controls.Add(myLabelControl4);
            myNormalTablePanel1.Controls.Add(fgColorEvenRowsControl);
            myNormalTablePanel1.Controls.Add(bgColorOddRowsControl);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(bgColorHeadControl);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(fgColorHeadControl);
            myNormalTablePanel1.Controls.Add(fgColorOddRowsControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Size = new Size(378, 124);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // TabularDataStylesSimpleEditUserControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new Padding(0);
            Name = "TabularDataStylesSimpleEditUserControl";
            Size = new Size(378, 124);
            ((System.ComponentModel.ISupportInitialize)showTableHeadCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
