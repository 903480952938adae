using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.UserManagement.Group;

/// <summary>
/// The "Gruppe" tab of the user group dialog: the group's name, category (an existing one or a
/// new one typed in), role and whether it is active.
/// </summary>
public class UserGroupGroupContentControl : DevExpressXtraUserControlBase
{
    private UserGroupEditForm _owner = null!;

    private readonly MyLabelControl nameLabel = new();
    private readonly MyTextEdit nameTextBox = new();
    private readonly MyLabelControl categoryLabel = new();
    private readonly MyComboBoxEdit categoryComboBox = new();
    private readonly MyLabelControl roleLabel = new();
    private readonly MyComboBoxEdit roleComboBox = new();
    private readonly MyCheckEdit activeCheckEdit = new();

    public UserGroupGroupContentControl()
    {
        InitializeComponent();
    }

    public void Initialize(UserGroupEditForm owner)
    {
        _owner = owner;
    }

    /// <summary>A group needs a name.</summary>
    public bool CanOK()
    {
        return !string.IsNullOrWhiteSpace(nameTextBox.Text);
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        categoryComboBox.Properties.Items.Clear();
        foreach (var name in MainHost.Instance.Project.UserManager.GetAllDistinctUserGroupCategoryNames())
        {
            categoryComboBox.Properties.Items.Add(name);
        }

        roleComboBox.Properties.Items.Clear();
        foreach (var role in Enum.GetValues<UserRole>().Distinct())
        {
            roleComboBox.Properties.Items.Add(new RoleWrapper(role));
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        var group = _owner.UserGroup;
        nameTextBox.Text = group.Name;
        categoryComboBox.Text = group.CategoryName;
        roleComboBox.SelectedItem = roleComboBox.Properties.Items.OfType<RoleWrapper>().FirstOrDefault(w => w.Role == group.Role);
        activeCheckEdit.Checked = group.IsActive;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        var group = _owner.UserGroup;
        group.Name = (nameTextBox.Text ?? string.Empty).Trim();
        group.CategoryName = (categoryComboBox.Text ?? string.Empty).Trim();
        if (roleComboBox.SelectedItem is RoleWrapper role)
        {
            group.Role = role.Role;
        }

        group.IsActive = activeCheckEdit.Checked;
    }

    private sealed class RoleWrapper
    {
        public RoleWrapper(UserRole role) => Role = role;
        public UserRole Role { get; }
        public override string ToString() => Role.GetEnumDescription(true) ?? Role.ToString();
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        var rows = new (MyLabelControl label, Control editor, string text)[]
        {
            (nameLabel, nameTextBox, "Name"),
            (categoryLabel, categoryComboBox, "Kategorie"),
            (roleLabel, roleComboBox, "Rolle")
        };
        for (var i = 0; i < rows.Length; i++)
        {
            rows[i].label.Text = rows[i].text;
            rows[i].label.Location = new Point(0, i * 52);
            rows[i].label.Size = new Size(370, 18);
            rows[i].editor.Location = new Point(0, i * 52 + 20);
            rows[i].editor.Size = new Size(370, 26);
            rows[i].editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rows[i].editor.TabIndex = i;
            Controls.Add(rows[i].label);
            Controls.Add(rows[i].editor);
        }

        roleComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        activeCheckEdit.Properties.Caption = "Aktiv";
        activeCheckEdit.Location = new Point(0, rows.Length * 52 + 4);
        activeCheckEdit.Size = new Size(370, 24);
        activeCheckEdit.TabIndex = rows.Length;
        Controls.Add(activeCheckEdit);

        nameTextBox.TextChanged += (_, _) => PerformUpdateUI(null);

        Name = "UserGroupGroupContentControl";
        Size = new Size(373, 275);
        ResumeLayout(false);
    }
}
