/*
 * Builds the Version that lists which features a license key unlocks. CreateVersionConfiguration
 * checks that the key is present and valid, then maps its prefix string to a PrefixTypes value and
 * so to a VersionTypes tier. CreateVersionConfig fills that tier's presets and then applies
 * overrides read from the key. Each tier method first calls the tier below and then adds or
 * removes features, so the call order decides the final values. A stored -1 means the feature is
 * simply enabled; a number is a limit.
 */
using System;

namespace NorvoFen.LicensingV16
{
	// ReSharper disable once InconsistentNaming
	class VersionFactory
	{
		/// <summary>
		/// Matches Version.GetFeatureValue's result for an absent feature.
		/// LicenseManager.CheckFeatureLimit skips the count check for this value.
		/// </summary>
		private const int UnlimitedValue = int.MaxValue;

		public Version CreateVersionConfiguration(LicenseKeyer licenseKeyer)
		{
			Version result = null;

			// license-key is not empty and is a valid license-key
			if (string.IsNullOrEmpty(licenseKeyer?.GetKey()) == false && licenseKeyer?.IsKeyValid(licenseKeyer.GetKey()) == true)
			{
				// create a cast enum-value for the version harvesting..
				PrefixTypes keyPrefix;
				// The prefix must equal a member name exactly, because Enum.IsDefined on a string
				// is case-sensitive. A lower-case prefix therefore becomes Unlicensed.
				if (Enum.IsDefined(typeof(PrefixTypes), licenseKeyer.GetKeyPrefixString()))
				{
					keyPrefix = (PrefixTypes)Enum.Parse(typeof(PrefixTypes), licenseKeyer.GetKeyPrefixString());
				}
				else
				{
					keyPrefix = PrefixTypes.Unlicensed;
				}

				switch (keyPrefix)
				{
					// An unknown prefix, or the name Unlicensed itself, leaves result null.
					// LicenseManager then sees a null CurrentVersion, so HasFeature and
					// IsLicenseKeyValid return false.
					case PrefixTypes.Unlicensed:
						break;

					case PrefixTypes.ZP16F:
						result = CreateVersionConfig(VersionTypes.Freeware, licenseKeyer);
						break;

					case PrefixTypes.ZP16X:
						result = CreateVersionConfig(VersionTypes.Express, licenseKeyer);
						break;

					case PrefixTypes.ZP16B:
						result = CreateVersionConfig(VersionTypes.Business, licenseKeyer);
						break;

					case PrefixTypes.ZP16T:
						result = CreateVersionConfig(VersionTypes.Team, licenseKeyer);
						break;

					case PrefixTypes.ZP16P:
						result = CreateVersionConfig(VersionTypes.Premium, licenseKeyer);
						break;

					case PrefixTypes.ZP16L:
						result = CreateVersionConfig(VersionTypes.Professional, licenseKeyer);
						break;

					case PrefixTypes.ZP16E:
						result = CreateVersionConfig(VersionTypes.Enterprise, licenseKeyer);
						break;

					case PrefixTypes.ZP16M:
						result = CreateVersionConfig(VersionTypes.Manufacturer, licenseKeyer);
						break;

					// Reached only by a PrefixTypes member with no case above. It gets a Version
					// holding only the None entry instead of null.
					default:
						result = new Version(VersionTypes.Unlicensed);
						break;
				}
			}
			else
			{
				// key is invalid - we create unlicensend version type... so the user cannot go on running the product without a valid licensekey..
				result = new Version(VersionTypes.Unlicensed);
			}

			return result;
		}

		/// <summary>
		/// Presets are applied before the overrides, so a value carried in the key wins over the
		/// tier default.
		/// </summary>
		private static Version CreateVersionConfig(VersionTypes versionType, LicenseKeyer keyer)
		{
			var version = new Version(versionType);

			switch (versionType)
			{
				case VersionTypes.Freeware:
					SetFeaturesProducerFreeware(version);
					break;
				case VersionTypes.Express:
					SetFeaturesProducerExpress(version);
					break;
				case VersionTypes.Business:
					SetFeaturesProducerBusiness(version);
					break;
				case VersionTypes.Team:
					SetFeaturesProducerTeam(version);
					break;
				case VersionTypes.Premium:
					SetFeaturesProducerPremium(version);
					break;
				case VersionTypes.Professional:
					SetFeaturesProducerProfessional(version);
					break;
				case VersionTypes.Enterprise:
					SetFeaturesProducerEnterprise(version);
					break;
				case VersionTypes.Manufacturer:
					SetFeaturesProducerManufacturer(version);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(versionType));
			}

			// set additional feature-overrides from license-key
			SetFeatureOverridesFromLicense(version, keyer);

			// finally we create a version-instance based on retrieved values
			return version;
		}

