using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    /// <summary>
    /// Page "Projektordner" of the folder edit dialog: the folder's name (at most 255 characters, as the
    /// Blazor page of the same dialog keeps it).
    /// </summary>
    public class ProjectFolderPageContentControl : MyUserControl
    {
        private const int ProjectFolderNameMaxLength = 255;

        private WebProjectFolder _elementToEdit;
        private ProjectFolderEditForm _owner;

        private MyLabelControl nameLabel;
        private MyTextEdit nameTextBox;

        public ProjectFolderPageContentControl()
        {
            InitializeComponent();
        }

        public void Initialize(ProjectFolderEditForm owner)
        {
            _owner = owner;
        }

        public void SetElementToEdit(WebProjectFolder value)
        {
            _elementToEdit = value;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            nameTextBox.Text = _elementToEdit?.Name;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            if (_elementToEdit != null)
            {
                _elementToEdit.Name = GetNameTextBoxText();
            }
        }

        public string GetNameTextBoxText() => (nameTextBox.Text ?? string.Empty).Trim();

        public void NotifyLoad()
        {
        }

        /// <summary>The name is what is entered first when the dialog shows.</summary>
        public void NotifyShown()
        {
            nameTextBox.Focus();
            nameTextBox.SelectAll();
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void InitializeComponent()
        {
            this.nameLabel = new MyLabelControl();
            this.nameTextBox = new MyTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            this.nameLabel.Location = new Point(0, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name:";
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.Location = new Point(120, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.MaxLength = ProjectFolderNameMaxLength;
            this.nameTextBox.Size = new Size(330, 24);
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.EditValueChanged += this.nameTextBox_EditValueChanged;
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Name = "ProjectFolderPageContentControl";
            this.Size = new Size(460, 40);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
