/*
 * Lets the user pick a logo in two steps and paints the chosen logo in the grid cell. EditValue
 * first makes sure an editable variant working copy is selected. It then opens a
 * GenericImageSelectionForm on the computer tab for a single file. After OK, a LogoSelectionForm
 * either accepts the file at once, so it is copied into the variant directly, or is shown so the
 * user can finish the selection. Cancelling any step, or having no property descriptor, returns
 * the old value. PaintValue draws only files of a few directly drawable formats.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using JetBrains.Annotations;
using NorvoFen.BaseImaging;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class ProducerLogoEditor : UITypeEditorBase
{
	#region Public methods
	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	[CanBeNull]
	public override object EditValue(
		ITypeDescriptorContext context,
		[CanBeNull] IServiceProvider provider,
		[CanBeNull] object value)
	{
		ISimpleEditControlOwner owner = GetOwner(context);
		owner.EnsureEditableVariantWorkingCopyAndSelected();
		using GenericImageSelectionForm hoch = new();
		BaseLayoutConfigurationDesignerGridProvider prov = (BaseLayoutConfigurationDesignerGridProvider)context?.Instance;
		// The configuration item is looked up by the property's unique ID, first in the grid
		// provider and then in the layout's own configuration. Without a property descriptor it
		// stays null.
		LayoutConfigurationItem item = context?.PropertyDescriptor != null ? prov.GetItemByUniqueID(LayoutConfigurationItemUniqueIDAttribute.GetAttribute(context.PropertyDescriptor.Attributes).UniqueID)
			?? prov.Layout.Configuration.GetItemByUniqueID(LayoutConfigurationItemUniqueIDAttribute.GetAttribute(context.PropertyDescriptor.Attributes).UniqueID, false) : null;
		// SVG files are offered only when the item's "allowSvg" additional property converts to
		// true.
		hoch.Initialize(LogoCopyAndSelectionHelper.InitOpenFileDialog(new GenericImageSelectionParameters {FirstTab = GenericImageSelectionTab.Computer, VisibleTabs = GenericImageSelectionTab.All, MultiSelect = false, AllowSvg = ConvertHelper.ToBoolean(item?.GetAdditionalPropertyByName("allowSvg")) }));
		if (hoch.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
		{
			using LogoSelectionForm f = new();

			if (context?.PropertyDescriptor != null)
			{
				string widthUniqueID = item?.GetAdditionalPropertyByName("widthUniqueID");
				string heightUniqueID = item?.GetAdditionalPropertyByName("heightUniqueID");
				// Missing size IDs default to the item's unique ID plus a suffix. An item
				// "headerLogo" uses "headerLogo-width" and "headerLogo-height".
				if (string.IsNullOrEmpty(widthUniqueID)) { widthUniqueID = item?.UniqueID + "-width"; }
				if (string.IsNullOrEmpty(heightUniqueID)) { heightUniqueID = item?.UniqueID + "-height"; }
				if (string.IsNullOrEmpty(widthUniqueID) || string.IsNullOrEmpty(heightUniqueID)) { throw new NorvoFen.Main.App.ZpMainException(NorvoFen.Main.Properties.Resources.ProducerLogoEditor_EditValue_SpecifyAttributes); }
				RuntimeBusinessLogic.Layouts.Core.Layout layout = GetLayout(context);
				Ref<LayoutVariant> variant = GetVariant(context);
				FileInfo imagePath = hoch.GetResult().Result.SelectedFilePath;
				// For SVG files, short-circuiting skips f.Initialize entirely. For other files, a
				// true return from Initialize also takes the direct path below.
				bool gut = Zeta.VoyagerLibrary.Core.Tools.Imaging.SvgHelper.IsSvgImage(imagePath) || f.Initialize(layout, variant.Value, imagePath.FullName, widthUniqueID, heightUniqueID, true);
				// The direct path records the variant's assets folder as the last import folder
				// and returns what DoCopyImage returns, without showing the LogoSelectionForm.
				if (gut) { LogoCopyAndSelectionHelper.LastImportSourceFolderPath = variant.Value.AssetsFolderPath; return LogoSelectionForm.DoCopyImage(layout, variant.Value, imagePath.FullName); }
				if (f.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
				{
					LogoCopyAndSelectionHelper.LastImportSourceFolderPath = variant.Value.AssetsFolderPath;
					return f.ImageUrl;
				} return value;
			} return value;
		} return value;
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
		FileInfo f = LogoCopyAndSelectionHelper.GetImageFilePath(MainHost.Instance.Project, e.Value as string, e.Context);

		// There are three outcomes. An existing drawable file is painted. An existing file of
		// another type is only logged and leaves the cell unpainted. A missing or unresolved file
		// fills the cell with the skin's text box background colour.
		if (f != null && f.Exists)
		{
			if (isDirectlyDrawableImage(f))
			{
				using Image img =
					new ZetaImagingLoaderSaver().LoadImage(f, AppHost.MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);

				e.Graphics.DrawImage(img, e.Bounds);
			}
			else
			{
				NorvoFen.CommonInterfaces.LogAndTraceHelper.LogInfo($"Not drawing image „{f}“.");
				return;
			}
		}
		else
		{
			e.Graphics.FillRectangle(
				ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.GetUntranslatedBrush(ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
		}
	}
	#endregion
	#region Private static methods
	private static bool isDirectlyDrawableImage(FileInfo imageFilePath)
	{
		// Compares the lower-cased extension, so "Logo.PNG" counts as drawable. A null FileInfo,
		// or an extension such as ".webp", yields false.
		return imageFilePath?.Extension.ToLowerInvariant() switch
		{
			".jpg" or ".jpe" or ".png" or ".gif" or ".bmp" or ".svg" or ".jpeg" => true,
			_ => false,
		};
	}
	#endregion
}
