using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

public static class WebStyleFieldDefinitionListExtensions
{
    /// <summary>All field definitions, those inside containers (groups, table panels) included, each before its children.</summary>
    public static IEnumerable<WebStyleFieldDefinitionBase> GetAllFlat(this IEnumerable<WebStyleFieldDefinitionBase>? fieldDefinitions)
    {
        if (fieldDefinitions == null) yield break;
        foreach (var definition in fieldDefinitions)
        {
            yield return definition;
            if (definition is WebStyleFieldDefinitionContainerBase container)
            {
                foreach (var child in container.Children.GetAllFlat()) yield return child;
            }
        }
    }
}
