/*
 * Edits an image reference through a modal ImageSelectionForm and paints a thumbnail of the
 * current image in the property grid cell. EditValue first makes sure an editable working copy of
 * the variant is selected, then initialises the form with layout, variant and current value.
 * PaintValue resolves the reference to a file in the same way the image converter resolves its
 * name. Album items go through the asset manager, and other references are looked up as stock
 * images of the variant and then the layout. Unresolved references or missing files are painted in
 * the skin's text box background colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using JetBrains.Annotations;
using NorvoFen.BaseImaging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class ProducerImageEditor : UITypeEditorBase
{
	#region Public methods
	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	[CanBeNull]
	public override object EditValue(
		ITypeDescriptorContext context,
		[CanBeNull] IServiceProvider provider,
		[CanBeNull] object value)
	{
		using ImageSelectionForm f = new();
		RuntimeBusinessLogic.Layouts.Core.Layout layout = GetLayout(context);
		Ref<LayoutVariant> variant = GetVariant(context);
		ISimpleEditControlOwner owner = GetOwner(context);
		// Called before variant.Value is read, so the form is initialised with whatever variant
		// the reference holds after this step.
		owner.EnsureEditableVariantWorkingCopyAndSelected();
		f.Initialize(layout, variant.Value, ConvertHelper.ToString(value), false);
		if (f.ShowDialog(AppHost.MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
		{
			return f.ImageUrl;
		}

		// On cancel the previous value is kept, with null replaced by an empty string.
		return value ?? string.Empty;
	}

	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override UITypeEditorEditStyle GetEditStyle(
		ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.Modal;
	}

	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override bool GetPaintValueSupported(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return true;
	}

	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override void PaintValue(
		[NotNull] PaintValueEventArgs e)
	{
		FileInfo f = GetImageFilePath(e.Value as string, e.Context);

		// A resolved path need not exist on disk, so existence is checked before loading.
		if (f != null && f.Exists)
		{
			using Image img =
				new ZetaImagingLoaderSaver().LoadImage(f, AppHost.MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);

			// The image is scaled into the cell bounds and disposed right after drawing.
			e.Graphics.DrawImage(img, e.Bounds);
		}
		else
		{
			e.Graphics.FillRectangle(
				ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.GetUntranslatedBrush(ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
		}
	}
	#endregion

	#region Private static methods
	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	[CanBeNull]
	private static FileInfo GetImageFilePath(
		[CanBeNull] string imageUrl,
		[CanBeNull] ITypeDescriptorContext context)
	{
		FileInfo result;

		if (string.IsNullOrEmpty(imageUrl))
		{
			result = null;
		}

		else
		{
			ObjectType t = WebHelper.DetectObjectType(imageUrl, out string objectID);

			if (t == ObjectType.ImageAlbumItem)
			{
				WebImageAsset imageAsset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(objectID);

				if (NorvoFen.RuntimeBase.Model.EmptyHelper.IsNullOrEmpty(imageAsset))
				{
					result = null;
				}
				else
				{
					// Album items are painted from the asset's lossless file version.
					result = new FileInfo(imageAsset.GetFilePath(ImageFileVersion1.Lossless));
				}
			}

			else
			{
				Ref<LayoutVariant> variant = GetVariant(context);
				RuntimeBusinessLogic.Layouts.Stocks.LayoutStockImage stockImage =
					variant.Value.GetStockImageByRelativeFilePath(imageUrl);

				if (stockImage == null)
				{
					RuntimeBusinessLogic.Layouts.Core.Layout layout = GetLayout(context);
					stockImage = layout.GetStockImageByRelativeFilePath(imageUrl);

				}

				// Null when neither the variant nor the layout has a stock image for the path.
				result = stockImage?.FilePath;
			}
		}

		return result;
	}
	#endregion
}
