namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class DevExpressXtraFormBase
{
    private readonly HashSet<XtraTabPage> _initializedTabPages = new();

    /// <summary>The page a tab control shows for the first time; the form fills it then (lazily).</summary>
    public class InitializeTabPageEventArgs : EventArgs
    {
        public InitializeTabPageEventArgs(XtraTabPage tabPage) => TabPage = tabPage;

        public XtraTabPage TabPage { get; }
    }

    /// <summary>Raised once per tab page of a connected tab control, when the page is shown the first time.</summary>
    public event EventHandler<InitializeTabPageEventArgs> InitializeTabPage;

    /// <summary>
    /// Raises <see cref="InitializeTabPage"/> for the page the tab control shows now, and for each other
    /// page when it is selected the first time.
    /// </summary>
    protected void ConnectTabControlInitializingEvents(XtraTabControl tabControl)
    {
        tabControl.SelectedPageChanged += (_, e) => raiseInitializeTabPage(e.Page);
        raiseInitializeTabPage(tabControl.SelectedTabPage);
    }

    /// <summary>
    /// Counts the page as filled, so that showing it raises no <see cref="InitializeTabPage"/>
    /// (for a page the form fills itself before it is shown).
    /// </summary>
    protected void MarkTabAsInitialized(XtraTabPage page)
    {
        if (page != null) _initializedTabPages.Add(page);
    }

    private void raiseInitializeTabPage(XtraTabPage page)
    {
        if (page != null && _initializedTabPages.Add(page))
        {
            InitializeTabPage?.Invoke(this, new InitializeTabPageEventArgs(page));
        }
    }
}
