/*
 * Declares a sealed class with no fields, properties or methods in the publishing components
 * namespace, so it holds no state and defines no behaviour of its own.
 */
using DevExpress.Blazor;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Search;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.Tools.Data.Trees;
using NorvoFen.Main.MainMaui.MainWindow.Wizards.ProductionList;
using NorvoFen.Main.Publishing.ViewControllers;
using NorvoFen.Main.Publishing.ViewControllers.Information;
using NorvoFen.Main.Publishing.ViewModels;
using NorvoFen.RuntimeBase.Webbing.RuntimeFunctions.Pathing;
using NorvoFen.RuntimeBusinessLogic.Core.BlazorUI.Callback;
using NorvoFen.RuntimeBusinessLogic.Core.ProductionLists;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing.Controllers.Publish;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using static NorvoFen.Main.MainMaui.Components.Modals.ModalRefCountGuard;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Modals.SiteSelection;
using NorvoFen.Main.MainMaui.Components.Modals.ResolvePublishingError;
using NorvoFen.RuntimeBusinessLogic.Core.Export.Models;
using NorvoFen.Main.Publishing.ViewModels.PublishingError;
using NorvoFen.Main.Publishing.ViewControllers.PublishingError;
using NorvoFen.Main.MainMaui.Components.Modals.Export;

namespace NorvoFen.Main.MainMaui.Components.Publishing;

/// <summary>
/// Sealed, so no type can derive from it. With no members, instances differ only by reference
/// identity and carry no data between callers.
/// </summary>
public sealed class PublishingContext
{

}
