/*
 * Hosts an ArticleSurfaceEditorUserControl that edits a web page's style-defined values, and
 * serves as its owner, owning form and live value storage. Initialize stores the page and its
 * article style, connects the editor once, and then fills lists and copies values into the
 * controls; Load repeats this outside design mode. Each control change is sent as a live change in
 * a Page context keyed by the page ID. If the hosting form closes without OK, those live changes
 * are reset. FillControlsToItem writes the values back and, when FontsChanged is set, rechecks the
 * project's web-font usage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.EditValues
{
	public class PageValuesEditControl : DevExpressXtraUserControlBase, ISimpleLiveNameValueStorage, IDynamicDialogPartOwner, IDynamicDialogPartOwnerForm
	{
		private WebPage _page;
		private IArticleStyleLike _style;
		private IContainer components;
		private ArticleSurfaceEditorUserControl tempControl;

		public PageValuesEditControl()
		{
			InitializeComponent();
			// The transparent background is applied only at runtime, so the designer keeps the
			// appearance set in InitializeComponent.
			if (!DesignModeHelper.IsDesignMode)
			{
				tempControl.BackColor = Color.Transparent;
			}
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();
			tempControl.ExchangeControlsData (DataExchangeDirection.ToControlFromItem, false, true, this, null);
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();
			tempControl.ExchangeControlsData (DataExchangeDirection.FromControlToItem, false, true, this, null);
			// FontsChanged is an auto-property that is reachable only through the
			// IDynamicDialogPartOwnerForm interface, which is why the cast is needed here.
			if (((IDynamicDialogPartOwnerForm)this).FontsChanged)
			{
				// This step needs Initialize to have run first, because _page supplies the
				// project.
				var x = new FontsUsageController (_page.WebProject);
				x.CheckNotifyPossibleWebFontsChanged (false, true);
			}
		}

		public void Initialize (WebPage page)
		{
			_page = page;
			// The style comes from the page through its IDynamicDialogPartProvider implementation,
			// so page must implement that interface or the cast throws.
			_style = ((IDynamicDialogPartProvider)page).ArticleStyle;
            // The HasEverConnected guard keeps repeated Initialize calls from connecting the
            // editor to a page a second time.
            if (!tempControl.HasEverConnected)
			{
				tempControl.Connect (this, _page, null);
			}
			tempControl.MinHeightOfHostControlSet += (a, b) =>
			{};
			InitiallyFillLists();
			FillItemToControls();
		}

		DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
		{
			get
			{
				return new DynamicDialogPartConfigurationInformation();
			}
		}

		void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
		{}

		private void PageValuesEditControl_Load (object sender, EventArgs e)
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				InitiallyFillLists();
				FillItemToControls();
				PerformUpdateUI (null);
				var form = FindForm();
				if (form != null)
				{
					// The handler captures form and _page. Closing with Cancel or any other result
					// than OK undoes the live changes made for this page, while OK leaves them in
					// place.
					form.FormClosing += (a, b) =>
					{
						if (form.DialogResult != DialogResult.OK)
						{
							var x = new ControlValueLiveChangingController();
							x.HandleWantReset (new LiveChangingContext { ContextID = _page.ID, ContextType = LiveChangingContextType.Page });
						}
					};
				}
			}
		}

		bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl
		{
			get { return true; }
		}

		IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm
		{
			get { return this; }
		}

		Control IDynamicDialogPartOwner.OwningControl
		{
			get { return this; }
		}

		[Browsable (false)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		MyDropDownButton IDynamicDialogPartOwner.DropDownButton
		{
			get { return null; }
		}

		int IDynamicDialogPartOwner.WidestLabelWidth
		{
			get { return 0; }
			set {}
		}

		void IDynamicDialogPartOwner.NotifyControlValueChanged (WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
		{
			// A new controller is created for each change. The context uses the same ID and type
			// as the reset in the FormClosing handler, so that reset undoes these changes.
			var x = new ControlValueLiveChangingController();
			x.HandleControlValueChanged (new LiveChangingContext
				{
				ContextID = _page.ID,
				ContextType = LiveChangingContextType.Page,
			},
			fieldDefinition, newControlValue, null);
		}

		bool IDynamicDialogPartOwner.WantSetFocus
		{
			get { return false; }
		}

		WebProject IDynamicDialogPartOwner.WebProject
		{
			get { return _page.WebProject; }
		}

		WebPage IDynamicDialogPartOwner.Page
		{
			get { return _page; }
		}

		WebArticle IDynamicDialogPartOwner.ArticleToEdit
		{
			get { return null; }
		}

		bool IDynamicDialogPartOwner.NoLabels
		{
			get { return false; }
		}

		int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd
		{
			get { return 0; }
		}

		ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage
		{
			get { return this; }
		}

		Control IDynamicDialogPartOwnerForm.OwnerControl
		{
			get { return null; }
		}

		bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight
		{
			get { return true; }
		}

		string IDynamicDialogPartOwnerForm.HeadlineText
		{
			get { return string.Empty; }
		}

		ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent
		{
			get { return null; }
		}

		ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children
		{
			get { return null; }
		}

		bool IDynamicDialogPartOwnerForm.FontsChanged{ get; set; }

		string ISimpleLiveNameValueStorage.GetValueForKey (string key, string fallBack)
		{
			string value;
			// The value is read straight from the editor's current control state for the key, not
			// from the saved page data.
			tempControl.ReadControlData (key, out value, false, false, new AdditionalExchangeOptions());
			return value;
		}

		/// <summary>
		/// Designer components are released only on explicit disposal, and the base class then
		/// disposes the child controls, including tempControl.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// This is designer-generated layout: the editor fills the whole control, and the Load
		/// handler is attached here, so the Load-time fill runs once the control is first shown.
		/// </summary>
		private void InitializeComponent()
		{
			tempControl = new ArticleSurfaceEditorUserControl();
			SuspendLayout();
			// 
			// tempControl
			// 
			tempControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
			tempControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			tempControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			tempControl.Appearance.Options.UseBackColor = true;
			tempControl.Appearance.Options.UseFont = true;
			tempControl.Appearance.Options.UseForeColor = true;
			tempControl.Dock = DockStyle.Fill;
			tempControl.Location = new Point(0, 0);
			tempControl.Margin = new Padding(0);
			tempControl.Name = "tempControl";
			tempControl.Size = new Size(363, 290);
			tempControl.TabIndex = 1;
			// 
			// PageValuesEditControl
			// 
			Appearance.BackColor = Color.Transparent;
			Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tempControl);
			Name = "PageValuesEditControl";
			Size = new Size(363, 290);
			Load += PageValuesEditControl_Load;
			ResumeLayout(false);
		}
	}
}
