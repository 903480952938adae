using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.Select;

/// <summary>
/// Picks one page of the project from its page tree, optionally with the pages below it (for the page lists of an
/// article overview or a page selection field).
/// </summary>
public class PageSelectForm : DevExpressXtraFormBase
{
    private readonly CorePageTreeControl _pageTree;
    private readonly MyCheckEdit _includeChildPagesCheckEdit;
    private readonly MySimpleButton _okButton;

    public PageSelectForm()
    {
        Text = "Seite auswählen";
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(420, 520);
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;

        _pageTree = new CorePageTreeControl { Dock = DockStyle.Fill };
        _pageTree.Columns.Add(new TreeListColumn { Name = "pageColumn", Visible = true, VisibleIndex = 0 });
        _pageTree.FocusedNodeChanged += (_, _) => updateOkButton();

        _includeChildPagesCheckEdit = new MyCheckEdit { Dock = DockStyle.Bottom, Text = "Unterseiten einbeziehen" };

        _okButton = new MySimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 100 };
        var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
        var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(0, 6, 0, 0) };
        buttonPanel.Controls.Add(_okButton);
        buttonPanel.Controls.Add(cancelButton);

        Controls.Add(_pageTree);
        Controls.Add(_includeChildPagesCheckEdit);
        Controls.Add(buttonPanel);
        AcceptButton = _okButton;
        CancelButton = cancelButton;
    }

    /// <summary>The chosen page (a project folder counts as one); null while none is chosen.</summary>
    public WebPage? SelectedPage => _pageTree.SelectedPage;

    /// <summary>The pages below the chosen one belong to the selection, too.</summary>
    public bool IncludeChildPages => _includeChildPagesCheckEdit.Checked;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        _pageTree.Fill(null);
        updateOkButton();
    }

    private void updateOkButton() => _okButton.Enabled = _pageTree.SelectedPage != null;
}
