/*
 * Exchanges a multi-page selection whose control reads and writes the host's element values
 * directly through IGetSetValueArray. Reading the control lets it fill the collection, after which
 * the collection can be checked against this field definition. Writing the control hands it the
 * same collection to load from. No field name is passed, so which keys are touched is decided
 * inside the control.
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
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplMultiplePageSelection : DataExchangeImplBase
	{
		public DataExchangeImplMultiplePageSelection(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// This cast has no check; the control must implement IGetSetValueArray.
			IGetSetValueArray editor = (IGetSetValueArray)control;

			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// The control writes its values into the shared collection itself, which is why
				// validation has to follow this call to see them.
				editor.GetValues(exchangeContext.Host.ElementValues);
				// Validation is optional. When wantValidate is false, the collection keeps exactly
				// what the control wrote.
				if (wantValidate)
				{
					// CheckValidateValues receives the whole collection, the headline text and the
					// field definition, not just the entries this control wrote.
					DataExchangeController.CheckValidateValues(exchangeContext.Host.ElementValues, exchangeContext.Host.HeadlineText, this.FieldDefinition);
				}
			}
			else
			{
				// Every other direction loads the control from the full collection.
				editor.SetValues(exchangeContext.Host.ElementValues);
			}

			return result;
		}

		/// <summary>
		/// Returns false with a null value for every key.
		/// </summary>
		public override bool ReadControlData(string key, out string value, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
		{
			value = null;
			return false;
		}
	}
}
