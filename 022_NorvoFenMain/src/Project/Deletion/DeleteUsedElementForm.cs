/*
 * Asks the user to confirm deleting pages, articles, images or files, and lists the places that
 * still refer to them. A caller picks one SetElement overload. It gathers the targets, either
 * object ID strings or an image collection, and immediately runs GetReferences. Images go through
 * the usage controller and the ignore filters; everything else goes through a LIKE search of page
 * item field values. ShowDialog then either shows this form with the found references or, when
 * there are none, only a yes/no message box. The result is OK to delete, Cancel, or Retry when the
 * user chose to jump to a referring article, whose IDs are then read through ArticleID and PageID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.Data;
using NorvoFen.Data.Caching;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.Assets.Images;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Project.Deletion
{
	public class DeleteUsedElementForm : DevExpressXtraFormBase
	{
		/// <summary>
		/// Target object ID strings. The SetElement overloads only append, so repeated calls
		/// accumulate, and only SetCount clears the list. Its count picks the singular or plural
		/// texts for everything except images.
		/// </summary>
		private readonly List<string> _objectIDs = new List<string>();
		private DeleteIgnoreInformation _ignoreInformation;
		/// <summary>
		/// Set only by the image overload. When non-null, GetReferences and the Load handler use
		/// the image usage path instead of the SQL search.
		/// </summary>
		private WebImageAssetCollection _images;
		private string _plural;
		private string _singular;
		/// <summary>
		/// Result of the SQL reference search. It stays null in the image path or when the project
		/// has no data querier.
		/// </summary>
		private DataTable _table;

		/// <summary>
		/// Image usages left after ignore filtering; null or empty means no image references.
		/// </summary>
		private ImageAssetUsage[] _imageUsages;
		/// <summary>
		/// Page of the reference chosen by buttonGoto_Click. Zero makes the PageID getter fall back
		/// to looking up the article.
		/// </summary>
		private int _pageID;
		private ArticleDeleteInformation _articleDeleteInformation;
		/// <summary>
		/// When non-empty, replaces the composed confirmation text in ShowDialog.
		/// </summary>
		private string _confirmDeleteMessage;

		private IContainer components = null;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl infoLabel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGoto;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl elementsGridControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView elementsGridView;
		private DevExpress.XtraGrid.Columns.GridColumn uiNameGridColumn;
		private FormBottomPanel formBottomPanel1;
		private FormTopHorizontalLine formTopHorizontalLine;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

		public DeleteUsedElementForm()
		{
			InitializeComponent();

			// Call Init
			if (!DesignModeHelper.IsDesignMode)
			{
				elementsGridView.Init();
			}
		}

		/// <summary>
		/// Set by buttonGoto_Click from the selected row, so it only carries a value after a Retry
		/// result.
		/// </summary>
		public int ArticleID { get; private set; }

		public int PageID
		{
			get
			{
				// Wenn bereits eine ID geholt wurde gebe diese zurück...
				if (_pageID > 0)
				{
					return _pageID;
				}
				// No chosen article and no stored page, so there is nothing to look up.
				if (ArticleID == 0)
				{
					return 0;
				}

				// ...ansonsten hole die ID
				var article = AppHost.MainHost.Instance.Project.ArticleManager.GetArticleByID(ArticleID);
				// An unknown article ID yields 0 rather than throwing.
				return article?.PageID ?? 0;
			}
		}

		/// <summary>
		/// Clears the target list and fills it with count distinct generated IDs, so the object
		/// count used by ShowDialog equals count.
		/// </summary>
		public void SetCount(int count)
		{
			_objectIDs.Clear();
			for (var i = 0; i < count; i++)
			{
				_objectIDs.Add($"oid://dummy/{i}");
			}
		}

		public void SetElement(WebPage to, string confirmDeleteMessage)
		{
			// Collects the page and its visible descendants, so one page with children can produce
			// the plural text.
			getAffectedOiDs(to);
			infoLabel.Text = (_objectIDs.Count == 1
				? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToThePageAboutToDelete
				: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToThePagesAboutToDelete);

			// Pages use the same noun for the singular and the plural.
			_singular = _plural = Resources.DeleteUsedElementForm_Page;
			_confirmDeleteMessage = confirmDeleteMessage;

			GetReferences();
		}

		public void SetElement(IEnumerable<WebArticle> to)
		{
			getAffectedOiDs(to);
			infoLabel.Text = (_objectIDs.Count == 1
				? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheArticleAboutToDelete
				: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheArticlesAboutToDelete);

			_singular = Resources.DeleteUsedElementForm_Article;
			_plural = Resources.DeleteUsedElementForm_Articles;

			GetReferences();
		}

		public void SetElement(WebImageAssetCollection to)
		{
			getAffectedOiDs(to);
			// The image overload stores no object IDs, so the collection's own count picks the
			// text; a null collection gives the plural text.
			infoLabel.Text = (to?.Count == 1
				? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheImageAboutToDelete
				: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheImagesAboutToDelete);

			_singular = Resources.DeleteUsedElementForm_Image;
			_plural = Resources.DeleteUsedElementForm_Images;

			GetReferences();
		}

		public void SetElement(IEnumerable<WebFileAsset> to)
		{
			getAffectedOiDs(to);
			infoLabel.Text = (_objectIDs.Count == 1
				? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheFileAboutToDelete
				: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheFilesAboutToDelete);

			_singular = Resources.DeleteUsedElementForm_File;
			_plural = Resources.DeleteUsedElementForm_Files;

			GetReferences();
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				buttonOK.Enabled = true;

				// Der Knopf "Goto" ist nur aktivierbar, falls $1. nur eine Zeile ausgewählt ist, $2. diese
				// Zeile einem Datensatz entspricht und $3. der Datensatz zum Artikel/Seite springen kann
				buttonGoto.Enabled = ((_articleDeleteInformation?.AllowGoto ?? true)
									  && elementsGridView.SelectedRowsCount == 1
									  && elementsGridView.IsDataRow(elementsGridView.GetSelectedRows()[0])
									  && ((UsedElementUsageWrapper)elementsGridView.GetRow(
										  elementsGridView.GetSelectedRows()[0])).CanGoto);
			}
		}

		/// <summary>
		/// Die ShowDialog-Methode anzeigen falls entweder Referenzen auf ein Objekt vorhanden sind, ansonsten einfach
		/// die Löschabfrage anzeigen
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// The form only appears when references exist. In the image path _table stays null, so
			// an image without usages leads straight to the message box.
			if (_imageUsages == null || _imageUsages.Length == 0)
			{
				if (_table == null || _table.Rows.Count <= 0)
				{
					// Anzahl der Objekte ermitteln...
					var count = _objectIDs.Count;
					// The image path leaves _objectIDs empty, so the image count is used instead;
					// for example, 3 images give the plural texts.
					if (count <= 0 && _images != null)
					{
						count = _images.Count;
					}

					// Falls das Löschkonfiguration einen Alternativtext hat, diesen verwenden...
					var confirmDeleteMessage = _articleDeleteInformation?.AlternateConfirmMessageSingle;
					var confirmDeleteMessageMultiple = _articleDeleteInformation?.AlternateConfirmMessageMultiple;
					if (string.IsNullOrEmpty(confirmDeleteMessage))
					{
						confirmDeleteMessage = Resources.Str_UIMain_ConfirmDeleteSingular;
					}
					if (string.IsNullOrEmpty(confirmDeleteMessageMultiple))
					{
						confirmDeleteMessageMultiple = Resources.Str_UIMain_ConfirmDeletePlural;
					}
					var deleteCaption = _articleDeleteInformation?.AlternateDeleteButtonCaptionSingle;
					var deleteCaptionMultiple = _articleDeleteInformation?.AlternateDeleteButtonCaptionMultiple;
					if (string.IsNullOrEmpty(deleteCaption))
					{
						deleteCaption = Resources.SR_ButtonDeleteElementSingular;
					}
					if (string.IsNullOrEmpty(deleteCaptionMultiple))
					{
						deleteCaptionMultiple = Resources.SR_ButtonDeleteElementPlural;
					}

					// Anzuzeigenden Text zusammenstellen
					var text = string.IsNullOrEmpty(_confirmDeleteMessage)
						? (count == 1
							? string.Format(confirmDeleteMessage, _singular)
							: string.Format(confirmDeleteMessageMultiple, _plural))
						: _confirmDeleteMessage;

					// Caption des Löschbuttons
					var deleteButtonCaption = (count == 1
						? string.Format(deleteCaption, makeShort(_singular))
						: string.Format(deleteCaptionMultiple, makeShort(_plural)));

					// Löschabfrage anzeigen
					if (AppHost.MainHost.Instance.MessageBoxShow(
							new MyMessageBoxInformation
							{
								Owner = AppHost.MainHost.GetIntelligentActiveForm(),
								Text = text,
								Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration
									.ApplicationTitle,
								Buttons = MessageBoxButtons.YesNo,
								Icon = MessageBoxIcon.Question,
								DefaultButton = MessageBoxDefaultButton.Button2
							}.SetButtonText(DialogResult.Yes, deleteButtonCaption)
							.SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
					{
						// Yes is mapped to OK, so callers can treat both kinds of dialog alike.
						return DialogResult.OK;
					}
					else
					{
						return DialogResult.Cancel;
					}
				}
			}
			// References exist, so the list is shown; its buttons return OK, Cancel or Retry.
			return base.ShowDialog(owner);
		}

		/// <summary>
		/// Drops everything up to and including the first space and capitalizes the first remaining
		/// letter, so "all images" becomes "Images". A text without a space, or one starting with a
		/// space, is only capitalized, and null gives an empty string.
		/// </summary>
		private static string makeShort(string text)
		{
			if (text == null)
			{
				text = string.Empty;
			}

			var index = text.IndexOf(' ');
			if (index > 0)
			{
				text = text.Substring(index + 1, text.Length - (index + 1)).Trim();
			}

			if (text.Length > 0)
			{
				text = text.Substring(0, 1).ToUpperInvariant() + text.Substring(1, text.Length - 1);
			}
			return text;
		}

		private void getAffectedOiDs(WebPage page)
		{
			if (page != null)
			{
				// Only visible child pages are followed, whether active or inactive.
				var pages = page.WebProject.PageManager.GetPageChildPages(page, PageActiveMode.ActiveAndInactive,
					PageVisibleMode.Visible);

				if (!string.IsNullOrEmpty(page.ObjectID))
				{
					// A page without an object ID is skipped, but its children are still visited.
					_objectIDs.Add(WebHelper.BuildObjectIDString(page));
				}

				foreach (var childPage in pages)
				{
					getAffectedOiDs(childPage);
				}
			}
		}

		private void getAffectedOiDs(WebImageAssetCollection images)
		{
			// Images are only stored here. Their references come from the usage controller, not
			// from the ID search.
			_images = images;
		}

		private void getAffectedOiDs(IEnumerable<WebFileAsset> files)
		{
			if (files != null)
			{
				foreach (var image in files)
				{
					if (!string.IsNullOrEmpty(image?.ObjectID))
					{
						_objectIDs.Add(WebHelper.BuildObjectIDString(image));
					}
				}
			}
		}

		private void getAffectedOiDs(IEnumerable<WebArticle> items)
		{
			if (items != null)
			{
				foreach (var item in items)
				{
					if (!string.IsNullOrEmpty(item?.ObjectID))
					{
						var objectId = "oid://article/" + item.ObjectID;
						_objectIDs.Add(objectId);
					}
				}
			}
		}

		private void GetReferences()
		{
			if (_images != null)
			{
				// Mit Hilfe des ImageManager die Verwendungen der Bilder ermitteln.
				_imageUsages = ImageAssetUsageDeterminationController.GetUsages(_images, false);

				if (_imageUsages != null && _imageUsages.Length > 0)
				{
					// Only one ignore list is applied. Article IDs take precedence, and shop
					// article IDs are used only when the article list is null or empty, so
					// SetIgnoreReferers must be called before SetElement.
					if (_ignoreInformation?.IgnoredRefererArticleIDs != null 
						&& _ignoreInformation.IgnoredRefererArticleIDs.Length > 0)
					{
						// Keeps the usages whose article ID matches none of the ignored IDs.
						_imageUsages = _imageUsages
							.Where(u => _ignoreInformation.IgnoredRefererArticleIDs.All(i => i != u.ArticleID))
							.ToArray();
					}
					else if (_ignoreInformation?.IgnoredRefererShopArticleIDs != null 
					         && _ignoreInformation.IgnoredRefererShopArticleIDs.Length > 0)
					{
						_imageUsages = _imageUsages
							.Where(u => _ignoreInformation.IgnoredRefererShopArticleIDs.All(i => i != u.ShopArticleID))
							.ToArray();
					}
				}
			}
			else if (_objectIDs.Count > 0)
			{
				// Builds one LIKE condition per ID, joined by OR; single quotes are doubled for
				// the SQL literal.
				var sql = string.Empty;
				var count = 0;
				foreach (var objectID in _objectIDs)
				{
					if (!string.IsNullOrEmpty(sql))
					{
						sql += " OR ";
					}
					sql += "[PageItem].[FieldValues] LIKE '%" + objectID.Replace("'", "''") + "%' ";

					count++;
					// count is raised after each condition is added, so the loop stops after 26
					// conditions; for example, 40 IDs yield 26 conditions.
					if (count > 25)
					{
						// Anzahl auf 25 beschränken
						break;
					}
				}

				// Returns at most 50 page and page item pairs. Because the WHERE clause tests page
				// item fields, only rows with a matching page item are returned.
				var query = "SELECT TOP 50\r\n                        [Page].[Name] AS Name1,\r\n                        [PageItem].[Name] AS Name2,\r\n                        [Page].[ID] as ID1,\r\n                        [PageItem].[ID] as ID2\r\n                    FROM [Page]\r\n                        LEFT OUTER JOIN [PageItem]\r\n                        ON [Page].[ID] = [PageItem].[PageID]\r\n                    WHERE " + sql;
				// The cache information names both tables the query reads; the result is null when
				// no data querier exists.
				_table = AppHost.MainHost.Instance.Project.DataQuerier
					?.ExecuteTable(query, new DataCacheInformation("Page", "PageItem"));
			}
		}

		private void DeleteUsedElementForm_Load(object sender, EventArgs e)
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// Zentrieren
				this.CenterToParent();

				var list = new List<UsedElementUsageWrapper>();
				if (_images != null && _imageUsages != null)
				{
					// Image usages supply their own goto ability, IDs and display name.
					list.AddRange(_imageUsages.Select(usage => new UsedElementUsageWrapper
					{
						UnderlyingImageUsage = usage,
						ArticleID = usage.ArticleID,
						PageID = usage.PageID,
						CanGoto = usage.CanGoto(),
						UIName = usage.GetUIName()
					}));
				}
				else if (_objectIDs.Count > 0 && _table != null)
				{
					// SQL rows always allow goto and carry the page item ID as ArticleID. PageID
					// stays 0, so the PageID getter later resolves the page through that article.
					list.AddRange(_table.Rows.Cast<DataRow>().Select(row =>
					{
						var pageName = DBHelper.ReadFieldString(row["Name1"]);
						var articleName = DBHelper.ReadFieldString(row["Name2"]);
						var usage = new UsedElementUsageWrapper
						{
							ArticleID = DBHelper.ReadFieldInteger(row["ID2"]),
							CanGoto = true
						};
						// Name1 is the page name and Name2 the page item name; a row with neither
						// keeps no UIName.
						if (!string.IsNullOrEmpty(pageName))
						{
							usage.UIName = (string.IsNullOrEmpty(articleName)
								? "Seite „" + pageName + "“"
								: $"Seite „{pageName}“, Artikel „{articleName}“");
						}
						else if (!string.IsNullOrEmpty(articleName))
						{
							usage.UIName = "Artikel „" + articleName + "“";
						}
						return usage;
					}));
				}

				elementsGridControl.DataSource = list.ToArray();

				// work around para updating problem
				PerformUpdateUI(null);
			}
		}

		private void DeleteUsedElementForm_FormClosing(object sender, FormClosingEventArgs e)
		{ }

		private void elementsGridView_DoubleClick(object sender, EventArgs e)
		{
			// Refreshes the button state first, so the check below sees the current selection.
			PerformUpdateUI(null);

			if ((_articleDeleteInformation?.AllowGoto ?? true) && buttonGoto.Enabled)
			{
				buttonGoto.PerformClick();
			}
		}

		private void buttonGoto_Click(object sender, EventArgs e)
		{
			// Only the first selected row is read; the enabled rule in DoUpdateUI already limits
			// goto to a single selected data row.
			if (elementsGridView.SelectedRowsCount > 0
				&& elementsGridView.IsDataRow(elementsGridView.GetSelectedRows()[0]))
			{
				var wrapper = (UsedElementUsageWrapper)elementsGridView.GetRow(elementsGridView.GetSelectedRows()[0]);
				ArticleID = wrapper.ArticleID;
				_pageID = wrapper.PageID;
				// Retry tells the caller to navigate to ArticleID and PageID instead of deleting.
				DialogResult = DialogResult.Retry;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Confirms the deletion despite the listed references.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void elementsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void elementsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// Übergebe Informationen hinsichtlich der zu ignorierenden Referer für das Nicht-Löschen
		/// einer Referenz.
		/// </summary>
		/// <param name="ignoreInformation">Information bezüglich der zu ignorierenden Referer</param>
		public void SetIgnoreReferers(DeleteIgnoreInformation ignoreInformation)
		{
			// Filters are applied in GetReferences, so this must come before SetElement.
			_ignoreInformation = ignoreInformation;
		}

		public void Initialize(ArticleDeleteInformation articleDeleteInformation)
		{
			_articleDeleteInformation = articleDeleteInformation;
			// The hidden button stays hidden. DoUpdateUI also checks AllowGoto, so it never
			// enables the button again.
			if (!(articleDeleteInformation?.AllowGoto ?? true))
			{
				buttonGoto.Visible = false;
				buttonGoto.Enabled = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, with the label and the reference grid in the content area and Goto,
		/// OK and Cancel in the footer. Enter triggers OK, Escape triggers Cancel, and the single
		/// grid column shows each row's UIName.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.buttonGoto = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.elementsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
			this.elementsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
			this.uiNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
			this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			this.myFormMainContentTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.elementsGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elementsGridView)).BeginInit();
			this.formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).BeginInit();
			this.myFormMainContentTablePanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoLabel
			// 
			this.infoLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.infoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.infoLabel.Appearance.Options.UseFont = true;
			this.infoLabel.Appearance.Options.UseForeColor = true;
			this.infoLabel.Appearance.Options.UseTextOptions = true;
			this.infoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.infoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.myFormMainContentTablePanel2.SetColumn(this.infoLabel, 0);
			this.infoLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoLabel.IsGrayed = false;
			this.infoLabel.Location = new System.Drawing.Point(16, 16);
			this.infoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
			this.infoLabel.Name = "infoLabel";
			this.myFormMainContentTablePanel2.SetRow(this.infoLabel, 0);
			this.infoLabel.Size = new System.Drawing.Size(344, 17);
			this.infoLabel.TabIndex = 0;
			this.infoLabel.Text = "<INFO>";
			// 
			// buttonGoto
			// 
			this.buttonGoto.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonGoto.Appearance.Options.UseFont = true;
			this.buttonGoto.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonGoto, 1);
			this.buttonGoto.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.buttonGoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonGoto.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonGoto.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonGoto.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonGoto.Location = new System.Drawing.Point(14, 0);
			this.buttonGoto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonGoto.Name = "buttonGoto";
			this.tablePanel1.SetRow(this.buttonGoto, 0);
			this.buttonGoto.Size = new System.Drawing.Size(93, 26);
			this.buttonGoto.TabIndex = 2;
			this.buttonGoto.Text = "&GEHE ZU";
			this.buttonGoto.WantDrawFocusRectangle = true;
			this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 3);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.Location = new System.Drawing.Point(253, 0);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new System.Drawing.Size(93, 26);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 2);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.Location = new System.Drawing.Point(112, 0);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new System.Drawing.Size(136, 26);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "DENNOCH &LÖSCHEN";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// elementsGridControl
			// 
			this.myFormMainContentTablePanel2.SetColumn(this.elementsGridControl, 0);
			this.elementsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridControl.Location = new System.Drawing.Point(16, 47);
			this.elementsGridControl.MainView = this.elementsGridView;
			this.elementsGridControl.Margin = new System.Windows.Forms.Padding(0);
			this.elementsGridControl.Name = "elementsGridControl";
			this.myFormMainContentTablePanel2.SetRow(this.elementsGridControl, 1);
			this.elementsGridControl.Size = new System.Drawing.Size(344, 212);
			this.elementsGridControl.TabIndex = 1;
			this.elementsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.elementsGridView});
			// 
			// elementsGridView
			// 
			this.elementsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.elementsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.uiNameGridColumn});
			this.elementsGridView.EmptyText = "Keine Elemente";
			this.elementsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.elementsGridView.GridControl = this.elementsGridControl;
			this.elementsGridView.Name = "elementsGridView";
			this.elementsGridView.OptionsBehavior.Editable = false;
			this.elementsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.elementsGridView.OptionsCustomization.AllowFilter = false;
			this.elementsGridView.OptionsCustomization.AllowGroup = false;
			this.elementsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.elementsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.elementsGridView.OptionsSelection.UseIndicatorForSelection = false;
			this.elementsGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.elementsGridView.OptionsView.EnableAppearanceOddRow = true;
			this.elementsGridView.OptionsView.RowAutoHeight = true;
			this.elementsGridView.OptionsView.ShowColumnHeaders = false;
			this.elementsGridView.OptionsView.ShowGroupPanel = false;
			this.elementsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.elementsGridView.OptionsView.ShowIndicator = false;
			this.elementsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.elementsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.elementsGridView_SelectionChanged);
			this.elementsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.elementsGridView_FocusedRowChanged);
			this.elementsGridView.DoubleClick += new System.EventHandler(this.elementsGridView_DoubleClick);
			// 
			// uiNameGridColumn
			// 
			this.uiNameGridColumn.Caption = "Seite";
			this.uiNameGridColumn.FieldName = "UIName";
			this.uiNameGridColumn.Name = "uiNameGridColumn";
			this.uiNameGridColumn.Visible = true;
			this.uiNameGridColumn.VisibleIndex = 0;
			this.uiNameGridColumn.Width = 150;
			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.formBottomPanel1.Location = new System.Drawing.Point(0, 276);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new System.Drawing.Size(376, 44);
			this.formBottomPanel1.TabIndex = 18;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 141F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonGoto);
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new System.Drawing.Size(346, 26);
			this.tablePanel1.TabIndex = 0;
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
			this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new System.Drawing.Size(376, 1);
			this.formTopHorizontalLine.TabIndex = 19;
			// 
			// myFormMainContentTablePanel2
			// 
			this.myFormMainContentTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel2.Controls.Add(this.elementsGridControl);
			this.myFormMainContentTablePanel2.Controls.Add(this.infoLabel);
			this.myFormMainContentTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myFormMainContentTablePanel2.Location = new System.Drawing.Point(0, 1);
			this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
			this.myFormMainContentTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel2.Size = new System.Drawing.Size(376, 275);
			this.myFormMainContentTablePanel2.TabIndex = 0;
			// 
			// DeleteUsedElementForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(376, 320);
			this.Controls.Add(this.myFormMainContentTablePanel2);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.formTopHorizontalLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(378, 348);
			this.Name = "DeleteUsedElementForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Löschen bestätigen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeleteUsedElementForm_FormClosing);
			this.Load += new System.EventHandler(this.DeleteUsedElementForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.elementsGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elementsGridView)).EndInit();
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).EndInit();
			this.myFormMainContentTablePanel2.ResumeLayout(false);
			this.myFormMainContentTablePanel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
