/*
 * Exchanges tabular data between a TabularDataControl and the host's element values under this
 * field's name. The control does the storage work itself: saving hands it the collection and the
 * name through GetInformation, and loading passes the same two plus the host's Article to
 * SetInformation. Unlike the padding exchangers there is no initialization step, and unlike the
 * headline exchanger there is no validation step. ReadControlData offers no value.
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

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplTabularData : DataExchangeImplBase
	{
		public DataExchangeImplTabularData(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// This cast is unconditional; any other control type throws InvalidCastException.
			TabularDataControl tabularDataUserControl = (TabularDataControl)control;

			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// wantValidate has no effect on this path, so what the control writes into the
				// collection is what is stored.
				tabularDataUserControl.GetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name);
			}
			else
			{
				// Loading also receives the article, which saving does not need. Every direction
				// other than FromControlToItem comes here.
				tabularDataUserControl.SetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name, exchangeContext.Host.Article);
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
