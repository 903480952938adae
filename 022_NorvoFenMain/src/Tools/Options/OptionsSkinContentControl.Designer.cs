#nullable enable
namespace NorvoFen.Main.Tools.Options
{
    partial class OptionsSkinContentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsSkinContentControl));
            this.skinComboBox = new NorvoFen.Main.Shop.PaymentMethods.EnumComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.skinComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // skinComboBox
            // 
            this.skinComboBox.DisplayMember = null;
            this.skinComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinComboBox.Location = new System.Drawing.Point(0, 0);
            this.skinComboBox.Name = "skinComboBox";
            this.skinComboBox.Properties.AllowFocused = false;
            this.skinComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.skinComboBox.Properties.Appearance.Options.UseFont = true;
            this.skinComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.skinComboBox.Properties.DropDownRows = 20;
            this.skinComboBox.Properties.NullValuePrompt = null;
            this.skinComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.skinComboBox.Size = new System.Drawing.Size(303, 134);
            this.skinComboBox.TabIndex = 3;
            // 
            // OptionsSkinContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.skinComboBox);
            this.Name = "OptionsSkinContentControl";
            this.Size = new System.Drawing.Size(303, 190);
            ((System.ComponentModel.ISupportInitialize)(this.skinComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private NorvoFen.Main.Shop.PaymentMethods.EnumComboBox skinComboBox = null!;
    }
}
