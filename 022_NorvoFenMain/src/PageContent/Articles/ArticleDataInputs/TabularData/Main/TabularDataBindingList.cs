/*
 * Holds the grid's RowWrapper rows and hands its column models to each row added through AddNew.
 * New rows then convert cell values by column type, like rows built with columns.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.ErrorHandling;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main
{
    public sealed class TabularDataBindingList : BindingList<RowWrapper>
    {
        #region Fields

        /// <summary>
        /// The same array is shared by reference with every row added through AddNewCore.
        /// </summary>
        private TabularDataColumnModel[] _columns;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="columns">Spalten</param>
        public TabularDataBindingList(TabularDataColumnModel[] columns)
        {
            this._columns = columns;
        }
        #endregion

        /// <summary>
        /// Neue Zeile einfügen.
        /// </summary>
        /// <returns>Zeile.</returns>
        protected override object AddNewCore()
        {
            // BindingList creates the element here, either from an AddingNew handler or through
            // RowWrapper's parameterless constructor, which leaves the row without columns.
            object newElement = base.AddNewCore();
            // ReSharper disable once PossibleNullReferenceException
            RowWrapper mrw = newElement as RowWrapper;
            if (mrw is not null)
            {
                mrw.SetColumns(this._columns);
            }

            return newElement;
        }
    }
}
