/*
 * Presents a drop-down of item template names for an article's style and exposes the selected
 * template's internal name as ControlValue. Initialize stores the article, and checkFilled then
 * loads the names from ItemTemplateManager. checkFilled runs again on InitiallyFillLists and on
 * every read or write of the value, and it reloads only while the list is still empty. A change of
 * selection marks IsModified, raises ValueChanged, refreshes the UI and raises
 * EditControlValueChanged. The overridden size properties pin the control's height to the combo
 * box's height.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MoreLinq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect;

[Designer(typeof(MyButtonCustomerDesigner))]
public class ItemTemplateSelectUserControl : DevExpressXtraUserControlBase, IGetSetValue, IModifyAware
{
    /// <summary>
    /// Stays null until Initialize; while it is null checkFilled does nothing, so the list stays
    /// empty and the value reads as null.
    /// </summary>
    private WebArticle _article;
    /// <summary>
    /// Is combined with the item count, so a load that produced no names is retried on the next
    /// checkFilled call.
    /// </summary>
    private bool _everFilled;

    private IContainer components;
    private MyComboBoxEdit extendedComboBox1;
    private MyNormalTablePanel myNormalTablePanel1;

    #region Constructor

    public ItemTemplateSelectUserControl()
    {
        InitializeComponent();
    }

    protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

    public ItemTemplateSelectUserControl Initialize(WebArticle article)
    {
        _article = article;
        checkFilled();
        return this;
    }

    #endregion

    #region Size

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Size MaximumSize
    {
        // The height always follows the combo box and the width always reads 4096, so a stored
        // maximum width is never returned here.
        get => new(4096, extendedComboBox1.Height);
        set => base.MaximumSize = value;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Size MinimumSize
    {
        get => new(base.MinimumSize.Width, extendedComboBox1.Height);
        set
        {
            // Only the width is kept: setting (100, 50) while the combo box is 30 high stores
            // (100, 30) in the base.
            var s = value;
            s.Height = extendedComboBox1.Height;
            base.MinimumSize = s;
        }
    }

    #endregion

    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlValueChanged()
    {
        var handler = EditControlValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    #region IGetSetValue members

    /// <summary>
    ///     Value that available in Items wil be selected.
    ///     Empty value will cause no selection.
    /// </summary>
    private string itemTemplateName
    {
        get
        {
            if (DesignModeHelper.IsDesignMode)
                return null;
            checkFilled();
            // Is null when nothing is selected or when the selected item is not an
            // ItemTemplateName.
            return (extendedComboBox1.SelectedItem as ItemTemplateName)?.InternalName;
        }
        set
        {
            if (DesignModeHelper.IsDesignMode)
                return;
            checkFilled();
            // Matching ignores case and stops at the first hit; a null or empty value skips the
            // search entirely.
            if (!string.IsNullOrEmpty(value))
                foreach (ItemTemplateName it in extendedComboBox1.Properties.Items)
                    if (it.InternalName.EqualsNoCase(value))
                    {
                        extendedComboBox1.SelectedItem = it;
                        return;
                    }

            // Reached on an empty value or when no item matches, so the selection is cleared
            // rather than left at its old value.
            extendedComboBox1.SelectedIndex = -1;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object ControlValue
    {
        get => itemTemplateName;
        // Any non-string value becomes null and therefore clears the selection.
        set => itemTemplateName = value as string;
    }

    /// <summary>
    /// Set to true by a user selection change and reset to false each time checkFilled reloads the
    /// list.
    /// </summary>
    public bool IsModified { get; set; }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        checkFilled();
    }

    private void checkFilled()
    {
        if (_article == null)
            return;
        if (_everFilled && extendedComboBox1.Properties.Items.Count > 0)
            return;
        _everFilled = true;
        // Clearing first keeps names from a previous load from being duplicated when an empty list
        // is reloaded.
        extendedComboBox1.Properties.Items.Clear();
        var al = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController)
          .GetItemTemplateNames(_article.StyleName, false);
        // A null result from the manager leaves the list empty, which lets a later call try again.
        al?.ForEach(name => extendedComboBox1.Properties.Items.Add(name));

        IsModified = false;
    }
    #endregion

    #region ValueChanged

    public event EventHandler ValueChanged;

    /// <summary>
    /// Runs in a fixed order: ValueChanged subscribers first, then the UI refresh, then
    /// EditControlValueChanged.
    /// </summary>
    protected void OnValueChanged(EventArgs args)
    {
        ValueChanged?.Invoke(this, args);
        base.PerformUpdateUI(null);
        notifyEditControlValueChanged();
    }

    private void extendedComboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Is set before the events fire, so handlers already see the control as modified.
        IsModified = true;
        OnValueChanged(EventArgs.Empty);
        base.PerformUpdateUI(null);
    }

    /// <summary>
    /// Wired to TextChanged; it raises the change events but leaves IsModified unchanged.
    /// </summary>
    private void extendedComboBox1_TextUpdate(object sender, EventArgs e)
    {
        OnValueChanged(EventArgs.Empty);
        base.PerformUpdateUI(null);
    }
    #endregion

    private void ItemTemplateSelectUserControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
            base.PerformUpdateUI(null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Docks the combo box in a one-column table panel whose first row is fixed at 26 pixels. Text
    /// editing is disabled, so only list items can be chosen.
    /// </summary>
    private void InitializeComponent()
    {
        extendedComboBox1 = new MyComboBoxEdit();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)extendedComboBox1.Properties).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // extendedComboBox1
        // 
        myNormalTablePanel1.SetColumn(extendedComboBox1, 0);
        extendedComboBox1.DisplayMember = null;
        extendedComboBox1.Dock = DockStyle.Fill;
        extendedComboBox1.Location = new Point(0, 0);
        extendedComboBox1.Margin = new System.Windows.Forms.Padding(0);
        extendedComboBox1.MaxWidth = 0;
        extendedComboBox1.MinWidth = 0;
        extendedComboBox1.Name = "extendedComboBox1";
        extendedComboBox1.Properties.AllowFocused = false;
        extendedComboBox1.Properties.Appearance.Font = new Font("Segoe UI", 10f);
        extendedComboBox1.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        extendedComboBox1.Properties.Appearance.Options.UseFont = true;
        extendedComboBox1.Properties.Appearance.Options.UseForeColor = true;
        extendedComboBox1.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        extendedComboBox1.Properties.AppearanceDisabled.Options.UseForeColor = true;
        extendedComboBox1.Properties.AutoHeight = false;
        extendedComboBox1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        extendedComboBox1.Properties.DropDownRows = 20;
        extendedComboBox1.Properties.NullValuePrompt = null;
        extendedComboBox1.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        extendedComboBox1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        myNormalTablePanel1.SetRow(extendedComboBox1, 0);
        extendedComboBox1.Size = new System.Drawing.Size(100, 30);
        extendedComboBox1.TabIndex = 0;
        extendedComboBox1.SelectedIndexChanged += extendedComboBox1_SelectedIndexChanged;
        extendedComboBox1.TextChanged += extendedComboBox1_TextUpdate;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 100f) });
        myNormalTablePanel1.Controls.Add(extendedComboBox1);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26f),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100f)
        });
        myNormalTablePanel1.Size = new System.Drawing.Size(100, 30);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // ItemTemplateSelectUserControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10f);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7f, 17f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Margin = new System.Windows.Forms.Padding(0);
        MaximumSize = new System.Drawing.Size(2048, 30);
        MinimumSize = new System.Drawing.Size(100, 30);
        Name = "ItemTemplateSelectUserControl";
        Size = new System.Drawing.Size(100, 30);
        Load += ItemTemplateSelectUserControl_Load;
        ((ISupportInitialize)extendedComboBox1.Properties).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
