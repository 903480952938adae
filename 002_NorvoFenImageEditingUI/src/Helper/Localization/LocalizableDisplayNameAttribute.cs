/*
 * Supplies a display name that, on first read, is swapped for the resource string keyed by the
 * name passed in. The string comes from the static ResourceManager and Culture of a resource class
 * reached by reflection. The result overwrites DisplayNameValue, so the lookup happens once per
 * attribute instance.
 */
using System;
using System.ComponentModel;

namespace NorvoFen.ImageEditing.UI.Helper.Localization
{
    /// <summary>
    ///     This attribute changes the display name without changing the attribute value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type _resourcesType;
        /// <summary>
        /// Marks that the lookup has been tried, which limits the resource read to the first
        /// DisplayName access.
        /// </summary>
        private bool _isLocalized;

        // == Init section ====================================================

        // The attribute type should be also one of the resource names.
        public LocalizableDisplayNameAttribute(string displayName, Type resourcesType) : base(displayName)
        {
            _resourcesType = resourcesType;
        }

        // == Properties section ==============================================

        // The DisplayName need to be localized.
        public override string DisplayName
        {
            get // DisplayName is about to read.
            {
                if (!_isLocalized)
                {
                    var resourceManagerProperty =
                        _resourcesType.InvokeMember("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                                                                       System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty,
                                                    null, null, Array.Empty<object>());

                    var cultureResourceProperty =
                        _resourcesType.InvokeMember("Culture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                                                           System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty, null,
                                                    null, Array.Empty<object>());
                    // Set before GetString, so a failure there is not retried. If reflection above
                    // throws, the flag stays false and the next read repeats the lookup.
                    _isLocalized = true;
                    if (resourceManagerProperty is System.Resources.ResourceManager resourceManager)
                    {
                        // GetString returns null for a missing key, and that null then becomes the
                        // stored display name. A null Culture means the current UI culture.
                        DisplayNameValue = resourceManager.GetString(DisplayNameValue, cultureResourceProperty as System.Globalization.CultureInfo);
                    }
                }

                // Returns the original name when the resource type has no ResourceManager of the
                // expected type.
                return DisplayNameValue;
            }
        }
    }
}
