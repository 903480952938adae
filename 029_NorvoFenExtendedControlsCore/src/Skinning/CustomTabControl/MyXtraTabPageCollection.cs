/*
 * Tab page collection whose CreatePage makes MyXtraTabPage instances, marking pages created
 * through it.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

public class MyXtraTabPageCollection : XtraTabPageCollection
{
    public MyXtraTabPageCollection(XtraTabControl tabControl)
        : base(tabControl) { }

    protected override XtraTabPage CreatePage()
    {
        return new MyXtraTabPage();
    }
}
