/*
 * Code-behind for a form editor that shows and edits a simple CSS background-image model. The
 * displayed value falls back from the value last set, to defaults built from the field definition.
 * Edits made in a modal selection dialog come back as clones through CurrentValue, which raises
 * ValueChanged. The field's inline style shows the chosen image through the preview web server, or
 * a checkerboard when no image is set.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using ZetaShortPaths;

namespace NorvoFen.Main.Display.Editors
{
	public sealed partial class DisplayEditorCssBackgroundImageSelectSimple : MainComponentChildPanelsBase
	{
		/// <summary>
		/// Collects any attributes the parent passes that match no declared parameter; only its
		/// "class" entry is read, by CssClass.
		/// </summary>
		[Parameter(CaptureUnmatchedValues = true)]
		public Dictionary<string, object> AdditionalAttributes { get; set; }

		[Parameter]
		public string ContextId { get; set; }

		/// <summary>
		/// Captured once, on the first parameter pass, as a clone of the value then shown; Reset
		/// starts from it.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel _initialValue;
		private CssBackgroundImageSelectSimpleModel currentValue;
		/// <summary>
		/// Rebuilt from Definition.Defaults on every parameter pass; Value returns it while no
		/// value has been set.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel _defaultValue;

		[Parameter]
		public CssBackgroundImageSelectSimpleModel Value
		{
			get
			{
				// Falls back in order: the value set last, then the definition defaults, then
				// null.
				return this.currentValue ?? this._defaultValue ?? default;
			}
			set
			{
				// With no current value, a null input counts as equal and is ignored; any non-null
				// input replaces it. Otherwise IsEqualTo decides, so an equal model raises no
				// event.
				if (!(currentValue?.IsEqualTo(value) ?? value == null))
				{
					this.currentValue = value;
					this.ValueChanged.InvokeAsync(value);
				}
			}
		}
		[Parameter]
		public EventCallback<CssBackgroundImageSelectSimpleModel?> ValueChanged { get; set; }

		/// <summary>
		/// Setter used by the dialog callbacks and Reset; it writes through the Value property, so
		/// its comparison and event run first.
		/// </summary>
		private CssBackgroundImageSelectSimpleModel? CurrentValue
		{
			get => Value;
			set
			{
				if (!Value.IsEqualTo(value))
				{
					Value = value;
					ValueChanged.InvokeAsync(value);
				}
			}
		}

		[Inject] private MainFormContext Context { get; set; } = default!;

		protected override Task OnParametersSetAsync()
		{
			this._defaultValue = CssBackgroundImageSelectSimpleController.GetDefaults(this.Definition?.Defaults);

			// The ??= keeps the first snapshot, so later parameter passes do not overwrite it.
			this._initialValue ??= this.Value.Clone();

			return base.OnParametersSetAsync();
		}

		[Parameter]
		public int TabIndex { get; set; }
		[Parameter]
		public string FieldName { get; set; }
		[Parameter]
		public IArticleLike Element { get; set; }
		[Parameter]
		public RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionCssBackgroundImageSelectSimple Definition { get; set; }


		private string CssClass
		{
			get
			{
				return $"form-control form-control-sm w-100 zp-display-background-image-editor__value {AdditionalAttributes.SafeGetValue("class")}".Trim();
			}
		}

		private string InlineCss
		{
			get
			{
				// With no image object ID the field shows the checkerboard image blended under a
				// transparent background; text colour is transparent in both branches.
				if (string.IsNullOrEmpty(currentValue?.ImageObjectID))
					return
						$"cursor: pointer; " +
						$"background-image: url({this.getCheckerboardBackgroundImageUrl()}); " +
						$"background-color: transparent; " +
						$"background-blend-mode: overlay; " +
						$"color: transparent;";

				// The model writes its own CSS and calls back for each image asset to get its URL;
				// an asset without a file path yields an empty string.
				return "cursor: pointer; color: transparent;" + currentValue.AsString(MainHost.Instance.Project, (RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset imageAsset) =>
				{
					var path = imageAsset.GetFilePath();
					var p = (path == null) ? null : new FileInfo(path);
					var url = (p == null) ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(p);
					// Backslashes from the file path become forward slashes so the result works as
					// a URL.
					url = url?.Replace('\\', '/');
					return url ?? string.Empty;
				});
			}
		}

		private async Task SelectElement()
		{
			// The dialog works on a clone, so changes inside it reach this component only through
			// the callback or the OK result.
			var input_val = this.Value.Clone();
			var rv = await CssBackgroundImageSelectSimpleSelectionComponentHelper.ShowCssBackgroundImageSelectSimpleSelectionComponent
			(
				this.Modal,
				input_val,
				value =>
				{
					// Each change reported by the dialog is applied at once, as a fresh clone.
					this.CurrentValue = value.Clone();
					return Task.CompletedTask;
				});
			// Only a close with OK applies the returned value; rv may be null.
			if (rv?.ClosedWithOK == true)
			{
				this.CurrentValue = rv.Value.Clone();
			}
		}

		private string? getImageUrl()
		{
			var file_object_id = currentValue?.ImageObjectID;

			// Null or empty ID means no image, so no URL is built.
			if (string.IsNullOrEmpty(file_object_id)) return null;

			var asset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(file_object_id);

			var path = asset?.GetFilePath();
			var p = (path == null) ? null : new FileInfo(path);
			var url = (p == null) ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(p);
			url = url?.Replace('\\', '/');
			return url;
		}

		private string getCheckerboardBackgroundImageUrl()
		{
			// Resolves images/transp-color.png against the internal web server's base URL; a null
			// result becomes an empty string.
			return ZspPathHelper.CombineVirtual(InternalWebServer.InternalWebServerHost.LocalWebServerUrl, "images/transp-color.png") ?? String.Empty;
		}

		private Preview.UI.InlineEditing.OnPageEditing.ScopeType getScope()
		{
			// Maps the edited element's runtime type to an inline-editing scope; any other type,
			// or null, gives None.
			return this.Element switch
			{
				RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer => Preview.UI.InlineEditing.OnPageEditing.ScopeType.Container,
				RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph => Preview.UI.InlineEditing.OnPageEditing.ScopeType.Paragraph,
				RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn => Preview.UI.InlineEditing.OnPageEditing.ScopeType.Column,
				RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle => Preview.UI.InlineEditing.OnPageEditing.ScopeType.Article,
				_ => Preview.UI.InlineEditing.OnPageEditing.ScopeType.None,
			};
		}

		private Preview.UI.InlineEditing.OnPageEditing.SelectionType getPrimaryType()
		{
			return this.Element switch
			{
				RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer => Preview.UI.InlineEditing.OnPageEditing.SelectionType.Container,
				RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph => Preview.UI.InlineEditing.OnPageEditing.SelectionType.Paragraph,
				RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn => Preview.UI.InlineEditing.OnPageEditing.SelectionType.Column,
				RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle => Preview.UI.InlineEditing.OnPageEditing.SelectionType.Article,
				_ => Preview.UI.InlineEditing.OnPageEditing.SelectionType.None,
			};
		}

		private void Reset()
		{
			// The initial snapshot is assigned first, then the value is cleared to null.
			this.CurrentValue = this._initialValue.Clone();
			this.CurrentValue = null;
		}
	}
}
