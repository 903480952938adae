/*
 * Shows a fixed image from the picture box field definition. On each parameter set it loads the
 * file at FolderPath plus ImageFileName and records its pixel size. It re-encodes the image as PNG
 * into a base64 data URL held in a field. Rendering always emits the size-mode CSS rules and adds
 * an img tag only when that URL is present. The tag's class is mapped from the definition's
 * SizeMode.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents
{
	public sealed partial class PictureBoxDataInputComponent : DataInputComponentBase
	{
		/// <summary>
		/// A data URL of the form data:image/png;base64,…, or null when the file is missing. When
		/// the definition is null, this and the size fields keep their earlier values.
		/// </summary>
		private string fullImageDataBase64;
		private int imageWidth;
		private int imageHeight;
		private WebStyleFieldDefinitionPictureBox RealFieldDefinition => (WebStyleFieldDefinitionPictureBox)Info?.FieldDefinition;

		protected override Task OnParametersSetAsync()
		{
			if (RealFieldDefinition != null)
			{
				string fullPath = ZspPathHelper.Combine(RealFieldDefinition.FolderPath, RealFieldDefinition.ImageFileName);
				// A missing file clears the data URL, so only the style block renders.
				if (File.Exists(fullPath))
				{
					using Bitmap bitmap = new Bitmap(fullPath);
					imageWidth = bitmap.Width;
					imageHeight = bitmap.Height;
					using MemoryStream memoryStream = new MemoryStream();
					// Re-encoding to PNG makes every source format match the image/png type
					// written into the data URL.
					bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
					string itemDataBase64 = Convert.ToBase64String(memoryStream.ToArray());
					fullImageDataBase64 = $"data:image/png;base64,{itemDataBase64}";
				}
				else
				{
					fullImageDataBase64 = null;
				}
			}
			return base.OnParametersSetAsync();
		}

		/// <summary>
		/// Returns null when there is no definition.
		/// </summary>
		private string getCssClass()
		{
			if (RealFieldDefinition == null)
			{
				return null;
			}
			// The match ignores case, so "Zoom" and "ZOOM" both map to the zoom class, and unknown
			// modes fall back to the auto class. ToLowerInvariant is called on SizeMode directly,
			// so it must not be null here.
			return RealFieldDefinition.SizeMode.ToLowerInvariant() switch
			{
				"autosize" => "zp-picbox-img-auto",
				"centerimage" => "zp-picbox-img-center",
				"normal" => "zp-picbox-img-normal",
				"stretchimage" => "zp-picbox-img-stretch",
				"zoom" => "zp-picbox-img-zoom",
				_ => "zp-picbox-img-auto",
			};
		}

		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// Each class emitted here matches one value returned by getCssClass. The block is
			// written once per component instance, whether or not an image is shown.
			__builder.AddMarkupContent(0, "<style>\r\n\t.zp-picbox-img-normal {\r\n\t\tobject-fit: none;\r\n\t\tobject-position: top left;\r\n\t\twidth: 100%;\r\n\t\theight: 100%;\r\n\t}\r\n\r\n\t.zp-picbox-img-stretch {\r\n\t\tobject-fit: fill;\r\n\t\twidth: 100%;\r\n\t\theight: 100%;\r\n\t}\r\n\r\n\t.zp-picbox-img-auto {\r\n\t\t/* Keine speziellen Styles notwendig */\r\n\t}\r\n\r\n\t.zp-picbox-img-center {\r\n\t\tobject-fit: none;\r\n\t\tobject-position: center;\r\n\t\twidth: 100%;\r\n\t\theight: 100%;\r\n\t}\r\n\r\n\t.zp-picbox-img-zoom {\r\n\t\tobject-fit: contain;\r\n\t\twidth: 100%;\r\n\t\theight: 100%;\r\n\t}\r\n</style>");
			// Null and empty are treated alike: with no data URL, no img tag is emitted.
			if (!string.IsNullOrEmpty(fullImageDataBase64))
			{
				__builder.OpenElement(1, "img");
				__builder.AddAttribute(2, "src", fullImageDataBase64);
				__builder.AddAttribute(3, "class", getCssClass());
				// The alt text is the bare image file name.
				__builder.AddAttribute(4, "alt", RealFieldDefinition?.ImageFileName);
				__builder.AddAttribute(5, "loading", "lazy");
				__builder.AddAttribute(6, "decoding", "async");
				__builder.CloseElement();
			}
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
