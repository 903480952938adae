using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.MiscControlsCommon;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Published;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.RuntimeGui.MiscControls.DropdownsForColors.Combined2;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4
{
    partial class Padding4UserControl
    {
        /// <summary> 
        /// Variable nötig.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            imageTextBox = new MyPopupContainerEdit();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)imageTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // imageTextBox
            // 
            myNormalTablePanel1.SetColumn(imageTextBox, 0);
            imageTextBox.Dock = DockStyle.Top;
            imageTextBox.Location = new System.Drawing.Point(0, 0);
            imageTextBox.Margin = new Padding(0);
            imageTextBox.Name = "imageTextBox";
            imageTextBox.Properties.ActionButtonIndex = 1;
            imageTextBox.Properties.AllowFocused = false;
            imageTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            imageTextBox.Properties.Appearance.Options.UseFont = true;
            imageTextBox.Properties.AutoHeight = false;
            imageTextBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Undo, "", -1, true, true, false, new EditorButtonImageOptions(), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "Zurücksetzen", null, null, DevExpress.Utils.ToolTipAnchor.Default), new EditorButton(ButtonPredefines.Combo) });
            imageTextBox.Properties.PopupSizeable = false;
            imageTextBox.Properties.ShowPopupCloseButton = false;
            imageTextBox.Properties.TextEditStyle = TextEditStyles.Standard;
            myNormalTablePanel1.SetRow(imageTextBox, 0);
            imageTextBox.Size = new System.Drawing.Size(97, 30);
            imageTextBox.TabIndex = 0;
            imageTextBox.Closed += popupContainerEdit1_Closed;
            imageTextBox.ButtonPressed += imageTextBox_ButtonPressed;
            imageTextBox.EditValueChanged += imageTextBox_EditValueChanged;
            imageTextBox.KeyDown += imageTextBox_KeyDown;
            imageTextBox.PreviewKeyDown += imageTextBox_PreviewKeyDown;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(imageTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(97, 30);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // Padding4UserControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new Padding(0);
            Name = "Padding4UserControl";
            Size = new System.Drawing.Size(97, 30);
            ((System.ComponentModel.ISupportInitialize)imageTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        private MyPopupContainerEdit imageTextBox;
        private MyNormalTablePanel myNormalTablePanel1;

        #endregion
    }


}
