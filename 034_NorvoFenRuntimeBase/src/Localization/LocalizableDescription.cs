using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace NorvoFen.RuntimeBase.Localization
{
    /// <summary>
    /// A description (of an enum value or property) that is read from a resource of the given
    /// resource class, in the current UI culture; the resource name when there is no such resource.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizableDescription : DescriptionAttribute
    {
        private readonly string _resourceName;
        private readonly Type _resourceType;

        public LocalizableDescription(string resourceName, Type resourceType)
        {
            _resourceName = resourceName;
            _resourceType = resourceType;
        }

        public override string Description
        {
            get
            {
                var property = _resourceType?.GetProperty(@"ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                var manager = property?.GetValue(null) as ResourceManager;
                return manager?.GetString(_resourceName) ?? _resourceName;
            }
        }
    }
}
