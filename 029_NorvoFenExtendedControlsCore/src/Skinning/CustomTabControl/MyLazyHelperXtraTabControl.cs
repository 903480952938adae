namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

/// <summary>
/// Page holder of the dialogs whose pages are filled when first shown (see
/// <see cref="CustomForm.DevExpressXtraFormBase.InitializeTabPage"/>): like
/// <see cref="MyHelperXtraTabControl"/> without tab headers, its pages are
/// <see cref="MyLazyHelperXtraTabPage"/>s.
/// </summary>
public class MyLazyHelperXtraTabControl : MyHelperXtraTabControl
{
    protected override XtraTabPageCollection CreateTabCollection()
    {
        return new MyLazyHelperXtraTabPageCollection(this);
    }
}
