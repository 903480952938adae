/*
 * Shows image asset categories as a tree in the file picker and tells the parent which category
 * was picked. On each parameter set it loads the categories once into the shared
 * Model.TreeDataSource: it takes only categories of type Image from the project's asset manager,
 * turns them into view models and sorts them. Picking a node raises SelectedCategoryChanged with
 * that category's Id. Both loading the data and assigning the tree reference queue a first-node
 * selection, because either one can happen before the other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Content;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile.Content
{
	public sealed partial class FileAssetCategoriesComponent: RalvenorComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter]
		public SelectFileComponentModel Model { get; set; }

		[Parameter]
		public EventCallback<FileAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }

		[Parameter]
		public EventCallback<FileAssetCategoriesReloadCategoryEventArgs> ReloadCategory { get; set; }

		/// <summary>
		/// The component reference arrives through this setter. A non-null value queues the
		/// first-node selection, so a list loaded before the tree existed still gets a selected
		/// node.
		/// </summary>
		private RalvenorDxTreeView tree
		{
			get => treeView;

			set
			{
				treeView = value;

				if (value != null)
				{
					checkSelectFirstNode();
				}
			}
		}

		private RalvenorDxTreeView treeView;
		private ITreeViewNodeInfo _selectedNode;

		private void updateUi()
		{
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			checkFill();

			updateUi();
		}

		/// <summary>
		/// Events without node info are ignored. Otherwise the node is remembered and its category
		/// Id is reported, or 0 when the data item is null.
		/// </summary>
		private async Task SelectionChanged(TreeViewNodeEventArgs obj)
		{
			if (obj.NodeInfo == null)
			{
				return;
			}

			_selectedNode = obj.NodeInfo;

			WebAssetCategoryCompactViewModel ds = (WebAssetCategoryCompactViewModel) obj.NodeInfo?.DataItem;

			await SelectedCategoryChanged.InvokeAsync(new FileAssetCategoriesCategoryChangedEventArgs { CategoryId = ds?.Id ?? 0 });
		}

		/// <summary>
		/// Loads only while TreeDataSource is null, so later parameter sets keep the existing list.
		/// An empty list counts as loaded.
		/// </summary>
		private void checkFill()
		{
			if (Model?.TreeDataSource != null)
			{
				return;
			}

			doFill();
		}

		private void doFill()
		{
			if (Model == null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;

			List<WebAssetCategory> dsApi = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Image).ToList();
			List<WebAssetCategoryCompactViewModel> dsViewModel = WebAssetCategoryCompactViewModelExtensions.Transform(dsApi);

			dsViewModel.SortIntelli();

			Model.TreeDataSource = dsViewModel;

			checkSelectFirstNode();
		}

		/// <summary>
		/// The queued action stops if the tree is not set yet, the list is empty, or a node is
		/// already selected, so repeated calls never replace the user's choice. Otherwise it
		/// selects and expands to the first node with ParentId &lt;= 0, for example a root with
		/// ParentId 0.
		/// </summary>
		private void checkSelectFirstNode()
		{
			MainHost.Instance.IdleQueueProcessor.Add("Knoten im Dateien-Kategorien-Baum selektieren", () =>
					{
						if (tree == null)
							return;

						if (Model?.TreeDataSource == null || Model.TreeDataSource.Count == 0)
							return;

						object selectedNode = tree.GetSelectedNodeInfo()?.DataItem;
						if (selectedNode != null)
							return;

						WebAssetCategoryCompactViewModel dsNode = Model?.TreeDataSource?.FirstOrDefault(n => n.ParentId <= 0);

						tree?.SelectNode(n => ((WebAssetCategoryCompactViewModel) n.DataItem).Id == dsNode?.Id);
						tree?.ExpandToNode(n => ((WebAssetCategoryCompactViewModel) n.DataItem).Id == dsNode?.Id);
					});
		}
	}
}
