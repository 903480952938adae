/*
 * Builds one row per option of the variant's article, each holding a caption label and a combo box
 * of that option's values, then moves selections between those combos and the variant model.
 * Initialize stores the model and builds the rows. FillItemToControls selects in each combo the
 * value the variant already has, and FillControlsToItem rebuilds the variant's value list from the
 * current selections. Combos are matched to options through their Tag, which holds the option
 * model. Any selection change raises the update notification so the surrounding UI refreshes.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.ArticleVariants
{
    public class ShopArticleOptionsForVariantEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize; FillItemToControls dereferences it without a null check, so
        /// Initialize must run before it.
        /// </summary>
        private ShopArticleVariantModel _model;
        private IContainer components;
        private MyNormalTablePanel mainTablePanel;

        public ShopArticleOptionsForVariantEditControl()
        {
            InitializeComponent();

            // The grid setting is applied only at runtime, leaving the designer view as it is.
            if (!DesignModeHelper.IsDesignMode)
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }

        /// <summary>
        ///   Returns the vertical space in pixels between the bottommost control (direct child of the TablePanel only) and the ClientArea of the TablePanel.
        ///   If there are no children, then 0 is returned.
        /// </summary>
        public int GetGap()
        {
            // Screen coordinates are used for both bottoms so the panel and a nested child can be
            // compared directly; the panel's bottom padding is then removed after DPI scaling.
            var tablePanelClientAreaBottom = mainTablePanel.RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;
            tablePanelClientAreaBottom -= HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, mainTablePanel.Padding.Bottom);

            var bottommostControl = mainTablePanel.GetBottommostControl();

            // With no child there is nothing to measure against, so the method returns before
            // reading any control bounds.
            if (bottommostControl == null)
                return 0;

            var bottommostControlBottom = bottommostControl.RectangleToScreen(bottommostControl.ClientRectangle).Bottom;
            // Adds a DPI-scaled 2 pixel allowance below the control; if a child extends past the
            // padded area the gap comes out negative.
            bottommostControlBottom += HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 2);

            // Example: a padded panel bottom of 480 and a last-control bottom of 450 after the
            // allowance give a gap of 30.
            var gap = tablePanelClientAreaBottom - bottommostControlBottom;

            return gap;
        }

        public void Initialize(ShopArticleVariantModel model)
        {
            _model = model;
            createControls();
        }

        private void createControls()
        {
            // A null model, null article or empty option list leaves the designer rows untouched
            // and builds nothing.
            var options = _model?.Article?.Options;
            if (options is not { Count: > 0 })
                return;

            var project = MainHost.Instance.ShopContext;
            var legalEntity = new ShopLegalEntityController(project).GetDefaultEntity();

            // Sorts the article's option list in place, so the model's own order changes too:
            // first by OrderPosition, then case-insensitively by name in the default legal
            // entity's language. Two options at position 1 named "size" and "Color" end up as
            // "Color", then "size".
            options.Sort((o, p) =>
            {
                var res = o.OrderPosition.CompareTo(p.OrderPosition);
                if (res == 0)
                {
                    var optionCaptionO = o.GetLanguage(legalEntity.LanguageCode, project); // special: ignore external
                    var optionCaptionP = p.GetLanguage(legalEntity.LanguageCode, project);
                    return optionCaptionO.Name.CompareNoCase(optionCaptionP.Name);
                }

                return res;
            }
            );

            // Removes the designer rows too, so option rows are numbered from 0 and match
            // myRowIdx.
            mainTablePanel.Rows.Clear();

            var myRowIdx = 0;
            foreach (var option in options)
            {
                mainTablePanel.Rows.Add(new TablePanelRow(TablePanelEntityStyle.AutoSize, 26));

                var isLastRow = myRowIdx >= options.Count - 1; // last row gets no additional padding
                // label
                var label = new MyLabelControl
                {
                    Text = option.GetLanguage(project).Name + ":",
                    TabIndex = mainTablePanel.Controls.Count,
                    AutoSize = true,
                    Tag = option,
                    Dock = DockStyle.Top,
                    Margin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        new Padding(0, 3, 7, isLastRow ? 0 : 7)
                    ),
                };
                // TabIndex is taken from the control count before each add, so every label
                // precedes its combo in tab order.
                mainTablePanel.Controls.Add(label);
                mainTablePanel.SetRow(label, myRowIdx);
                // Column 0 holds the captions and column 1 the combos, matching the two designer
                // columns.
                mainTablePanel.SetColumn(label, 0);

                // value
                var cb = new ArticleOptionComboBoxEdit
                {
                    TabIndex = mainTablePanel.Controls.Count,
                    Tag = option,
                    Dock = DockStyle.Top,
                    Margin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        new Padding(0, 0, 0, isLastRow ? 0 : 7)
                    ),
                };
                // Subscribed before the initial selection is set, so assigning SelectedIndex below
                // also fires the notification.
                cb.SelectedIndexChanged += (_, _) =>
                {
                    notifyNeedUpdateUI();
                };

                cb.Properties.TextEditStyle = TextEditStyles.DisableTextEditor; // looks better, because controlls are not filling out the grid, only comboxx looks ok, others would look too big
                // Values are ordered by OrderPosition, then by Id with a null Id counted as 0, and
                // are stored as view models; both fill methods cast the items back to that type.
                if (option.Values != null)
                    cb.Properties.Items.AddRange(
                        option.Values.OrderBy(v => v.OrderPosition).ThenBy(v => v.Id ?? 0).Select(v => v.ToViewModel(project)).Cast<object>().ToArray()
                    );

                // A combo without values keeps no selection and later adds nothing in
                // FillControlsToItem.
                if (cb.Properties.Items.Count > 0)
                    cb.SelectedIndex = 0; // initial value, but also needed for first iteration, because then _model is not set

                mainTablePanel.Controls.Add(cb);
                mainTablePanel.SetRow(cb, myRowIdx);
                mainTablePanel.SetColumn(cb, 1);

                myRowIdx++;
            } // foreach

            // additional row to "push" controls to the top (with padding every control <-> bottommost control doesnt match fully)
            mainTablePanel.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 100));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draws a hatched frame inside the padding, inset by one pixel, only in the designer.
            if (DesignModeHelper.IsDesignMode)
            {
                using var brush = new HatchBrush(HatchStyle.WideDownwardDiagonal, SystemColors.ControlDark);
                using var pen = new Pen(brush);
                var rect = new Rectangle(ClientRectangle.Left + Padding.Left, ClientRectangle.Top + Padding.Top,
                    ClientRectangle.Width - Padding.Horizontal, ClientRectangle.Height - Padding.Vertical);
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// Always reports that storing is allowed.
        /// </summary>
        public bool CanStore { get { return true; } }

        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            // needed to update the gui
            PerformUpdateUI(null);
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var options = _model.Article.Options;
            var values = _model.OptionValues;

            // With no options or no stored values, each combo keeps the first-item selection set
            // during creation.
            if (options is not { Count: > 0 })
                return;

            if (values is not { Count: > 0 })
                return;

            foreach (var option in options)
            {
                // 1. which option value does the variant have for this option?
                var assignedOptionValue = values.FirstOrDefault(v => v.ArticleOptionId == option.Id.GetValueOrDefault());
                // Options the variant has no value for keep their current selection; ids are
                // compared with null treated as 0.
                if (assignedOptionValue == null)
                    continue;

                // 2. find corresponding ComboBox by tag
                var realCombo = mainTablePanel.Controls.OfType<ArticleOptionComboBoxEdit>()
                    .First(c => ((ShopArticleOptionModel)c.Tag).Id.GetValueOrDefault() == option.Id.GetValueOrDefault());

                // 3. find item in ComboBox that represents the same DB option value
                var item = realCombo.Properties.Items.Cast<ShopArticleOptionValueViewModel>()
                    .FirstOrDefault(v => v.Model.Id.GetValueOrDefault() == assignedOptionValue.Id.GetValueOrDefault());

                // 4. set selection
                if (item == null)
                {
                    // A stored value that is not among the combo's items falls back to the first
                    // item.
                    if (realCombo.Properties.Items.Count > 0)
                        realCombo.SelectedIndex = 0;
                }
                else
                    realCombo.SelectedItem = item;
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (_model != null)
            {
                // The list is created when missing and always cleared, so it ends up holding only
                // the selected value models, in the combos' control order.
                _model.OptionValues ??= new List<ShopArticleOptionValueModel>();
                _model.OptionValues.Clear();

                mainTablePanel.Controls.OfType<ArticleOptionComboBoxEdit>()
                    .Select(c => c.SelectedItem as ShopArticleOptionValueViewModel)
                    .Where(c => c != null)
                    .ForEach(v => _model.OptionValues.Add(v.Model));
            }

            // Validation runs even when no model has been set.
            ValidateItem();
        }

        public int GetVariantCount()
        {
            // Counts the option combo boxes created by createControls.
            return mainTablePanel.Controls.OfType<ArticleOptionComboBoxEdit>().Count();
        }

        private void ShopArticleOptionsForVariantEditControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before base cleanup.
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the designer layout: an auto-size caption column, a combo column filling the
        /// rest, and placeholder rows that createControls replaces.
        /// </summary>
        private void InitializeComponent()
        {
            mainTablePanel = new MyNormalTablePanel();
            ((ISupportInitialize)mainTablePanel).BeginInit();
            SuspendLayout();
            //
            // mainTablePanel
            //
            mainTablePanel.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            mainTablePanel.Dock = DockStyle.Fill;
            mainTablePanel.Location = new Point(21, 20);
            mainTablePanel.Name = "mainTablePanel";
            mainTablePanel.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            mainTablePanel.Size = new Size(152, 48);
            mainTablePanel.TabIndex = 12;
            //
            // ShopArticleOptionsForVariantEditControl
            //
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainTablePanel);
            Margin = new Padding(0);
            Name = "ShopArticleOptionsForVariantEditControl";
            Padding = new Padding(21, 20, 21, 20);
            Size = new Size(194, 88);
            Load += ShopArticleOptionsForVariantEditControl_Load;
            ((ISupportInitialize)mainTablePanel).EndInit();
            ResumeLayout(false);
        }
    }
}
