/*
 * A small user control that pairs an options button with a read-only "Mehr" hyperlink edit, laid
 * out in a two-column table panel. Initialize stores a web article and an HTML form model, then
 * calls InitiallyFillLists and PerformUpdateUI. Clicking the options button opens
 * FurtherFormOptionsForm modally with the same article and model. When that dialog returns OK, the
 * control raises NeedUpdatUI and refreshes itself. IsValidToStore returns false until Initialize
 * has supplied a model.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public class MoreInformationControl : DevExpressXtraUserControlBase
    {
        #region [P3:Variable Definitions and Class Instance Creations]

        /// <summary>
        /// Both fields are set only by Initialize and stay null before it, despite the
        /// null-forgiving initializers, which is why IsValidToStore tests _formModel.
        /// </summary>
        private HtmlFormModel _formModel = null!;
        private WebArticle _article = null!;

        #endregion [P3:Variable Definitions and Class Instance Creations]
        #region [P4:Standard Constructors, Initialize()]

        public MoreInformationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are assigned first so that the two calls after them run with the new article
        /// and model.
        /// </summary>
        public void Initialize(WebArticle article, HtmlFormModel formModel)
        {
            _article = article;
            _formModel = formModel;

            InitiallyFillLists();
            PerformUpdateUI();
        }

        #endregion [P4:Standard Constructors, Initialize()]

        #region [P5:Event Declarations]

        public event EventHandler? NeedUpdatUI;

        /// <summary>
        /// Subscribers are notified before this control refreshes its own UI.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
            PerformUpdateUI();
        }

        #endregion [P5:Event Declarations]
        #region [P6:Event Handler, Hook and Other Event Handling Functions]

        private void buttonFurtherOptions_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes. Any result other than OK, such
            // as Cancel or closing the window, raises no event and skips the refresh.
            using (var form = new FurtherFormOptionsForm())
            {
                // Initialisierung
                form.Initialize(_article, _formModel);

                // Anzeige des Dialogs & Ergebnis prüfen
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Daten haben sich geändert
                    notifyNeedUpdateUI();
                }
            }
        }

        /// <summary>
        /// A zero default margin lets the control sit flush inside its parent layout.
        /// </summary>
        protected override Padding DefaultMargin => new(0, 0, 0, 0);

        /// <summary>
        /// Exposes the inner hyperlink edit to hosting code. The attributes hide it from the
        /// property grid and IntelliSense and keep it out of designer serialization.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyHyperLinkEdit MoreLinkEdit => buttonMoreOptions;

        #endregion [P6:Event Handler, Hook and Other Event Handling Functions]
        #region [P9:Validation]

        /// <summary>
        /// Every URL must contain a non-whitespace character. For example, ActionUrl "a",
        /// SuccessPageUrl "b" and ErrorPageUrl " " give true &amp; true &amp; false = false.
        /// Because &amp;= is not short-circuiting, all three checks always run.
        /// </summary>
        public bool IsValidToStore()
        {
            // Wenn _formModel null ist, Methode direkt verlassen und false zurückgeben
            if (_formModel == null)
                return false;

            // ActionUrl darf nicht leer sein
            bool result = !string.IsNullOrWhiteSpace(_formModel?.ActionUrl);

            // SuccessPageUrl darf nicht leer sein
            result &= !string.IsNullOrWhiteSpace(_formModel?.SuccessPageUrl);

            // ErrorPageUrl darf nicht leer sein
            result &= !string.IsNullOrWhiteSpace(_formModel?.ErrorPageUrl);

            return result;
        }

        #endregion [P9:Validation]
        #region [P13:Update User Interface]

        public void HideRssCheckEdit()
        {
        }

        #endregion [P13:Update User Interface]

        #region Designer
        /// <summary>
        /// Refreshes once more on the first Load, in addition to the refresh done in Initialize.
        /// </summary>
        private void MoreInformationControl_Load(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            // The braceless if governs only components.Dispose, so base.Dispose runs in every
            // case.
            if (disposing && components != null)

                components.Dispose();

            base.Dispose(disposing);
        }

        private IContainer components = null!;
        private MySimpleButton buttonFurtherOptions;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyHyperLinkEdit buttonMoreOptions;

        /// <summary>
        /// The table gives the button a fixed 93-pixel first column. The link sits in the relative
        /// second column, docked right with a 14-pixel left margin. Layout stays suspended until
        /// setup ends.
        /// </summary>
        private void InitializeComponent()
        {
            buttonFurtherOptions = new MySimpleButton();
            myNormalTablePanel1 = new MyNormalTablePanel();
            buttonMoreOptions = new MyHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)buttonMoreOptions.Properties).BeginInit();
            SuspendLayout();
            // 
            // buttonFurtherOptions
            // 
            buttonFurtherOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonFurtherOptions.Appearance.Options.UseFont = true;
            buttonFurtherOptions.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonFurtherOptions.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonFurtherOptions, 0);
            buttonFurtherOptions.Dock = DockStyle.Fill;
            buttonFurtherOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonFurtherOptions.InternalCaptionOffset = new Point(0, 0);
            buttonFurtherOptions.InternalImageOffset = new Point(0, 0);
            buttonFurtherOptions.Location = new Point(0, 0);
            buttonFurtherOptions.Margin = new Padding(0);
            buttonFurtherOptions.Name = "buttonFurtherOptions";
            myNormalTablePanel1.SetRow(buttonFurtherOptions, 0);
            buttonFurtherOptions.Size = new Size(93, 26);
            buttonFurtherOptions.TabIndex = 0;
            buttonFurtherOptions.Text = "OPTIONEN";
            buttonFurtherOptions.WantDrawFocusRectangle = true;
            buttonFurtherOptions.Click += buttonFurtherOptions_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(buttonMoreOptions);
            myNormalTablePanel1.Controls.Add(buttonFurtherOptions);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(147, 26);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // buttonMoreOptions
            // 
            buttonMoreOptions.AllowAutoWidth = true;
            buttonMoreOptions.CausesValidation = false;
            myNormalTablePanel1.SetColumn(buttonMoreOptions, 1);
            buttonMoreOptions.Dock = DockStyle.Right;
            buttonMoreOptions.EditValue = "Mehr";
            buttonMoreOptions.HoverColor = Color.Empty;
            buttonMoreOptions.Location = new Point(107, 0);
            buttonMoreOptions.Margin = new Padding(14, 0, 0, 0);
            buttonMoreOptions.Name = "buttonMoreOptions";
            buttonMoreOptions.Properties.AllowFocused = false;
            buttonMoreOptions.Properties.Appearance.BackColor = Color.Transparent;
            buttonMoreOptions.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            buttonMoreOptions.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
            buttonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
            buttonMoreOptions.Properties.Appearance.Options.UseFont = true;
            buttonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
            buttonMoreOptions.Properties.Appearance.Options.UseTextOptions = true;
            buttonMoreOptions.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            buttonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonMoreOptions.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(buttonMoreOptions, 0);
            buttonMoreOptions.Size = new Size(40, 22);
            buttonMoreOptions.TabIndex = 1;
            buttonMoreOptions.ToolTip = "Strg+M";
            // 
            // MoreInformationControl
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
            Margin = new Padding(0);
            Name = "MoreInformationControl";
            Size = new Size(147, 26);
            Load += MoreInformationControl_Load;
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)buttonMoreOptions.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
