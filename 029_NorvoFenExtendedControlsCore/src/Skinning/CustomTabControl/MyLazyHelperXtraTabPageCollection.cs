/*
 * Tab page collection whose CreatePage makes MyLazyHelperXtraTabPage instances, so each page it
 * creates gets the fixed skin background.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

public class MyLazyHelperXtraTabPageCollection : XtraTabPageCollection
{
    public MyLazyHelperXtraTabPageCollection(XtraTabControl tabControl)
        : base(tabControl) { }

    protected override XtraTabPage CreatePage()
    {
        return new MyLazyHelperXtraTabPage();
    }
}
