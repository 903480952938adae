/*
 * Supplies a property-grid category whose text comes from a resource class given at construction.
 * The category string passed in is used as the resource key, and the class's static
 * ResourceManager and Culture properties are read by reflection.
 */
using System;
using System.ComponentModel;

namespace NorvoFen.ImageEditing.UI.Helper.Localization
{
    /// <summary>
    ///     This attribute changes the category name without changing the attribute value.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class LocalizableCategoryAttribute : CategoryAttribute
    {
        private readonly Type _resourcesType;

        // == Init section ====================================================

        // The attribute type should be also one of the resource names.
        public LocalizableCategoryAttribute(string category, Type resourcesType) : base(category)
        {
            _resourcesType = resourcesType;
        }

        /// <summary>
        /// The CategoryAttribute base calls this with the key and keeps the original text when the
        /// result is null. GetString returns null for a missing key. A null Culture makes the
        /// ResourceManager use the current UI culture.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            // Both public and non-public static properties are searched, so internal generated
            // resource classes work. A type without such a property makes InvokeMember throw.
            var resourceManagerProperty =
                _resourcesType.InvokeMember("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                                                               System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty,
                                            null, null, Array.Empty<object>());

            var cultureResourceProperty =
                _resourcesType.InvokeMember("Culture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                                                   System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty, null,
                                            null, Array.Empty<object>());

            if (resourceManagerProperty is System.Resources.ResourceManager resourceManager)
            {
                return resourceManager.GetString(value, cultureResourceProperty as System.Globalization.CultureInfo);
            }

            // The key itself is returned when the property is not a ResourceManager.
            return value;
        }
    }
}
