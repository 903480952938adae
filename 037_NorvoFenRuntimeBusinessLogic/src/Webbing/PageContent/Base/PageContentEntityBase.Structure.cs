using System.Data;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

public abstract partial class PageContentEntityBase
{
    private StringObjectDictionary? _structureValues;

    /// <summary>
    /// The column of a container's, paragraph's or column's link target ([TargetContainerID] ...); null for
    /// articles, which keep theirs themselves.
    /// </summary>
    protected virtual string? StructureTargetColumnName => null;

    /// <summary>The element this one is a symbolic link to (0: none).</summary>
    protected int StructureTargetID { get; set; }

    /// <summary>The settings of a container, paragraph or column (name to value), stored as JSON in [FieldValues].</summary>
    protected StringObjectDictionary StructureValues => _structureValues ??= new StringObjectDictionary();

    protected virtual void LoadStructureFrom(DataRow row)
    {
        if (StructureTargetColumnName == null) return;
        StructureTargetID = GetInt(row, StructureTargetColumnName);
        _structureValues = valuesFromJson(GetString(row, @"FieldValues"));
    }

    protected virtual void WriteStructureTo(DataRow row)
    {
        if (StructureTargetColumnName == null) return;
        row[StructureTargetColumnName] = StructureTargetID;
        row[@"FieldValues"] = ToDb(_structureValues is { Count: > 0 } values ? JsonConvert.SerializeObject(values, Formatting.None) : null);
    }

    protected virtual void CopyStructureFrom(PageContentEntityBase source)
    {
        if (StructureTargetColumnName == null) return;
        StructureTargetID = source.StructureTargetID;
        _structureValues = new StringObjectDictionary(source.StructureValues);
    }

    private static StringObjectDictionary valuesFromJson(string? json)
    {
        if (string.IsNullOrWhiteSpace(json)) return new StringObjectDictionary();
        try
        {
            var values = JsonConvert.DeserializeObject<Dictionary<string, object>>(json!);
            return values == null ? new StringObjectDictionary() : new StringObjectDictionary(values);
        }
        catch (JsonException)
        {
            return new StringObjectDictionary();
        }
    }
}
