using System;
using System.Collections.Generic;

namespace NorvoFen.LicensingV16
{
	/// <summary>
	/// represents the product version
	/// </summary>
	public sealed class Version
	{
		private readonly string _individualVersionName;

		/// <summary>
		/// Value -1 means present without a numeric limit; None is always present.
		/// </summary>
		private Dictionary<FeatureTypes, int> _features = new Dictionary<FeatureTypes, int>
		{
			{ FeatureTypes.None, -1 }
		};

		internal Version(VersionTypes versionType)
		{
			VersionType = versionType;
		}

		internal Version(VersionTypes versionType, string individualVersionName)
		{
			VersionType = versionType;
			_individualVersionName = individualVersionName;
		}

		internal void RemoveFeature(FeatureTypes feature)
		{
			if (_features.ContainsKey(feature))
				_features.Remove(feature);
		}

		internal void SetFeature(FeatureTypes feature)
		{
			// -1 marks a feature that is on but has no count.
			_features[feature] = -1;
		}

		internal void SetFeature(FeatureTypes feature, int value)
		{
			_features[feature] = value;
		}

		/// <summary>
		/// set values and properties from a version-configuration object
		/// </summary>
		/// <param name="src"></param>
		public void CopyFrom(object src)
		{
			var version = src as Version;
			if (version != null)
			{
				// Shares the source's dictionary rather than copying it, so later changes on
				// either show in both.
				_features = version._features;
			}
		}

		/// <summary>
		/// check if the version-type-object has a feature
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool HasFeature(FeatureTypes type)
		{
			return _features.ContainsKey(type);
		}

		/// <summary>
		/// gets the feature-value
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public int GetFeatureValue(FeatureTypes type)
		{
			// A feature that is absent reads as int.MaxValue here, so callers must check
			// HasFeature as well.
			return _features.TryGetValue(type, out int result) == false ? int.MaxValue : result;
		}

		public VersionTypes VersionType { get; }

		/// <summary>
		/// gets the version-name
		/// </summary>
		public string Name => VersionType == VersionTypes.Freeware ? "Home" : VersionType.ToString();
	}
}
