/*
 * Event handlers and tab setup for a dialog that builds a hyperlink target on one of four tabs: an
 * internal page or article, an external URL, a file asset or an image asset. On load it picks the
 * starting tab, initializes that tab, copies the NewWindow and NoFollow values into every tab's
 * check boxes and applies the shared options-panel state. When no URL is given, the start tab
 * comes from what _information allows; otherwise it comes from the object type found in the URL.
 * Tab changes run through handleTabPageChangedTo, which keeps the small header control in step,
 * guarded by _ignoreHeaderIndexChanged. OK copies the active tab's values into _result; the file
 * and image tabs share _assetObjectID, which the asset picker and the quick imports set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Files.Other;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleEdit;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link
{
	public partial class SelectInsertUrlHyperLinkForm : DevExpressXtraFormBase
	{
		/// <summary>
		/// Adds one combo entry per article of the selected page, pairing a display name with the
		/// article ID. Nothing is added when no page is selected or the page is null or empty, and
		/// existing items are not cleared here.
		/// </summary>
		private void fillArticlesListOthers()
		{
			if (pageTreeControl.TreeView.IsPageSelected)
			{
				var project = MainHost.Instance.Project;
				var page = project.PageManager.GetPageByID(pageTreeControl.TreeView.SelectedPageID);
				if (!page.IsNullOrEmpty())
				{
					// Index pairs each article with its zero-based position, and that position is
					// handed to GetArticleTitleOrSimilar along with the article.
					MoreEnumerable.Index(project.ArticleManager.GetArticles(page,true)) // gibt IEnumerable( <temp int, WebArticle> )
						.ForEach(pair =>
									{
										var article = pair.Value;
										var index = pair.Key;
										var name = ArticleSelectForm.GetArticleTitleOrSimilar(article, index);
										// Item2 holds the article ID, which buttonOK_Click reads
										// to build an article link.
										articleComboBox.Properties.Items.Add(new MyTuple<string,int>(name,article.ID));
									});
				}
			}
		}

		private void initializeFileTabPage()
		{
			// The file and image tabs both keep the URL without its query string in the same
			// _assetObjectID field, so whichever tab is used last decides what OK returns.
			_assetObjectID = ProducerUrlHelper.RemoveQueryString(_result.Url);
			updateFileTabDisplay();
		}

		private void initializeImageTabPage()
		{
			_assetObjectID = ProducerUrlHelper.RemoveQueryString(_result.Url);
			updateImageTabDisplay();
		}

		private void initializeExternTabPage()
		{
			fillHistory();
			if (!String.IsNullOrEmpty(_result.Url)) 
			{
				// The URL goes into the text box only when it is not a recognized object ID
				// (ObjectType.None), so page, article, file and image links never show up as
				// external text.
				var objectType = WebHelper.DetectObjectType(_result.Url.RemoveQueryString(), out _);
				if (objectType == ObjectType.None)
				{
					externUrlTextBox.Text = _result.Url ;
				}
				// Called directly so the UI refreshes even when the text box was not assigned
				// above.
				externUrlTextBox_TextChanged(null,EventArgs.Empty);
			}
			externUrlTextBox.Focus();
			externUrlTextBox.Select();
		}

		private void fillHistory()
		{
			if (!externUrlTextBox.IsDisposed)
			{
				var collection = _historyController.GetOrderedHistory();
				// A new collection replaces the old one, so repeated fills do not stack up
				// duplicate history entries.
				externUrlTextBox.MaskBox.AutoCompleteCustomSource = new();
				externUrlTextBox.MaskBox.AutoCompleteCustomSource.AddRange(collection);
			}
		}

		/// <summary>
		/// Fills the page tree, then restores the selection from the URL. The query string goes
		/// into its own edit box. A page link selects that page, and an article link selects the
		/// article's page first and then the article. With no URL, the AfterSelect handler is
		/// called directly so the article list and UI still get refreshed.
		/// </summary>
		private void initializeInternTabPage()
		{
			pageTreeControl.TreeView.Fill(null);

			if (!String.IsNullOrEmpty(_result.Url))
			{
				var objectType = WebHelper.DetectObjectType(_result.Url.RemoveQueryString(), out var objectId);

				var qryString = _result.Url.ExtractQueryString();
				queryStringTextEdit.Text = qryString;
				switch (objectType)
				{
					case ObjectType.Page:
						var page =  MainHost.Instance.Project.PageManager.GetPageByObjectID(objectId);
						if (!page.IsNullOrEmpty())
						{
							pageTreeControl.TreeView.SelectPage(new(){PageID = page?.ID ?? 0,Source = Main.LeftPageSection.PageSelectSource.Dialog});
						}
						break;
					case ObjectType.Article:
						var article = MainHost.Instance.Project.ArticleManager.GetArticleByObjectID(objectId);
						if (!article.IsNullOrEmpty() && article != null)
						{
							var pageArticle = article.Page;
							if (!pageArticle.IsNullOrEmpty())
							{
								pageTreeControl.TreeView.SelectPage(new(){PageID = pageArticle?.ID ?? 0,Source = Main.LeftPageSection.PageSelectSource.Dialog});
								selectArticleByID(article.ID);
							}
						}
						break;
				}
			}
			else
			{
				pageTreeControl_AfterSelect(null,EventArgs.Empty);
			}
			pageTreeControl.Focus();
			pageTreeControl.Select();

		}

		/// <summary>
		/// The new tab is handled first. _currentTabPage still points at the tab being left, so
		/// syncOptionsFrom receives the previous tab's check boxes. Only after that is
		/// _currentTabPage moved to the new tab.
		/// </summary>
		private void tabControl_SelectedPageChanged(Object sender, TabPageChangedEventArgs e)
		{
			handleTabPageChangedTo(e.Page);
			if (ReferenceEquals(_currentTabPage,internTabPage))
			{
				syncOptionsFrom(internNewWindowCheckEdit, internNoFollowCheckEdit);
			}
			else if (ReferenceEquals(_currentTabPage,externTabPage))
			{
				syncOptionsFrom(externNewWindowCheckEdit,externNoFollowCheckEdit);
			}
			else if (ReferenceEquals(_currentTabPage,fileTabPage))
			{
				syncOptionsFrom(fileNewWindowCheckEdit,fileNoFollowCheckEdit);
			}
			else if (ReferenceEquals(_currentTabPage,imageTabPage))
			{
				syncOptionsFrom(imageNewWindowCheckEdit,imageNoFollowCheckEdit);
			}

			_currentTabPage = tabControl.SelectedTabPage;
			base.PerformUpdateUI();
		}

		/// <summary>
		/// Only the external, file and image tabs reapply wantShowOptions here; the internal panel
		/// is set on load and by the options button. Any other page throws.
		/// </summary>
		private void handleTabPageChangedTo(XtraTabPage page)
		{
			if (ReferenceEquals(page,internTabPage))
			{
				handleTabPageChangedToInternal();
			}
			else if (ReferenceEquals(page,externTabPage))
			{
				handleTabPageChangedToExternal();
				expandCollapsePanelOptionsExternal(wantShowOptions);
			}
			else if (ReferenceEquals(page,fileTabPage))
			{
				handleTabPageChangedToFile();
				expandCollapsePanelOptionsFile(wantShowOptions);
			}
			else if (ReferenceEquals(page,imageTabPage))
			{
				handleTabPageChangedToImage();
				expandCollapsePanelOptionsImage(wantShowOptions);
			}
			else
			{
				throw new ArgumentOutOfRangeException(nameof(page), page, null);
			}

			// update select in tab header control
			_ignoreHeaderIndexChanged = true;
			// _ignoreHeaderIndexChanged is true only during this call, so
			// textTabsSmallControl1_SelectedIndexChanged ignores the header change it triggers and
			// does not select the tab a second time.
			textTabsSmallControl1.SelectItemAt(page.TabIndex);
			_ignoreHeaderIndexChanged = false;
		}

		private void handleTabPageChangedToExternal()
		{
			externUrlTextBox.Focus();
			externUrlTextBox.Select();
		}

		private void handleTabPageChangedToInternal()
		{
			pageTreeControl.Focus();
			pageTreeControl.Select();
		}

		private void handleTabPageChangedToFile()
		{

		}

		private void handleTabPageChangedToImage()
		{

		}

		/// <summary>
		/// A new page selection reloads the article list for that page before the UI is updated.
		/// </summary>
		private void pageTreeControl_AfterSelect(Object sender, EventArgs eventArgs)
		{
			fillArticlesList();
			base.PerformUpdateUI();
		}

		/// <summary>
		/// Clears the URL and both options, flags the result as closed without a URL and closes
		/// with OK, so the caller gets the cleared result instead of a cancel.
		/// </summary>
		private void buttonNoLink_Click(Object sender, EventArgs e)
		{
			_result.ClosedWithNoUrl = true;
			_result.Url = null;
			_result.NewWindow = false;
			_result.NoFollow = false;
			DialogResult = DialogResult.OK;
		}

		private void externUrlTextBox_TextChanged(Object sender, EventArgs e)
		{
			base.PerformUpdateUI();
		}

		/// <summary>
		/// The internal tab also changes the page tree's margin: collapsing sets it to zero, and
		/// expanding restores _initialPageTreeMargin.
		/// </summary>
		private void expandCollapsePanelOptionsInternal(Boolean expand)
		{
			if (expand)
			{
				showHidePanel(panelOptionsInternal,true);
				pageTreeBorderPanel.Margin = _initialPageTreeMargin;
			}
			else
			{
				showHidePanel(panelOptionsInternal,false);
				pageTreeBorderPanel.Margin = new Padding(0);				
			}
		}

		private void expandCollapsePanelOptionsExternal(Boolean expand)
		{
			showHidePanel(panelOptionsExternal,expand);
		}

		private void expandCollapsePanelOptionsFile(Boolean expand)
		{
			showHidePanel(panelOptionsFile, expand);
		}

		private void expandCollapsePanelOptionsImage(Boolean expand)
		{
			showHidePanel(panelOptionsImage,expand);
		}

		/// <summary>
		/// Toggles wantShowOptions for the selected tab only. The flag is shared by all tabs, so
		/// the choice carries over, because handleTabPageChangedTo reapplies it.
		/// _ignoreButtonOptionsClick makes the handler return while the flag is set, including when
		/// SelectLinkForm_Load sets buttonOptions.Checked.
		/// </summary>
		private void buttonOptions_Click(Object sender, EventArgs e)
		{
			if (_ignoreButtonOptionsClick)
			{
				return;
			}

			_ignoreButtonOptionsClick = true;
			if (ReferenceEquals(tabControl.SelectedTabPage, internTabPage))
			{
				wantShowOptions = !wantShowOptions;
				expandCollapsePanelOptionsInternal(wantShowOptions);
			}
			if (ReferenceEquals(tabControl.SelectedTabPage, externTabPage))
			{
				wantShowOptions = !wantShowOptions;
				expandCollapsePanelOptionsExternal(wantShowOptions);
			}
			if (ReferenceEquals(tabControl.SelectedTabPage, fileTabPage))
			{
				wantShowOptions = !wantShowOptions;
				expandCollapsePanelOptionsFile(wantShowOptions);
			}
			if (ReferenceEquals(tabControl.SelectedTabPage, imageTabPage))
			{
				wantShowOptions = !wantShowOptions;
				expandCollapsePanelOptionsImage(wantShowOptions);
			}
			_ignoreButtonOptionsClick = false;
		}
		

		/// <summary>
		/// Runs the matching initialize method for a tab passed in by the base form's
		/// tab-initializing event. An unknown tab throws ArgumentException.
		/// </summary>
		private void UrlEnterFormNew_InitializeTabPage(Object sender, DevExpressXtraFormBase.InitializeTabPageEventArgs e)
		{
			if (ReferenceEquals(e.TabPage, internTabPage))
			{
				initializeInternTabPage();
			}
			else if (ReferenceEquals(e.TabPage, externTabPage))
			{
				initializeExternTabPage();
			}
			else if (ReferenceEquals(e.TabPage, fileTabPage))
			{
				initializeFileTabPage();
			}
			else if (ReferenceEquals(e.TabPage, imageTabPage))
			{
				initializeImageTabPage();
			}
			else
			{
				throw new ArgumentException();
			}
		}
		
		private void selectFileHyperLinkEdit_OpenLink(object sender, ItemClickEventArgs e)
		{
			// The picker pre-selects the current file only when _assetObjectID is detected as a
			// file; for an image ID or null it opens with no selection.
			var type = WebHelper.DetectObjectType(_assetObjectID, out var objectId);

			var file = type == ObjectType.File ? MainHost.Instance.Project.AssetManager.GetFileAssetByObjectID(objectId) : null;

			var parameter = new SelectFilesParameters()
			{
				SelectionMode = AssetSelectionMode.SingleSelect,
				SelectedAsset = file,
				EnableNoneButton = false,
				Owner = FindForm()
			};
			var result = AssetManagementFilesUISelectionController.SelectFiles(parameter);

			// A null result leaves the state unchanged. A result without a usable file clears
			// _assetObjectID, so OK would then return a null URL.
			if (result != null)
			{
				 file = result.File;
				if (file != null && !file.IsNullOrEmpty())
				{
					_assetObjectID = WebHelper.BuildObjectIDString(file.ObjectID,ObjectType.File);
				}
				else
				{
					_assetObjectID = null;
				}
				updateFileTabDisplay();
				base.PerformUpdateUI();
			}
		}

		private void buttonImportImage_Click(Object sender, EventArgs e)
		{
			// A null or empty import returns early and keeps the previous asset. On success the
			// display is refreshed and the image options panel is reapplied.
			var result = AssetManagementImagesUIHelper.QuickImportImageNew(true, null);
			if (result != null && !result.IsNullOrEmpty())
			{
				_assetObjectID = WebHelper.BuildObjectIDString(result.ObjectID, ObjectType.Image);
				
			}
			else
			{
				return;
			}
			updateImageTabDisplay();
			base.PerformUpdateUI();
			expandCollapsePanelOptionsImage(wantShowOptions);
		}
		
		private void buttonImportFile2_ItemClick(Object sender, ItemClickEventArgs e)
		{
			// Same flow as the image import, but it builds a File object ID and leaves the options
			// panel alone.
			var result = AssetManagementFilesUIHelper.QuickImportFile(null);
			if (result != null && !result.IsNullOrEmpty())
			{
				_assetObjectID = WebHelper.BuildObjectIDString(result.ObjectID, ObjectType.File);
				
			}
			else
			{
				return;
			}
			updateFileTabDisplay();
			base.PerformUpdateUI();
		}

		private void SelectLinkForm_Load(Object sender, EventArgs e)
		{
			// Nothing runs in the designer. Constraints and the tab-initializing events are set up
			// before any tab is initialized.
			if (!DesignModeHelper.IsDesignMode)
			{
				applyConstraints();

				ConnectTabControlInitializingEvents(tabControl);
				// Without a URL the first allowed kind wins, in the order external, pages, image,
				// file; if none is allowed, an exception is thrown.
				if (String.IsNullOrEmpty(_result.Url) && _information != null)
				{
					if (_information.CanEnterExternalUrl)
					{
						initializeExternTabPage();
						MarkTabAsInitialized(this.externTabPage);
					}
					else if (_information.CanSelectPages)
					{
						initializeInternTabPage();
						MarkTabAsInitialized(this.internTabPage);
					}
					else if (_information.CanSelectImageAssets)
					{
						initializeImageTabPage();
						MarkTabAsInitialized(this.imageTabPage);
					}
					else if (_information.CanSelectFileAssets)
					{
						initializeFileTabPage();
						MarkTabAsInitialized(this.fileTabPage);
					}
					else
					{
						throw new ZpMainException("Keine Registerkarten zum Anzeigen.");
					}
				}
				else
				{
					// url ist schon gesetzt 
					var objectType = WebHelper.DetectObjectType(_result.Url.RemoveQueryString(), out _);
					// Example: a URL detected as Article opens the internal tab. Image and File
					// open their own tabs, and every other type, None included, opens the external
					// tab.
					switch(objectType)
					{
						case ObjectType.Page:
						case ObjectType.Article:
							tabControl.SelectedTabPage = internTabPage;
							initializeInternTabPage();
							MarkTabAsInitialized(internTabPage);
							break;
						case ObjectType.Image:
							tabControl.SelectedTabPage = imageTabPage;
							initializeImageTabPage();
							MarkTabAsInitialized(this.imageTabPage);
							break;
						case  ObjectType.File:
							tabControl.SelectedTabPage = fileTabPage;
							initializeFileTabPage();
							MarkTabAsInitialized(this.fileTabPage);
							break;
						default:
							tabControl.SelectedTabPage = externTabPage;
							initializeExternTabPage();
							MarkTabAsInitialized(externTabPage);
							break;
					}
				}

				// Seeding _currentTabPage here means the first tab change passes this tab's check
				// boxes to syncOptionsFrom.
				_currentTabPage = tabControl.SelectedTabPage;

				// Optionen ausfüllen
				internNewWindowCheckEdit.Checked = _result.NewWindow;
				externNewWindowCheckEdit.Checked = _result.NewWindow;
				fileNewWindowCheckEdit.Checked = _result.NewWindow;
				imageNewWindowCheckEdit.Checked = _result.NewWindow;

				internNoFollowCheckEdit.Checked = _result.NoFollow;
				externNoFollowCheckEdit.Checked = _result.NoFollow;
				fileNoFollowCheckEdit.Checked = _result.NoFollow;
				imageNoFollowCheckEdit.Checked = _result.NoFollow;


				// All four panels follow the one flag, so every tab starts with the same options
				// visibility.
				expandCollapsePanelOptionsInternal(wantShowOptions);
				expandCollapsePanelOptionsExternal(wantShowOptions);
				expandCollapsePanelOptionsFile(wantShowOptions);
				expandCollapsePanelOptionsImage(wantShowOptions);

				// Start
				handleTabPageChangedTo(tabControl.SelectedTabPage);
				externUrlTextBox_TextChanged(null,EventArgs.Empty);
				base.PerformUpdateUI();

				base.BringToFront();

				// Centering runs at most once, here in Load, and the flag is then cleared.
				if (_postPonedWantCenterToParent)
				{
					this.CenterToParent();
				}
				_postPonedWantCenterToParent = false;


				// The guard makes buttonOptions_Click return without toggling wantShowOptions if
				// this programmatic change raises it.
				_ignoreButtonOptionsClick = true;
				buttonOptions.Checked = wantShowOptions;
				_ignoreButtonOptionsClick = false;
			}

		}

		private void buttonOK_Click(Object sender, EventArgs e)
		{
			if (ReferenceEquals(tabControl.SelectedTabPage, internTabPage))
			{
				var page = MainHost.Instance.Project.PageManager.GetPageByID(pageTreeControl.TreeView.SelectedPageID);
				var itemData = (Tuple<string,int>)articleComboBox.SelectedItem;
				// Only a positive article ID counts as a chosen article, and then the article link
				// wins over the page link.
				if (itemData != null && itemData.Item2 != default &&  itemData.Item2 > 0)
				{
					var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(itemData.Item2);
					// The query string is appended only while its edit box is enabled, trimmed,
					// and otherwise an empty string is passed.
					_result.Url = (article != null ? WebHelper.BuildObjectIDString(article) : null).CheckSetQueryString(queryStringTextEdit.Enabled ? queryStringTextEdit.Text.Trim() : String.Empty);
					_result.VisualName = article?.Name;
				}
				else
				{
					_result.Url = (page != null ? WebHelper.BuildObjectIDString(page) : null).CheckSetQueryString(queryStringTextEdit.Enabled ? queryStringTextEdit.Text.Trim() : String.Empty);
					_result.VisualName = page?.Name ?? String.Empty;
				}
				_result.NewWindow = internNewWindowCheckEdit.Checked;
				_result.NoFollow = internNoFollowCheckEdit.Checked;
			}
			else if (ReferenceEquals(tabControl.SelectedTabPage, externTabPage))
			{
				_result.Url = externUrlTextBox.Text.Trim() ;
				_result.NewWindow = externNewWindowCheckEdit.Checked;
				_result.NoFollow = externNoFollowCheckEdit.Checked;
				// VisualName is taken from the trimmed text before AdjustProtocol, so it reflects
				// what was typed, minus any protocol.
				_result.VisualName = ProducerUrlHelper.RemoveProtocol(_result.Url);

				var hhh = _result.Url;
				WebHelper.AdjustProtocol(ref hhh);
				_result.Url = hhh;
			}
			else if (ReferenceEquals(tabControl.SelectedTabPage, fileTabPage))
			{
				// The asset object ID becomes the URL as is, so it has no query string.
				_result.Url = _assetObjectID;
				_result.NewWindow = fileNewWindowCheckEdit.Checked;
				_result.NoFollow = fileNoFollowCheckEdit.Checked;
				// The display name is derived from the stored object ID. _assetObjectID is null
				// when no asset was chosen.
				_result.VisualName = _assetObjectID.GetUserReadableObjectName(MainHost.Instance.Project);
			}
			else if (ReferenceEquals(tabControl.SelectedTabPage, imageTabPage))
			{
				_result.Url = _assetObjectID;
				_result.NewWindow = imageNewWindowCheckEdit.Checked;
				_result.NoFollow = imageNoFollowCheckEdit.Checked;
				_result.VisualName = _assetObjectID.GetUserReadableObjectName(MainHost.Instance.Project);
			}
			else
			{
				throw new ArgumentOutOfRangeException(nameof(tabControl.SelectedTabPage), tabControl.SelectedTabPage, null);
			}
		}

		private void SelectLinkForm_FormClosing(Object sender, FormClosingEventArgs e)
		{
			// nur wenn externer Tab
			if (ReferenceEquals(tabControl.SelectedTabPage, externTabPage))
			{
				_historyController.AddNewHistoryItem(externUrlTextBox.Text.Trim());
				_historyController.Save();
			}
		}

		private void SelectLinkForm_Shown(Object sender, EventArgs e)
		{

		}

		private void textTabsSmallControl1_SelectedIndexChanged(Object sender, SelectedHeaderItemChangedEventArgs e)
		{
			// Header clicks are ignored while handleTabPageChangedTo updates the header itself.
			if (_ignoreHeaderIndexChanged == false)
			{
				var item = e.SelectedItem;
				if (item != null)
				{
					// The item's Tag is mapped to one of the four tab pages, and an unknown tag
					// throws.
					var tabType = (TabType?)item.Tag;
					MyLazyHelperXtraTabPage tab;
					switch (tabType)
					{
						case TabType.External:
							tab = externTabPage;
							break;
						case TabType.Internal:
							tab = internTabPage;
							break;
						case TabType.File:
							tab = fileTabPage;
							break;
						case TabType.Image:
							tab = imageTabPage;
							break;
						default:
							throw new ArgumentOutOfRangeException(nameof(tab), tabType, null);
					}

					// The page is assigned only when it differs from the selected one, so clicking
					// the tab already shown does not run the tab-change handling.
					if (ReferenceEquals(tabControl.SelectedTabPage, tab) == false)
					{
						tabControl.SelectedTabPage = tab;
					}
				}
			}
		}

		private void articleComboBox_SelectedIndexChanged(Object sender, EventArgs e)
		{
			base.PerformUpdateUI();
		}
		
		private void internButtonMoreOptions_OpenLink(Object sender, OpenLinkEventArgs e)
		{
			// Both more-options links mark the event handled and open the same dialog.
			e.Handled = true;
			doShowEditMoreDialog();
		}

		private void externButtonMoreOptions_OpenLink(Object sender, OpenLinkEventArgs e)
		{
			e.Handled = true;
			doShowEditMoreDialog();
		}

		/// <summary>
		/// The dialog starts with the current extra HTML attributes, with null shown as empty.
		/// _result is updated only when the dialog returns OK.
		/// </summary>
		private void doShowEditMoreDialog()
		{
			using (var dialog = new MoreLinkSettingsForm())
			{
				dialog.AdditionalHtmlAttributes = _result.AdditionalHtmlAttributes ?? string.Empty;

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_result.AdditionalHtmlAttributes = dialog.AdditionalHtmlAttributes;
					base.PerformUpdateUI();
				}
			}
		}

		protected override void Dispose(Boolean disposing)
		{
			// The designer components are disposed only on an explicit dispose, before the base
			// class cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
