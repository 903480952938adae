/*
 * A dialog that shows the column view of a page and reports whether its content changed while it
 * was open. The content control's state JSON is captured once when the lists are all filled and
 * again when the form closes, and WasSomethingModified compares the two.
 * PageContentColumnViewShowHelper wraps construction, initialisation, modal display and disposal
 * in one call.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.PageContent.ColumnView
{
  public partial class PageContentColumnViewForm : DevExpressXtraFormBase
  {
        private string _initialJson;
        private string _closingJson;

    #region Initialization / OnLoad + Config

    public PageContentColumnViewForm()
    {
      InitializeComponent();
    }

        public bool WasSomethingModified
        {
            get
            {
                // Example: if AllFilled never fired, _initialJson is null, the ?. yields null, and
                // null == false is false, so no change is reported; equal snapshots also give
                // false, and only differing strings give true.
                return _initialJson?.Equals(_closingJson) == false;
            }
        }

        public void Initialize(int pageId)
        {
            contentControl.Initialize(pageId);
        }

        private void PageContentColumnViewForm_Load(object sender, EventArgs e)
        {
      ProducerFormHelper.MakeSomewhatSmallerThanMainForm(this, 0.95, 0.85);
        }

        private void PageContentColumnViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _closingJson = contentControl.GetStateJson();
        }

        /// <summary>
        /// The baseline snapshot is taken only after the lists are filled, so loading them does not
        /// count as a modification.
        /// </summary>
        private void contentControl_AllFilled(object sender, EventArgs e)
        {
            _initialJson = contentControl.GetStateJson();
        }
    #endregion
  }
    public static class PageContentColumnViewShowHelper
    {
        public static bool ShowPageContentColumnView(IWin32Window owner, int pageId)
        {
            using (var form = new PageContentColumnViewForm())
            {
                form.Initialize(pageId);
                form.ShowDialog(owner);
                // This is read after ShowDialog returns, when FormClosing has stored the closing
                // snapshot, and before the using block disposes the form.
                return form.WasSomethingModified;
            }
        }
    }
}
