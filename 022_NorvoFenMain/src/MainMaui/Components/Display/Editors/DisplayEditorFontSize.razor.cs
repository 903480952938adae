/*
 * Renders a font-size editor with a number box, a unit dropdown and a clear button. The two fields
 * split one CSS length string between them. Value keeps the stored string and falls back to the
 * definition's first default, which OnParametersSetAsync recomputes. CurrentValueNumeric and
 * CurrentValueUnit both derive from Value through Padding4SelectHelper.Split. Each of their
 * setters rebuilds the whole string by joining the edited part with the other part, read from the
 * current value before the write. Every write ends in Value's setter, which raises ValueChanged
 * only when the stored string changes. Reset stores null so the default reappears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.AspNetCore.Components;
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
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base.Table;
using NorvoFen.Main.MainMaui.Components.Display.DevExpressBlazorInteg;
using NorvoFen.Main.MainMaui.Components.Display.Impls.Common;
using NorvoFen.Main.MainMaui.Components.Base.ComponentHelper;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Panels.GridPanel;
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
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Structure.Properties;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed class DisplayEditorFontSize: MainComponentChildPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Captures unmatched parent attributes; in this editor nothing reads them, so a "class" set by
	/// the parent does not reach the controls.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string,object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public string? Value
	{
		// Returns the stored string, or the definition's default when nothing is stored; both
		// derived parts parse this combined result, so a default like the one the definition gives
		// is split the same way as a user entry.
		get => this._currentValue ?? this._defaultValue;
		set
		{
			// Compares with the stored field only, so a write equal to the stored text is ignored.
			// Writing null while nothing is stored raises no event either.
			if(!EqualityComparer<string?>.Default.Equals(this._currentValue,value))
			{
				this._currentValue = value;
				// The parent is notified with the full rebuilt string, or null after a reset. The
				// task is not awaited, so the setter returns before the parent reacts.
				this.ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	/// <summary>
	/// Private alias used by Reset and by CurrentValueNumeric's getter, keeping every read and
	/// write on Value's logic.
	/// </summary>
	private string? CurrentValue
	{
		get => this.Value;
		set => this.Value=value;
	}

	[Parameter]
	public WebStyleFieldDefinitionFontSize? Definition { get; set; }

	protected override Task OnParametersSetAsync()
	{
		// Reads the first default entry's JSON value as an object and turns it into text. No
		// definition, no entry or no value leaves it null.
		this._defaultValue=this.Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString();
		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// Number part of the current string, formatted with the invariant culture so the decimal
	/// separator is a dot whatever the UI culture, as a number input expects. The result is empty
	/// text when Split yields null or no number.
	/// </summary>
	private string CurrentValueNumeric
	{
		get => Padding4SelectHelper.Split(this.CurrentValue)?.Item1?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
		// The unit is read from the still unchanged value before the assignment, so it survives
		// the edit. Example: if Split reads "12px" as 12 and "px", typing 14 stores "14" + "px" =
		// "14px". With nothing stored, the unit part is empty and "14" is stored alone.
		set => this.Value=value+ this.CurrentValueUnit;
	}

	private string CurrentValueUnit
	{
		// When Split yields null, a tuple with a null number and empty unit takes its place, so
		// the getter returns empty text rather than null.
		get => (Padding4SelectHelper.Split(this.Value) ?? new Tuple<decimal?,string>(null,string.Empty)).Item2;
		// Keeps the number text and swaps only the unit. Example: number "14" with "em" chosen
		// stores "14em". With an empty number the unit is stored alone, such as "em".
		set => this.Value=this.CurrentValueNumeric+value;
	}

	private void Reset()
	{
		// Stores null instead of the default, so the number box and unit list show the default's
		// parts again and the parent receives null.
		this.CurrentValue=null;
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0,"div");
		builder.AddAttribute(1,"class","d-flex align-items-center");

		builder.OpenElement(2,"div");
		builder.OpenComponent<ZpInputText>(3);
		// The three controls take TabIndex, TabIndex+1 and TabIndex+2, so tabbing moves from
		// number to unit to clear. A parent placing several editors must leave three indexes per
		// editor.
		builder.AddComponentParameter(4,"tabindex",this.TabIndex);
		builder.AddComponentParameter(5,"class","form-control form-control-sm");
		builder.AddComponentParameter(6,"type","number");
		// A step of 1.0 makes the browser's spin buttons move by whole units.
		builder.AddComponentParameter(7,"step","1.0");
		builder.AddComponentParameter(8,"Value",this.CurrentValueNumeric);
		// Each edit of the number goes through CurrentValueNumeric's setter, which joins the unit
		// back on before storing.
		builder.AddComponentParameter(9,"ValueChanged",EventCallback.Factory.Create<string>(this,value => this.CurrentValueNumeric=value));
		// ValueExpression points at the same property that Value and ValueChanged use, so the
		// input component is tied to one bound field.
		builder.AddComponentParameter(10,"ValueExpression",(System.Linq.Expressions.Expression<Func<string>>)(() => this.CurrentValueNumeric));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(11,"\n\t");

		builder.OpenElement(12,"div");
		builder.OpenElement(13,"select");
		// Second in tab order, directly after the number box.
		builder.AddAttribute(14,"tabindex",this.TabIndex+1);
		builder.AddAttribute(15,"class","form-select form-select-sm form-control form-control-sm");
		// Preselects the unit parsed from the current value. When the unit is empty or not among
		// the allowed units, no option matches it.
		builder.AddAttribute(16,"value",BindConverter.FormatValue(this.CurrentValueUnit));
		// The null-forgiving cast passes the event text straight to CurrentValueUnit, whose setter
		// re-joins the current number.
		builder.AddAttribute(17,"onchange",EventCallback.Factory.CreateBinder(this,(string? value) => this.CurrentValueUnit=value!,this.CurrentValueUnit));
		// Marks onchange as updating the value attribute, so later diffs keep the selected unit in
		// step with the stored string.
		builder.SetUpdatesAttributeName("value");
		// Each allowed unit serves as both option value and shown text, in the order the helper
		// lists them.
		foreach(var unit in CssUnitHelper.AllowedCssUnits)
		{
			builder.OpenElement(18,"option");
			builder.AddAttribute(19,"value",unit);
			builder.AddContent(20,unit);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(21,"\n\t");

		builder.OpenElement(22,"div");
		builder.OpenElement(23,"button");
		builder.AddAttribute(24,"tabindex",this.TabIndex+2);
		builder.AddAttribute(25,"class","btn btn-sm btn-outline-secondary");
		builder.AddAttribute(26,"title","Löschen");
		// Clear button, last in tab order. It calls Reset, and "Löschen" is its tooltip.
		builder.AddAttribute(27,"onclick",EventCallback.Factory.Create<MouseEventArgs>(this,this.Reset));
		builder.AddMarkupContent(28,"<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	private string? _currentValue;
	private string? _defaultValue;
}
