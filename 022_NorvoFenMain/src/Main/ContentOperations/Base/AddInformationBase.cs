/*
 * Carries the settings for adding content to a page, an area and a position, with a symlink flag
 * and raw parameters; derived classes and the extension method below read them.
 */
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.ContentOperations.Base
{
	abstract class AddInformationBase
	{
		public WebPage Page { get; set; }
		public string AreaName { get; set; }
		public int ContextID { get; set; }
		public ArticleAddDirection Direction { get; set; }
		public ArticleAddContext Context { get; set; }
		public bool AsSymlink { get; set; }

		/// <summary>
		/// Null when Page is null, so Page has to be set before the project is read.
		/// </summary>
		public WebProject WebProject => this.Page?.WebProject;

		public StringStringDictionary RawParameters { get; set; }
	}

	static class AddInformationBaseExtensions
	{
		public static WebPage GetDestinationPage(this AddInformationBase information)
		{
			return information.Page;
		}
	}
}
