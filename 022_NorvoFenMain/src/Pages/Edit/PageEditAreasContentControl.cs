/*
 * Shows up to ten rows, each made of a label, a CSS-class editor and an inline-CSS editor, one row
 * per area of the template that the owning form has selected. Initialize must hand over the owner
 * first; until then the area methods return without doing anything. ShowHideAreaCssControls hides
 * every row, reveals one row per template area in order and names each label after its area. It
 * then shifts the editors so that they line up behind the widest label. FillItemToControls and
 * FillControlsToItem copy each area's CSS class and inline CSS between the edited page and the
 * editors, matching row i to area i.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.PageContent.Articles.Styles.Css;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using MoreLinq;

namespace NorvoFen.Main.Pages.Edit
{
    /// <summary>
    ///   Dieser UserControl ist für die Anzeige und das Editieren von bis zu zehn Bereichen einer gewählten Vorlage/Layout.
    /// </summary>
    public class PageEditAreasContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Groups the three controls of one row so that visibility and a marker can be set
        /// together; any of the three may be null and is then skipped.
        /// </summary>
        private sealed class OneAreaCssControlsInfo
        {
            public MyLabelControl Label { get; init; }
            public MyTextEdit CssClassTextEdit { get; init; }
            public MyTextEdit InlineCssTextEdit { get; init; }

            /// <summary>
            /// Reading goes by the label alone, so a row without a label reports false even if its
            /// editors are shown; setting applies the value to every control that is present.
            /// </summary>
            public bool Visible
            {
                get => this.Label?.Visible ?? false;
                set
                {
                    if (this.Label != null)
                    {
                        this.Label.Visible = value;
                    }

                    if (this.CssClassTextEdit != null)
                    {
                        this.CssClassTextEdit.Visible = value;
                    }

                    if (this.InlineCssTextEdit != null)
                    {
                        this.InlineCssTextEdit.Visible = value;
                    }
                }
            }

            /// <summary>
            /// The marker is stored only on the label: ShowHideAreaCssControls sets it to true for
            /// rows in use and null for the rest, so a row without a label can never be marked and
            /// is never realigned.
            /// </summary>
            public object Tag
            {
                get => this.Label?.Tag;
                set
                {
                    if (this.Label != null)
                    {
                        this.Label.Tag = value;
                    }
                }
            }
        }

        private PageEditForm _owner;
        /// <summary>
        /// Horizontal gap between the label's right edge and the CSS-class editor; with the
        /// designer coordinates of row one this is 93 - 78 = 15.
        /// </summary>
        private readonly int _labelDeltaAreaCss;
        /// <summary>
        /// Gap between the CSS-class editor and the inline editor; from the designer coordinates
        /// this is 212 - (93 + 114) = 5.
        /// </summary>
        private readonly int _cssClassInlineCssDelta;
        /// <summary>
        /// Design width of the inline editor (304 in the designer), reduced later by however far
        /// the CSS-class editor moves right.
        /// </summary>
        private readonly int _inlineCssInitialWidth;
        /// <summary>
        /// Design left edge of the CSS-class editor (93 in the designer), the reference point for
        /// that movement.
        /// </summary>
        private readonly int _initialCssClassLeft;

        public PageEditAreasContentControl()
        {
            InitializeComponent();

            // In design mode the measurements are skipped, so all four offsets stay zero there.
            if (!DesignModeHelper.IsDesignMode)
            {
                this._labelDeltaAreaCss = area1CssClassTextBox.Left - area1Label.Right;
                this._cssClassInlineCssDelta = area1InlineCssTextBox.Left - area1CssClassTextBox.Right;
                this._inlineCssInitialWidth = area1InlineCssTextBox.Width;
                this._initialCssClassLeft = this.area1CssClassTextBox.Left;
            }
        }

        /// <summary>
        /// Must run before ShowHideAreaCssControls or the fill methods, because each of them reads
        /// the selected template through this owner.
        /// </summary>
        public void Initialize(PageEditForm owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Builds a new list on every access, always in the fixed order area 1 to area 10; list
        /// position i belongs to template area i, so a template with more than ten areas has the
        /// extra areas neither shown nor copied.
        /// </summary>
        private ICollection<OneAreaCssControlsInfo> areaCssControlsInfos => new List<OneAreaCssControlsInfo>
        {
            new() { Label = area1Label, CssClassTextEdit = area1CssClassTextBox, InlineCssTextEdit = area1InlineCssTextBox},
            new() { Label = area2Label, CssClassTextEdit = area2CssClassTextBox, InlineCssTextEdit = area2InlineCssTextBox},
            new() { Label = area3Label, CssClassTextEdit = area3CssClassTextBox, InlineCssTextEdit = area3InlineCssTextBox},
            new() { Label = area4Label, CssClassTextEdit = area4CssClassTextBox, InlineCssTextEdit = area4InlineCssTextBox},
            new() { Label = area5Label, CssClassTextEdit = area5CssClassTextBox, InlineCssTextEdit = area5InlineCssTextBox},
            new() { Label = area6Label, CssClassTextEdit = area6CssClassTextBox, InlineCssTextEdit = area6InlineCssTextBox},
            new() { Label = area7Label, CssClassTextEdit = area7CssClassTextBox, InlineCssTextEdit = area7InlineCssTextBox},
            new() { Label = area8Label, CssClassTextEdit = area8CssClassTextBox, InlineCssTextEdit = area8InlineCssTextBox},
            new() { Label = area9Label, CssClassTextEdit = area9CssClassTextBox, InlineCssTextEdit = area9InlineCssTextBox},
            new() { Label = area10Label, CssClassTextEdit = area10CssClassTextBox, InlineCssTextEdit = area10InlineCssTextBox},
        };

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // When the update controller's check refuses, the base update is skipped entirely.
            if (!information.CanDoUpdateUI(this.UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);
        }

        public override void FillItemToControls()
        {
            // The base copy runs first and the area CSS copy follows it; FillControlsToItem keeps
            // the same order.
            base.FillItemToControls();

            this.fillAreaCssFromItemToControls();
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            this.fillAreaCssFromControlsToItem();
        }

        internal void ShowHideAreaCssControls()
        {
            // Returns without changes when there is no owner or no selected template.
            var templateInfo = this._owner?.GetSelectedTemplateHtmlFileInfo();
            if (templateInfo == null)
            {
                return;
            }

            var allAreaInfos = templateInfo.AreaInfos;
            var ctrlInfos = this.areaCssControlsInfos;
            // Every row is reset first so that rows left over from a previously selected template
            // with more areas disappear.
            ctrlInfos.ForEach(ci => { ci.Visible = false; ci.Tag = null; } );

            var widestLabel = 0;
            // For example, with three template areas rows 1 to 3 become visible and marked, and
            // rows 4 to 10 stay hidden.
            for (int i = 0; i < Math.Min(allAreaInfos.Length, ctrlInfos.Count); i++)
            {
                var areaInfo = allAreaInfos[i];
                // The collection has no indexer, so the row is reached by skipping i entries; the
                // wrapper objects are new, but they hold the same controls.
                var ctrlInfo = ctrlInfos.Skip(i).First();
                ctrlInfo.Visible = true;
                ctrlInfo.Tag = true;
                if (ctrlInfo.Label != null)
                {
                    ctrlInfo.Label.Text = areaInfo.UserReadableName ?? string.Empty;
                    // The width is read after the new text is set, so it reflects the area name
                    // now on display.
                    widestLabel = Math.Max(widestLabel, ctrlInfo.Label.Width);
                }
            }

            // A second pass is needed because the widest label is only known once every visible
            // label has its text.
            ctrlInfos
                .Where(ci => ci.Tag is true)
                .ForEach(ci =>
                {
                    if (ci.CssClassTextEdit != null)
                    {
                        if (ci.Label != null)
                        {
                            // For example, a label at 0, a widest label of 120 and a gap of 15 put
                            // the editor at 135.
                            ci.CssClassTextEdit.Left = ci.Label.Left + widestLabel + _labelDeltaAreaCss;
                        }

                        if (ci.InlineCssTextEdit != null)
                        {
                            ci.InlineCssTextEdit.Left = ci.CssClassTextEdit.Right + this._cssClassInlineCssDelta;
                            // The inline editor shrinks by exactly the distance the CSS-class
                            // editor moved, which keeps its right edge fixed: moving from 93 to
                            // 135 gives a width of 304 - 42 = 262, a left edge of 135 + 114 + 5 =
                            // 254, and a right edge of 516, the same as 212 + 304.
                            ci.InlineCssTextEdit.Width = this._inlineCssInitialWidth - (ci.CssClassTextEdit.Left - this._initialCssClassLeft);
                        }
                    }
                });
        }

        private void fillAreaCssFromItemToControls()
        {
            var templateInfo = this._owner?.GetSelectedTemplateHtmlFileInfo();
            var allAreaInfos = templateInfo?.AreaInfos;
            // Stops when there is no owner, no template, a null area list or an empty one.
            if (allAreaInfos is not { Length: > 0 })
            {
                return;
            }

            var ctrlInfos = this.areaCssControlsInfos;
            var areaInfos = templateInfo.AreaInfos;
            for (int i = 0; i < Math.Min(areaInfos.Length, ctrlInfos.Count); i++)
            {
                var areaInfo = areaInfos[i];
                var ctrlInfo = ctrlInfos.Skip(i).FirstOrDefault();
                if (ctrlInfo != null)
                {
                    if (ctrlInfo.CssClassTextEdit != null)
                    {
                        // A null value from the page shows as an empty editor.
                        ctrlInfo.CssClassTextEdit.Text = this._owner?.PageToEdit.GetAreaCssClass(areaInfo.Name) ?? string.Empty;
                    }

                    if (ctrlInfo.InlineCssTextEdit != null)
                    {
                        ctrlInfo.InlineCssTextEdit.Text = this._owner?.PageToEdit.GetAreaInlineCss(areaInfo.Name) ?? string.Empty;
                    }
                }
            }
        }

        private void fillAreaCssFromControlsToItem()
        {
            var templateInfo = this._owner?.GetSelectedTemplateHtmlFileInfo();
            var allAreaInfos = templateInfo?.AreaInfos;
            if (allAreaInfos is not { Length: > 0 })
            {
                return;
            }

            var ctrlInfos = this.areaCssControlsInfos;
            var areaInfos = templateInfo.AreaInfos;
            for (int i = 0; i < Math.Min(areaInfos.Length, ctrlInfos.Count); i++)
            {
                var areaInfo = areaInfos[i];
                var ctrlInfo = ctrlInfos.Skip(i).FirstOrDefault();
                if (ctrlInfo != null)
                {
                    // Text is written trimmed; a missing editor passes null. Rows beyond the
                    // template's area count are not written back, so text left in hidden editors
                    // never reaches the page.
                    this._owner?.PageToEdit.SetAreaCssClass(areaInfo.Name, ctrlInfo.CssClassTextEdit?.Text.Trim());
                    this._owner?.PageToEdit.SetAreaInlineCss(areaInfo.Name, ctrlInfo.InlineCssTextEdit?.Text.Trim());
                }
            }
        }

        public void NotifyLoad()
        {

        }

        #region Component Designer generated code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Row n's controls sit in row n - 1 of the table panel: the label in column 0, the
        /// CSS-class editor in column 1 and the inline editor in column 2.
        /// </summary>
        private CssClassTextEditBase area10CssClassTextBox;
        private CssClassTextEditBase area9CssClassTextBox;
        private CssClassTextEditBase area8CssClassTextBox;
        private InlineCssTextEditBase area10InlineCssTextBox;
        private InlineCssTextEditBase area9InlineCssTextBox;
        private InlineCssTextEditBase area8InlineCssTextBox;
        private CssClassTextEditBase area7CssClassTextBox;
        private InlineCssTextEditBase area7InlineCssTextBox;
        private MyLabelControl area10Label;
        private InlineCssTextEditBase area6InlineCssTextBox;
        private MyLabelControl area9Label;
        private CssClassTextEditBase area6CssClassTextBox;
        private MyLabelControl area8Label;
        private InlineCssTextEditBase area5InlineCssTextBox;
        private MyLabelControl area7Label;
        private CssClassTextEditBase area5CssClassTextBox;
        private InlineCssTextEditBase area4InlineCssTextBox;
        private MyLabelControl area6Label;
        private InlineCssTextEditBase area3InlineCssTextBox;
        private InlineCssTextEditBase area2InlineCssTextBox;
        private MyLabelControl area5Label;
        private CssClassTextEditBase area4CssClassTextBox;
        private InlineCssTextEditBase area1InlineCssTextBox;
        private MyLabelControl area4Label;
        private CssClassTextEditBase area2CssClassTextBox;
        private MyLabelControl area2Label;
        private CssClassTextEditBase area3CssClassTextBox;
        private MyLabelControl area3Label;
        private CssClassTextEditBase area1CssClassTextBox;
        private MyLabelControl area1Label;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base class disposes the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.area10CssClassTextBox = new CssClassTextEditBase();
            this.area9CssClassTextBox = new CssClassTextEditBase();
            this.area8CssClassTextBox = new CssClassTextEditBase();
            this.area10InlineCssTextBox = new InlineCssTextEditBase();
            this.area9InlineCssTextBox = new InlineCssTextEditBase();
            this.area8InlineCssTextBox = new InlineCssTextEditBase();
            this.area7CssClassTextBox = new CssClassTextEditBase();
            this.area7InlineCssTextBox = new InlineCssTextEditBase();
            this.area10Label = new MyLabelControl();
            this.area6InlineCssTextBox = new InlineCssTextEditBase();
            this.area9Label = new MyLabelControl();
            this.area6CssClassTextBox = new CssClassTextEditBase();
            this.area8Label = new MyLabelControl();
            this.area5InlineCssTextBox = new InlineCssTextEditBase();
            this.area7Label = new MyLabelControl();
            this.area5CssClassTextBox = new CssClassTextEditBase();
            this.area4InlineCssTextBox = new InlineCssTextEditBase();
            this.area6Label = new MyLabelControl();
            this.area3InlineCssTextBox = new InlineCssTextEditBase();
            this.area2InlineCssTextBox = new InlineCssTextEditBase();
            this.area5Label = new MyLabelControl();
            this.area4CssClassTextBox = new CssClassTextEditBase();
            this.area1InlineCssTextBox = new InlineCssTextEditBase();
            this.area4Label = new MyLabelControl();
            this.area2CssClassTextBox = new CssClassTextEditBase();
            this.area2Label = new MyLabelControl();
            this.area3CssClassTextBox = new CssClassTextEditBase();
            this.area3Label = new MyLabelControl();
            this.area1CssClassTextBox = new CssClassTextEditBase();
            this.area1Label = new MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.area10CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1InlineCssTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1InlineCssTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1CssClassTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1CssClassTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // area10CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area10CssClassTextBox, 1);
            this.area10CssClassTextBox.Location = new System.Drawing.Point(93, 333);
            this.area10CssClassTextBox.Margin = new Padding(0, 0, 5, 0);
            this.area10CssClassTextBox.Name = "area10CssClassTextBox";
            this.area10CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area10CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area10CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area10CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area10CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area10CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area10CssClassTextBox.Properties.AutoHeight = false;
            this.area10CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area10CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area10CssClassTextBox, 9);
            this.area10CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area10CssClassTextBox.TabIndex = 58;
            // 
            // area9CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area9CssClassTextBox, 1);
            this.area9CssClassTextBox.Location = new System.Drawing.Point(93, 296);
            this.area9CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area9CssClassTextBox.Name = "area9CssClassTextBox";
            this.area9CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area9CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area9CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area9CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area9CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area9CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area9CssClassTextBox.Properties.AutoHeight = false;
            this.area9CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area9CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area9CssClassTextBox, 8);
            this.area9CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area9CssClassTextBox.TabIndex = 55;
            // 
            // area8CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area8CssClassTextBox, 1);
            this.area8CssClassTextBox.Location = new System.Drawing.Point(93, 259);
            this.area8CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area8CssClassTextBox.Name = "area8CssClassTextBox";
            this.area8CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area8CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area8CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area8CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area8CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area8CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area8CssClassTextBox.Properties.AutoHeight = false;
            this.area8CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area8CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area8CssClassTextBox, 7);
            this.area8CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area8CssClassTextBox.TabIndex = 52;
            // 
            // area10InlineCssTextBox
            // 
            this.area10InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area10InlineCssTextBox, 2);
            this.area10InlineCssTextBox.Location = new System.Drawing.Point(212, 333);
            this.area10InlineCssTextBox.Margin = new Padding(0);
            this.area10InlineCssTextBox.Name = "area10InlineCssTextBox";
            this.area10InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area10InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area10InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area10InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area10InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area10InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area10InlineCssTextBox.Properties.AutoHeight = false;
            this.area10InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area10InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area10InlineCssTextBox, 9);
            this.area10InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area10InlineCssTextBox.TabIndex = 59;
            // 
            // area9InlineCssTextBox
            // 
            this.area9InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area9InlineCssTextBox, 2);
            this.area9InlineCssTextBox.Location = new System.Drawing.Point(212, 296);
            this.area9InlineCssTextBox.Name = "area9InlineCssTextBox";
            this.area9InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area9InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area9InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area9InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area9InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area9InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area9InlineCssTextBox.Properties.AutoHeight = false;
            this.area9InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area9InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area9InlineCssTextBox, 8);
            this.area9InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area9InlineCssTextBox.TabIndex = 56;
            // 
            // area8InlineCssTextBox
            // 
            this.area8InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area8InlineCssTextBox, 2);
            this.area8InlineCssTextBox.Location = new System.Drawing.Point(212, 259);
            this.area8InlineCssTextBox.Name = "area8InlineCssTextBox";
            this.area8InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area8InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area8InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area8InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area8InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area8InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area8InlineCssTextBox.Properties.AutoHeight = false;
            this.area8InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area8InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area8InlineCssTextBox, 7);
            this.area8InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area8InlineCssTextBox.TabIndex = 53;
            // 
            // area7CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area7CssClassTextBox, 1);
            this.area7CssClassTextBox.Location = new System.Drawing.Point(93, 222);
            this.area7CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area7CssClassTextBox.Name = "area7CssClassTextBox";
            this.area7CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area7CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area7CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area7CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area7CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area7CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area7CssClassTextBox.Properties.AutoHeight = false;
            this.area7CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area7CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area7CssClassTextBox, 6);
            this.area7CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area7CssClassTextBox.TabIndex = 49;
            // 
            // area7InlineCssTextBox
            // 
            this.area7InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area7InlineCssTextBox, 2);
            this.area7InlineCssTextBox.Location = new System.Drawing.Point(212, 222);
            this.area7InlineCssTextBox.Name = "area7InlineCssTextBox";
            this.area7InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area7InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area7InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area7InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area7InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area7InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area7InlineCssTextBox.Properties.AutoHeight = false;
            this.area7InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area7InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area7InlineCssTextBox, 6);
            this.area7InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area7InlineCssTextBox.TabIndex = 50;
            // 
            // area10Label
            // 
            this.area10Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area10Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area10Label.Appearance.Options.UseFont = true;
            this.area10Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area10Label, 0);
            this.area10Label.IsGrayed = false;
            this.area10Label.Location = new System.Drawing.Point(0, 339);
            this.area10Label.Name = "area10Label";
            this.myNormalTablePanel1.SetRow(this.area10Label, 9);
            this.area10Label.Size = new System.Drawing.Size(85, 17);
            this.area10Label.TabIndex = 57;
            this.area10Label.Text = "<BEREICH 10>";
            // 
            // area6InlineCssTextBox
            // 
            this.area6InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area6InlineCssTextBox, 2);
            this.area6InlineCssTextBox.Location = new System.Drawing.Point(212, 185);
            this.area6InlineCssTextBox.Name = "area6InlineCssTextBox";
            this.area6InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area6InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area6InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area6InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area6InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area6InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area6InlineCssTextBox.Properties.AutoHeight = false;
            this.area6InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area6InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area6InlineCssTextBox, 5);
            this.area6InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area6InlineCssTextBox.TabIndex = 47;
            // 
            // area9Label
            // 
            this.area9Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area9Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area9Label.Appearance.Options.UseFont = true;
            this.area9Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area9Label, 0);
            this.area9Label.IsGrayed = false;
            this.area9Label.Location = new System.Drawing.Point(0, 302);
            this.area9Label.Name = "area9Label";
            this.myNormalTablePanel1.SetRow(this.area9Label, 8);
            this.area9Label.Size = new System.Drawing.Size(78, 17);
            this.area9Label.TabIndex = 54;
            this.area9Label.Text = "<BEREICH 9>";
            // 
            // area6CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area6CssClassTextBox, 1);
            this.area6CssClassTextBox.Location = new System.Drawing.Point(93, 185);
            this.area6CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area6CssClassTextBox.Name = "area6CssClassTextBox";
            this.area6CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area6CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area6CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area6CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area6CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area6CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area6CssClassTextBox.Properties.AutoHeight = false;
            this.area6CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area6CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area6CssClassTextBox, 5);
            this.area6CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area6CssClassTextBox.TabIndex = 46;
            // 
            // area8Label
            // 
            this.area8Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area8Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area8Label.Appearance.Options.UseFont = true;
            this.area8Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area8Label, 0);
            this.area8Label.IsGrayed = false;
            this.area8Label.Location = new System.Drawing.Point(0, 265);
            this.area8Label.Name = "area8Label";
            this.myNormalTablePanel1.SetRow(this.area8Label, 7);
            this.area8Label.Size = new System.Drawing.Size(78, 17);
            this.area8Label.TabIndex = 51;
            this.area8Label.Text = "<BEREICH 8>";
            // 
            // area5InlineCssTextBox
            // 
            this.area5InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area5InlineCssTextBox, 2);
            this.area5InlineCssTextBox.Location = new System.Drawing.Point(212, 148);
            this.area5InlineCssTextBox.Name = "area5InlineCssTextBox";
            this.area5InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area5InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area5InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area5InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area5InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area5InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area5InlineCssTextBox.Properties.AutoHeight = false;
            this.area5InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area5InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area5InlineCssTextBox, 4);
            this.area5InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area5InlineCssTextBox.TabIndex = 44;
            // 
            // area7Label
            // 
            this.area7Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area7Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area7Label.Appearance.Options.UseFont = true;
            this.area7Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area7Label, 0);
            this.area7Label.IsGrayed = false;
            this.area7Label.Location = new System.Drawing.Point(0, 228);
            this.area7Label.Name = "area7Label";
            this.myNormalTablePanel1.SetRow(this.area7Label, 6);
            this.area7Label.Size = new System.Drawing.Size(78, 17);
            this.area7Label.TabIndex = 48;
            this.area7Label.Text = "<BEREICH 7>";
            // 
            // area5CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area5CssClassTextBox, 1);
            this.area5CssClassTextBox.Location = new System.Drawing.Point(93, 148);
            this.area5CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area5CssClassTextBox.Name = "area5CssClassTextBox";
            this.area5CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area5CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area5CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area5CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area5CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area5CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area5CssClassTextBox.Properties.AutoHeight = false;
            this.area5CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area5CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area5CssClassTextBox, 4);
            this.area5CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area5CssClassTextBox.TabIndex = 43;
            // 
            // area4InlineCssTextBox
            // 
            this.area4InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area4InlineCssTextBox, 2);
            this.area4InlineCssTextBox.Location = new System.Drawing.Point(212, 111);
            this.area4InlineCssTextBox.Name = "area4InlineCssTextBox";
            this.area4InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area4InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area4InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area4InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area4InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area4InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area4InlineCssTextBox.Properties.AutoHeight = false;
            this.area4InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area4InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area4InlineCssTextBox, 3);
            this.area4InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area4InlineCssTextBox.TabIndex = 41;
            // 
            // area6Label
            // 
            this.area6Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area6Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area6Label.Appearance.Options.UseFont = true;
            this.area6Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area6Label, 0);
            this.area6Label.IsGrayed = false;
            this.area6Label.Location = new System.Drawing.Point(0, 191);
            this.area6Label.Name = "area6Label";
            this.myNormalTablePanel1.SetRow(this.area6Label, 5);
            this.area6Label.Size = new System.Drawing.Size(78, 17);
            this.area6Label.TabIndex = 45;
            this.area6Label.Text = "<BEREICH 6>";
            // 
            // area3InlineCssTextBox
            // 
            this.area3InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area3InlineCssTextBox, 2);
            this.area3InlineCssTextBox.Location = new System.Drawing.Point(212, 74);
            this.area3InlineCssTextBox.Name = "area3InlineCssTextBox";
            this.area3InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area3InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area3InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area3InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area3InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area3InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area3InlineCssTextBox.Properties.AutoHeight = false;
            this.area3InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area3InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area3InlineCssTextBox, 2);
            this.area3InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area3InlineCssTextBox.TabIndex = 38;
            // 
            // area2InlineCssTextBox
            // 
            this.area2InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area2InlineCssTextBox, 2);
            this.area2InlineCssTextBox.Location = new System.Drawing.Point(212, 37);
            this.area2InlineCssTextBox.Name = "area2InlineCssTextBox";
            this.area2InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area2InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area2InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area2InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area2InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area2InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area2InlineCssTextBox.Properties.AutoHeight = false;
            this.area2InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area2InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area2InlineCssTextBox, 1);
            this.area2InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area2InlineCssTextBox.TabIndex = 35;
            // 
            // area5Label
            // 
            this.area5Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area5Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area5Label.Appearance.Options.UseFont = true;
            this.area5Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area5Label, 0);
            this.area5Label.IsGrayed = false;
            this.area5Label.Location = new System.Drawing.Point(0, 154);
            this.area5Label.Name = "area5Label";
            this.myNormalTablePanel1.SetRow(this.area5Label, 4);
            this.area5Label.Size = new System.Drawing.Size(78, 17);
            this.area5Label.TabIndex = 42;
            this.area5Label.Text = "<BEREICH 5>";
            // 
            // area4CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area4CssClassTextBox, 1);
            this.area4CssClassTextBox.Location = new System.Drawing.Point(93, 111);
            this.area4CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area4CssClassTextBox.Name = "area4CssClassTextBox";
            this.area4CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area4CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area4CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area4CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area4CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area4CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area4CssClassTextBox.Properties.AutoHeight = false;
            this.area4CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area4CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area4CssClassTextBox, 3);
            this.area4CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area4CssClassTextBox.TabIndex = 40;
            // 
            // area1InlineCssTextBox
            // 
            this.area1InlineCssTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.area1InlineCssTextBox, 2);
            this.area1InlineCssTextBox.Location = new System.Drawing.Point(212, 0);
            this.area1InlineCssTextBox.Name = "area1InlineCssTextBox";
            this.area1InlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area1InlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area1InlineCssTextBox.Properties.Appearance.Options.UseFont = true;
            this.area1InlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area1InlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area1InlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area1InlineCssTextBox.Properties.AutoHeight = false;
            this.area1InlineCssTextBox.Properties.NullValuePrompt = "Inline-CSS";
            this.area1InlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area1InlineCssTextBox, 0);
            this.area1InlineCssTextBox.Size = new System.Drawing.Size(304, 30);
            this.area1InlineCssTextBox.TabIndex = 32;
            // 
            // area4Label
            // 
            this.area4Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area4Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area4Label.Appearance.Options.UseFont = true;
            this.area4Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area4Label, 0);
            this.area4Label.IsGrayed = false;
            this.area4Label.Location = new System.Drawing.Point(0, 117);
            this.area4Label.Name = "area4Label";
            this.myNormalTablePanel1.SetRow(this.area4Label, 3);
            this.area4Label.Size = new System.Drawing.Size(78, 17);
            this.area4Label.TabIndex = 39;
            this.area4Label.Text = "<BEREICH 4>";
            // 
            // area2CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area2CssClassTextBox, 1);
            this.area2CssClassTextBox.Location = new System.Drawing.Point(93, 37);
            this.area2CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area2CssClassTextBox.Name = "area2CssClassTextBox";
            this.area2CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area2CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area2CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area2CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area2CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area2CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area2CssClassTextBox.Properties.AutoHeight = false;
            this.area2CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area2CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area2CssClassTextBox, 1);
            this.area2CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area2CssClassTextBox.TabIndex = 34;
            // 
            // area2Label
            // 
            this.area2Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area2Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area2Label.Appearance.Options.UseFont = true;
            this.area2Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area2Label, 0);
            this.area2Label.IsGrayed = false;
            this.area2Label.Location = new System.Drawing.Point(0, 43);
            this.area2Label.Name = "area2Label";
            this.myNormalTablePanel1.SetRow(this.area2Label, 1);
            this.area2Label.Size = new System.Drawing.Size(78, 17);
            this.area2Label.TabIndex = 33;
            this.area2Label.Text = "<BEREICH 2>";
            // 
            // area3CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area3CssClassTextBox, 1);
            this.area3CssClassTextBox.Location = new System.Drawing.Point(93, 74);
            this.area3CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area3CssClassTextBox.Name = "area3CssClassTextBox";
            this.area3CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area3CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area3CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area3CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area3CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area3CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area3CssClassTextBox.Properties.AutoHeight = false;
            this.area3CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area3CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area3CssClassTextBox, 2);
            this.area3CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area3CssClassTextBox.TabIndex = 37;
            // 
            // area3Label
            // 
            this.area3Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area3Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area3Label.Appearance.Options.UseFont = true;
            this.area3Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area3Label, 0);
            this.area3Label.IsGrayed = false;
            this.area3Label.Location = new System.Drawing.Point(0, 80);
            this.area3Label.Name = "area3Label";
            this.myNormalTablePanel1.SetRow(this.area3Label, 2);
            this.area3Label.Size = new System.Drawing.Size(78, 17);
            this.area3Label.TabIndex = 36;
            this.area3Label.Text = "<BEREICH 3>";
            // 
            // area1CssClassTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.area1CssClassTextBox, 1);
            this.area1CssClassTextBox.Location = new System.Drawing.Point(93, 0);
            this.area1CssClassTextBox.Margin = new Padding(0, 0, 5, 7);
            this.area1CssClassTextBox.Name = "area1CssClassTextBox";
            this.area1CssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area1CssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area1CssClassTextBox.Properties.Appearance.Options.UseFont = true;
            this.area1CssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.area1CssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.area1CssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.area1CssClassTextBox.Properties.AutoHeight = false;
            this.area1CssClassTextBox.Properties.NullValuePrompt = "CSS-Klasse";
            this.area1CssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.area1CssClassTextBox, 0);
            this.area1CssClassTextBox.Size = new System.Drawing.Size(114, 30);
            this.area1CssClassTextBox.TabIndex = 31;
            // 
            // area1Label
            // 
            this.area1Label.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.area1Label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.area1Label.Appearance.Options.UseFont = true;
            this.area1Label.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.area1Label, 0);
            this.area1Label.IsGrayed = false;
            this.area1Label.Location = new System.Drawing.Point(0, 6);
            this.area1Label.Name = "area1Label";
            this.myNormalTablePanel1.SetRow(this.area1Label, 0);
            this.area1Label.Size = new System.Drawing.Size(78, 17);
            this.area1Label.TabIndex = 30;
            this.area1Label.Text = "<BEREICH 1>";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.area1Label);
            this.myNormalTablePanel1.Controls.Add(this.area2Label);
            this.myNormalTablePanel1.Controls.Add(this.area3Label);
            this.myNormalTablePanel1.Controls.Add(this.area4Label);
            this.myNormalTablePanel1.Controls.Add(this.area5Label);
            this.myNormalTablePanel1.Controls.Add(this.area6Label);
            this.myNormalTablePanel1.Controls.Add(this.area7Label);
            this.myNormalTablePanel1.Controls.Add(this.area8Label);
            this.myNormalTablePanel1.Controls.Add(this.area9Label);
            this.myNormalTablePanel1.Controls.Add(this.area10Label);
            this.myNormalTablePanel1.Controls.Add(this.area1CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area2CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area3CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area4CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area5CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area6CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area7CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area8CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area9CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area10CssClassTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area1InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area10InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area2InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area9InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area3InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area8InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area4InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area7InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area5InlineCssTextBox);
            this.myNormalTablePanel1.Controls.Add(this.area6InlineCssTextBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(516, 371);
            this.myNormalTablePanel1.TabIndex = 60;
            // 
            // PageEditAreasContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "PageEditAreasContentControl";
            this.Size = new System.Drawing.Size(516, 371);
            ((System.ComponentModel.ISupportInitialize)(this.area10CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area10InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area9InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area8InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area7InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area6CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area5CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area4CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1InlineCssTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1InlineCssTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area2CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area3CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1CssClassTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.area1CssClassTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
