using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPropertyGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

/// <summary>
/// The "More" page of the style edit form: the style's version and the least program version it needs, in a
/// property grid (<see cref="WebArticleStyleMorePropertyGridProvider"/>) that writes straight to the style being edited.
/// </summary>
public class ArticleStyleEditMoreContentControl : DevExpressXtraUserControlBase
{
    private ArticleStyleEditForm _owner;
    private readonly MyPropertyGridControl propertyGrid;

    public ArticleStyleEditMoreContentControl()
    {
        propertyGrid = new MyPropertyGridControl { Dock = DockStyle.Fill, Name = "propertyGrid" };
        Controls.Add(propertyGrid);
    }

    public void Initialize(ArticleStyleEditForm owner)
    {
        _owner = owner;
    }

    public void InitiallyFillLists()
    {
    }

    public void FillItemToControls()
    {
        propertyGrid.SelectedObject = _owner._styleWorkingCopy == null
            ? null
            : new WebArticleStyleMorePropertyGridProvider(_owner._styleWorkingCopy);
    }

    /// <summary>The grid writes its values to the style while they are edited; a pending edit is ended here.</summary>
    public void FillControlsToItem()
    {
        propertyGrid.CloseEditor();
    }
}
