/*
 * Describes text as a resource key rather than as final text. On the first read it finds the
 * static ResourceManager and Culture properties of the given resources type by reflection and
 * swaps the key for the localized string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace NorvoFen.LicensingV16
{
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	sealed class LocalizableDescriptionAttribute : DescriptionAttribute
	{
		public LocalizableDescriptionAttribute(string description, Type resourcesType)
			: base(description)
		{
			this.owner = resourcesType;
		}

		private bool _isLocalized;
		private Type owner;

		public override string Description
		{
			get
			{
				// The lookup runs once per attribute instance, so a later culture change is not
				// seen. A key missing from the resources yields null, hence the empty-string
				// fallback.
				if (!_isLocalized)
				{
					_isLocalized = true;

					ResourceManager resourceManager = this.owner.InvokeMember("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[] { }) as ResourceManager;
					CultureInfo resourceCulture = this.owner.InvokeMember("Culture", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[] { }) as CultureInfo;

					if (resourceManager != null)
						DescriptionValue = resourceManager.GetString(DescriptionValue, resourceCulture);
				}

				return DescriptionValue ?? string.Empty;
			}
		}
	}
}
