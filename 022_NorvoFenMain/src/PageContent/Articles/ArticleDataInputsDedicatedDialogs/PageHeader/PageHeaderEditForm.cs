/*
 * Edits a page header article made of a list of header items, each with a title, description,
 * image and click URL, stored in Article.Values as numbered keys such as "header-title-1" plus a
 * "header-count". FillItemToControls turns those keys into HeaderItemInfo objects for
 * itemsSelectControl. Selecting an item writes the edit controls back into the previously selected
 * item through putControlsToItem, then loads the new item into the controls. imagePictureBox.Tag
 * holds the current item's image object ID, and every image menu handler reads or sets it.
 * FillControlsToItem flushes the selected item, clears all old numbered keys and rewrites them
 * from 1 to N, then sets a page list excerpt. Table row 5 starts collapsed and is shown or hidden
 * by buttonOptions, which changes the form height by a stored amount.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using MoreLinq;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Properties;
using Zeta.VoyagerLibrary.Core.Common;
using DevExpress.Utils.Layout;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader
{
	public partial class PageHeaderEditForm : ArticleEditFormBase, IAdvancedArticleSettingsHolder
	{
		/// <summary>
		/// Created only outside design mode, so it stays null in the designer; that is why the Load
		/// handler calls Connect with ?.
		/// </summary>
		private readonly NorvoFen.Main.PageContent.Articles.Core.InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
		
		/// <summary>
		/// Target image dimensions looked up in DoShowDialog. When the size is empty or not
		/// positive, imports are unsized. It also becomes ForceCropZoomSize in editImage.
		/// </summary>
		private Size _size;
		/// <summary>
		/// Owned by the form: doUpdateImagePreview disposes the old value before it assigns a new
		/// one. The mouse handlers swap it with _normalImage.
		/// </summary>
		private Image _hoverImage;
		private Image _normalImage;
		/// <summary>
		/// Set only in the Shown handler, so headline changes made while the dialog loads are not
		/// pushed into the item strip.
		/// </summary>
		private bool _isInitialized;
		/// <summary>
		/// True while itemsSelectControl_ItemSelected reloads the controls, so the ContentChanged
		/// events it causes are ignored.
		/// </summary>
		private bool _duringItemsSelectControl;
		/// <summary>
		/// Computed once in doInitiallyCollapse. buttonOptions_Click adds or subtracts the same
		/// amount on every toggle.
		/// </summary>
		private int _collapsedItemsHeight;
		private bool _isExpanded;
		/// <summary>
		/// Row 5 holds optionsControl; row 4 is a separator row and stays visible.
		/// </summary>
		private readonly int[] _moreControlsRowIndices = new int[] { 5 };
		
		public PageHeaderEditForm()
		{
			InitializeComponent();
		
			// Skin lookup and controller creation are skipped in the designer.
			if (!DesignModeHelper.IsDesignMode)
			{
				itemsSelectControl.BackColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizardAppearanceInfos.HeaderBackgroundColor;
                _advancedArticleSettingsController = new ();
				buttonNoImage.Caption = "\u200BKein Bild";
			}
		}
		
		private void hideMoreControls()
		{
			_moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = false);
		}
		
		private void showMoreControls()
		{
			_moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = true);
		}
		
		/// <summary>
		/// Collapses the extra rows once the control is created, before the form is first shown.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		
			doInitiallyCollapse();
		}
		
		private void doInitiallyCollapse()
		{
			// Measured before hideMoreControls runs, so the sum reflects the rows as laid out. For
			// example, if row 5 measures 59 px, the value is 59.
			_collapsedItemsHeight = _moreControlsRowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));
		
			// When the symlink info control is hidden, its height is removed as well. That height
			// is then part of the amount every later toggle adds or removes.
			if (symlinkInfoControl1.IsInitialized && symlinkInfoControl1.WantHide)
			{
				_collapsedItemsHeight += symlinkInfoControl1.Height;
			}
		
			hideMoreControls();
			Height -= _collapsedItemsHeight;
		
			_isExpanded = false;
		}
		
		/// <summary>
		/// Hidden from the designer and property grid; the getter is narrowed to protected, the
		/// setter stays public.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override WebArticle Article
		{
			protected get => base.Article;
			set => base.Article = value;
		}
		
		protected override WebArticleStyle Style => Article?.ArticleStyle;
		
		protected override bool CanChangeDialogSizeByCode => false;
		
		protected internal override bool CanSaveRestoreWindowInformation => false;
		
		WebArticle IAdvancedArticleSettingsHolder.Article => Article;
		
		MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore
		{
			get => buttonOptions;
		}
		
		ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;
		
		PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => AreaInfo;
		
		MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit
		{
			// Returns null, and the empty InitiallyCollapse, Expand and Collapse members below
			// leave collapsing to doInitiallyCollapse and buttonOptions_Click.
			get => null; // there is no RssCheckEdit possible
		}
		
		MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => optionsControl.MoreLinkEdit;
		
		void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
		{
		}
		
		void IAdvancedArticleSettingsHolder.Expand()
		{
		}
		
		void IAdvancedArticleSettingsHolder.Collapse()
		{
		}
		
		/// <summary>
		/// Shows the advanced dialog modally and returns an already completed task. Only OK
		/// refreshes the UI.
		/// </summary>
		Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
		{
			using (var form = new ArticleEditFormAdvanced())
			{
				form.Initialize(Article, null, null);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					PerformUpdateUI();
					return Task.FromResult(DialogResult.OK);
				}
				return Task.FromResult(DialogResult.Cancel);
			}
		}
		
		protected override void ApplyZoomAndResizeStuff()
		{
		}
		
		/// <summary>
		/// Looks up the target size using the style as fallback for the lookup IDs. For a new
		/// article it prompts for an image before the dialog opens.
		/// </summary>
		public override DialogResult DoShowDialog(IWin32Window owner)
		{
		    var style = Article?.ArticleStyle;
		
			_size = LayoutReadWriteImageHelper.LookupImageDimensions(Article.WebProject,
				Article.Values.GetValueOrDefault("_widthLookupUniqueID", style),
				Article.Values.GetValueOrDefault("_heightLookupUniqueID", style));
		
			if (IsNew)
			{
				// header counter item is optional
		
				var asset = _size.IsEmpty || _size.Width <= 0 || _size.Height <= 0
					? AssetManagementImagesUIHelper.QuickImportImageNew(true)
					: AssetManagementImagesUIHelper.QuickImportImageSized(_size, true);
		
				Article.Values["header-count"] = 1;
				// Writes "header-image-1". When the import is cancelled, the value is null but
				// header-count is still 1, so the dialog opens with one empty item.
				Article.Values[$"header-image-{1}"] = asset == null ? null : asset.ObjectID.IntelligentBuildObjectIDString(ObjectType.Image);
			}
		
			return base.DoShowDialog(owner);
		}
		
		/// <summary>
		/// Edit is enabled only when Tag holds an ID that resolves to a non-SVG image asset.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
		
				var imageOid = (string) imagePictureBox.Tag;
				var imageAsset = imageOid == null
					? null
					: Article?.WebProject?.AssetManager.GetImageAssetByObjectID(imageOid);
		
				// SVG bilder haben eigenen Editor, und keine PNGs vorhanden z.Z.
				buttonEditImage.Enabled = imageAsset != null && !imageAsset.IsSvgImage;
			}
		}
		
		private void adjustFormSize()
		{
			// Nothing to do
		}
		
		protected override async Task InitiallyFillLists()
		{
		    await base.InitiallyFillLists();
		
			optionsControl.Initialize(Article);
		
			// höhenmäßige Adaption
			adjustFormSize();
		}
		
		/// <summary>
		/// Reads the shared options first, then builds one HeaderItemInfo per index from 1 to
		/// header-count.
		/// </summary>
		protected override async Task FillItemToControls()
		{
		    await base.FillItemToControls();
		
			var style = Article.ArticleStyle;
		
			// Allgemeine Felder
			optionsControl.DurationInSeconds = ConvertHelper.ToInt32(Article.Values.GetValueOrDefault("duration", style)) / 1000;
			// Duration is stored in milliseconds and shown in whole seconds: 5000 becomes 5, and
			// integer division turns 1500 into 1.
			optionsControl.Effect = ConvertHelper.ToString(Article.Values.GetValueOrDefault("effect", style));
			optionsControl.AutoPlay = ConvertHelper.ToBoolean(Article.Values.GetValueOrDefault("autoplay", style));
		
		    // Unlike the options above, the count has no style fallback. A count of 0 or less
		    // leaves the loop empty and adds no items.
		    var headerCount = ConvertHelper.ToInt32(Article.Values.GetValue("header-count", null));
		
		    var items = new List<HeaderItemInfo>();
		
			for (var i = 1; i <= headerCount; i++)
			{
		        var item = new HeaderItemInfo
				{
					Title = ConvertHelper.ToString(Article.Values.GetValue($"header-title-{i}", null)),
					TitleAlign = ConvertHelper.ToString(Article.Values.GetValue($"header-title-align-{i}", null)),
					TitleLevel = ConvertHelper.ToString(Article.Values.GetValue($"header-title-level-{i}", null)),
					TitleColor = ConvertHelper.ToString(Article.Values.GetValue($"header-title-color-{i}", null)),
		
					Description = ConvertHelper.ToString(Article.Values.GetValue($"header-description-{i}", null)),
		
		            // start header bild
		            ImageOid = ConvertHelper.ToString(Article.Values.GetValue($"header-image-{i}", null)),
					ImageClickUrl = ConvertHelper.ToString(Article.Values.GetValue($"header-image-clickurl-{i}", null)),
					ImageClickTarget = ConvertHelper.ToString(Article.Values.GetValue($"header-image-clickurl-{i}_target", null)),
					ImageClickNoFollow = ConvertHelper.ToBoolean(Article.Values.GetValue($"header-image-clickurl-{i}_nofollow", null))
					// end header bild
		        };
		
		        items.Add(item);
		        
				// The image is resolved through MainHost's current project, not through
				// Article.WebProject as DoUpdateUI does.
				var imageOid = item.ImageOid;
				var imageAsset = imageOid == null
					? null
					: MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageOid);
		        item.AssignNewImage(this, imageAsset);
			}
		
		    itemsSelectControl.AddItems(items.Cast<BaseHeaderItemInfo>().ToArray());
		}
		
		/// <summary>
		/// The selected item is flushed first so edits still sitting in the controls reach the item
		/// list before the keys are rewritten.
		/// </summary>
		protected override async Task FillControlsToItem()
		{
		    await base.FillControlsToItem();
		
			await putControlsToItem((HeaderItemInfo)itemsSelectControl.GetSelectedHeaderItem());
		
			// Allgemeine Felder
			Article.Values["duration"] = optionsControl.DurationInSeconds * 1000;
			Article.Values["effect"] = optionsControl.Effect;
			// Duration is converted back to milliseconds: 5 seconds is stored as 5000.
			Article.Values["autoplay"] = optionsControl.AutoPlay;
		
		    // delete previous entries
		
		    var possibleKeysForDeletion = new[]
		    {
		        "header-title-{0}".Replace("{0}", string.Empty),
		        "header-title-align-{0}".Replace("{0}", string.Empty),
		        "header-title-level-{0}".Replace("{0}", string.Empty),
		        "header-title-color-{0}".Replace("{0}", string.Empty),
		        "header-description-{0}".Replace("{0}", string.Empty),
		        "header-image-{0}".Replace("{0}", string.Empty),
		        "header-image-clickurl-{0}".Replace("{0}", string.Empty),
		        "header-image-clickurl-{0}_target".Replace("{0}", string.Empty),
		        "header-image-clickurl-{0}_nofollow".Replace("{0}", string.Empty)
		    };
		
		    // The keys are copied first because the loop assigns into Values. Replacing "{0}" with
		    // empty text gives prefixes such as "header-title-". Any key starting with one,
		    // ignoring case, is set to null. This drops stale keys: going from 3 items to 2 would
		    // otherwise leave "header-title-3". "header-count" matches no prefix.
		    var articleValues = Article.Values.Keys.ToArray();
		    foreach (var articleValue in articleValues)
		    {
		        if (!string.IsNullOrEmpty(articleValue))
		        {
		            if (possibleKeysForDeletion.Any(s => articleValue.StartsWithNoCase(s)))
		            {
		                Article.Values[articleValue] = null;
		            }
		        }
		    }
		
		    // write new stuff
		    var items = itemsSelectControl.GetItems();
		    Article.Values["header-count"] = items.Length;
			// The list index is 0-based, while the stored keys are 1-based via counter.
			for (var i = 0; i < items.Length; i++)
			{
				var counter = i + 1;
				var item = (HeaderItemInfo) items[i];
		
				// start header items
		
				Article.Values[$"header-title-{counter}"] = item.Title;
				Article.Values[$"header-title-align-{counter}"] = item.TitleAlign;
				Article.Values[$"header-title-level-{counter}"] = item.TitleLevel;
				Article.Values[$"header-title-color-{counter}"] = item.TitleColor;
		
				Article.Values[$"header-description-{counter}"] = item.Description;
		
		        // start header bild
		
				Article.Values[$"header-image-{counter}"] = item.ImageOid.IntelligentBuildObjectIDString(ObjectType.Image);
				Article.Values[$"header-image-clickurl-{counter}"] = item.ImageClickUrl;
				Article.Values[$"header-image-clickurl-{counter}_target"] = item.ImageClickTarget;
				Article.Values[$"header-image-clickurl-{counter}_nofollow"] = item.ImageClickNoFollow;
				
				// end header bild
			}
		    
			// Überschreiben des Values-Feldes für Anzeige in der Seitenliste
			var formatStringFieldName = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.Header).FormatStringFieldName;
		    if (items.Length > 0)
		    {
		        var item = (HeaderItemInfo) items[0];
				var titleOrDescription = item.TitleOrDescription;
		        if (string.IsNullOrEmpty(titleOrDescription))
		        {
		            if (items.Length == 1)
		            {
			            Article.Values[formatStringFieldName] = Resources.SR_OneHeaderElement;
		            }
		            else
		            {
			            Article.Values[formatStringFieldName] = string.Format(Resources.SR_MultipleHeaderElements, items.Length);
		            }
		        }
		        else
		        {
		            Article.Values[formatStringFieldName] = titleOrDescription;
		        }
		    }
		    else
		    {
			    Article.Values[formatStringFieldName] = Resources.SR_NoHeaderItemsExcerpt;
		    }
		}
		
		/// <summary>
		/// Toggles row 5 and the button's checked state. The form height changes by
		/// _collapsedItemsHeight in step.
		/// </summary>
		private void buttonOptions_Click(object sender, EventArgs e)
		{
			if (_isExpanded)
			{
				hideMoreControls();
				Height -= _collapsedItemsHeight;
				buttonOptions.Checked = false;
				_isExpanded = false;
			}
			else
			{
				showMoreControls();
				Height += _collapsedItemsHeight;
				buttonOptions.Checked = true;
				_isExpanded = true;
			}
		}
		
		/// <summary>
		/// This is an async void event handler, so every failure is caught and reported here. The
		/// flag is saved and restored rather than simply cleared, so a nested call during the
		/// awaits keeps it set.
		/// </summary>
		private async void itemsSelectControl_ItemSelected(object sender, SelectedHeaderItemChangedEventArgs e)
		{
			try
			{
				var prevDuringItemsSelectControl = _duringItemsSelectControl;
				_duringItemsSelectControl = true;
				try
				{
					// The previous item must be stored before the controls are overwritten, or its
					// unsaved edits would be lost.
					await putControlsToItem((HeaderItemInfo) e.PreviouslySelectedItem);
			
					// With no new selection, the controls keep their old contents.
					if (e.SelectedItem != null)
					{
						var selItem = (HeaderItemInfo) e.SelectedItem;
		
						headlineControl.SetInformation(new HeadlineInformation
						{
							Text = selItem.Title,
							Align = selItem.TitleAlign,
							Level = selItem.TitleLevel,
							Color = selItem.TitleColor
						});
		
						clickThroughUrlControl.Initialize(new UrlEnterInformation
						{
							Url = ConvertHelper.ToString(selItem.ImageClickUrl),
							Target = ConvertHelper.ToString(selItem.ImageClickTarget),
							NoFollow = ConvertHelper.ToBoolean(selItem.ImageClickNoFollow, true),
							HasNoLinkButton = true
						});
			
						await descriptionTextBox.SetControlValueAsync(selItem.Description);
			
						var oid = selItem.ImageOid;
						var asset = oid == null
							? null
							: MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(oid);
			
						doUpdateImagePreview(asset?.GetImage(ImageFileVersion.MiddleView));
		
						// Set after the preview so the import, edit and no-image handlers and
						// putControlsToItem see the new item's image.
						imagePictureBox.Tag = oid; // important because of Import and render preview
					}
			
					Focus();
					Select();
					headlineControl.Select();
					headlineControl.Focus();
					// Puts the caret at the end of the headline: for "Sale" it is placed at
					// position 4.
					if (headlineControl.Text.Length > 0)
					{
						headlineControl.Select(headlineControl.Text.Length, 0);
					}
				}
				finally
				{
					_duringItemsSelectControl = prevDuringItemsSelectControl;
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}
		
		/// <summary>
		/// Does nothing for null. Otherwise it copies image ID, description, headline parts and
		/// click URL from the controls into the item.
		/// </summary>
		private async Task putControlsToItem(BaseHeaderItemInfo item)
		{
			if (item != null)
			{
				var prevItem = (HeaderItemInfo)item;
							
				prevItem.ImageOid = imagePictureBox.Tag as string;
				prevItem.Description = await descriptionTextBox.GetControlValueAsync();
		
				var headlineInfo = headlineControl.GetInformation();
		
				prevItem.Title = headlineInfo.Text;
				prevItem.TitleAlign = headlineInfo.Align;
				prevItem.TitleLevel = headlineInfo.Level;
				prevItem.TitleColor = headlineInfo.Color;
		
				var clickThroughUrl = clickThroughUrlControl.GetResult();				
				
				prevItem.ImageClickUrl = clickThroughUrl.Url;
				prevItem.ImageClickTarget = clickThroughUrl.Target;
				prevItem.ImageClickNoFollow = clickThroughUrl.NoFollow;
			}
		}
		
		/// <summary>
		/// Builds the preview and a hover variant drawn from it. The hover image is built from
		/// _normalImage, so it must be created after that image.
		/// </summary>
		private void doUpdateImagePreview(Image image)
		{
			var clientSize = imagePictureBox.Size;
			var loadImageWithColorProfile = Article.WebProject.SettingsImages.LoadImagesWithColorProfile;
			
			_normalImage.SafeDispose();
			
			// With no image, it draws the placeholder text into an area 8 px smaller than the box:
			// 660x191 gives 652x183, clamped by normalizeSize.
			_normalImage = image == null
				? ImageDrawer.AddBorderWithExactImageDimensions(CenteredTextOnImageDrawer.DrawCenteredText(
						"\u200BKein Bild", SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor,
						SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor,
						normalizeSize(new Size(clientSize.Width - 8, clientSize.Height - 8)), null),
					clientSize, loadImageWithColorProfile)
				: ImageDrawer.AddBorderWithMaxImageDimensions(image, clientSize, loadImageWithColorProfile);
		
			_hoverImage.SafeDispose();
			
			_hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(
				_normalImage, _normalImage.Size, Resources.ClickToChange, 0);
		
			imagePictureBox.Image = _normalImage;
		}
		
		/// <summary>
		/// Clamps each side to the range 1 to 1000: a width of -3 becomes 1 and 1200 becomes 1000.
		/// </summary>
		private static Size normalizeSize(Size size)
		{
			var width = Math.Min(1000, Math.Max(1, size.Width));
			var height = Math.Min(1000, Math.Max(1, size.Height));

			return new Size(width, height);
		}
		
		/// <summary>
		/// The item is added even when the import is cancelled; it then has a null image ID.
		/// </summary>
		private void itemsSelectControl_WantAddNewItem(object sender, EventArgs e)
		{
			var asset = _size.IsEmpty || _size.Width <= 0 || _size.Height <= 0
				? AssetManagementImagesUIHelper.QuickImportImageNew(true)
				: AssetManagementImagesUIHelper.QuickImportImageSized(_size, true);
		
			var item = new HeaderItemInfo
			{
				ImageOid = asset?.ObjectID
			};
		
			item.AssignNewImage(this, asset);
			itemsSelectControl.AddItem(item);
		}
		
		/// <summary>
		/// buttonOK carries DialogResult.OK. The value is captured and reset to None so the form
		/// stays open while the async OK handling runs.
		/// </summary>
		private async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				var dialogResult = DialogResult;
				DialogResult = DialogResult.None;
				await DoHandleButtonOKClick(dialogResult);
			}
			catch (Exception exception)
			{
				MainHost.Instance.NotifyAboutException(exception);
			}
		}
		
		/// <summary>
		/// Data holds the right-click event args stored by itemsSelectControl_RightClickOnItem,
		/// which give the index to remove.
		/// </summary>
		private void deleteButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			var popupItem = (RightClickOnItemEventArgs)e.Link.Data;
		
			itemsSelectControl.RemoveItemAt(popupItem.Index);
		}
		
		/// <summary>
		/// Cancelling the menu when one item or none is left keeps the last item from being
		/// deleted.
		/// </summary>
		private void headerItemPopupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			e.Cancel = itemsSelectControl.ItemCount <= 1;
		}
		
		private void imagePictureBox_Click(object sender, MouseEventArgs e)
		{
			imagePopupMenu.ShowPopup(imagePictureBox.PointToScreen(e.Location));
		}
		
		/// <summary>
		/// Warns when the image cannot be resolved. Otherwise it allows only a crop-zoom forced to
		/// _size. On success it refreshes the preview and the selected strip item.
		/// </summary>
		private void editImage()
		{
		    var imageOid = (string) imagePictureBox.Tag;
		    var imageAsset = imageOid == null
		        ? null
		        : Article?.WebProject?.AssetManager.GetImageAssetByObjectID(imageOid);
		
		    if (imageAsset == null)
		    {
		        MainHost.Instance.MessageBoxShow(this, "Das Bild kann nicht bearbeiten werden, weil es nicht vorhanden ist.",
		            RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    else
		    {
		        var editParameters = new ImageAssetEditParameters
		        {
		            AllowResize = false,
		            AllowRotate = false,
		            AllowCrop = false,
		            AllowCropZoom = true,
		            ForceCropZoomSize = _size
		        };
		
		        if (AssetManagementImagesUIEditingController.EditImage(imageAsset, editParameters))
		        {
		            doUpdateImagePreview(imageAsset.GetImage(ImageFileVersion.MiddleView));
		
		            var item = (HeaderItemInfo)itemsSelectControl.GetSelectedHeaderItem();
		            
		            item.AssignNewImage(this, imageAsset);
		            
		            itemsSelectControl.UpdateHeaderItem(item);
		        }
		    }
		}
		
		private void buttonEditImage_ItemClick(object sender, ItemClickEventArgs e)
		{
		    editImage();
		}
		
		private void buttonImportImage_ItemClick(object sender, ItemClickEventArgs e)
		{
		    var asset = _size.IsEmpty || _size.Width <= 0 || _size.Height <= 0
		        ? AssetManagementImagesUIHelper.QuickImportImageNew(true)
		        : AssetManagementImagesUIHelper.QuickImportImageSized(_size, true);
		
		    // Tag is updated first, since the preview and later putControlsToItem calls read the
		    // image ID from it.
		    if (asset != null && !asset.IsNullOrEmpty())
		    {
		        imagePictureBox.Tag = asset.ObjectID;
		        
		        doUpdateImagePreview(asset.GetImage(ImageFileVersion.MiddleView));
		        
		        var item = (HeaderItemInfo)itemsSelectControl.GetSelectedHeaderItem();
		
		        item.AssignNewImage(this, asset);
		        
		        itemsSelectControl.UpdateHeaderItem(item);
		    }
		}
		
		private void buttonNoImage_ItemClick(object sender, ItemClickEventArgs e)
		{
		    // Clearing Tag makes the preview show the placeholder and hides the image-only menu
		    // entries.
		    imagePictureBox.Tag = null;
		    doUpdateImagePreview(null);
		
		    var item = (HeaderItemInfo)itemsSelectControl.GetSelectedHeaderItem();
		
		    item.AssignNewImage(this, null);
		    
		    itemsSelectControl.UpdateHeaderItem(item);
		}
		
		private void imagePopupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			// Edit, management and "no image" appear only when an image is set; import is always
			// available.
			var anImageExists = imagePictureBox.Tag != null;
			
			buttonEditImage.SetVisible(anImageExists);
			buttonImageManagement.SetVisible(anImageExists);
			buttonNoImage.SetVisible(anImageExists);
		}
		
		private void PageHeaderEditForm_Load(object sender, EventArgs e)
		{
			// The controller is null in design mode, hence the ?. call.
			_advancedArticleSettingsController?.Connect(this);
		    CenterToParent();
		    PerformUpdateUI();
		}
		
		/// <summary>
		/// Traces the new height and the method names of the current call stack on every size
		/// change.
		/// </summary>
		private void PageHeaderEditForm_SizeChanged(object sender, EventArgs e)
		{
			Trace.TraceInformation("Size changed. Height is now {0}px. Stack trace:", Height);
		
			var stackTrace = new StackTrace();
			var stackFrames = stackTrace.GetFrames();
		
			foreach (var stackFrame in stackFrames)
			{
				Trace.TraceInformation("    {0}", stackFrame.GetMethod()?.Name);
			}
		}
		
		private void imagePictureBox_MouseEnter(object sender, EventArgs e)
		{
			imagePictureBox.Image = _hoverImage;
		}
		
		private void imagePictureBox_MouseLeave(object sender, EventArgs e)
		{
			imagePictureBox.Image = _normalImage;
		}
		
		private void itemsSelectControl_RightClickOnItem(object sender, RightClickOnItemEventArgs e)
		{
			if (itemsSelectControl.ItemCount > 1)
			{
				// Stores the event args on the delete link so deleteButton_ItemClick knows which
				// index to remove. The menu appears only with more than one item.
				headerItemPopupMenu.ItemLinks[0].Data = e;
				headerItemPopupMenu.ShowPopup(e.ScreenPos);
			}
		}
		
		private void buttonImageManagement_ItemClick(object sender, ItemClickEventArgs e)
		{
		    var imageOid = (string) imagePictureBox.Tag;
		    var imageAsset = imageOid == null
		        ? null
		        : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(imageOid);
		
		    // The dialog is queued on the idle processor rather than opened here. imageAsset may
		    // be null when Tag is empty or the ID does not resolve.
		    MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", () =>
		    {
		        using (var form = new AssetManagementImagesForm())
		        {
		            form.SelectedAsset = imageAsset;
		            form.ShowDialog(this);
		        }
		    });
		}
		#region Nur für gewisse Items
		/// <summary>
		/// Acts only after the form is shown and outside item switching. Only when the current item
		/// has no image is the typed title pushed live into the strip item.
		/// </summary>
		private void headlineControl_ContentChanged(object sender, EventArgs e)
		{
			if (_isInitialized && !_duringItemsSelectControl)
			{
				var imageOid = (string) imagePictureBox.Tag;
				if (imageOid == null)
				{
					var item = (HeaderItemInfo) itemsSelectControl.GetSelectedHeaderItem();
					if (item != null)
					{
						item.Title = headlineControl.Text;
						itemsSelectControl.UpdateHeaderItem(item);
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Marks the end of loading so headlineControl_ContentChanged starts reacting.
		/// </summary>
		private void PageHeaderEditForm_Shown(object sender, EventArgs e)
		{
			_isInitialized = true;
		}
	}
}
