/*
 * Holds one article editor type and builds its display text from its enum description and the JSON
 * value taken from its details attribute.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
	internal class MetaInfoWrapper
	{
		private readonly NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType _value;
		public MetaInfoWrapper(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType value)
		{
			this._value = value;
		}

		public NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType Value
		{
			get
			{
				return this._value;
			}
		}

		public override string ToString()
		{
			string displayName = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(_value, true);
			// The JSON value is read straight from the result of Get, so Get must return an
			// attribute for the value held.
			string jsonValue = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorTypeDetailsAttribute.Get(_value).JsonValue;

			bool isDisplayNameEmpty = string.IsNullOrEmpty(displayName);
			bool isJsonValueEmpty = string.IsNullOrEmpty(jsonValue);

			// Joins both parts when both are present, otherwise uses whichever one is set; for
			// example, a description "Text" with JSON value "text" gives "Text – text", and an
			// empty description gives just "text".
			if (isDisplayNameEmpty && isJsonValueEmpty)
				return string.Empty;

			if (isDisplayNameEmpty)
				return jsonValue ?? string.Empty;

			if (isJsonValueEmpty)
				return displayName ?? string.Empty;

			return displayName + " – " + jsonValue;
		}
	}
}
