/*
 * Defines the exception the licensing code throws and its payload struct. The exception carries a
 * LicensingExceptionTypes value plus a LicensingExceptionArgs holding the feature, the count in
 * use and the license limit. The struct turns the feature into a display name, read from its
 * Description attribute and cached per value.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NorvoFen.LicensingV16
{
	[Serializable]
	public class LicensingException : Exception
	{
		public enum LicensingExceptionTypes
		{
			/// <summary>
			/// general license-exception
			/// </summary>
			General,
			LicenseLimitExceeded,
			ActivationToleranceExceeded,
			LicenseKeyInvalid,
			LicenseKeyBlocked,
		}

		/// <summary>
		/// Holds General, the enum's first member, whenever a constructor other than the
		/// type-and-args one is used.
		/// </summary>
		public LicensingException.LicensingExceptionTypes Type { get; }
		public LicensingExceptionArgs Args { get; }

		public LicensingException() { }

		public LicensingException(string message) : base(message) { }

		/// <summary>
		/// Passes no message to the base, so Message stays the Exception default and callers must
		/// read Type and Args.
		/// </summary>
		public LicensingException(LicensingExceptionTypes type, LicensingExceptionArgs args)
		{
			this.Type = type;
			this.Args = args;
		}

		public LicensingException(string message, Exception inner) : base(message, inner) { }

		protected LicensingException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{}
	}

	public struct LicensingExceptionArgs
	{
		public FeatureTypes FeatureType { get; set; }
		public int CurrentCount { get; set; }
		public int LicenseLimitCount { get; set; }

		private static readonly System.Collections.Generic.Dictionary<Enum, string> RecentEnumDescriptions = new System.Collections.Generic.Dictionary<Enum, string>();
		public string FeatureTypeUIName => getEnumDescription(FeatureType);

		private static string getEnumDescription(Enum value, bool allowCaching = true)
		{
			if (allowCaching && RecentEnumDescriptions.TryGetValue(value, out string cachedResult))
			{
				return cachedResult;
			}

			// Reads the attribute off the enum field with the same name. Without a Description
			// attribute the member name itself is returned, for example HasSitemaps.
			var attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			string result = attributes.Length != 0 ? attributes[0].Description : value.ToString();

			// Written even when allowCaching is false, so a later cached call sees this result.
			RecentEnumDescriptions[value] = result;
			return result;
		}

	}
}
