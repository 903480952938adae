using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.PageContent.Articles.Core;

/// <summary>
/// The rows under an article edit form's fields: the article's RSS checkbox and the "Mehr" link
/// that opens the further article settings. The form hands both to
/// InlineAdvancedArticleSettingsController (through IAdvancedArticleSettingsHolder), which fills,
/// stores and wires them.
/// </summary>
public class AdvancedArticleSettingsUserControl : DevExpressXtraUserControlBase
{
    private MyCheckEdit rssCheckEdit = null!;
    private MyHyperLinkEdit buttonMoreOptions = null!;

    public AdvancedArticleSettingsUserControl()
    {
        InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyCheckEdit RssCheckEdit => rssCheckEdit;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyHyperLinkEdit MoreLinkEdit => buttonMoreOptions;

    protected override Padding DefaultMargin => new(0, 0, 0, 0);

    /// <summary>
    /// Hides the RSS checkbox (the project makes no RSS feeds): only the link's row stays, and the
    /// control becomes lower by the checkbox's row, which the forms take off their panels.
    /// </summary>
    public void HideRssCheckEdit()
    {
        if (!rssCheckEdit.Visible)
        {
            return;
        }

        rssCheckEdit.Visible = false;
        rssCheckEdit.Checked = false;
        Height -= rssCheckEdit.Height;
    }

    private void InitializeComponent()
    {
        rssCheckEdit = new MyCheckEdit();
        buttonMoreOptions = new MyHyperLinkEdit();
        ((ISupportInitialize)rssCheckEdit.Properties).BeginInit();
        ((ISupportInitialize)buttonMoreOptions.Properties).BeginInit();
        SuspendLayout();
        // 
        // rssCheckEdit
        // 
        rssCheckEdit.Dock = DockStyle.Top;
        rssCheckEdit.Height = 26;
        rssCheckEdit.Margin = new Padding(0);
        rssCheckEdit.Name = "rssCheckEdit";
        rssCheckEdit.Properties.Caption = "In RSS-Feed aufnehmen";
        rssCheckEdit.TabIndex = 0;
        // 
        // buttonMoreOptions
        // 
        buttonMoreOptions.CausesValidation = false;
        buttonMoreOptions.Dock = DockStyle.Top;
        buttonMoreOptions.EditValue = "Mehr";
        buttonMoreOptions.Margin = new Padding(14, 0, 0, 0);
        buttonMoreOptions.Name = "buttonMoreOptions";
        buttonMoreOptions.Properties.AllowFocused = false;
        buttonMoreOptions.Properties.Appearance.BackColor = Color.Transparent;
        buttonMoreOptions.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        buttonMoreOptions.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
        buttonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
        buttonMoreOptions.Properties.Appearance.Options.UseFont = true;
        buttonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
        buttonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        buttonMoreOptions.Properties.ReadOnly = true;
        buttonMoreOptions.Size = new Size(40, 26);
        buttonMoreOptions.TabIndex = 1;
        buttonMoreOptions.ToolTip = "Strg+M";
        // 
        // AdvancedArticleSettingsUserControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        // Docked from the top in reverse order: the checkbox's row above the link's row.
        Controls.Add(buttonMoreOptions);
        Controls.Add(rssCheckEdit);
        Margin = new Padding(0);
        Name = "AdvancedArticleSettingsUserControl";
        Size = new Size(400, 52);
        ((ISupportInitialize)rssCheckEdit.Properties).EndInit();
        ((ISupportInitialize)buttonMoreOptions.Properties).EndInit();
        ResumeLayout(false);
    }
}
