/*
 * Bundles the containers, articles, images and files that an add operation produces. Create fills
 * only Articles, using an empty array for null input, and leaves the other three arrays null.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Main.ContentOperations.Article.Add
{
	internal sealed class ArticleAddResult
	{
		public WebContainer[] Containers { get; set; }
		public WebArticle[] Articles { get; set; }
		public WebImageAsset[] Images { get; set; }
		public WebFileAsset[] Files { get; set; }

		public static ArticleAddResult Create(IEnumerable<WebArticle> result)
		{
			return new ArticleAddResult {Articles=result?.ToArray() ?? new WebArticle[]{ } };
		}
	}
}
