namespace NorvoFen.LicensingV17.Exceptions;

using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

/// <summary>
/// Details for a limit failure; FeatureTypeUIName gives the feature's description text.
/// </summary>
public struct LicensingExceptionArgs
{
    private static readonly ConcurrentDictionary<FeatureTypes, string> Descriptions = new();

    public FeatureTypes FeatureType { get; set; }

    public int CurrentCount { get; set; }

    public int LicenseLimitCount { get; set; }

    /// <summary>
    /// The feature's description attribute, else its enum name.
    /// </summary>
    public string FeatureTypeUIName => Descriptions.GetOrAdd(FeatureType, getEnumDescription);

    /// <summary>
    /// Several names share one value, so every field of that value is searched for a description.
    /// </summary>
    private static string getEnumDescription(FeatureTypes value)
    {
        var description = typeof(FeatureTypes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(field => (FeatureTypes)field.GetValue(null)! == value)
            .SelectMany(field => field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>())
            .FirstOrDefault();
        return description?.Description ?? value.ToString();
    }
}
