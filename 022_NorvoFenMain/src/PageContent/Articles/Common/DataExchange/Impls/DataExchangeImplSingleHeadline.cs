/*
 * Exchanges a headline between a SingleHeadlineUserControlNew and four entries in the host's
 * element values: the text under the field name, and the alignment, level and color under that
 * name plus "_align", "_level" and "_color". Only the text passes through
 * DataExchangeController.CheckValidateValue. When the control is loaded, a missing or empty
 * alignment, level or color falls back to the field definition's defaults through setIfEmpty,
 * while the text is passed as stored.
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

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public class DataExchangeImplSingleHeadline : DataExchangeImplBase
	{
		public DataExchangeImplSingleHeadline(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// Both casts are unconditional; a different control type or definition type throws
			// before any value moves.
			SingleHeadlineUserControlNew singleHeadline = (SingleHeadlineUserControlNew)control;
			WebStyleFieldDefinitionSingleHeadline fieldDefinition = (WebStyleFieldDefinitionSingleHeadline)this.FieldDefinition;

			if (exchangeDirection == DataExchangeDirection.FromControlToItem)
			{
				// For a field named "title", the writes below fill "title", "title_align",
				// "title_level" and "title_color".
				HeadlineInformation data = singleHeadline.GetInformation();
				// Only the text is checked and validated. Align, level and color are stored
				// exactly as the control returned them.
				exchangeContext.Host.ElementValues[this.FieldDefinition.Name] =
					DataExchangeController.CheckValidateValue(data.Text, exchangeContext.Host.HeadlineText, fieldDefinition, wantValidate);
				exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_align"] = data.Align;
				exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_level"] = data.Level;
				exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_color"] = data.Color;
			}
			else
			{
				// The as casts turn any non-string stored value into null, so align, level and
				// color then take their defaults just as an empty entry would. The text gets no
				// fallback and may reach the control as null. The level default is built as "h"
				// plus DefaultLevel, so a DefaultLevel of 2 gives "h2".
				singleHeadline.SetInformation(new HeadlineInformation()
				{
					Text = exchangeContext.Host.ElementValues[this.FieldDefinition.Name] as string,
					Align = setIfEmpty(exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_align"] as string, fieldDefinition.DefaultAlign),
					Level = setIfEmpty(exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_level"] as string, "h" + string.Format("{0}", fieldDefinition.DefaultLevel)),
					Color = setIfEmpty(exchangeContext.Host.ElementValues[this.FieldDefinition.Name + "_color"] as string, fieldDefinition.DefaultColor),
				});
			}

			return result;
		}

		/// <summary>
		/// Returns value unless it is null or empty, otherwise defaultValue. For example, "" with a
		/// default of "left" gives "left", while " " is kept because whitespace does not count as
		/// empty here.
		/// </summary>
		private static string setIfEmpty(string value, string defaultValue)
		{
			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}

			return defaultValue;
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
