/*
 * Pastes clipboard text as a new article of the Text style and stores the prepared text under the
 * Text field. HTML clipboard content is preferred, and plain text serves as the fallback.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.Helper;
using NorvoFen.Main.Clipboard.Html;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.Main.ContentOperations.Article.Paste
{
	sealed class ArticlePasteTextController : ArticleAddDiscreteBaseController
	{
		private readonly IUpdateUI _owner;

		/// <summary>
		/// The style name and the field key share the value "Text" but name different things, so
		/// each can change on its own.
		/// </summary>
		private const string TextArticleStyleName = "Text";

		private const string TextField = "Text";

		public ArticlePasteTextController(IUpdateUI owner)
		{
			_owner = owner;
		}

		private static WebProject webProject
		{
			get { return MainHost.Instance.Project; }
		}

		public static bool CanPasteTextFromClipboard
		{
			get
			{
				return System.Windows.Forms.Clipboard.ContainsText();
			}
		}

		public bool PasteTextFromClipboard(ArticleAddInformation addInformation)
		{
			using (webProject.AccessControlCentral.Check(RuntimeBusinessLogic.Webbing.AccessControl.PageAccessOperation.EditArticle, addInformation.Page))
			{
				var webArticleStyle = webProject.StyleManager.GetArticleStyleByName(TextArticleStyleName);

				var values = makeValues();

				var addController = new ArticleAddController(_owner);
				var articles = addController.InsertNewArticle(addInformation, webArticleStyle, values);

				return articles != null;
			}
		}

		private static StringObjectDictionary makeValues()
		{
			var result = new StringObjectDictionary();

			string text = HtmlClipboardHelper.GetClipboardHtmlText();

			// Missing or empty HTML content falls back to plain clipboard text; either way the
			// text passes through OnPrePasteText before it is stored.
			if (string.IsNullOrEmpty(text))
				text = System.Windows.Forms.Clipboard.GetText();

			text = ProducerHtmlClipboardHelper.OnPrePasteText(text);

			result[TextField] = text;

			return result;
		}
	}
}
