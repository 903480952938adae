/*
 * Generates the starter template text for a newly created article style. The text is an HTML
 * comment, the begin partial, and a script block showing headline access. The headline partial
 * follows only when the style shows a headline control. Then comes one div per field definition,
 * and finally the end partial.
 */
using System.Text;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
    internal sealed class DummyArticleStyleContentCreator
    {
        #region Member variables

        /// <summary>
        /// Read only when CreateHtml runs; it must not be null by then, and its FieldDefinitions
        /// must be set.
        /// </summary>
        private WebArticleStyle _style;

        #endregion

        #region Construction

        public DummyArticleStyleContentCreator(WebArticleStyle style)
        {
            this._style = style;
        }

        #endregion

        #region Methods

        public string CreateHtml()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<!-- TODO: Widget-HTML definieren -->");
            sb.AppendLine();
            sb.AppendLine("<$=system.partial(\"article-begin.html\")$>");
            sb.AppendLine();
            sb.AppendLine("<$ // Verwenden Sie u.a. nachfolgenden Code um auf die Felder zuzugreifen. ");
            sb.AppendLine();
            sb.AppendLine("var name = article.headline; // Der vom Benutzer eingegebene Name des Artikels.");
            sb.AppendLine("$>");
            sb.AppendLine();

            // Emitted only for styles that show the headline control, so the template matches the
            // form fields the style offers.
            if (_style.ShowHeadlineControl)
            {
                sb.AppendLine();
                sb.AppendLine("<$=system.partial(\"article-headline.html\")$>");
                sb.AppendLine();
            }

            // The count check only decides whether the trailing blank line is written; an empty
            // list yields no divs either way.
            if (_style.FieldDefinitions.Count > 0)
            {
                foreach (var fieldDefinition in _style.FieldDefinitions)
                {
                    // Example: a field named "price" produces <div><$= article.value("price")
                    // $></div> followed by the explanatory comment.
                    sb.AppendLine($"<div><$= article.value(\"{fieldDefinition.Name}\") $></div> <!-- Der vom Benutzer eingegebene Wert. -->");
                }

                sb.AppendLine();
            }

            // The end partial is always written, closing the begin partial emitted at the top.
            sb.AppendLine("<$=system.partial(\"article-end.html\")$>");
            sb.AppendLine();
            sb.AppendLine("<!-- Details finden Sie in der Dokumentation http://docs.widgetsoft.example -->");

            return sb.ToString();
        }

        #endregion
    }
}
