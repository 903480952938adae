/*
 * Carries the state that the settings dialog shares with its three tab components and binds its
 * EditContext to. AdvancedArticleSettingsEditComponent refills these properties on every parameter
 * set while keeping the same instance.
 */
using System.Collections.Generic;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals.ModalException;
using NorvoFen.RuntimeBase.Language;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base.WysiwygHtmlTexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.ContentParts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;
using System.Collections.Generic;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing
{
	public sealed class AdvancedArticleSettingsEditComponentModel
	{
		public WebArticle Article { get; set; }

		/// <summary>
		/// Passed through as received by the dialog, untrimmed; trimming happens only when the
		/// drop-down values are built.
		/// </summary>
		public string NameRaw { get; set; }

		/// <summary>
		/// Filled from ItemTemplateManager.GetItemTemplateNames for the article's StyleName.
		/// </summary>
		public ItemTemplateName[] ItemTemplateNames { get; set; }

		/// <summary>
		/// Holds either no entries, when NameRaw is null or whitespace, or exactly one: the trimmed
		/// name passed through MakeValidObjectID with "_", where a null result becomes an empty
		/// string.
		/// </summary>
		public List<string> ObjectIdDropDownListValues { get; set; }
	}
}
