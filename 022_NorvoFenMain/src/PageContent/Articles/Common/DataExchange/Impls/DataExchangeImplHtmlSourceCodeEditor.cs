/*
 * Moves the text of a browser-based syntax-coloring editor to and from the host's element values,
 * keyed by the field name. The editor's value is only reachable through awaited calls, so
 * WantAsync returns true and both synchronous entry points throw NotSupportedException; callers
 * must go through ExchangeControlsDataAsync. Reading the control stores the result of
 * DataExchangeController.CheckValidateValue. Writing the control passes the stored value's string
 * form and tolerates a missing host, collection or entry by passing null.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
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
using NorvoFen.Main.PageContent.Articles.EzbPopup;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplHtmlSourceCodeEditor : DataExchangeImplBase
	{
		public DataExchangeImplHtmlSourceCodeEditor(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		/// <summary>
		/// Tells the caller to drive this exchanger through ExchangeControlsDataAsync instead of
		/// the synchronous method.
		/// </summary>
		public override bool WantAsync
		{
			get
			{
				return(true);
			}
		}

		/// <summary>
		/// Cannot be used synchronously, because the editor value is only available through awaited
		/// calls; see WantAsync.
		/// </summary>
		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			throw new NotSupportedException();
		}

		public override async Task<ExchangeResult> ExchangeControlsDataAsync(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// The cast comes before the direction check, so a control of any other type throws
			// InvalidCastException in both directions.
			BrowserBasedSyntaxColoringEditor editor = (BrowserBasedSyntaxColoringEditor)control;
			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// A field without a name cannot own a value. Instead of reading the editor, the
				// entry under the empty key is removed, and nothing is removed when Host or
				// ElementValues is null.
				if (string.IsNullOrEmpty(this.FieldDefinition.Name))
				{
					exchangeContext.Host?.ElementValues?.Remove(this.FieldDefinition.Name ?? string.Empty);
				}
				else if (exchangeContext.Host?.ElementValues != null)
				{
					var valueCollection = exchangeContext.Host.ElementValues;
					string fieldName = this.FieldDefinition.Name;

					// The editor is only queried once a collection to receive the value is known
					// to exist. When Host or ElementValues is null on this path, the editor is not
					// read and nothing is stored.
					string value = await editor.GetControlValueAsync();

					// The raw editor value goes to CheckValidateValue together with the headline
					// text, the field definition and wantValidate, and whatever comes back
					// replaces this field's entry.
					valueCollection[fieldName] =
						DataExchangeController.CheckValidateValue(value, exchangeContext.Host.HeadlineText, this.FieldDefinition, wantValidate);
				}
			}
			else
			{
				// A null anywhere along Host, ElementValues or the stored entry reaches
				// SetControlValueAsync as null. A null field name is looked up under the empty
				// key.
				await editor.SetControlValueAsync(exchangeContext.Host?.ElementValues?[this.FieldDefinition.Name ?? string.Empty]?.ToString());
			}

			return result;
		}

		/// <summary>
		/// Throws NotSupportedException for every key, so this field type cannot be read through
		/// ReadControlData.
		/// </summary>
		public override bool ReadControlData(string key, out string value, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
		{
			throw new NotSupportedException();
		}
	}
}
