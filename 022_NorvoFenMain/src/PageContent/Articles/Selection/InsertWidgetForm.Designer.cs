namespace NorvoFen.Main.PageContent.Articles.Selection;

partial class InsertWidgetForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertWidgetForm));
        this.rootCategoriesListView = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
        this.styleListView = new NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Frontend.WidgetSelectionControl();
        this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        ((System.ComponentModel.ISupportInitialize)(this.rootCategoriesListView)).BeginInit();
        this.SuspendLayout();
        //
        // rootCategoriesListView
        //
        this.rootCategoriesListView.Dock = System.Windows.Forms.DockStyle.Left;
        this.rootCategoriesListView.Location = new System.Drawing.Point(0, 1);
        this.rootCategoriesListView.Margin = new System.Windows.Forms.Padding(0);
        this.rootCategoriesListView.Name = "rootCategoriesListView";
        this.rootCategoriesListView.Size = new System.Drawing.Size(227, 660);
        this.rootCategoriesListView.TabIndex = 1;
        //
        // styleListView
        //
        this.styleListView.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
        this.styleListView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.styleListView.Appearance.Options.UseBackColor = true;
        this.styleListView.Appearance.Options.UseFont = true;
        this.styleListView.AutoScrollPositionX = 0;
        this.styleListView.AutoScrollPositionY = 0;
        this.styleListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.styleListView.Location = new System.Drawing.Point(227, 1);
        this.styleListView.Name = "styleListView";
        this.styleListView.Size = new System.Drawing.Size(534, 660);
        this.styleListView.TabIndex = 2;
        //
        // formTopHorizontalLine
        //
        this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        this.formTopHorizontalLine.Margin = new System.Windows.Forms.Padding(0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new System.Drawing.Size(761, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        //
        // InsertWidgetForm
        //
        this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(761, 661);
        this.Controls.Add(this.styleListView);
        this.Controls.Add(this.rootCategoriesListView);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("InsertWidgetForm.IconOptions.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(570, 400);
        this.Name = "InsertWidgetForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Neuer Artikel";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InsertWidgetForm_FormClosing);
        this.Load += new System.EventHandler(this.InsertWidgetForm_Load);
        this.Shown += new System.EventHandler(this.InsertWidgetForm_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.rootCategoriesListView)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl rootCategoriesListView;
    private NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Frontend.WidgetSelectionControl styleListView;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
}
