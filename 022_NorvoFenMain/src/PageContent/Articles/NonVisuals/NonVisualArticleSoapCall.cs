/*
 * A non-visual article field that holds nothing. ControlValue always reads null and IsModified
 * always reads false, and writes to either are ignored, so the field never reports a change and
 * never gives a value to save.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.NonVisuals
{
    public class NonVisualArticleSoapCall : NonVisualArticleBase
    {
        public NonVisualArticleSoapCall(
            WebProject project,
            WebStyleFieldDefinitionBase fieldDefinition)
            : base(project, fieldDefinition)
        {
        }

        public override object ControlValue
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public override bool IsModified
        {
            get
            {
                return false;
            }

            set
            {
            }
        }
    }
}
