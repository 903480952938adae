using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Main.ContentOperations.Symlink.Show
{
	/// <summary>
	/// Result of ShowContextInfoHelper.ExpandContextInfo: the element, its parents and the original
	/// element it links to.
	/// </summary>
	internal sealed class SymlinkShowInformation
	{
		// Construction
		// =============================================

		public SymlinkShowInformation()
		{
		}

		// Public API
		// =============================================

		#region Project

		public WebProject Project { get; set; }

		#endregion
		#region Page
		
		/// <summary>
		/// The page where the container is on
		/// </summary>
		public WebPage Page { get; set; }

		#endregion
		#region Container
		
		/// <summary>
		/// The container where the symlink is
		/// </summary>
		public WebContainer Container { get; set; }

		#endregion
		#region Paragraph
		
		/// <summary>
		/// The paragraph where the symlink is
		/// </summary>
		public WebParagraph Paragraph { get; set; }

		#endregion
		#region Column
		
		/// <summary>
		/// The column where the symlink is
		/// </summary>
		public WebParagraphColumn Column { get; set; }

		#endregion
		#region Article
		
		/// <summary>
		/// The article where the symlink is
		/// </summary>
		public WebArticle Article { get; set; }

		#endregion
		#region Entity

		/// <summary>
		/// The element at the context id itself, as a symlinkable entity; null if it was not found.
		/// </summary>
		public ISymlinkableEntity Entity { get; set; }

		#endregion
		#region Context

		/// <summary>
		/// The context of context container id
		/// </summary>
		public AreaNodeType Context { get; set; }
		/// <summary>
		/// The id of a symlink context container
		/// </summary>
		public int ContextID { get; set; }

		#endregion
		#region OriginalElementID

		/// <summary>
		/// The id of the symlink target, or of the element itself when it is not a symlink; 0 if
		/// the element was not found.
		/// </summary>
		public int OriginalElementID { get; set; }
		public SymlinkElementType OriginalElementType { get; set; }
		/// <summary>
		/// 0 when the original element cannot be loaded.
		/// </summary>
		public int OriginalPageID { get; set; }

		#endregion

		#region RawParameters

		/// <summary>
		/// ShowContextInfoHelper.ExpandContextInfo never sets this.
		/// </summary>
		public StringStringDictionary RawParameters { get; set; }

		#endregion
	}
}
