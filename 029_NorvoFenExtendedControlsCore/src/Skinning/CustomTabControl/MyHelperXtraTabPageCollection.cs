/*
 * Tab page collection whose CreatePage makes MyHelperXtraTabPage instances, so pages created
 * through it have that type.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

public class MyHelperXtraTabPageCollection : XtraTabPageCollection
{
    public MyHelperXtraTabPageCollection(XtraTabControl tabControl)
        : base(tabControl) { }

    protected override XtraTabPage CreatePage()
    {
        return new MyHelperXtraTabPage();
    }
}
