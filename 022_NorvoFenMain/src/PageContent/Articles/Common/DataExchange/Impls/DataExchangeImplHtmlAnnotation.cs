/*
 * Fills a control with annotation text that is computed from the field definition, for display
 * only. When data moves toward the control, the text is built from a new
 * HtmlAnnotationEnvironment, the host page and the live values of the other fields, and is handed
 * over through IGetSetValue. Nothing is written back to the article: the other direction leaves
 * the item untouched, and ReadControlData offers no value for any key.
 */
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
using NorvoFen.Main.PageContent.Articles.EzbPopup;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	/// <summary>
	/// Read-only exchanger. The control shows derived text but never feeds a stored element value.
	/// </summary>
	public class DataExchangeImplHtmlAnnotation : DataExchangeImplBase
	{
		public DataExchangeImplHtmlAnnotation(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// Only the item-to-control direction does any work. For FromControlToItem the method
			// falls through and returns the empty result, so anything typed into the control is
			// not stored.
			if (exchangeDirection == DataExchangeDirection.ToControlFromItem)
			{
				// The hard cast expects an annotation field definition; a definition of any other
				// type throws InvalidCastException here.
				WebStyleFieldDefinitionHtmlAnnotation fieldDefinition = (WebStyleFieldDefinitionHtmlAnnotation)this.FieldDefinition;
				// The control must implement IGetSetValue, or this cast throws before the text is
				// computed.
				IGetSetValue getSet = (IGetSetValue)control;
				// The text is recomputed on every exchange toward the control. It therefore
				// follows the current page and the live values of other fields at that moment, not
				// a value saved with the article.
				getSet.ControlValue = fieldDefinition.GetText(new HtmlAnnotationEnvironment(), exchangeContext.Host.Page, liveOtherValues);
			}

			return result;
		}

		/// <summary>
		/// Returns false with a null value for every key, since this field has nothing to read
		/// back.
		/// </summary>
		public override bool ReadControlData(string key, out string value, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
		{
			value = null;
			return false;
		}
	}
}
