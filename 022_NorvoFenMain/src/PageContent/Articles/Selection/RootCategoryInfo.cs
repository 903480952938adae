/*
 * Pairs a display text with a style root category. ToString and GetText both return the text
 * unchanged, so anything that formats the object as a string shows it, while the category stays
 * reachable through RootCategory.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.Articles.Selection
{
    internal class RootCategoryInfo
    {
        #region fields

        private readonly String _selfText;

        #endregion

        #region constructors and destructors
                
        /// <summary>
        /// Neither argument is checked; a null text makes both GetText and ToString return null.
        /// </summary>
        public RootCategoryInfo(String text, WebStyleRootCategory rootCategory)
        {
            _selfText = text;
            RootCategory = rootCategory;
        }
        
        #endregion

        #region properties and indexers

        public WebStyleRootCategory RootCategory { get; }

        #endregion

        #region public methods
        
        /// <summary>
        /// Gibt den Textwert zurück.
        /// </summary>

        public String GetText()
        {
            return _selfText;
        }

        #endregion

        #region overrides
        
        /// <summary>
        /// Liefert den Fromattext zurück.
        /// </summary>

        public override String ToString()
        {
            return _selfText;
        }
        
        #endregion
    }
}
