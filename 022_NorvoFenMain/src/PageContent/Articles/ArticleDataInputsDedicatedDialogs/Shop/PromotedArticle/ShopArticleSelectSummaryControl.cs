/*
 * Shows one shop article as a clickable preview picture, with a popup menu to edit it, pick
 * another article or show it in the article management. Each assignment to SelectedArticle,
 * whether direct, through ArticleIdToSelect or from a menu action, runs doUpdateImagePreview. That
 * method disposes the previous images, has ShopArticleSummaryDrawer draw a normal and a hover
 * image at the picture box size, shows the normal one and then triggers a UI update that sets the
 * edit button state. Mouse enter and leave only swap between the two cached images, while resizing
 * and loading redraw them. Design mode returns early on nearly every path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraBars;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop;
using NorvoFen.Main.Shop.CategoriesAndArticles.Select;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBase.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.PromotedArticle
{
	public class ShopArticleSelectSummaryControl : DevExpressXtraUserControlBase
	{
		#region Properties

		/// <summary>
		/// Backing field that the handlers and DoUpdateUI read directly, skipping the DesignMode
		/// check in the getter.
		/// </summary>
		private NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel? _selectedArticle;
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ArticleIdToSelect
		{
			get
			{
				if (DesignMode)
					return default;

				// Returns 0 both when no article is selected and when the selected article has no
				// Id.
				return SelectedArticle?.Id ?? default;
			}
            set
            {
	            if (DesignModeHelper.IsDesignMode)
		            return;
	            
	            // Zero or a negative id clears the selection. Any positive id is looked up through
	            // a new ShopArticleController on the host's shop context, and the SelectedArticle
	            // setter then redraws, so each set costs one lookup and one redraw.
	            this.SelectedArticle = value <= 0
		            ? default
		            : new ShopArticleController(MainHost.Instance.ShopContext).GetArticleById(value);
            }
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel? SelectedArticle
        {
	        get
	        {
		        if (DesignMode)
			        return null;
		        
		        return _selectedArticle;
	        }
	        set
	        {
		        if (DesignModeHelper.IsDesignMode)
			        return;

		        // Assigning the same article again still redraws.
		        // buttonArticleManagement_ItemClick relies on this to refresh the preview.
		        _selectedArticle = value;

		        this.doUpdateImagePreview();
	        }
        }

        #endregion

        #region ctor

#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.
        public ShopArticleSelectSummaryControl()
        {
            this.InitializeComponent();
        }
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.

        #endregion

        #region DoUpdateUI
        
        /// <summary>
        /// Does nothing when the UI update controller rejects the update. Otherwise the edit button
        /// is enabled only while an article is selected.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
	        if (!information.CanDoUpdateUI(this.UuiController))
		        return;

	        base.DoUpdateUI(information);

	        buttonEditArticle.Enabled = _selectedArticle != null;
	        buttonEditArticle.Enabled = _selectedArticle != null;
        }

        #endregion

        #region drawing

        /// <summary>
        /// At runtime only the base painting runs. In the designer the picture box is hidden and a
        /// dashed outline is drawn inside the padding.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			// only used to draw an indication on the designer
			if (!DesignModeHelper.IsDesignMode)
				return;
			
			pictureBox1.Visible = false;
			
			using (var brush = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedVertical, System.Drawing.SystemColors.ControlDark))
			using (var pen = new Pen(brush))
			{
				var clientRectangle = new Rectangle(this.ClientRectangle.Left + this.Padding.Left, this.ClientRectangle.Top + this.Padding.Top, this.ClientRectangle.Width - this.Padding.Horizontal, this.ClientRectangle.Height - this.Padding.Vertical);
				// DrawRectangle draws one pixel past Width and Height, so shrinking by one on each
				// side keeps the right and bottom edges visible.
				clientRectangle.Inflate(-1, -1);
				e.Graphics.DrawRectangle(pen, clientRectangle);
			}
		}

		/// <summary>
		/// The normal and hover images the control currently owns. Each redraw disposes them before
		/// replacing them.
		/// </summary>
		private ShopArticleSummaryDrawer.ImageDrawResult? _imageInfo;

		private void doUpdateImagePreview()
	    {
		    // The old images are disposed before the new ones are drawn, although the picture box
		    // still references the old normal image until the assignment below.
		    this._imageInfo?.NormalImage?.SafeDispose();
		    this._imageInfo?.HoverImage?.SafeDispose();
		    
		    // The images are drawn at the picture box's client size. With nothing selected, no
		    // image is drawn and the box stays empty, so the drawer's placeholder branch is not
		    // reached from here.
		    if (this._selectedArticle != null)
				this._imageInfo = ShopArticleSummaryDrawer.DrawImages(this.pictureBox1.ClientSize, this._selectedArticle);
		    else
			    this._imageInfo = null;
		    
		    this.pictureBox1.Image = this._imageInfo?.NormalImage;
		    
		    // Triggers DoUpdateUI so the edit button is checked against the new selection.
		    this.PerformUpdateUI(null);
	    }

		#endregion

		#region Events

		/// <summary>
		/// The images have a fixed pixel size, so each resize redraws them at the new size.
		/// </summary>
		private void pictureBox1_SizeChanged(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode)
				return;
			
			this.doUpdateImagePreview();
		}
		
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode)
				return;

			// Opens the edit, select and management menu at the current screen cursor position.
			this.imagePopupMenu.ShowPopup(Control.MousePosition);
		}

		private void pictureBox1_MouseEnter(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode)
				return;

			#region Hover

			this.pictureBox1.Image = this._imageInfo?.HoverImage;

			#endregion
		}

		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode)
				return;
			
			#region Normal

			this.pictureBox1.Image = this._imageInfo?.NormalImage;

			#endregion
		}

		#endregion
    
		private void buttonEditArticle_ItemClick(object sender, ItemClickEventArgs e)
		{
			// After a confirmed edit the id is set again, which reloads the article from the shop
			// context and redraws the preview with the edited data.
			var ok = EditShopController.ShowShopArticle(this._selectedArticle, null);
			if (ok)
			{
				ArticleIdToSelect = this._selectedArticle.Id ?? default;
			}
		}
		
		private void buttonSelectArticle_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Picking starts from the current article. On cancel the selection stays as it is;
			// otherwise the chosen id is loaded and set, which redraws.
			var executeInformation = SelectShopArticleHelper.SelectArticle(this.SelectedArticle);
			
			if (executeInformation.Canceled)
				return;

			var c = new ShopArticleController(MainHost.Instance.ShopContext);
			
			var newArticle = c.GetArticleById(executeInformation.ArticleId);
			
			this.SelectedArticle = newArticle;
		}
    
		private void buttonArticleManagement_ItemClick(object sender, ItemClickEventArgs e)
		{
			// After the management dialog closes, the article is assigned to itself so the preview
			// is redrawn.
			EditShopController.ShowShopArticles(this.SelectedArticle);

			this.SelectedArticle = this.SelectedArticle;
		}
		
		private void ShopArticleSelectSummaryControl_Load(object sender, EventArgs e)
		{
			if (DesignModeHelper.IsDesignMode)
				return;

			// Draws the first preview once the picture box has its loaded size.
			this.doUpdateImagePreview();
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Designer Support

#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.
		/// <summary>
		/// Builds the picture box that fills the control, the bar manager holding the three
		/// buttons, and the popup menu. The menu lists edit, then select, which starts a new group,
		/// then management.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.pictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox();
			this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.buttonSelectArticle = new DevExpress.XtraBars.BarButtonItem();
			this.buttonEditArticle = new DevExpress.XtraBars.BarButtonItem();
			this.buttonArticleManagement = new DevExpress.XtraBars.BarButtonItem();
			this.imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(511, 123);
			this.pictureBox1.TabIndex = 48;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.SizeChanged += new System.EventHandler(this.pictureBox1_SizeChanged);
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonSelectArticle,
            this.buttonEditArticle,
            this.buttonArticleManagement});
			this.barManager.MaxItemId = 9;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(511, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 123);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(511, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 123);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(511, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 123);
			// 
			// buttonSelectArticle
			// 
			this.buttonSelectArticle.Caption = "Anderer Artikel";
			this.buttonSelectArticle.Id = 5;
			this.buttonSelectArticle.Name = "buttonSelectArticle";
			this.buttonSelectArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSelectArticle_ItemClick);
			// 
			// buttonEditArticle
			// 
			this.buttonEditArticle.Caption = "Bearbeiten";
			this.buttonEditArticle.Id = 7;
			this.buttonEditArticle.Name = "buttonEditArticle";
			this.buttonEditArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditArticle_ItemClick);
			// 
			// buttonArticleManagement
			// 
			this.buttonArticleManagement.Caption = "In Artikelverwaltung anzeigen";
			this.buttonArticleManagement.Id = 8;
			this.buttonArticleManagement.Name = "buttonArticleManagement";
			this.buttonArticleManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonArticleManagement_ItemClick);
			// 
			// imagePopupMenu
			// 
			this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditArticle),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSelectArticle, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonArticleManagement)});
			this.imagePopupMenu.Manager = this.barManager;
			this.imagePopupMenu.Name = "imagePopupMenu";
			// 
			// ShopArticleSelectSummaryControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ShopArticleSelectSummaryControl";
			this.Size = new System.Drawing.Size(511, 123);
			this.Load += new System.EventHandler(this.ShopArticleSelectSummaryControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.

		private System.ComponentModel.IContainer components;
		private MyPictureBox pictureBox1;
		private MyBarManager barManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem buttonSelectArticle;
		private BarButtonItem buttonEditArticle;
		private BarButtonItem buttonArticleManagement;
		
		#endregion
		private MyPopupMenu imagePopupMenu;
    }
}
