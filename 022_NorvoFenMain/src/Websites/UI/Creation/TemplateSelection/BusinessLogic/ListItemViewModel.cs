/*
 * Holds one project template as shown in the template list, with its preview image path, caption
 * and tooltip, and derives the data for a license badge. The required level is the template's
 * minimum layout license, or V1 when there is no template. HasRequiredLicense checks the matching
 * feature the same way the welcome step does. The badge text, the requirement sentence and the
 * locked card class appear only when a level above V1 is not held; the colour class depends on the
 * level alone.
 */
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;

public sealed class ListItemViewModel
{
	public string PreviewImageFilePath { get; set; }
	public ProjectTemplate ProjectTemplate { get; set; }
	public string Text { get; set; }
	public string ToolTipText { get; set; }
	public MinimumLayoutLicense RequiredLicense => this.ProjectTemplate?.Configuration.MinLic ?? MinimumLayoutLicense.V1;

	public bool HasRequiredLicense
	{
		get
		{
			return this.RequiredLicense switch
			{
				MinimumLayoutLicense.V1 => true,
				MinimumLayoutLicense.V2 => LicenseManager.Instance.HasFeature(FeatureTypes.Piotrex96),
				MinimumLayoutLicense.V3 => LicenseManager.Instance.HasFeature(FeatureTypes.Piotrex97),
				_ => true
			};
		}
	}

	public bool RequiresHigherLicense => !this.HasRequiredLicense && (this.RequiredLicense > MinimumLayoutLicense.V1);
	public bool ShowLicenseBadge => this.RequiresHigherLicense;

	public string LicenseBadgeText
	{
		get
		{
			if (!this.ShowLicenseBadge)
				return null;
			return StringHelper.GetEnumDescription(this.RequiredLicense, true) ?? this.RequiredLicense.ToString();
		}
	}

	public string LicenseBadgeCssClass
	{
		get
		{
			// Chosen from the level even when no badge is shown; V1 and any other value get an
			// empty class.
			return this.RequiredLicense switch
			{
				MinimumLayoutLicense.V2 => "bg-warning text-dark",
				MinimumLayoutLicense.V3 => "bg-danger",
				_ => string.Empty,
			};
		}
	}

	public string LicenseRequirementText
	{
		get
		{
			if (!this.ShowLicenseBadge)
				return null;
			// For a V2 template without Piotrex96, this is "Benötigt " followed by the V2
			// description and then "-Lizenz".
			return "Benötigt " + this.LicenseBadgeText + "-Lizenz";
		}
	}

	public string CardCssClass => this.ShowLicenseBadge ? "zp-card-locked" : string.Empty;
}
