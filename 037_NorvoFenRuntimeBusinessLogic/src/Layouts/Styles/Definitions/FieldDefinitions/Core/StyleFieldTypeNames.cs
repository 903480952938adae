using System.Reflection;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>The name a kind of field is written under: its first name in <see cref="StyleFieldType"/> (the others are the programs' aliases).</summary>
public static class StyleFieldTypeNames
{
    private static readonly Dictionary<StyleFieldType, string> _names = typeof(StyleFieldType)
        .GetFields(BindingFlags.Public | BindingFlags.Static)
        .GroupBy(f => (StyleFieldType)f.GetValue(null)!)
        .ToDictionary(g => g.Key, g => g.OrderBy(f => f.MetadataToken).First().Name);

    public static string GetName(StyleFieldType type) => _names.TryGetValue(type, out var name) ? name : type.ToString();
}
