/*
 * Shows the article attribute sets control in a dialog whose only button closes it. The window's
 * saved state is restored on load and saved again on close through the application lifetime
 * storage. The close button is both the accept and the cancel button and carries
 * DialogResult.Cancel, so Enter, Escape and a click all end the dialog with Cancel. When the
 * embedded control raises NeedUpdateUI, the form runs its own UI update. The whole layout and
 * every event hookup are built in InitializeComponent.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

#endregion

namespace NorvoFen.Main.Shop.ArticleAttributes;

/// <summary>
/// Defines the <see cref="ShopArticleAttributeSetsEditForm" />
/// </summary>
public class ShopArticleAttributeSetsEditForm : DevExpressXtraFormBase
{

    #region  Constructors 

    /// <summary>
        /// Initializes a new instance of the <see cref="ShopArticleAttributeSetsEditForm"/> class.
        /// </summary>
        public ShopArticleAttributeSetsEditForm()
    {
        // Builds the child controls and attaches the Load, FormClosing and NeedUpdateUI handlers.
        // Until this runs, none of the handlers below can fire.
        InitializeComponent();
    }

    #endregion

    #region  Methods 

    /// <summary>
        /// The ShopArticleAttributeSetsEditForm_Load
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void ShopArticleAttributeSetsEditForm_Load(object sender, EventArgs e)
    {
        // Returns early in design mode, so the designer never reaches MainHost.Instance and never
        // moves the form.
        if (DesignModeHelper.IsDesignMode)
            return;

        // State is restored first and the form is centered on its parent afterwards. The centering
        // therefore sets the final position, even when a saved location was restored.
        WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);
        CenterToParent();
    }

    /// <summary>
        /// The ShopArticleAttributeSetsEditForm_FormClosing
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="FormClosingEventArgs"/></param>
        private void ShopArticleAttributeSetsEditForm_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Runs on every close, whether by button, Escape or the window frame, so the next Load has
        // current state to restore.
        WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
    }

    /// <summary>
        /// The mainShopArticleAttributeSetsControl1_NeedUpdateUI
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void mainShopArticleAttributeSetsControl1_NeedUpdateUI(object? sender, EventArgs e)
    {
        // Passes the embedded control's request on to the form's own update routine. The form's UI
        // therefore refreshes each time the control signals a change.
        PerformUpdateUI();
    }

    /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
    {
        // components is never assigned in this class, so the null check keeps disposal from
        // touching a missing container. The child controls are disposed by the base call through
        // the Controls collection.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    ///     This method is required for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    private void InitializeComponent()
    {
        panel1 = new MyPanelControl();
        mainShopArticleAttributeSetsControl1 = new MainShopArticleAttributeSetsControl();
        formBottomPanel1 = new FormBottomPanel();
        CmdCancel = new MySimpleButton();
        shopLimitedInfoControl1 = new ShopLimitedInfoControl();
        formTopHorizontalLine = new FormTopHorizontalLine();
        tablePanel1 = new MyFooterTablePanel();
        ((ISupportInitialize)panel1).BeginInit();
        panel1.SuspendLayout();
        formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)tablePanel1).BeginInit();
        ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel1).SuspendLayout();
        SuspendLayout();
        // 
        // panel1
        // 
        panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        panel1.Appearance.Options.UseBackColor = true;
        panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel1.Controls.Add(mainShopArticleAttributeSetsControl1);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 34);
        panel1.Name = "panel1";
        panel1.Padding = new Padding(16);
        panel1.Size = new System.Drawing.Size(484, 383);
        panel1.TabIndex = 0;
        // 
        // mainShopArticleAttributeSetsControl1
        // 
        mainShopArticleAttributeSetsControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        mainShopArticleAttributeSetsControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        mainShopArticleAttributeSetsControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        mainShopArticleAttributeSetsControl1.Appearance.Options.UseBackColor = true;
        mainShopArticleAttributeSetsControl1.Appearance.Options.UseFont = true;
        mainShopArticleAttributeSetsControl1.Appearance.Options.UseForeColor = true;
        mainShopArticleAttributeSetsControl1.AutoScrollPositionX = 0;
        mainShopArticleAttributeSetsControl1.AutoScrollPositionY = 0;
        mainShopArticleAttributeSetsControl1.Dock = DockStyle.Fill;
        mainShopArticleAttributeSetsControl1.Location = new System.Drawing.Point(16, 16);
        mainShopArticleAttributeSetsControl1.Name = "mainShopArticleAttributeSetsControl1";
        mainShopArticleAttributeSetsControl1.Size = new System.Drawing.Size(452, 351);
        mainShopArticleAttributeSetsControl1.TabIndex = 0;
        mainShopArticleAttributeSetsControl1.NeedUpdateUI += mainShopArticleAttributeSetsControl1_NeedUpdateUI;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formBottomPanel1.Location = new System.Drawing.Point(0, 417);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new System.Drawing.Size(484, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // CmdCancel
        // 
        CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        CmdCancel.Appearance.Options.UseFont = true;
        CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(CmdCancel, 1);
        CmdCancel.DialogResult = DialogResult.Cancel;
        CmdCancel.Dock = DockStyle.Right;
        CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
        CmdCancel.ImeMode = ImeMode.NoControl;
        CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
        CmdCancel.Location = new System.Drawing.Point(361, 0);
        CmdCancel.Margin = new Padding(0);
        CmdCancel.Name = "CmdCancel";
        tablePanel1.SetRow(CmdCancel, 0);
        CmdCancel.Size = new System.Drawing.Size(93, 26);
        CmdCancel.TabIndex = 0;
        CmdCancel.Text = "SCHLIESSEN";
        CmdCancel.WantDrawFocusRectangle = true;
        // 
        // shopLimitedInfoControl1
        // 
        shopLimitedInfoControl1.BackColor = System.Drawing.Color.White;
        shopLimitedInfoControl1.Cursor = Cursors.Hand;
        shopLimitedInfoControl1.Dock = DockStyle.Top;
        shopLimitedInfoControl1.Location = new System.Drawing.Point(0, 1);
        shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
        shopLimitedInfoControl1.Size = new System.Drawing.Size(484, 33);
        shopLimitedInfoControl1.TabIndex = 2;
        shopLimitedInfoControl1.TabStop = false;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new System.Drawing.Size(484, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
        tablePanel1.Controls.Add(CmdCancel);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new System.Drawing.Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Options.UseDefaultPaddings = false;
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        tablePanel1.Size = new System.Drawing.Size(454, 26);
        tablePanel1.TabIndex = 5;
        // 
        // ShopArticleAttributeSetsEditForm
        // 
        AcceptButton = CmdCancel;
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = CmdCancel;
        ClientSize = new System.Drawing.Size(484, 461);
        Controls.Add(panel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(shopLimitedInfoControl1);
        Controls.Add(formTopHorizontalLine);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(486, 493);
        Name = "ShopArticleAttributeSetsEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Attributsätze";
        FormClosing += ShopArticleAttributeSetsEditForm_FormClosing;
        Load += ShopArticleAttributeSetsEditForm_Load;
        ((ISupportInitialize)panel1).EndInit();
        panel1.ResumeLayout(false);
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((ISupportInitialize)tablePanel1).EndInit();
        ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel1).ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    #endregion

    #region Fields

    /// <summary>
    /// Defines the components
    /// </summary>
    private IContainer components;

        /// <summary>
        /// Defines the panel1
        /// </summary>
        private MyPanelControl panel1;

        /// <summary>
        /// Defines the formBottomPanel1
        /// </summary>
        private FormBottomPanel formBottomPanel1;

        /// <summary>
        /// Defines the CmdCancel
        /// </summary>
        private MySimpleButton CmdCancel;

        /// <summary>
        /// Defines the mainShopArticleAttributeSetsControl1
        /// </summary>
        private MainShopArticleAttributeSetsControl mainShopArticleAttributeSetsControl1;

        /// <summary>
        /// Defines the shopLimitedInfoControl1
        /// </summary>
        private ShopLimitedInfoControl shopLimitedInfoControl1;

        /// <summary>
        /// Defines the formTopHorizontalLine
        /// </summary>
        private FormTopHorizontalLine formTopHorizontalLine;

        /// <summary>
        /// Defines the tablePanel1
        /// </summary>
        private MyFooterTablePanel tablePanel1;

    #endregion
}
