/*
 * Exchanges HTML between a browser-based WYSIWYG editor and the host's element values, and passes
 * the editor's font-change flag back to the host. It only works asynchronously: WantAsync is true
 * and the synchronous ExchangeControlsData throws NotSupportedException. A control that is not a
 * BrowserBasedHtmlEditor is skipped without error, and a non-null options object can ask for the
 * whole exchange to be skipped. The class derives from DataExchangeImplGenericGetSetValue, so
 * members not overridden here come from that class.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Fonts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Others;

using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Checkbox.WithExtendedDateTimePart;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Multiple;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontSelect;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Lr;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.DoubleHeadline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Notes;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplHtmlWysiwygEditor : DataExchangeImplGenericGetSetValue
	{
		public DataExchangeImplHtmlWysiwygEditor(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		/// <summary>
		/// Tells the caller to use ExchangeControlsDataAsync, because the synchronous method below
		/// refuses to run.
		/// </summary>
		public override bool WantAsync
		{
			get
			{
				return(true);
			}
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			throw new NotSupportedException();
		}

		public override async Task<ExchangeResult> ExchangeControlsDataAsync(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// This is a soft cast. A control of another type leaves editor null, and the method
			// returns the empty result without touching the host.
			BrowserBasedHtmlEditor editor = control as BrowserBasedHtmlEditor;

			if (editor != null)
			{
				// Null options means no skip request. Otherwise WantSkipChromiumControls decides,
				// and when it returns true neither direction runs and FontsChanged is not updated.
				if ((options == null) || (!options.WantSkipChromiumControls()))
				{
					if (exchangeDirection == DataExchangeDirection.FromControlToItem)
					{
						// A field without a name stores an empty string and does not read the
						// editor at all.
						if (string.IsNullOrEmpty(this.FieldDefinition.Name))
						{
							exchangeContext.Host.ElementValues[this.FieldDefinition.Name] = string.Empty;
						}
						else
						{
							// The editor text is awaited first, then passed with the headline text
							// through CheckValidateValue, and the result is stored under the field
							// name.
							exchangeContext.Host.ElementValues[this.FieldDefinition.Name] =
								DataExchangeController.CheckValidateValue(await editor.GetControlValueAsync(), exchangeContext.Host.HeadlineText, this.FieldDefinition, wantValidate);
						}
						// This runs after either branch, so the host receives the editor's
						// font-change flag even when the field has no name and no text was read.
						exchangeContext.Host.FontsChanged = editor.FontsChanged;
					}
					else
					{
						// Every direction other than FromControlToItem loads the control. A stored
						// null reaches the editor as null through the ?. below.
						object value = exchangeContext.Host.ElementValues[this.FieldDefinition.Name];
						// The value's string form, or an empty string for null, is logged before
						// the editor is updated.
						LogAndTraceHelper.LogInfo(value?.ToString() ?? string.Empty);
						await editor.SetControlValueAsync(value?.ToString());
					}
				}
			}

			return result;
		}
	}
}
