/*
 * Holds one recycler entry for display. It keeps a reference to the underlying model, copies of
 * the model's fields and two preformatted strings, and RecyclerViewModelHelper.GetViewModel fills
 * in all of them.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.Recycler.ViewModels
{
    public sealed class RecyclerDeletedItemViewModel
    {
        /// <summary>
        /// The other properties are values copied when the view model was built, so they do not
        /// follow later changes to this model.
        /// </summary>
        public RecyclerDeletedItemModel Model
        {
            get;
            set;
        }

        public long ID
        {
            get;
            set;
        }

        public string UserReadableName
        {
            get;
            set;
        }

        public int ChildElementCount
        {
            get;
            set;
        }

        public DateTime CreatedAt
        {
            get;
            set;
        }

        public string CreatedAgo
        {
            get;
            set;
        }

        public DeletedItemType Type
        {
            get;
            set;
        }

        public string ReadableType
        {
            get;
            set;
        }

        public string Context
        {
            get;
            set;
        }

        public string Hierarchy
        {
            get;
            set;
        }
    }
}
