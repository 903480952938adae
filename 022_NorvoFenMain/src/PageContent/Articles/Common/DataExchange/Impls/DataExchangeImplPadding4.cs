/*
 * Exchanges four-sided padding between a Padding4UserControl and the host's element values under
 * this field's name. On the first exchange, while exchangeContext.ControlsInitialized is false,
 * Initialize is called before data moves. Saving hands the collection and the name to
 * GetInformation. Loading adds the article style, the host's IsNew flag and the live other values
 * for SetInformation. ReadControlData offers no value.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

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
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Lr;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Multiple;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.DoubleHeadline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontSelect;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Notes;
using NorvoFen.Main.PageContent.Articles.EzbPopup;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplPadding4 : DataExchangeImplBase
	{
		public DataExchangeImplPadding4(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// This cast is not checked; a control of another type throws InvalidCastException.
			Padding4UserControl padding4 = (Padding4UserControl)control;

			// The control is prepared in the same call as the first transfer and ahead of it.
			// After the context reports the controls as initialized, Initialize is not repeated.
			if (!exchangeContext.ControlsInitialized)
			{
				padding4.Initialize();
			}

			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// The control writes its entries into the shared collection using the field name
				// it receives. No validation step runs, even when wantValidate is true.
				padding4.GetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name);
			}
			else
			{
				// Loading gets extra context beyond the stored entries: the article style, whether
				// the host is new, and the live values of the other fields.
				padding4.SetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name, exchangeContext.Host.ArticleStyle, exchangeContext.Host.IsNew, liveOtherValues);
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
