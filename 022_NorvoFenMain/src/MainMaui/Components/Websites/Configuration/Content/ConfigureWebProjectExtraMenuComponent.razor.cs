/*
 * Razor component for breadcrumb visibility and the extra menu. On its first parameter set with a
 * non-null Model, it reads the "show_breadcrumb" attribute, the stored menu entries and the
 * language-menu and extra-menu flags into the model. StoreModel pushes them back through a new
 * ExtraMenuController and requests a rebuild when the breadcrumb attribute changes or the
 * controller's JSON dump differs. updateUi caches whether the controller allows a language menu.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.MediaFromDisk;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;
using Zeta.VoyagerLibrary.Core.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using MoreLinq.Extensions;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

public sealed partial class ConfigureWebProjectExtraMenuComponent : RalvenorComponentBase
{
    [Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentResult ModalResults { get; set; }
    
    private bool canLanguageSelect;
    
    [Inject]
    private MainFormContext Context { get; set; }

    /// <summary>
    /// A null Model or ShowExtraMenu set to false both disable language selection.
    /// </summary>
    private bool isLanguageSelectDisabled => Model?.ShowExtraMenu != true;

    private void updateUi()
    {
	    ExtraMenuController extraMenuController = new ExtraMenuController(AppHost.MainHost.Instance.Project);
	    canLanguageSelect = extraMenuController.CanLanguageMenu;
    }
    
    protected override async Task OnInitializedAsync()
    {
        updateUi();

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        checkFillModel();
    }

    private bool _modelFilled;

    private void checkFillModel()
    {
	    // A null Model leaves the flag unset, so a later parameter set that brings a model still
	    // fills it.
	    if (_modelFilled || Model == null)
	    {
		    return;
	    }

	    _modelFilled = true;
	    
	    WebProject project = AppHost.MainHost.Instance.Project;
	    WebAttributeManager attributeManager = project.AttributeManager;
	    
	    updateUi();

	    if (Model != null)
	    {
	        Model.ShowBreadcrumbs = ConvertHelper.ToBoolean(attributeManager.GetGlobalAttribute("show_breadcrumb", string.Empty, true, true));

	        ExtraMenuController controller = new ExtraMenuController(AppHost.MainHost.Instance.Project);
	        // Each stored entry is appended as a new link model. Only the fill-once guard keeps
	        // repeated parameter sets from adding duplicates.
	        controller.GetModels(null).ForEach(m =>
	        {
		        ConfigureWebProjectComponentExtraMenuLinkModel eml = new ConfigureWebProjectComponentExtraMenuLinkModel
		        {
			        ExtraMenuLinkResult = new UrlEnterResult
			        {
				        Url = m.Url, 
				        NoFollow = m.NoFollow, 
				        Target = m.Target
			        },
			        
			        ExtraMenuLinkText = m.Name
		        };

		        Model.ExtraMenuLinks.Add(eml);
	        });

	        Model.ShowLanguageSelection = controller.WantLanguageMenu;

	        Model.ShowExtraMenu = controller.WantExtraMenu;
	    }
    }

    public void StoreModel()
    {
	    WebProject project = AppHost.MainHost.Instance.Project;
	    WebAttributeManager attributeManager = project.AttributeManager;

	    if (Model != null)
	    {
	        // bool.ToString gives "True" or "False", so it is lowercased to "true" or "false". A
	        // true return means the attribute changed. If ModalResults is null, the mark is
	        // silently skipped.
	        if (attributeManager.SetGlobalAttributeIfModified("show_breadcrumb", Model.ShowBreadcrumbs.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()))
	        {
		        ModalResults.MarkAsNeedsRebuild("Breadcrumbs-Sichtbarkeit wurde geändert.");
	        }
	        
	        ExtraMenuController controller = new ExtraMenuController(AppHost.MainHost.Instance.Project);
	        // A snapshot is taken before the links and both flags are changed. Any difference in
	        // the dump text afterwards, such as an edited link URL, requests a rebuild.
	        string modelsBefore = controller.DumpAsJsonString();
	        
	        controller.SetModels(Model.ExtraMenuLinks.Select(l =>
	        {
		        // Text values are trimmed. A link without an ExtraMenuLinkResult gets a null Url
		        // and Target, and NoFollow false.
		        return new ExtraMenuModel
		        {
			        Name = l.ExtraMenuLinkText?.Trim(),
			        Url = l.ExtraMenuLinkResult?.Url?.Trim(),
			        NoFollow = l.ExtraMenuLinkResult?.NoFollow ?? false,
			        Target = l.ExtraMenuLinkResult?.Target?.Trim()
		        };
	        }));
	            
	        controller.WantLanguageMenu = Model.ShowLanguageSelection;
	        controller.WantExtraMenu = Model.ShowExtraMenu;

	        string modelsAfter = controller.DumpAsJsonString();
	        if (modelsBefore != modelsAfter)
	        {
		        ModalResults.MarkAsNeedsRebuild("Extra-Menü wurde geändert.");
	        }
	    }
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    public void SaveChanges()
    {
    }
}