		/// <summary>
		/// Sets the feature overrides from the license key
		/// </summary>
		/// <param name="version"></param>
		/// <param name="licenseKeyer"></param>
		private static void SetFeatureOverridesFromLicense(Version version, LicenseKeyer licenseKeyer)
		{
			// all values whose featuretype is defined as value within the license-key will be overwritten with the retrieved value..
			foreach (var featureType in Enum.GetNames(typeof (FeatureTypes)))
			{
				// Each FeatureTypes name is looked up in the key's configuration. A numeric value
				// sets that number, for example "5" for LimitCountProjectFolders replaces
				// Express's 1. Any other non-empty text enables the feature with -1. Overrides can
				// add features but never remove one.
				var configVal = licenseKeyer.GetConfigurationValue(featureType);
				if (!string.IsNullOrEmpty(configVal))
				{
					int value;
					if (!int.TryParse(configVal, out value))
					{
						version?.SetFeature(
							(FeatureTypes)Enum.Parse(typeof(FeatureTypes), featureType));
					}
					else
					{
						version?.SetFeature(
							(FeatureTypes)Enum.Parse(typeof(FeatureTypes), featureType), value);
					}
				}
			}

		}
		/// <summary>
		/// Freeware is Express plus a watermark, minus LayoutsLevel1. The removal must follow the
		/// Express call, or Express would add the feature back.
		/// </summary>
		private static void SetFeaturesProducerFreeware(Version version)
		{
			version?.SetFeature(FeatureTypes.AddWatermark);
			SetFeaturesProducerExpress(version);
			version?.RemoveFeature(FeatureTypes.LayoutsLevel1);
		}

		private static void SetFeaturesProducerExpress(Version version)
		{
			// With a limit of 1, CheckFeatureLimit throws once the host reports one folder in use,
			// because 1 + 1 > 1.
			version?.SetFeature(FeatureTypes.LimitCountProjectFolders, 1);
			version?.SetFeature(FeatureTypes.HasSpellChecker);
			version?.SetFeature(FeatureTypes.CanUseOnlineObjects);
			version?.SetFeature(FeatureTypes.HasCustomPageSettings);
			version?.SetFeature(FeatureTypes.HasRssFeeds);
			version?.SetFeature(FeatureTypes.HasSitemaps);
			version?.SetFeature(FeatureTypes.HasRobotsTxt);
			version?.SetFeature(FeatureTypes.HasUrlRewrite);
			version?.SetFeature(FeatureTypes.CanSendReceiveProject);
			version?.SetFeature(FeatureTypes.HasNorvoFenOnlineshop);
			version?.SetFeature(FeatureTypes.LayoutsLevel1);
		}

		private static void SetFeaturesProducerBusiness(Version version)
		{
			SetFeaturesProducerExpress(version);
			// Overwrites Express's limit of 1. This works only because the Express call runs
			// first.
			version?.SetFeature(FeatureTypes.LimitCountProjectFolders, UnlimitedValue);
			version?.SetFeature(FeatureTypes.HasOnlineshop);
			version?.SetFeature(FeatureTypes.HasDatabaseMover);
			version?.SetFeature(FeatureTypes.HasOnlineCms);
			version?.SetFeature(FeatureTypes.CanChangeWebFolders);
			version?.SetFeature(FeatureTypes.LayoutsLevel2);
			version?.SetFeature(FeatureTypes.CanManageFolders);
			version?.SetFeature(FeatureTypes.CanPrintWebsite);
			version?.SetFeature(FeatureTypes.HasNorvoFenOnlineshopLimited);
		}

		private static void SetFeaturesProducerTeam(Version version)
		{
			SetFeaturesProducerBusiness(version);
			version?.SetFeature(FeatureTypes.IsNetworkCapable);
			version?.SetFeature(FeatureTypes.HasUserManagement);
			version?.SetFeature(FeatureTypes.HasActiveDirectoryIntegration);
			version?.SetFeature(FeatureTypes.CanImportExistingProject);
			version?.SetFeature(FeatureTypes.CanManageChangeLog);
			version?.SetFeature(FeatureTypes.HasStatistics);
			version?.SetFeature(FeatureTypes.HasTemplateMainMenu);
			version?.SetFeature(FeatureTypes.HasDynamicFileAssets);
		}

		/// <summary>
		/// Premium, and Professional through it, add nothing to Team. Their feature sets match
		/// Team's unless the key overrides them.
		/// </summary>
		private static void SetFeaturesProducerPremium(Version version)
		{
			SetFeaturesProducerTeam(version);
		}

		private static void SetFeaturesProducerProfessional(Version version)
		{
			SetFeaturesProducerPremium(version);
		}

		private static void SetFeaturesProducerEnterprise(Version version)
		{
			SetFeaturesProducerProfessional(version);
			version?.SetFeature(FeatureTypes.HasUserManagement);
			version?.SetFeature(FeatureTypes.HasRenderAbilityMultipleTemplates);
			version?.SetFeature(FeatureTypes.CanChangeEncoding);
		}

		private static void SetFeaturesProducerManufacturer(Version version)
		{
			SetFeaturesProducerEnterprise(version);
			// LicenseManager.IsManufacturerInstallation checks this feature before it looks at the
			// version type or the host setting.
			version?.SetFeature(FeatureTypes.Manufacturer);
		}
	}
}
