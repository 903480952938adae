/*
 * Builds combined-information entries, one per field definition, each pointing back to the same
 * editor model.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation
{
    public static class FieldCreationAndExchangeCombinedInformationHelper
    {
        /// <summary>
        /// Copies both arguments into a new entry without checks, so null values pass straight
        /// through.
        /// </summary>
        public static FieldCreationAndExchangeCombinedInformation CreateOne(WebStyleFieldDefinitionBase fieldDefinition, ArticleSurfaceEditorModel model)
        {
            var information = new FieldCreationAndExchangeCombinedInformation
            {
                FieldDefinition = fieldDefinition,
                Model = model,
            };

            // Return resulting information
            return information;
        }

        /// <summary>
        /// Keeps input order and duplicates; an empty list gives an empty result, and a null list
        /// throws from Select.
        /// </summary>
        public static List<FieldCreationAndExchangeCombinedInformation> CreateAll(IList<WebStyleFieldDefinitionBase> fieldDefinitions, ArticleSurfaceEditorModel model) => fieldDefinitions.Select(fd => CreateOne(fd, model)).ToList();
    }
}
