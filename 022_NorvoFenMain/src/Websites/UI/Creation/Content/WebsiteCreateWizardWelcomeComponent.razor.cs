/*
 * Hosts the template-selection step of the website-creation wizard. It renders a
 * TemplateSelectionComponent and binds that component's selection two-way to Model.ProjectTemplate
 * through the projectTemplate property, whose setter raises NeedUpdateUi. CheckIsValid requires a
 * template. For templates with a minimum layout license above V1, it also requires the matching
 * licensed feature and writes the reason into a validation store. TryGetMissingLicense gives the
 * same license check without a store. The child's requests to move on or to refresh are forwarded
 * to this component's own callbacks.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.LicensingV17;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Websites.UI.Creation.TemplateSelection;
using NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Websites.UI.Creation.Content;

public sealed class WebsiteCreateWizardWelcomeComponent : RalvenorComponentBase
{
    /// <summary>
    /// Set during the synchronous part of raising NeedUpdateUi, so a nested updateUi call made
    /// meanwhile returns at once instead of raising again.
    /// </summary>
    private bool _insideUpdateUi;

	[Parameter]
	public WebsiteCreateWizardComponentModel Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Parameter]
	public EventCallback WantGotoNext { get; set; }

	[Parameter]
	public bool IsVisible { get; set; } = true;

	public ProjectTemplate projectTemplate
	{
		get => this.Model?.ProjectTemplate;
		set
		{
			if (this.Model != null)
			{
				this.Model.ProjectTemplate = value;
				// With no model, the selection is dropped and no update is raised.
				this.updateUi();
			}
		}
	}

    public bool HasProjectTemplateSelected => this.projectTemplate != null;

    private void updateUi()
	{
		if (_insideUpdateUi) return;
		
		_insideUpdateUi = true;
		try
		{
			this.NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}

    /// <summary>
    /// Each failing call adds one message keyed to projectTemplate, either for a missing template
    /// or for a missing license. ms may be null.
    /// </summary>
    public bool CheckIsValid(ValidationMessageStore? ms)
    {
        if (this.projectTemplate == null)
        {
            ms?.Add(() => this.projectTemplate, "Bitte eine Projekt-Vorlage auswählen.");
            return false;
        }

        // For a template with MinLic V3 when the Piotrex97 feature is absent, the message names
        // the license by the enum's description, falling back to the member name.
        var requiredLicense = this.projectTemplate.Configuration.MinLic;
        if (!hasRequiredLicense(requiredLicense))
        {
            var message = $"Diese Vorlage ist erst ab der {getLicenseName(requiredLicense)}-Lizenz verfügbar.";
            ms?.Add(() => this.projectTemplate, message);
            return false;
        }

        ms?.Clear(() => this.projectTemplate);
        return true;
    }

	/// <summary>
	/// V1, and any value other than V2 or V3, needs no feature. V2 and V3 each map to one feature
	/// queried on the shared LicenseManager instance.
	/// </summary>
	private static bool hasRequiredLicense(MinimumLayoutLicense requiredLicense)
	{
		return requiredLicense switch
		{
			MinimumLayoutLicense.V1 => true,
			MinimumLayoutLicense.V2 => LicenseManager.Instance.HasFeature(LicensingV17.FeatureTypes.Piotrex96),
			MinimumLayoutLicense.V3 => LicenseManager.Instance.HasFeature(LicensingV17.FeatureTypes.Piotrex97),
			_ => true
		};
	}

	private static string getLicenseName(MinimumLayoutLicense requiredLicense)
	{
		// The description is used when it is non-null; otherwise the enum member name is used.
		return StringHelper.GetEnumDescription(requiredLicense, true) ?? requiredLicense.ToString();
	}

	/// <summary>
	/// Returns false, leaving requiredLicense null, when no template is chosen or its license is
	/// held. Otherwise it returns true with the missing level, for example V2 when Piotrex96 is
	/// absent.
	/// </summary>
	public bool TryGetMissingLicense([NotNullWhen(true)] out MinimumLayoutLicense? requiredLicense)
	{
		requiredLicense = default;
		var licenseRequirement = this.projectTemplate?.Configuration.MinLic;
		if (licenseRequirement == null || hasRequiredLicense(licenseRequirement.Value))
		{
			return false;
		}

		requiredLicense = licenseRequirement.Value;
		return true;
	}

	[Inject]
	private MainFormContext Context { get; set; }

    public void SaveChanges() { }

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		_ = firstRender;
	}


    /// <summary>
    /// The template the child passes with WantGotoNext is ignored here; the selection arrives
    /// separately through SelectedProjectTemplateChanged.
    /// </summary>
    private async Task OnWantGotoNext()
    {
        await this.WantGotoNext.InvokeAsync();
    }

    private async Task OnNeedUpdateUi()
    {
        // Goes through updateUi so the reentrancy guard also covers refreshes triggered by the
        // child.
        this.updateUi();
        await Task.CompletedTask;
    }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<TemplateSelectionComponent>(0);
		// No wrapper element is rendered here, so hiding this step depends on how the child uses
		// IsVisible.
		builder.AddComponentParameter(1, "IsVisible", this.IsVisible);
		builder.AddComponentParameter(2, "WantGotoNext", EventCallback.Factory.Create<ProjectTemplate>(this, this.OnWantGotoNext));
		builder.AddComponentParameter(3, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
		builder.AddComponentParameter(4, "SelectedProjectTemplate", this.projectTemplate);
		builder.AddComponentParameter(5, "SelectedProjectTemplateChanged",
			EventCallback.Factory.Create<ProjectTemplate>(this, (ProjectTemplate value) => { this.projectTemplate = value; }));
		builder.CloseComponent();
	}
}
