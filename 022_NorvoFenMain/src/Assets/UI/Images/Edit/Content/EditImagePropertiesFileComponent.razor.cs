/*
 * Shows an image asset's output file names, working and original file names, and three source
 * paths as read-only text boxes, with every value read from Model.ImageAsset. Each time parameters
 * are set, updateUi checks the disk for the working-copy, original-source and imported-from files.
 * It stores the results in flag and tooltip fields, which BuildRenderTree reads on the next
 * render. Each path row gets two buttons that pass the path to MainHost, one to open the file and
 * one to show it in its folder. Edits are never stored, so SaveChanges reports no change.
 */
using System;
using System.Drawing;
using System.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using DevExpress.Blazor;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.BusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.HavingParts;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.UI.Base;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Modals.Credentials;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Edit.Content
{
	public sealed class
		EditImagePropertiesFileComponent : RalvenorComponentBase
	{

		#region Parameter
		[Parameter]
		public int ImageAssetId { get; set; }



		[Parameter]
		public EditImagePropertiesComponentModel Model { get; set; }
		#endregion

		/// <summary>
		/// SaveChanges returns this constant, so the component always reports false to its caller.
		/// </summary>
		const bool _didSomethingChange = false;

		[Inject] private MainFormContext Context { get; set; }

		/// <summary>
		/// Pairs of flags set only by updateUi, one pair per path; each flag drives both the
		/// Enabled and Visible parameters of its button.
		/// </summary>
		private bool canWorkingCopySourcePathShowFile;

		private bool canWorkingCopySourcePathShowFolder;

		private bool canOriginalSourcePathShowFile;

		private bool canOriginalSourcePathShowFolder;

		private bool canImportedFromPathShowFile;

		private bool canImportedFromPathShowFolder;

		/// <summary>
		/// Initial tooltip text; updateUi replaces it with dimensions and size only when the file
		/// exists, and otherwise leaves the field as it was.
		/// </summary>
		private string tooltipWorkingCopySourcePathShowFile = "Datei anzeigen";

		private string tooltipOriginalSourcePathShowFile = "Datei anzeigen";

		private string tooltipImportedFromPathShowFile = "Datei anzeigen";

		/// <summary>
		/// Computed from Model on every read, so it follows the current asset without caching; the
		/// empty setter exists only so the TextChanged lambda in BuildRenderTree has something to
		/// assign.
		/// </summary>
		private string workingCopyOutputFileName
		{
			get
			{
				// A null Model or ImageAsset makes this null, and the text box then shows its
				// empty NullText.
				return Model?.ImageAsset?.GetVisualOutputFileName(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion3.WorkingCopy);
			}
			set
			{
			}
		}

		private string contentCopyOutputFileName
		{
			get
			{
				return Model?.ImageAsset?.GetVisualOutputFileName(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion3.ContentCopy);
			}
			set
			{
			}
		}

		/// <summary>
		/// Keeps only the file-name part of the working-copy path, while workingCopySourcePath
		/// below shows the same path in full.
		/// </summary>
		private string workingCopyFileName
		{
			get
			{
				return ZetaShortPaths.ZspPathHelper.GetFileNameFromFilePath(Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkingCopy));
			}
			set
			{
			}
		}

		private string originalFileName
		{
			get
			{
				return ZetaShortPaths.ZspPathHelper.GetFileNameFromFilePath(Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.OriginalSource));
			}
			set
			{
			}
		}

		/// <summary>
		/// Full path shown in the text box and handed unchanged to the show-file and show-folder
		/// handlers.
		/// </summary>
		private string workingCopySourcePath
		{
			get
			{
				return Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkingCopy);
			}
			set
			{
			}
		}

		private string originalSourcePath
		{
			get
			{
				return Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.OriginalSource);
			}
			set
			{
			}
		}

		private string importedFromPath
		{
			get
			{
				return Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.ImportedFrom);
			}
			set
			{
			}
		}

		#region Events
		#endregion
		#region Methods
		/// <summary>
		/// Recomputes the six button flags and up to three tooltips from the file system;
		/// BuildRenderTree only reads these fields and never touches the disk itself.
		/// </summary>
		private void updateUi()
		{
			// The null-coalescing to string.Empty keeps a null Model or a missing path from
			// passing null into FileInfoHelper.Construct.
			var workingCopyFile = NorvoFen.RuntimeBase.Sys.FileInfoHelper.Construct(Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkingCopy) ?? string.Empty);
			var originalSourceFile = NorvoFen.RuntimeBase.Sys.FileInfoHelper.Construct(Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.OriginalSource) ?? string.Empty);
			var importedFromFile = NorvoFen.RuntimeBase.Sys.FileInfoHelper.Construct(Model?.ImageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.ImportedFrom) ?? string.Empty);
			bool hasWorkingCopyDir, hasWorkingCopyFile;
			bool hasOriginalSourceDir, hasOriginalSourceFile;
			bool hasImportedFromDir, hasImportedFromFile;

			// The directory is checked separately from the file, so the folder button can stay
			// visible when the folder exists but the file was deleted.
			hasWorkingCopyDir = workingCopyFile?.Directory?.Exists ?? false;
			hasWorkingCopyFile = workingCopyFile?.Exists ?? false;
			canWorkingCopySourcePathShowFile = hasWorkingCopyFile;
			canWorkingCopySourcePathShowFolder = hasWorkingCopyDir;

			hasOriginalSourceDir = originalSourceFile?.Directory?.Exists ?? false;
			hasOriginalSourceFile = originalSourceFile?.Exists ?? false;
			canOriginalSourcePathShowFile = hasOriginalSourceFile;
			canOriginalSourcePathShowFolder = hasOriginalSourceDir;

			hasImportedFromDir = importedFromFile?.Directory?.Exists ?? false;
			hasImportedFromFile = importedFromFile?.Exists ?? false;
			canImportedFromPathShowFile = hasImportedFromFile;
			canImportedFromPathShowFolder = hasImportedFromDir;

			// Reads the image only when the file exists; for example, an 800 by 600 file yields
			// "Datei anzeigen (800 × 600 Pixel, …)" with the size text that
			// StringHelper.FormatFileSize returns.
			if (hasWorkingCopyFile)
				if (!string.IsNullOrEmpty(workingCopyFile?.FullName))
				{
					var imgDimensions = getImageDimensions(workingCopyFile);
					var imgFileSize = StringHelper.FormatFileSize(workingCopyFile.Length);
					tooltipWorkingCopySourcePathShowFile = $"Datei anzeigen ({imgDimensions.Width} × {imgDimensions.Height} Pixel, {imgFileSize})";
				}
			if (hasOriginalSourceFile)
				if (!string.IsNullOrEmpty(originalSourceFile?.FullName))
				{
					var imgDimensions = getImageDimensions(originalSourceFile);
					var imgFileSize = StringHelper.FormatFileSize(originalSourceFile.Length);
					tooltipOriginalSourcePathShowFile = $"Datei anzeigen ({imgDimensions.Width} × {imgDimensions.Height} Pixel, {imgFileSize})";
				}
			if (hasImportedFromFile)
				if (!string.IsNullOrEmpty(importedFromFile?.FullName))
				{
					var imgDimensions = getImageDimensions(importedFromFile);
					var imgFileSize = StringHelper.FormatFileSize(importedFromFile.Length);
					tooltipImportedFromPathShowFile = $"Datei anzeigen ({imgDimensions.Width} × {imgDimensions.Height} Pixel, {imgFileSize})";
				}
		}

		/// <summary>
		/// Runs updateUi after every parameter change, such as a new Model, so the flags and
		/// tooltips are current before Blazor renders.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			updateUi();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		/// <summary>
		/// Adds no messages, so the component never fails validation.
		/// </summary>
		public void CheckIsValid(ValidationMessageStore messageStore)
		{
		}

		public bool SaveChanges()
		{
			return _didSomethingChange;
		}

		/// <summary>
		/// Tries the WebP reader first and falls back to ImageHelper when it does not succeed; the
		/// fallback's result is returned as is.
		/// </summary>
		private static Size getImageDimensions(FileInfo imageFilePath)
		{
			var result = Size.Empty;
			if (ProducerImageHelper.TryGetWebPImageDimensions(imageFilePath, out result))
				return result;
			return ImageHelper.GetImageDimensions(imageFilePath);
		}


		/// <summary>
		/// Reachable only through a button that is shown when updateUi last found the working-copy
		/// file; the path is read again from Model at click time.
		/// </summary>
		private void OnWorkingCopySourcePathShowFile()
		{
			MainHost.Instance.ShellExecute(workingCopySourcePath);
		}

		/// <summary>
		/// Passes the path, not its directory, so that MainHost can select the file inside the
		/// folder it opens.
		/// </summary>
		private void OnWorkingCopySourcePathShowFolder()
		{
			MainHost.Instance.OpenExplorerAndSelectFile(workingCopySourcePath);
		}

		private void OnOriginalSourcePathShowFile()
		{
			MainHost.Instance.ShellExecute(originalSourcePath);
		}

		private void OnOriginalSourcePathShowFolder()
		{
			MainHost.Instance.OpenExplorerAndSelectFile(originalSourcePath);
		}

		private void OnImportedFromPathShowFile()
		{
			MainHost.Instance.ShellExecute(importedFromPath);
		}

		private void OnImportedFromPathShowFolder()
		{
			MainHost.Instance.OpenExplorerAndSelectFile(importedFromPath);
		}

		#endregion

		#region Rendering
		/// <summary>
		/// Each row sits in its own region, so the shared sequence numbers 0 to 11 used inside
		/// renderReadOnlyTextBox don't clash between rows and Blazor can diff each row separately.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenRegion(0);
			renderReadOnlyTextBox(builder, "w-100", workingCopyOutputFileName,
				value => workingCopyOutputFileName = value, () => workingCopyOutputFileName,
				null, "Arbeits-Ausgabe-Dateiname");
			builder.CloseRegion();

			builder.OpenRegion(1);
			renderReadOnlyTextBox(builder, "w-100", contentCopyOutputFileName,
				value => contentCopyOutputFileName = value, () => contentCopyOutputFileName,
				null, "Inhalts-Ausgabe-Dateiname");
			builder.CloseRegion();

			builder.OpenRegion(2);
			renderReadOnlyTextBox(builder, "w-100", workingCopyFileName,
				value => workingCopyFileName = value, () => workingCopyFileName,
				null, "Arbeits-Dateiname");
			builder.CloseRegion();

			builder.OpenRegion(3);
			renderReadOnlyTextBox(builder, "w-100", originalFileName,
				value => originalFileName = value, () => originalFileName,
				null, "Original-Dateiname");
			builder.CloseRegion();

			builder.OpenRegion(4);
			// The three path rows use the zp-textbox class and carry buttons, while the four
			// file-name rows above use w-100 and pass null for buttons.
			renderReadOnlyTextBox(builder, "zp-textbox", workingCopySourcePath,
				value => workingCopySourcePath = value, () => workingCopySourcePath,
				renderPathButtons(tooltipWorkingCopySourcePathShowFile,
					canWorkingCopySourcePathShowFile, canWorkingCopySourcePathShowFolder,
					OnWorkingCopySourcePathShowFile, OnWorkingCopySourcePathShowFolder),
				"Arbeits-Quellpfad");
			builder.CloseRegion();

			builder.OpenRegion(5);
			renderReadOnlyTextBox(builder, "zp-textbox", originalSourcePath,
				value => originalSourcePath = value, () => originalSourcePath,
				renderPathButtons(tooltipOriginalSourcePathShowFile,
					canOriginalSourcePathShowFile, canOriginalSourcePathShowFolder,
					OnOriginalSourcePathShowFile, OnOriginalSourcePathShowFolder),
				"Original-Quellpfad");
			builder.CloseRegion();

			builder.OpenRegion(6);
			renderReadOnlyTextBox(builder, "zp-textbox", importedFromPath,
				value => importedFromPath = value, () => importedFromPath,
				renderPathButtons(tooltipImportedFromPathShowFile,
					canImportedFromPathShowFile, canImportedFromPathShowFolder,
					OnImportedFromPathShowFile, OnImportedFromPathShowFolder),
				"Importiert von Pfad");
			builder.CloseRegion();
		}

		/// <summary>
		/// Emits a div holding a read-only DxTextBox and its label; the sequence numbers must stay
		/// constant per call site, because the calling regions rely on them for diffing.
		/// </summary>
		private void renderReadOnlyTextBox(
			RenderTreeBuilder builder,
			string cssClass,
			string text,
			Action<string> setText,
			Expression<Func<string>> textExpression,
			RenderFragment buttons,
			string label)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control pb-3");

			builder.OpenComponent<DxTextBox>(2);
			// An empty NullText shows nothing when text is null, for example when the model has no
			// asset.
			builder.AddComponentParameter(3, "NullText", "");
			builder.AddComponentParameter(4, "ReadOnly", true);
			builder.AddComponentParameter(5, "CssClass", cssClass);
			builder.AddComponentParameter(6, "Text", text);
			// TextChanged feeds the property's empty setter, so any change raised by the box is
			// discarded and the next render shows the model value again.
			builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
			builder.AddComponentParameter(8, "TextExpression", textExpression);
			// Buttons is set only when a fragment is given, so rows without buttons leave the
			// parameter unset rather than passing null.
			if (buttons != null)
				builder.AddComponentParameter(9, "Buttons", buttons);
			builder.CloseComponent();

			builder.OpenElement(10, "label");
			builder.AddContent(11, label);
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// Returns a fragment that captures the flags and tooltip as they are at this render; a new
		/// fragment is built on each render, so the buttons follow the latest updateUi results.
		/// </summary>
		private RenderFragment renderPathButtons(
			string showFileTooltip,
			bool canShowFile,
			bool canShowFolder,
			Action onShowFile,
			Action onShowFolder)
		{
			return builder =>
			{
				builder.OpenComponent<DxEditorButton>(0);
				builder.AddComponentParameter(1, "IconCssClass", "bi bi-file-earmark");
				builder.AddComponentParameter(2, "Tooltip", showFileTooltip);
				// Enabled and Visible share one flag, so a missing file hides the button instead
				// of showing it greyed out.
				builder.AddComponentParameter(3, "Enabled", canShowFile);
				builder.AddComponentParameter(4, "Visible", canShowFile);
				builder.AddComponentParameter(5, "Position", EditorButtonPosition.Right);
				builder.AddComponentParameter(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, onShowFile));
				builder.CloseComponent();

				// Sequence numbers continue from 7 rather than restarting, because both buttons
				// are emitted by the same fragment.
				builder.OpenComponent<DxEditorButton>(7);
				builder.AddComponentParameter(8, "IconCssClass", "bi bi-folder");
				builder.AddComponentParameter(9, "Tooltip", "Ordner anzeigen");
				builder.AddComponentParameter(10, "Enabled", canShowFolder);
				builder.AddComponentParameter(11, "Visible", canShowFolder);
				builder.AddComponentParameter(12, "Position", EditorButtonPosition.Right);
				builder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, onShowFolder));
				builder.CloseComponent();
			};
		}
		#endregion
	}

}
