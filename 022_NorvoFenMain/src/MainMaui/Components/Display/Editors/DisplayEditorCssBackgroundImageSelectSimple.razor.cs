/*
 * Renders a clickable swatch that previews a CSS background image, plus a clear button, and
 * two-way binds the chosen model through Value/ValueChanged. A click queues a selection dialog on
 * the host's idle queue. While the dialog is open, each intermediate choice is pushed live to the
 * page preview as an inline-editing update carrying the element's scope and type. A confirmed
 * result becomes the new value. The swatch's inline style is rebuilt on every render from the
 * current model: a checkerboard when no image is set, otherwise the model's own CSS text with
 * image URLs served by the preview web server.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors
{
	public sealed class DisplayEditorCssBackgroundImageSelectSimple : MainComponentChildPanelsBase
	{

		[Parameter(CaptureUnmatchedValues = true)]
		public Dictionary<string, object>? AdditionalAttributes { get; set; }

		[Parameter]
		public string? ContextId { get; set; }


		/// <summary>
		/// Clone of the first value seen in OnParametersSetAsync, kept so Reset can return to it
		/// before clearing.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel? _initialValue;
		private CssBackgroundImageSelectSimpleModel? currentValue;
		/// <summary>
		/// Rebuilt from the definition's defaults on every parameter set, and shown by the Value
		/// getter whenever no value has been chosen.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel? _defaultValue;



		[Parameter]
		public CssBackgroundImageSelectSimpleModel? Value
		{
			get
			{
				return currentValue ?? _defaultValue;
			}
			set
			{
				// Because ?? binds looser than ==, a null currentValue counts as a change only for
				// a non-null value, so assigning null to an unset editor stays silent.
				if ((currentValue?.IsEqualTo(value) ?? value == null) != true)
				{
					currentValue = value;
					ValueChanged.InvokeAsync(value);
				}
			}
		}

		[Parameter]
		public EventCallback<CssBackgroundImageSelectSimpleModel?>
			ValueChanged { get; set; }

		/// <summary>
		/// Routes changes through the Value setter, which does the equality check and stores the
		/// value.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel? CurrentValue
		{
			get => Value;
			set
			{
				if ((Value.IsEqualTo(value)) != true)
				{
					Value = value;
					ValueChanged.InvokeAsync(value);
				}
			}
		}


		[Parameter]
		public int TabIndex { get; set; }

		[Parameter]
		public string? FieldName { get; set; }


		[Parameter]
		public IArticleLike? Element { get; set; }



		[Parameter]
		public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionCssBackgroundImageSelectSimple?
			Definition { get; set; }


		[Inject]
		private MainFormContext? Context { get; set; }




		/// <summary>
		/// Appends any "class" passed through the captured attributes to the fixed form-control
		/// classes; Trim removes the trailing space when none is given.
		/// </summary>
		private string CssClass
		{
			get
			{
				return $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();
			}
		}


		private string InlineCss
		{
			get
			{
				// With no image object id, a checkerboard pattern is shown behind transparent
				// text, so the swatch reads as "no image".
				if (string.IsNullOrEmpty(currentValue?.ImageObjectID))
				{
					return $"cursor: pointer; " +
						$"background-image: url({getCheckerboardBackgroundImageUrl()}); " +
						$"background-color: transparent; " +
						$"background-blend-mode: overlay; " +
						$"color: transparent;";
				}


				// AsString resolves each image asset through this callback into a preview-server
				// URL with forward slashes, or an empty string when the asset has no original
				// file.
				string imageUrl = currentValue.AsString(MainHost.Instance.Project, imageAsset =>
				{
					string? imagePath = imageAsset.GetFilePath(ImageFileVersion1.Original);


					FileInfo? imageFile = imagePath == null ? null : new FileInfo(imagePath);

					string? url = imageFile == null ? null :
						MainHost.Instance.PreviewWebServer.MakeGetFileUrl(imageFile);


					url = url?.Replace('\\', '/');

					return url ?? string.Empty;

				});

				// The text AsString returns is appended unchanged after the fixed declarations.
				return $"cursor: pointer; color: transparent;" + $"{imageUrl}";
			}
		}

		private void SelectElement()
		{
			// Queued under the name "DisplayEditorCssBackgroundImageSelectSimple.SelectElement"
			// rather than run inside the click handler; the dialog edits a clone, so currentValue
			// stays untouched until a result is accepted.
			MainHost.Instance.IdleQueueProcessor.Add(nameof(DisplayEditorCssBackgroundImageSelectSimple) + "." +
				nameof(SelectElement),
					() =>
					{
						CssBackgroundImageSelectSimpleModel? ergSelect
							= CssBackgroundImageSelectHelper.DoSelectCssBackgroundImageWithDialog(Context!.MainForm,
						FieldName,
						currentValue.Clone(),
						this.Element?.Style,
						false,
						null,
						value =>
						{
							StringObjectDictionary additionalParams = new StringObjectDictionary();
							CssBackgroundImageSelectSimpleController.PutModel(additionalParams, FieldName, value, getImageUrlFromObjectId);

							InlineEditingSelectionInformation iesi = new()
							{
								Container = this.Element as WebContainer,
								Paragraph = this.Element as WebParagraph,
								Column = this.Element as WebParagraphColumn,
								Article = this.Element as WebArticle,

								Scope = getScope(),
								PrimaryType = getPrimaryType(),

								AdditionalValuesForSerialization = additionalParams,
							};
							OnPageEditingNotifyWebViewFromLiveChangesController.UpdateToLayoutInlineEditing(iesi);


						});

						// A null result leaves the current value as it is.
						if (ergSelect != null)
						{
							CurrentValue = ergSelect.Clone();
						}

					});
		}

		/// <summary>
		/// Null or empty ids come back unchanged. A missing asset or file path gives null;
		/// otherwise the URL comes from the preview web server.
		/// </summary>
		internal static string? getImageUrlFromObjectId(string? imagOid)
		{
			if (string.IsNullOrEmpty(imagOid))
			{
				return imagOid;
			}
			WebImageAsset? wia0 =
			MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imagOid);
			string? imagePath = wia0?.GetFilePath(ImageFileVersion1.Original);


			FileInfo? imageFile = imagePath == null ? null : new FileInfo(imagePath);
			if (imageFile != null)
			{
				return MainHost.Instance.PreviewWebServer.MakeGetFileUrl(imageFile);
			}

			return null;
		}

		/// <summary>
		/// Same lookup as getImageUrlFromObjectId, but for the current model's image, and with
		/// backslashes turned into forward slashes.
		/// </summary>
		private string? getImageUrl()
		{
			string? imagOid = currentValue?.ImageObjectID;
			if (string.IsNullOrEmpty(imagOid))
			{
				return null;
			}
			WebImageAsset? wia = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imagOid);
			string? imagePath = wia?.GetFilePath(ImageFileVersion1.Original);


			FileInfo? imageFile = imagePath == null ? null : new FileInfo(imagePath);

			string? url = imageFile == null ? null :
				MainHost.Instance.PreviewWebServer.MakeGetFileUrl(imageFile);


			url = url?.Replace('\\', '/');


			return url;
		}

		private string? getCheckerboardBackgroundImageUrl()
		{
			// Points at "images/transp-color.png" on the local web server; a null combine result
			// becomes an empty string.
			string? url = ZspPathHelper.CombineVirtual(MauiProgramAdditions.LocalWebServerUrl, "images/transp-color.png");
			return url ?? string.Empty;
		}

		/// <summary>
		/// Checks run from most to least specific, Article, Column, Paragraph, Container, and the
		/// first match wins. A null or unmatched Element gives None. getPrimaryType follows the
		/// same order.
		/// </summary>
		private ScopeType getScope()
		{

			WebArticle? wa = Element as WebArticle;
			if (wa != null)
			{
				return ScopeType.Article;
			}
			WebParagraphColumn? layoutCol = Element as WebParagraphColumn;
			if (layoutCol != null)
			{
				return ScopeType.Column;
			}
			WebParagraph? layoutPara = Element as WebParagraph;
			if (layoutPara != null)
			{
				return ScopeType.Paragraph;
			}
			WebContainer? layoutContainer = Element as WebContainer;
			if (layoutContainer != null)
			{
				return ScopeType.Container;
			}

			return ScopeType.None;
		}

		private SelectionType getPrimaryType()
		{
			WebArticle? wa = Element as WebArticle;
			if (wa != null)
			{
				return SelectionType.Article;
			}
			WebParagraphColumn? layoutCol = Element as WebParagraphColumn;
			if (layoutCol != null)
			{
				return SelectionType.Column;
			}
			WebParagraph? layoutPara = Element as WebParagraph;
			if (layoutPara != null)
			{
				return SelectionType.Paragraph;
			}
			WebContainer? layoutContainer = Element as WebContainer;
			if (layoutContainer != null)
			{
				return SelectionType.Container;
			}

			return SelectionType.None;
		}

		protected override async Task OnParametersSetAsync()
		{
			_defaultValue = CssBackgroundImageSelectSimpleController.GetDefaults(Definition?.Defaults);

			// ??= keeps the first non-null clone; later parameter sets do not overwrite it.
			_initialValue ??= Value.Clone();
			await base.OnParametersSetAsync();
		}

		private void Reset()
		{
			// Both assignments pass through the change check, and the final state is null, so
			// Value then reads as _defaultValue.
			CurrentValue = _initialValue.Clone();
			CurrentValue = null;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed literals so the renderer can diff frames; they must stay
			// unique and in order when markup is added.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex justify-content-end align-items-center flex-grow-1");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "flex-grow-1");

			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "tabindex", TabIndex);
			builder.AddAttribute(6, "class", CssClass);
			builder.AddAttribute(7, "style", InlineCss);
			builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectElement));
			// A non-breaking space gives the otherwise empty swatch a line of height.
			builder.AddContent(9, "\u00A0");
			builder.CloseElement();

			builder.CloseElement();

			builder.AddMarkupContent(10, "\n\t");

			builder.OpenElement(11, "div");

			builder.OpenElement(12, "button");
			// Placed directly after the swatch in tab order.
			builder.AddAttribute(13, "tabindex", TabIndex + 1);
			builder.AddAttribute(14, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(15, "title", "Löschen");
			builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			builder.AddMarkupContent(17, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
			builder.CloseElement();

			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
