/*
 * Edits the HTML text of one form element's Value through a browser-based editor that fills the
 * whole control. Initialize stores the element and loads its Value into the editor asynchronously.
 * FillControlsToItemAsync later reads the editor back, trims the text and writes it into that same
 * element. While the control is visible, each tick of a 500 ms timer raises NeedUpdatUI so that a
 * host can refresh its UI.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

public class FormElementEditDescriptionUserControl : DevExpressXtraUserControlBase, IFormElementControl
{
    #region Fields and Properties

    private IContainer components;
    private BrowserBasedHtmlEditor descriptionTextControl;
    private Timer modifiedTimer;
    private MyNormalTablePanel myNormalTablePanel1;

    #endregion

    #region Constructor

    public FormElementEditDescriptionUserControl()
    {
        InitializeComponent();
        var dummy = DesignModeHelper.IsDesignMode;
    }
    #endregion


    public HtmlFormElementModel Element { get; private set; }
    /// <summary>
    /// Element is assigned before the await, so it is already set when the caller regains control,
    /// even if the editor has not finished loading. A null element loads null into the editor.
    /// </summary>
    async void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
    {
        Element = element;
        await descriptionTextControl.SetControlValueAsync(element?.Value);
    }

    /// <summary>
    /// Runs the base fill first and then awaits the editor's content, so callers must await this
    /// call before they read Element.Value.
    /// </summary>
    public async Task FillControlsToItemAsync()
    {
        base.FillControlsToItem();
        await coreFillControlsToItem(Element);
    }

    /// <summary>
    /// The editor is read even when element is null, and only the write is skipped. Leading and
    /// trailing whitespace is removed, so "  &lt;p&gt;x&lt;/p&gt;\n" is stored as
    /// "&lt;p&gt;x&lt;/p&gt;".
    /// </summary>
    private async Task coreFillControlsToItem(HtmlFormElementModel element)
    {      
        var description = await descriptionTextControl.GetControlValueAsync();
        if (element != null)
            element.Value = description.Trim();
    }

    /// <summary>
    /// Validates a clone of Element as it stands. Editor content is not copied into the clone
    /// first, so edits count only after FillControlsToItemAsync has run.
    /// </summary>
    public bool IsValidToStore()
    {
        var dummy = Element?.Clone();           
        return HtmlFormElementValidator.IsValid(dummy);
    }

    public event EventHandler? NeedUpdatUI;
    private void notifyNeedUpdateUI()
    {
        NeedUpdatUI?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Skips the notification while the control is hidden.
    /// </summary>
    private void modifiedTimer_Tick(object sender, EventArgs e)
    {
        if (Visible)
            notifyNeedUpdateUI();
    }

    #region Designer
    /// <summary>
    /// components owns modifiedTimer, so disposing the container also disposes the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        descriptionTextControl = new BrowserBasedHtmlEditor();
        modifiedTimer = new Timer(components);
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)descriptionTextControl).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // descriptionTextControl
        // 
        descriptionTextControl.ArticleID = 0;
        myNormalTablePanel1.SetColumn(descriptionTextControl, 0);
        descriptionTextControl.Dock = DockStyle.Fill;
        descriptionTextControl.FieldDefinition = null;
        descriptionTextControl.Font = new Font("Segoe UI", 10F);
        descriptionTextControl.FontsChanged = false;
        descriptionTextControl.IsFormMainWindow = false;
        descriptionTextControl.IsModified = false;
        descriptionTextControl.Location = new Point(0, 0);
        descriptionTextControl.MinimalEditor = true;
        descriptionTextControl.MinimumSize = new Size(80, 80);
        descriptionTextControl.Name = "descriptionTextControl";
        descriptionTextControl.Padding = new Padding(1);
        myNormalTablePanel1.SetRow(descriptionTextControl, 0);
        descriptionTextControl.Size = new Size(150, 150);
        descriptionTextControl.TabIndex = 0;
        // 
        // modifiedTimer
        // 
        modifiedTimer.Interval = 500;
        modifiedTimer.Tick += modifiedTimer_Tick;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Controls.Add(descriptionTextControl);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new Size(150, 150);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // FormElementEditDescriptionUserControl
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
        Name = "FormElementEditDescriptionUserControl";
        ((ISupportInitialize)descriptionTextControl).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        ResumeLayout(false);

    }



    #endregion

}
