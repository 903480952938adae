/*
 * Renders a dropdown editor for one string field, with choices taken from a list field definition,
 * plus a clear button beside it. The Value parameter keeps the user's choice in a private field.
 * When nothing is stored, it falls back to the first default from the definition, and
 * OnParametersSetAsync recomputes that default on every parameter update. The select's change
 * binding and the clear button both write through CurrentValue into Value's setter. That setter
 * stores the new text and raises ValueChanged only when the text differs from the stored choice.
 * Clearing stores null, so the default shows again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.InformationServerApiClientV1.Json;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using Zeta.VoyagerLibrary.Core.Base.Jacobs;
using Zeta.VoyagerLibrary.Core.Base.Logging.Exceptionss;
using Zeta.VoyagerLibrary.Core.Base.Logging.MemoryLoggers;
using NorvoFen.Main.App.DataClasses.Preview;
using NorvoFen.Main.Layouts;
using NorvoFen.Main.MainMaui.CompilerAdditions;
using NorvoFen.Main.MainMaui.Components.Component.TreeList;
using NorvoFen.Main.MainMaui.Components.Component.TreeList2;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base.Table;
using NorvoFen.Main.MainMaui.Components.Display.DevExpressBlazorInteg;
using NorvoFen.Main.MainMaui.Components.Display.Impls.Common;
using NorvoFen.Main.MainMaui.Components.Display.Impls.TreeList;
using NorvoFen.Main.MainMaui.Components.Display.Impls.TreeList2;
using NorvoFen.Main.MainMaui.Components.Base.ComponentHelper;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel;
using NorvoFen.Main.MainMaui.Features.Layouts.TreeList;
using Zeta.VoyagerLibrary.Core.Base.Collections;
using Zeta.VoyagerLibrary.Core.Base.DynamicClassCreation;
using Zeta.VoyagerLibrary.Core.Base.Logging;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using Zeta.VoyagerLibrary.Core.Common.Base;
using Zeta.VoyagerLibrary.Core.Common.DevExpress;
using Zeta.VoyagerLibrary.Core.Common.Y2023;
using Zeta.VoyagerLibrary.Core.Common.Y2024;
using DevExpress.XtraGrid;
using NorvoFen.Main.App.DataClasses;
using NorvoFen.Main.App.DataClasses.Update;
using NorvoFen.Main.App.DataClasses.Import;
using NorvoFen.Main.App.Exceptionss;
using NorvoFen.Main.AppHost.Directories;
using NorvoFen.Main.App.Config;
using NorvoFen.Main.App.Preview;
using NorvoFen.Main.App.Update.Main;
using NorvoFen.Main.App.Update.Client;
using NorvoFen.Main.App.Update.Client.Base;
using NorvoFen.Main.App.InformationServer.Client;
using NorvoFen.Main.App.InformationServer.Client.Client;
using NorvoFen.Main.App.InformationServer.Client.Client.Base;
using NorvoFen.Main.App.InformationServer.Client.ClientDataClasses;
using NorvoFen.Main.App.InformationServer.Client.ClientDataClasses.Base;
using NorvoFen.Main.App.InformationServer.Client.ClientDataClasses.Impls;
using NorvoFen.Main.App.InformationServer.Client.ClientDataClasses.Impls.Users;
using NorvoFen.Main.App.InformationServer.Base;
using NorvoFen.Main.App.InformationServer.Client.InformationServerManagement;
using NorvoFen.Main.App.Client.InformationServerGetDataClasses.Credits;
using NorvoFen.Main.App.Client.InformationServerGetDataClasses;
using NorvoFen.Main.App.Server;
using NorvoFen.Main.Api;
using Zeta.VoyagerLibrary.Core.Common.DevExpress.DevExpressSqLiteAdapter;
using NorvoFen.Main.CommandLine;
using NorvoFen.Main.LoaderServerConnection.Client;
using NorvoFen.Main.LoaderServerConnection.Client.Client;
using NorvoFen.Main.MainMaui;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Assets.Images.Manager;
using NorvoFen.Main.MainMaui.RunningDocumentContext;
using NorvoFen.Main.MainMaui.Dialogs.Single;
using NorvoFen.Main.ToolInterfaces;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.Main.MainMaui.Documentation;
using NorvoFen.Main.X3dObjPrev;
using NorvoFen.Main.X3dObjPrev.Fake;
using NorvoFen.Main.Tools.PublicationOverview;
using NorvoFen.Main.Tools.PublicationOverview.Class;
using NorvoFen.RuntimeBusinessLogic.PlaceholderSupport.Main;
using NorvoFen.RuntimeBusinessLogic.PropertyValues.LocalVariables;
using NorvoFen.RuntimeBusinessLogic.PropertyValues.ObjectProperties.Impls;
using NorvoFen.Main.MainMaui.Components.Display.OwnProps;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Impls;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Base;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.EditingWindow;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Impls.CellEditing;
using NorvoFen.Main.MainMaui.Components.Helper.EditDocument.Objects;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Base.Drawing;
using NorvoFen.Main.Portfolio;
using NorvoFen.Main.ExtMan.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.Main.MainMaui.Dialogs;
using NorvoFen.RuntimeBusinessLogic.Layouts.Publication;
using NorvoFen.Main.Copyright;
using NorvoFen.Main.MainMaui.Components.Panels.ItemsOverview.Base;
using NorvoFen.Main.MainMaui.Components.Panels.ItemsOverview.Arranging;
using NorvoFen.Main.MainMaui.Components.Panels.ItemsOverview.Impls.Layouts;
using NorvoFen.Main.MainMaui.Components.Panels.ItemsOverview.Impls.Articles;
using NorvoFen.Main.Preview;
using NorvoFen.Main.ToolInterfaces.Special;
using NorvoFen.Main.MainMaui.Components.CustomComponents.Impls;
using NorvoFen.Main.MainMaui.Components.CustomComponents.Base;
using NorvoFen.Main.MainMaui.Components.CustomComponents.Impls.Layout;
using NorvoFen.Main.MainMaui.Components.CustomComponents.Impls.Articles;
using NorvoFen.Main.X3dObjPrev.Internal;
using NorvoFen.Main.MainMaui.Helpers;
using NorvoFen.Main.App.DataClasses.Placeholders;
using NorvoFen.RuntimeBusinessLogic.Globals;
using NorvoFen.RuntimeBusinessLogic.Globals.ScriptingError;
using NorvoFen.Main.MainMaui.Components.Dialogs.DlgShowProjectErrors;
using NorvoFen.Main.Ribbon;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.WebServerApi;
using NorvoFen.Main.MainMaui.Components.Display;
using NorvoFen.Main.MainMaui.Components.Display.Impls.FontAwesome;
using NorvoFen.Main.MainMaui.Application.Project;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.UserList;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.UserGroupList;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.License;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.UpdateServerPublicationList;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Other;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.Account;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.UpdateServerAuthentication;
using NorvoFen.Main.MainMaui.Components.Dialogs.Client;
using NorvoFen.Main.MainMaui.Components.Dialogs.Client.Backup;
using Zeta.VoyagerLibrary.Core.IO.Archiving;
using Zeta.VoyagerLibrary.Core.IO;
using NorvoFen.Main.MainMaui.Components.Dialogs.Abstrakt;
using NorvoFen.Main.MainMaui.Components.Panels.MediaProducerPanel;
using NorvoFen.Main.MainMaui.Components.Panels.InheritanceOverview;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Impls.Preview;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Abstract;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Base.GsicContainerPanel;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Base.BarManager;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel.Base.LeftMenu;
using NorvoFen.Main.ExtMan.Impls.Components;
using NorvoFen.Main.MainMaui.Components.Display.Exceptionss;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.TableCellPaddingDialog;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.TableCellPaddingDialog.Base;
using NorvoFen.Main.LoaderServerConnection.Client.ClientDataClasses;
using NorvoFen.Main.MainMaui.Components.Dialogs.Abstrakt.TreeElementListDialog;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.TableTemplateSelectDialog;
using NorvoFen.Main.AppHost.Support;
using NorvoFen.Main.MainMaui.Components.Panels.MediaPanel;
using NorvoFen.Main.MainMaui.Components.Panels.NavigationPanel;
using NorvoFen.Main.MainMaui.Navigation;
using NorvoFen.Main.MainMaui.Components.Panels.MediaPanel.Base;
using NorvoFen.Main.MainMaui.Utils;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.Camshaft;
using NorvoFen.Main.X3dObjPrev.Viewport;
using NorvoFen.Main.ExtMan;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.SiteShortcutsEdit;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.SiteProblematicPages;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.AssetProblems;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.FileNew;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.PagePropertiesEdit;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.PublicationPeriodEdit;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.ParameterSingleValueEdit;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.CustomLayoutElementEdit;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.SitemapXmlPreview;
using NorvoFen.Main.MainMaui.Components.Dialogs.Direct.Base;
using System.Windows.Markup;
using NorvoFen.Main.MainMaui.Components.Dialogs.FilenameDialog;
using NorvoFen.Main.MainMaui.Components.Dialogs.Central.Impls.FontList;
using NorvoFen.Main.MainMaui.Helpers.Exceptionss;
using NorvoFen.Main.MainMaui.Components.CustomComponents;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Structure.Properties;
using Newtonsoft.Json.Linq;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

/// <summary>
/// Builds its markup in code through BuildRenderTree instead of a Razor template, so the sequence
/// numbers and nesting below play the part of the markup.
/// </summary>
public sealed class DisplayEditorList: MainComponentChildPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Collects every attribute the parent sets that matches no declared parameter; of these only
	/// the "class" entry is read, by CssClass, and the rest do not reach the rendered elements.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	/// <summary>
	/// The getter returns the stored choice, or the definition's default when nothing is stored.
	/// Example: stored null with default "2" gives "2", while stored "5" gives "5" whatever the
	/// default is.
	/// </summary>
	[Parameter]
	public string? Value
	{
		get => this._currentValue??this._defaultValue;
		set
		{
			// Compares against the stored field, not the getter, so writing the default's text
			// while nothing is stored still stores it and notifies. Writing null while nothing is
			// stored changes nothing and raises no event.
			if(!EqualityComparer<string?>.Default.Equals(this._currentValue,value))
			{
				this._currentValue=value;
				// The parent gets the raw new value, which is null after a reset. The callback's
				// task is not awaited here, so the setter returns before the parent has handled
				// the change.
				this.ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	/// <summary>
	/// Private alias of Value, used by the render binding and by Reset, so that every write passes
	/// through the same compare-and-notify setter.
	/// </summary>
	private string? CurrentValue
	{
		get => this.Value;
		set => this.Value=value;
	}

	[Parameter]
	public WebStyleFieldDefinitionList? Definition { get; set; }

	private string CssClass
	{
		get
		{
			// Interpolation turns a missing class entry into empty text and Trim drops the space
			// left behind. Example: with no extra class the result ends in "w-100"; with class "x"
			// it ends in "w-100 x".
			var classText=$"{this.AdditionalAttributes.SafeGetValue("class")}";
			return $"form-select form-select-sm form-control form-control-sm w-100 {classText}".Trim();
		}
	}

	protected override Task OnParametersSetAsync()
	{
		// Takes the first entry of the definition's Defaults, reads its JSON value as an object
		// and turns it into text. A missing link anywhere (no definition, no entry, no value)
		// leaves the default null. Running on every parameter set lets a new Definition take
		// effect at once.
		this._defaultValue=this.Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString();
		return base.OnParametersSetAsync();
	}

	private void Reset()
	{
		// Stores null rather than the default, so the getter falls back to whatever the current
		// default is and ValueChanged reports null to the parent.
		this.CurrentValue=null;
	}

	/// <summary>
	/// Sequence numbers are fixed literals tied to source positions, as Blazor's diffing expects;
	/// the option loop reuses 11 to 13 for every entry, and they must not be computed.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0,"div");
		builder.AddAttribute(1,"class","d-flex align-items-center flex-grow-1");

		builder.OpenElement(2,"div");
		builder.AddAttribute(3,"class","flex-grow-1");
		builder.OpenElement(4,"select");
		builder.AddAttribute(5,"tabindex",this.TabIndex);
		builder.AddAttribute(6,"class",this.CssClass);
		// Because the getter falls back to the default, the default's entry is preselected
		// whenever nothing is stored.
		builder.AddAttribute(7,"value",BindConverter.FormatValue(this.CurrentValue));
		// The binder hands the change event's text to the lambda, which writes it through
		// CurrentValue and so through Value's setter and its change check.
		builder.AddAttribute(8,"onchange",EventCallback.Factory.CreateBinder(this,(string? value) => this.CurrentValue=value,this.CurrentValue));
		// Tells the renderer that onchange updates the value attribute, so the next diff keeps the
		// DOM select and the stored value in step instead of overwriting the user's pick.
		builder.SetUpdatesAttributeName("value");
		if(this.Definition!=null)
		{
			// Adds a blank first option only when the definition asks for one. This gives the user
			// an entry with no text, in addition to the clear button.
			if(this.Definition.ShowEmptyListValue)
			{
				builder.OpenElement(9,"option");
				builder.AddAttribute(10,"value");
				builder.CloseElement();
			}

			// Each entry is a pair: Item1 is the text shown and Item2 the value stored. Options
			// appear in the order of the definition's Values.
			foreach(var entry in this.Definition.Values)
			{
				builder.OpenElement(11,"option");
				builder.AddAttribute(12,"value",entry.Item2);
				builder.AddContent(13,entry.Item1);
				builder.CloseElement();
			}
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(14,"\n\t");

		builder.OpenElement(15,"div");
		builder.OpenElement(16,"button");
		builder.AddAttribute(17,"class","btn btn-sm btn-outline-secondary");
		builder.AddAttribute(18,"title","Löschen");
		// The clear button calls Reset. The icon markup is its only content, and the title
		// "Löschen" serves as its tooltip.
		builder.AddAttribute(19,"onclick",EventCallback.Factory.Create<MouseEventArgs>(this,this.Reset));
		builder.AddMarkupContent(20,"<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	private string? _currentValue;
	private string? _defaultValue;
}
