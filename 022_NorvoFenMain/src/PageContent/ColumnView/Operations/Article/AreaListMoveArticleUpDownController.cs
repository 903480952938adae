using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article
{
    /// <summary>
    /// Controller class for the list move article up / down operations.
    /// </summary>
    internal sealed class AreaListMoveArticleUpDownController
    {
        /// <summary>
        /// The owner is stored but not yet used by this controller.
        /// </summary>
        private readonly AreaArticleListUserControl _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaListMoveArticleUpDownController"/> class.
        /// </summary>
        /// <param name="owner">Owner user control.</param>
        public AreaListMoveArticleUpDownController(AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Moves the selected item by the given amount. Currently does nothing.
        /// </summary>
        /// <param name="by">The amount to move by.</param>
        public void MoveSelectedItemBy(int by)
        {
        }
    }
}
