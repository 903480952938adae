/*
 * Exchanges a group of fields by handing the work to the surface editor held by an
 * ISurfaceEditorGroupControl. The group has no value of its own. ExchangeControlsDataAsync
 * forwards direction, style flag, validation flag and live values to the nested SurfaceControl,
 * then refreshes the group's title. ReadControlData asks the same nested surface for the key.
 * WantAsync is true and the synchronous ExchangeControlsData throws, so callers must take the
 * async path.
 */
using System;
using System.Threading.Tasks;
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
using NorvoFen.Main.PageContent.Articles.EzbPopup;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
	public sealed class DataExchangeImplStyleGroup : DataExchangeImplBase
	{
		public DataExchangeImplStyleGroup(WebStyleFieldDefinitionBase fieldDefinition)
			: base(fieldDefinition)
		{
		}

		public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			// Reaching this means the caller did not honor WantAsync; the message names the method
			// that was called.
			throw new Exception("DataExchangeImplStyleGroup.ExchangeControlsData() should never be called.");
		}

		public override bool WantAsync
		{
			get
			{
				return(true);
			}
		}

		public override async Task<ExchangeResult> ExchangeControlsDataAsync(DataExchangeDirection exchangeDirection, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
		{
			ExchangeResult result = new ();

			// An explicit cast of a null control yields null, which the check below catches. A
			// non-null control of the wrong type throws InvalidCastException here instead.
			ISurfaceEditorGroupControl groupControl = (ISurfaceEditorGroupControl)control;

			if (groupControl == null)
			{
				throw new Exception("c == null");
			}

			// The nested surface handles every field in the group. The exchangeContext and options
			// given to this method are not forwarded, and null is passed in the last position.
			await groupControl.SurfaceControl.ExchangeControlsData(exchangeDirection, onlyArticleStyle, wantValidate, liveOtherValues, null);
			// Called only after the nested exchange has been awaited, in either direction.
			groupControl.UpdateTitle();

			return result;
		}

		/// <summary>
		/// Unlike the leaf exchangers, a group can answer ReadControlData. The key, flags and
		/// options go to the nested surface, whose return value and out value come back unchanged.
		/// </summary>
		public override bool ReadControlData(string key, out string value, Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
		{
			// There is no null check on this path, so a null control throws NullReferenceException
			// when SurfaceControl is accessed.
			ISurfaceEditorGroupControl groupControl = (ISurfaceEditorGroupControl)control;
			return groupControl.SurfaceControl.ReadControlData(key, out value, onlyArticleStyle, wantValidate, options);
		}
	}
}
