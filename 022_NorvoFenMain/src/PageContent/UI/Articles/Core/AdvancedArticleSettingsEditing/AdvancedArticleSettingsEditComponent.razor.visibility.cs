/*
 * Declares the two parameterless hooks that OnParametersSetAsync calls on every parameter set,
 * initiallyFill first and then updateUi, before Model is refreshed; as written, neither body reads
 * or changes any state.
 */
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.ContentParts;
using DevExpress.Blazor;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base.WysiwygHtmlTexts;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing
{
	public sealed partial class AdvancedArticleSettingsEditComponent : RalvenorComponentBase
	{
		private void updateUi()
		{
		}

		private void initiallyFill()
		{
		}
	}
}
