/*
 * Shows the selected background image as a preview inside a drop-down edit box, with the full
 * picker hosted in a popup. The popup's content control holds the model and the modified flag.
 * This control forwards owner, item, get and set calls and IsModified to it, and only mirrors its
 * state on screen. A major change in the content control, a reset, or SetInformation calls
 * refreshGuiFields, which reloads the preview and runs a UI update that shows or hides the Delete
 * (reset) button. Closing the popup raises EditControlValueChanged to listeners.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
	public partial class CssBackgroundImageSelectSimpleUserControl : DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
	{
		/// <summary>
		/// Takes the default margin from MyTextEdit.DefMargin, so this control spaces like those
		/// edits when no margin is set.
		/// </summary>
		protected override Padding DefaultMargin => MyTextEdit.DefMargin;
		public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;
		public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

		private void notifyEditControlLiveValueChanged()
		{
			EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
		}

		private void notifyEditControlValueChanged()
		{
			EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
		}

		private ISimpleEditControlOwner? _owner;

		/// <summary>
		/// The content control receives the same owner, because it does the actual editing.
		/// </summary>
		void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
		{
			_owner = owner;
			((ISimpleEditControl)cssBackgroundImageSelectSimpleUserControlContentControl1).SetOwner(owner);
		}
		private LayoutConfigurationItem? _item;

		void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
		{
			_item = item;
			((ISimpleEditControl)cssBackgroundImageSelectSimpleUserControlContentControl1).SetItem(item);
		}

		/// <summary>
		/// The popup and its content control are built here, after InitializeComponent, because the
		/// designer only creates the edit box and panel.
		/// </summary>
		public CssBackgroundImageSelectSimpleUserControl()
		{
			InitializeComponent();
			popupContainerControl1 = new PopupContainerControl();
			cssBackgroundImageSelectSimpleUserControlContentControl1 = new CssBackgroundImageSelectSimpleUserControlContentControl();
			cssBackgroundImageSelectSimpleUserControlContentControl1.AutoScrollPositionX = 0;
			cssBackgroundImageSelectSimpleUserControlContentControl1.AutoScrollPositionY = 0;
			cssBackgroundImageSelectSimpleUserControlContentControl1.Dock = DockStyle.Fill;
			cssBackgroundImageSelectSimpleUserControlContentControl1.Padding = new Padding(16);
			// The content size matches the popup size (744x355), so the docked content fills the
			// popup exactly.
			cssBackgroundImageSelectSimpleUserControlContentControl1.Size = new Size(744, 355);
			cssBackgroundImageSelectSimpleUserControlContentControl1.TabIndex = 0;
			popupContainerControl1.Controls.Add(cssBackgroundImageSelectSimpleUserControlContentControl1);
			popupContainerControl1.Size = new Size(744, 355);
			popupContainerControl1.TabIndex = 1;
			// Assigning PopupControl makes the edit box's drop-down button open this popup.
			imageTextBox.Properties.PopupControl = popupContainerControl1;
			Controls.Add(popupContainerControl1);
			imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			// The user control takes the edit box's size (97x30 from the designer) so the host
			// lays it out at that size.
			Width = imageTextBox.Width;
			Height = imageTextBox.Height;
			// The event wiring and the runtime layout happen only outside the designer.
			if (!DesignModeHelper.IsDesignMode)
			{
				// The reset button stays hidden until SetAllowReset enables it.
				imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible = false;
				imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				cssBackgroundImageSelectSimpleUserControlContentControl1.EditControlValueChanged += simpleColorEditDropDownContentControl1_EditControlValueChanged;
				// OK closes the popup, which raises Closed and, through it,
				// EditControlValueChanged.
				cssBackgroundImageSelectSimpleUserControlContentControl1.OKClicked += (_, __) => imageTextBox.ClosePopup();
				cssBackgroundImageSelectSimpleUserControlContentControl1.NeedOpenDropDown += (_, __) => imageTextBox.ShowPopup();
			}
		}

		private void simpleColorEditDropDownContentControl1_EditControlValueChanged(object? sender, EventArgs e)
		{
			// The cast assumes the content control raises only this argument type; any other type
			// would throw InvalidCastException.
			var ev = (CssBackgroundImageSelectSimpleEditControlValueChangedEventArgs)e;
			if (ev.SomethingMajorChanged)
			{
				refreshGuiFields();
			}
		}

		/// <summary>
		/// The modified state lives in the content control; this property only forwards it.
		/// </summary>
		bool IModifyAware.IsModified
		{
			get
			{
				return ((IModifyAware)cssBackgroundImageSelectSimpleUserControlContentControl1).IsModified;
			}
			set
			{
				((IModifyAware)cssBackgroundImageSelectSimpleUserControlContentControl1).IsModified = value;
			}
		}

		public void Initialize()
		{

		}

		public void GetInformation(StringObjectDictionary values, string fieldName)
		{
			cssBackgroundImageSelectSimpleUserControlContentControl1.GetInformation(values, fieldName);
		}

		/// <summary>
		/// The preview is refreshed right after loading so the edit box matches the loaded value.
		/// </summary>
		public void SetInformation(StringObjectDictionary elementValues, string name, IArticleStyleLike articleStyle, bool isNew, ISimpleLiveNameValueStorage liveOtherValues, Action<CssBackgroundImageSelectSimpleModel>? valueChanged)
		{
			cssBackgroundImageSelectSimpleUserControlContentControl1.SetInformation(elementValues, name, articleStyle, isNew, liveOtherValues, true, valueChanged);
			refreshGuiFields();
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				// The Delete button shows only when reset is allowed and the model has a non-empty
				// ImageObjectID. For example, with reset allowed and an ImageObjectID of "",
				// newVis is false and the button is hidden.
				var v = _allowReset ? cssBackgroundImageSelectSimpleUserControlContentControl1.GetModel() : null;
				var oldVis = imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible;
				var newVis = _allowReset && !string.IsNullOrEmpty(v?.ImageObjectID);
				if (oldVis != newVis)
				{
					// The button changes inside BeginUpdate/CancelUpdate, which ends the batch
					// without EndUpdate's change notification. Refresh then repaints the edit box.
					imageTextBox.Properties.BeginUpdate();
					imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible = newVis;
					imageTextBox.Properties.CancelUpdate();
					imageTextBox.Refresh();
				}
			}
		}

		private void refreshGuiFields()
		{
			var img = cssBackgroundImageSelectSimpleUserControlContentControl1.SelectedImage;
			// A preview needs both a non-empty image and an existing preview file; otherwise the
			// checkerboard is shown, tiled.
			var hasSelectedImage = !(img.IsNullOrEmpty() || !img.DoesFileExist(ImageFileVersion1.Preview));
			imageTextBox.BackgroundImage = hasSelectedImage ? new ZetaImagingLoaderSaver().LoadImage(new FileInfo(img.GetFilePath(ImageFileVersion1.Preview)), img.WebProject.SettingsImages.LoadImagesWithColorProfile, null) : ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LogoImageDrawingResourcesHolder.Checkerboard;
			imageTextBox.BackColor = Color.Transparent;
			// The text is cleared so that only the background image is visible.
			imageTextBox.Text = string.Empty;
			imageTextBox.BackgroundImageLayout = hasSelectedImage ? ImageLayout.Center : ImageLayout.Tile;
			// This triggers DoUpdateUI, which updates the Delete button for the new model.
			PerformUpdateUI(null);
		}

		private void popupContainerEdit1_Closed(object sender, ClosedEventArgs e)
		{
			// Closing the popup, whether by OK or by clicking away, is when listeners learn of the
			// new value.
			notifyEditControlValueChanged();
		}

		private readonly CssBackgroundImageSelectSimpleUserControlContentControl cssBackgroundImageSelectSimpleUserControlContentControl1;
		private MyPopupContainerEdit imageTextBox;
		private readonly PopupContainerControl popupContainerControl1;
		private CssBackgroundImageSelectSimpleModel? _resetValue;
		private bool _allowReset;

		/// <summary>
		/// The Delete button is shown here at once; the next DoUpdateUI hides it again if the model
		/// has no image.
		/// </summary>
		public void SetAllowReset(CssBackgroundImageSelectSimpleModel resetValue)
		{
			_resetValue = resetValue;
			_allowReset = true;
			imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible = true;
		}

		private void imageTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Delete)
			{
				// Reset restores the stored value, refreshes the preview, notifies listeners and
				// marks the control modified, in that order.
				cssBackgroundImageSelectSimpleUserControlContentControl1.SetModel(_resetValue);
				refreshGuiFields();
				notifyEditControlValueChanged();
				((IModifyAware)this).IsModified = true;
			}
		}
	}
}
