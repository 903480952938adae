/*
 * Exchanges a left/right padding pair between a Padding2LrUserControl and the host's element
 * values under this field's name. On the first exchange, while exchangeContext.ControlsInitialized
 * is false, the control is initialized before any data moves. Reading hands the collection and the
 * field name to GetInformation. Writing also passes the article style, the host's IsNew flag and
 * the live other values to SetInformation. ReadControlData offers no value.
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
	public class DataExchangeImplPadding2Lr : DataExchangeImplBase
	{
		public DataExchangeImplPadding2Lr(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// This cast has no check; any other control type throws InvalidCastException.
			Padding2LrUserControl padding2Lr = (Padding2LrUserControl)control;

			// Initialize runs before Get/SetInformation in the same call, so even the first load
			// goes into a prepared control. Once the context reports the controls as initialized,
			// this step is skipped.
			if (!exchangeContext.ControlsInitialized)
			{
				padding2Lr.Initialize();
			}

			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// The control writes into the shared collection itself, using the field name it is
				// given. No validation is applied here, whatever wantValidate says.
				padding2Lr.GetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name);
			}
			else
			{
				// Loading needs more context than saving: along with the collection and the name,
				// the control receives the article style, whether the host is new, and the live
				// values of other fields.
				padding2Lr.SetInformation(exchangeContext.Host.ElementValues, this.FieldDefinition.Name, exchangeContext.Host.ArticleStyle, exchangeContext.Host.IsNew, liveOtherValues);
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
