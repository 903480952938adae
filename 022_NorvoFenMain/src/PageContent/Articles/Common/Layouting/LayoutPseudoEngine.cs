/*
 * Holds the items, host, owner and basic dimensions used to lay out field rows, together with the
 * widest label width and a layout call counter. Its Layout event handler runs doLayouting behind a
 * flag, so the handler never starts a new pass while one is already running on the same thread.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.PageContent.Articles.Common.Main;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting
{
    public class LayoutPseudoEngine
    {
        private readonly List<IItemLayoutInformation>       _items = new List<IItemLayoutInformation>();
        private readonly IPseudoLayoutEngineHost            _host;
        private readonly IDynamicDialogPartOwner            _owner;
        private readonly BasicDimensions                    _basicDimensions;
        private          int                                _widestLabelWidth;
        private          bool                               _insideLayouting;
        private          int                                _layoutingCallCount;

        public LayoutPseudoEngine(IPseudoLayoutEngineHost host, IEnumerable<IItemLayoutInformation> items, IDynamicDialogPartOwner owner)
        {
        }

        private void initializeWithItems(IEnumerable<IItemLayoutInformation> items)
        {
        }

        private void owningControlLayout(object sender, LayoutEventArgs e)
        {
            // Layout events raised while a pass is running are ignored instead of recursing into
            // doLayouting.
            if (!_insideLayouting)
            {
                _insideLayouting = true;
                try
                {
                    doLayouting();
                }
                finally
                {
                    // The flag is reset in finally, so an exception thrown during a pass does not
                    // leave it set and block every later layout.
                    _insideLayouting = false;
                }
            }
        }

        private void doLayouting()
        {
        }

        public void PerformLayout()
        {
        }

        public void CheckAddItems(List<LayoutItem> layoutItems)
        {
        }
    }
}
