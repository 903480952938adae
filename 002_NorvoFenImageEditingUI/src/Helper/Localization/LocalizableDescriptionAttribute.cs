/*
 * Supplies a description that, on first read, is swapped for the resource string keyed by the text
 * passed in. The string comes from the static ResourceManager and Culture of a resource class
 * reached by reflection. The lookup replaces DescriptionValue, so later reads return the stored
 * text without another lookup.
 */
using System;
using System.ComponentModel;

namespace NorvoFen.ImageEditing.UI.Helper.Localization
{
    /// <summary>
    ///     This attribute changes the description name without changing the attribute value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type _resourcesType;
        /// <summary>
        /// Marks that the lookup has been tried, which limits the resource read to the first
        /// Description access.
        /// </summary>
        private bool _isLocalized;

        // == Init section ====================================================

        // The attribute type should be also one of the resource names.
        public LocalizableDescriptionAttribute(string description, Type resourcesType) : base(description)
        {
            _resourcesType = resourcesType;
        }

        // == Properties section ==============================================

        // The DisplayName need to be localized.
        public override string Description
        {
            // Description is about to be read.
            get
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
                    // Set before GetString, so a lookup that throws there is not retried. If one
                    // of the reflection calls above throws, the flag stays false and the next read
                    // tries again.
                    _isLocalized = true;
                    if (resourceManagerProperty is System.Resources.ResourceManager resourceManager)
                    {
                        // GetString returns null for a missing key, and that null replaces
                        // DescriptionValue and is returned from then on. A null Culture means the
                        // current UI culture.
                        DescriptionValue = resourceManager.GetString(DescriptionValue, cultureResourceProperty as System.Globalization.CultureInfo);
                    }
                }

                // Returns the original text when the resource type has no ResourceManager of the
                // expected type.
                return DescriptionValue;
            }
        }
    }
}
