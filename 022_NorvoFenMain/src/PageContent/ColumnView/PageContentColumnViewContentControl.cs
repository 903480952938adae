/*
 * Hosts the combined area lists for one page and reports their state. Initialize looks up the page
 * and passes a page-mode tree selection to the lists. On Load the parent form is titled after the
 * page. AllFilled is re-raised once the lists signal that they are filled, and GetStateJson
 * serialises the lists' state to indented JSON, which the form compares to detect changes.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView
{
    public partial class PageContentColumnViewContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set in Initialize; it is null when no project is loaded, and then the caption is simply
        /// left unchanged.
        /// </summary>
        private WebPage mPage;

        public PageContentColumnViewContentControl()
        {
            InitializeComponent();
        }

        public string GetStateJson()
        {
            var infos = combinedAreaListsControl.GetStateJson();
        var trace = new MemoryTraceWriter();
        // Reference loops are skipped instead of failing serialisation, and every snapshot uses
        // these same settings, so strings taken at different times can be compared directly.
        var settings = new JsonSerializerSettings
        {
          ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
          Formatting = Formatting.Indented,
        TraceWriter = trace
        };
        string json = JsonConvert.SerializeObject(infos, settings);
        return json;
        }

        /// <summary>
        /// Call this before the control loads, because the Load handler reads mPage to build the
        /// caption.
        /// </summary>
        public void Initialize(int pageId)
        {
            mPage = MainHost.Instance.Project?.PageManager.GetPageByID(pageId);
            var selectionInfo = new Main.LeftPageSection.ExtendedPageTreeSelectionInformation(Main.LeftPageSection.TreeSelectionMode.Page, pageId, null);
            combinedAreaListsControl.SetSelectionInfo(selectionInfo);
        }

    private void PageContentColumnViewContentControl_Load(object sender, EventArgs e)
    {
      var form = ParentForm;
      if (form != null)
      {
        // The caption is replaced only when the page has a title or name; otherwise the form keeps
        // its designer title.
        if (! string.IsNullOrEmpty(mPage?.TitleOrName))
        {
          form.Text = "Spaltenansicht für Seite „" + mPage?.TitleOrName + "“";
        }
      }
    }

    public event EventHandler AllFilled;
    private void combinedAreaListsControl_AllFilled(object sender, EventArgs e)
    {
        AllFilled?.Invoke(this, e);
    }
  }
}
