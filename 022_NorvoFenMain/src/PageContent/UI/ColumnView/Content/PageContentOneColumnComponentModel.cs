/*
 * Plain mutable state holder for the one-column page content component; it has no logic, so any
 * rules on these values live in the code that reads and writes them.
 */
namespace NorvoFen.Main.PageContent.UI.ColumnView.Content
{
	using System.Collections.Generic;
	using DevExpress.Blazor;
	using Microsoft.JSInterop;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

	/// <summary>
	/// Modell der Blazor-Komponente für das einspaltige Seiteninhalt-UI.
	/// </summary>
    public sealed class PageContentOneColumnComponentModel
    {
        /// <summary>
        /// Informationen zum angezeigten Bereich der Seitenvorlage.
        /// </summary>
        public PageTemplateAreaInfo AreaInfo { get; init; }

		/// <summary>
		/// Has no initializer, so it stays null until assigned.
		/// </summary>
		public PageContentOneColumnComponent Ref {get; set;}

		/// <summary>
		/// Starts as an empty list, so readers need no null check unless null is assigned.
		/// </summary>
		public List<OneColumnSingleTreeItem> TreeDataSource
		{
			get;
			set;
		} = new List<OneColumnSingleTreeItem>();

		public bool NeedExpandTree
		{
			get;
			set;
		}

		public string NeedSelectModelComplexId
		{
			get;
			set;
		}

		public ITreeViewNodeInfo CurrentlySelectedNode
		{
			get;
			set;
		}

		public OneColumnSingleTreeItem CurrentlySelectedModel
		{
			get;
			set;
		}

	}
}
