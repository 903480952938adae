using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using JetBrains.Annotations;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

/// <summary>
/// LOOK! Das Bild, das im Image-Editor gewählt werden kann, wird NICHT im GetValues UND NICHT im Converter bestimmt, stattdessen
/// im ImageSelectionForm. Es geht hier ausschliesslich darum, dass im Propertygrid-Editor eine Einstellung eingegeben und dann der
/// button gedrückt werden kann, um das ImageSelectionForm angezeigt zu bekommen.
/// Die Konvertierungen hier betreffen allein die Darstellung im Grid.
/// </summary>
public class ProducerLogoConverter : TypeConverter
{
	#region Public methods
	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override object ConvertTo(
		[CanBeNull] ITypeDescriptorContext context,
		[CanBeNull] CultureInfo culture,
		[CanBeNull] object value,
		[NotNull] Type destinationType)
	{
		string url = GetImageUserReadableName(value as string, context);

		if (!string.IsNullOrEmpty(url))
		{
			return url;
		}

		return Resources.Str_ConvertToNone;
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		return false;
	}

	public override bool GetStandardValuesExclusive(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool GetStandardValuesSupported(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return false;
	}
	#endregion

	#region Private static methods
	/// <summary>
	/// Logos come only from stock images; there is no album lookup and no file-name fallback, so
	/// unknown paths show as "none".
	/// </summary>
	[CanBeNull]
	private static string GetImageUserReadableName(
		[CanBeNull] string imageUrl,
		[CanBeNull] ITypeDescriptorContext context)
	{
		string result;

		if (string.IsNullOrEmpty(imageUrl))
		{
			result = null;
		}

		else
		{
			// Variant stock is searched before layout stock.
			Ref<LayoutVariant> variant = GetVariant(context);
			RuntimeBusinessLogic.Layouts.Stocks.LayoutStockImage stockImage =
				variant.Value.GetStockImageByRelativeFilePath(imageUrl);

			if (stockImage == null)
			{
				RuntimeBusinessLogic.Layouts.Core.Layout layout = GetLayout(context);
				stockImage = layout.GetStockImageByRelativeFilePath(imageUrl);

				if (stockImage == null)
				{
					result = null;
				}

				else
				{
					result = stockImage.FileName;
				}
			}

			else
			{
				result = stockImage.FileName;
			}
		}

		return result;
	}

	[CanBeNull]
	private static RuntimeBusinessLogic.Layouts.Core.Layout GetLayout(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return ((BaseLayoutConfigurationDesignerGridProvider)context.Instance).Layout;
	}

	[CanBeNull]
	private static Ref<LayoutVariant> GetVariant(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return ((BaseLayoutConfigurationDesignerGridProvider)context.Instance).Variant;
	}
	#endregion
}
