/*
 * Holds one licensing feature type value and shows its enum description as its display text.
 */
namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
	internal class FeatureTypesWrapper
	{
		private readonly NorvoFen.LicensingV17.FeatureTypes _value;
		public FeatureTypesWrapper(NorvoFen.LicensingV17.FeatureTypes value)
		{
			this._value = value;
		}

		public NorvoFen.LicensingV17.FeatureTypes Value
		{
			get
			{
				return this._value;
			}
		}

		public override string ToString()
		{
			// A null description becomes an empty string, so the shown text is never null.
			return Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(_value, true) ?? string.Empty;
		}
	}
}
