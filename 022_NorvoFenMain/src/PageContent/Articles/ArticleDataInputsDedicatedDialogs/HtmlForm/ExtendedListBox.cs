/*
 * A list box whose items can be shifted one slot up or down, and whose items' order positions can
 * be repaired into a strictly increasing sequence. Every item must implement IOrderPosition for
 * the repair, because each item is cast to it. Only items whose position actually changes are
 * written back through StoreOrderPosition.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public class ExtendedListBox : ListBoxWithoutFocusRectangle
    {
        public void MoveItemUpByOne(int itemIndex)
        {
            // Index 0 has no slot above it, so nothing moves; out-of-range indexes are ignored
            // without error.
            if (itemIndex > 0 && itemIndex < Items.Count)
            {
                var movingObject = Items[itemIndex];
                Items.Remove(movingObject);
                Items.Insert(itemIndex - 1, movingObject);
            }
        }

        public void MoveItemDownByOne(int itemIndex)
        {
            // The last item has no slot below it, so nothing moves.
            if (itemIndex >= 0 && itemIndex < Items.Count - 1)
            {
                var movingObject = Items[itemIndex];
                Items.Remove(movingObject);
                Items.Insert(itemIndex + 1, movingObject);
            }
        }

        /// <summary>
        /// Stellt sicher das die OrderPositions eine aufsteigende Reihenfolge haben.
        /// Falls das nicht der Fall ist, werden sie entsprechend erweitert.
        /// </summary>
        public void EnsureItemsOrderPositionsSet(OrderPositionStoreInformation orderPositionStoreInformation)
        {
            // Starting at -1 keeps a first position of 0 or more, while a negative first position
            // becomes 0.
            var lastOrderPosition = -1;
            var listBoxItems = Items;

            for (var itemIndex = 0; itemIndex < listBoxItems.Count; itemIndex++)
            {
                var item = listBoxItems[itemIndex];
                var orderPositionSetter = (IOrderPosition)item;
                var currentOrderPosition = orderPositionSetter.OrderPosition;

                // Repeated or falling positions are bumped past the previous one, and gaps are
                // kept. For example, 0, 5, 5, 2 becomes 0, 5, 6, 7, and only the last two are
                // stored.
                if (currentOrderPosition <= lastOrderPosition)
                {
                    // current position is not the next one, adjust it
                    var nextOrderPosition = lastOrderPosition + 1;

                    if (orderPositionSetter.OrderPosition != nextOrderPosition)
                    {
                        orderPositionSetter.OrderPosition = nextOrderPosition;
                        orderPositionSetter.StoreOrderPosition(orderPositionStoreInformation);
                    }

                    lastOrderPosition = nextOrderPosition;
                }
                else
                {
                    lastOrderPosition = currentOrderPosition;
                }
            }
        }
    }
}
