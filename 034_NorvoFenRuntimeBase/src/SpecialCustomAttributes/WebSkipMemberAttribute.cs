using System;

namespace NorvoFen.SpecialCustomAttributes
{
    /// <summary>
    /// Marks a property that is not handed to the web side (the browser components) with the object it
    /// belongs to, e.g. one whose reading would load further objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class WebSkipMemberAttribute : Attribute
    {
    }
}
