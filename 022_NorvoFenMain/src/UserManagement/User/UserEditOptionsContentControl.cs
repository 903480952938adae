/*
 * Edits one user's e-mail, name, category, active flag and Active Directory flag, reading from and
 * writing back to the User of the owning UserEditForm. Initialize must be called with that form
 * before FillItemToControls or FillControlsToItem, since both dereference its User.
 * InitiallyFillLists loads the category choices from the project's user manager. Changes to the
 * e-mail box and both check boxes call PerformUpdateUI(null), and DoUpdateUI passes updates to the
 * base only when the information allows it for this control's UuiController.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;

using System;
using System.Linq;

using NorvoFen.ExtendedControls.Core;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;


namespace NorvoFen.Main.UserManagement.User
{
    public class UserEditOptionsContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Stays null until Initialize runs, so the fill methods throw a NullReferenceException if
        /// called before it.
        /// </summary>
        UserEditForm _owner;
        public UserEditOptionsContentControl()
        {
            InitializeComponent();

            // The grid setting is read only at run time, so the designer does not reach into
            // configuration.
            if ( !DesignModeHelper.IsDesignMode )
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public void Initialize( UserEditForm owner )
        {
            _owner = owner;
        }

        public override void DoUpdateUI( UpdateUIInformation information )
        {
            if ( information.CanDoUpdateUI( UuiController ) )
            {
                base.DoUpdateUI( information );
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            // AddRange appends without clearing, so calling this twice lists every category name
            // twice.
            categoryComboBox.Properties.Items.AddRange( MainHost.Instance.Project.UserManager.GetAllDistinctUserCategoryNames().Cast<object>().ToArray() );
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            emailTextBox.Text = _owner.User.EMail;
            nameTextBox.Text = _owner.User.Name;
            categoryComboBox.Text = _owner.User.CategoryName;
            isActiveCheckBox.Checked = _owner.User.IsActive;
            isActiveDirectoryCheckBox.Checked = _owner.User.IsActiveDirectoryUser;
        }


        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            _owner.User.EMail = emailTextBox.Text.Trim();
            _owner.User.Name = nameTextBox.Text.Trim();
            _owner.User.IsActive = isActiveCheckBox.Checked;
            _owner.User.IsActiveDirectoryUser = isActiveDirectoryCheckBox.Checked;
            _owner.User.CategoryName = categoryComboBox.Text;
        }

        /// <summary>
        /// Reads the check box rather than the User, so it reflects edits that have not yet been
        /// written back.
        /// </summary>
        public bool IsActiveDirectoryUser()
        {
            return isActiveDirectoryCheckBox.Checked;
        }

        /// <summary>
        /// Wired to EditValueChanged, not TextChanged. The name box has no handler, so editing the
        /// name does not refresh the UI.
        /// </summary>
        private void emailTextBox_TextChanged( object sender, EventArgs e )
        {
            PerformUpdateUI( null );
        }

        private void isActiveCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            PerformUpdateUI( null );
        }

        private void isActiveDirectoryCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            PerformUpdateUI( null );
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // Runs even when components is null, so the base control always releases its own
            // resources.
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            categoryComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            isActiveCheckBox = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            emailTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            label10 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            nameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            isActiveDirectoryCheckBox = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            label4 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label11 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
           ( (System.ComponentModel.ISupportInitialize)( categoryComboBox.Properties ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( isActiveCheckBox.Properties ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( emailTextBox ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( emailTextBox.Properties ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( nameTextBox ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( nameTextBox.Properties ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( isActiveDirectoryCheckBox.Properties ) ).BeginInit();
           ( (System.ComponentModel.ISupportInitialize)( myNormalTablePanel1 ) ).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // categoryComboBox
            // 
            categoryComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel1.SetColumn( categoryComboBox, 1 );
            categoryComboBox.DisplayMember = null;
            categoryComboBox.Location = new System.Drawing.Point( 68, 136 );
            categoryComboBox.Margin = new System.Windows.Forms.Padding( 0 );
            categoryComboBox.Name = "categoryComboBox";
            categoryComboBox.Properties.AllowFocused = false;
            categoryComboBox.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            categoryComboBox.Properties.Appearance.Options.UseFont = true;
            categoryComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
            categoryComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            categoryComboBox.Properties.AutoHeight = false;
            categoryComboBox.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo ) } );
            categoryComboBox.Properties.DropDownRows = 20;
            categoryComboBox.Properties.NullValuePrompt = null;
            categoryComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow( categoryComboBox, 4 );
            categoryComboBox.Size = new System.Drawing.Size( 284, 30 );
            categoryComboBox.TabIndex = 15;
            // 
            // isActiveCheckBox
            // 
            myNormalTablePanel1.SetColumn( isActiveCheckBox, 0 );
            myNormalTablePanel1.SetColumnSpan( isActiveCheckBox, 2 );
            isActiveCheckBox.Location = new System.Drawing.Point( 0, 0 );
            isActiveCheckBox.Name = "isActiveCheckBox";
            isActiveCheckBox.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            isActiveCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            isActiveCheckBox.Properties.Appearance.Options.UseFont = true;
            isActiveCheckBox.Properties.Appearance.Options.UseForeColor = true;
            isActiveCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
            isActiveCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            isActiveCheckBox.Properties.AutoWidth = true;
            isActiveCheckBox.Properties.Caption = "Benutzer ist aktiv und kann sich anmelden";
            myNormalTablePanel1.SetRow( isActiveCheckBox, 0 );
            isActiveCheckBox.Size = new System.Drawing.Size( 265, 17 );
            isActiveCheckBox.TabIndex = 8;
            isActiveCheckBox.CheckedChanged += isActiveCheckBox_CheckedChanged;
            // 
            // emailTextBox
            // 
            emailTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel1.SetColumn( emailTextBox, 1 );
            emailTextBox.Location = new System.Drawing.Point( 68, 92 );
            emailTextBox.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 14 );
            emailTextBox.Name = "emailTextBox";
            emailTextBox.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            emailTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            emailTextBox.Properties.Appearance.Options.UseFont = true;
            emailTextBox.Properties.Appearance.Options.UseForeColor = true;
            emailTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
            emailTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            emailTextBox.Properties.AutoHeight = false;
            emailTextBox.Properties.NullValuePrompt = null;
            emailTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow( emailTextBox, 3 );
            emailTextBox.Size = new System.Drawing.Size( 284, 30 );
            emailTextBox.TabIndex = 13;
            emailTextBox.EditValueChanged += emailTextBox_TextChanged;
            // 
            // label10
            // 
            label10.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            label10.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            label10.Appearance.Options.UseFont = true;
            label10.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn( label10, 0 );
            label10.IsGrayed = false;
            label10.Location = new System.Drawing.Point( 0, 61 );
            label10.Name = "label10";
            myNormalTablePanel1.SetRow( label10, 2 );
            label10.Size = new System.Drawing.Size( 38, 17 );
            label10.TabIndex = 10;
            label10.Text = "&Name:";
            // 
            // nameTextBox
            // 
            nameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel1.SetColumn( nameTextBox, 1 );
            nameTextBox.Location = new System.Drawing.Point( 68, 55 );
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = null;
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow( nameTextBox, 2 );
            nameTextBox.Size = new System.Drawing.Size( 284, 30 );
            nameTextBox.TabIndex = 11;
            // 
            // isActiveDirectoryCheckBox
            // 
            myNormalTablePanel1.SetColumn( isActiveDirectoryCheckBox, 0 );
            myNormalTablePanel1.SetColumnSpan( isActiveDirectoryCheckBox, 2 );
            isActiveDirectoryCheckBox.Location = new System.Drawing.Point( 0, 24 );
            isActiveDirectoryCheckBox.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 14 );
            isActiveDirectoryCheckBox.Name = "isActiveDirectoryCheckBox";
            isActiveDirectoryCheckBox.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            isActiveDirectoryCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            isActiveDirectoryCheckBox.Properties.Appearance.Options.UseFont = true;
            isActiveDirectoryCheckBox.Properties.Appearance.Options.UseForeColor = true;
            isActiveDirectoryCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
            isActiveDirectoryCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            isActiveDirectoryCheckBox.Properties.AutoWidth = true;
            isActiveDirectoryCheckBox.Properties.Caption = "Benutzer wird via Active Directory authentifiziert";
            myNormalTablePanel1.SetRow( isActiveDirectoryCheckBox, 1 );
            isActiveDirectoryCheckBox.Size = new System.Drawing.Size( 300, 17 );
            isActiveDirectoryCheckBox.TabIndex = 9;
            isActiveDirectoryCheckBox.CheckedChanged += isActiveDirectoryCheckBox_CheckedChanged;
            // 
            // label4
            // 
            label4.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            label4.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            label4.Appearance.Options.UseFont = true;
            label4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn( label4, 0 );
            label4.IsGrayed = false;
            label4.Location = new System.Drawing.Point( 0, 98 );
            label4.Name = "label4";
            myNormalTablePanel1.SetRow( label4, 3 );
            label4.Size = new System.Drawing.Size( 40, 17 );
            label4.TabIndex = 12;
            label4.Text = "&E-Mail:";
            // 
            // label11
            // 
            label11.Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            label11.Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            label11.Appearance.Options.UseFont = true;
            label11.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn( label11, 0 );
            label11.IsGrayed = false;
            label11.Location = new System.Drawing.Point( 0, 142 );
            label11.Name = "label11";
            myNormalTablePanel1.SetRow( label11, 4 );
            label11.Size = new System.Drawing.Size( 60, 17 );
            label11.TabIndex = 14;
            label11.Text = "&Kategorie:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange( new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F ), new DevExpress.Utils.Layout.TablePanelColumn( DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F ) } );
            myNormalTablePanel1.Controls.Add( isActiveCheckBox );
            myNormalTablePanel1.Controls.Add( isActiveDirectoryCheckBox );
            myNormalTablePanel1.Controls.Add( label10 );
            myNormalTablePanel1.Controls.Add( label4 );
            myNormalTablePanel1.Controls.Add( nameTextBox );
            myNormalTablePanel1.Controls.Add( emailTextBox );
            myNormalTablePanel1.Controls.Add( categoryComboBox );
            myNormalTablePanel1.Controls.Add( label11 );
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point( 0, 0 );
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange( new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F ) } );
            myNormalTablePanel1.Size = new System.Drawing.Size( 352, 190 );
            myNormalTablePanel1.TabIndex = 0;
            // 
            // UserEditOptionsContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font( "Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
            Appearance.ForeColor = System.Drawing.Color.FromArgb( 79, 79, 79 );
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF( 8F, 20F );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add( myNormalTablePanel1 );
            Name = "UserEditOptionsContentControl";
            Size = new System.Drawing.Size( 352, 190 );
           ( (System.ComponentModel.ISupportInitialize)( categoryComboBox.Properties ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( isActiveCheckBox.Properties ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( emailTextBox.Properties ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( emailTextBox ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( nameTextBox.Properties ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( nameTextBox ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( isActiveDirectoryCheckBox.Properties ) ).EndInit();
           ( (System.ComponentModel.ISupportInitialize)( myNormalTablePanel1 ) ).EndInit();
            myNormalTablePanel1.ResumeLayout( false );
            myNormalTablePanel1.PerformLayout();
            ResumeLayout( false );
            PerformLayout();

        }

        #endregion
        /// <summary>
        /// Check boxes sit in rows 0 and 1 spanning both columns. The name, e-mail and category
        /// rows 2 to 4 have their labels in column 0.
        /// </summary>
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit categoryComboBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isActiveCheckBox;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit emailTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label10;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isActiveDirectoryCheckBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label4;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label11;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
