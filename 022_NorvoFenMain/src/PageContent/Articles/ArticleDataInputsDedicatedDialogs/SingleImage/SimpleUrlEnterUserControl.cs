using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.Helper.ImageLinkAdjustment;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage
{
	[Designer(typeof(MySingleLineInputCustomerDesigner))]
	public class SimpleUrlEnterUserControl : DevExpressXtraUserControlBase, IParentPopupButtonAdditionalDialogNotifer, IGetSetValue, IModifyAware
	{
		public SimpleUrlEnterUserControl()
		{
			_information = new UrlEnterInformation();
			_result = new UrlEnterResult();

			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				// At runtime the box takes the skin's disabled-textbox background, a hand cursor
				// and no caret. Each mouse handler below resets SelectionLength to 0, so no text
				// selection stays visible.
				BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DisabledTextEditBackgroundColor;
				urlTextBox.Cursor = Cursors.Hand;
				urlTextBox.DoHideCaret();

				urlTextBox.Click += (a, b) => urlTextBox.SelectionLength = 0;
				urlTextBox.MouseClick += (a, b) => urlTextBox.SelectionLength = 0;
				urlTextBox.DoubleClick += (a, b) => urlTextBox.SelectionLength = 0;
				urlTextBox.MouseLeave += (a, b) => urlTextBox.SelectionLength = 0;
				urlTextBox.MouseUp += (a, b) => urlTextBox.SelectionLength = 0;
				urlTextBox.MouseMove += (a, b) => urlTextBox.SelectionLength = 0;

				Height = calcHeight();
			}
		}


		/// <summary>
		/// The result URL last pushed into the text box; checkSetText compares against it to decide
		/// whether to rewrite the text.
		/// </summary>
		private string _lastEditUrl;
		private UrlEnterInformation _information;
		private UrlEnterResult _result;
		/// <summary>
		/// True only while checkSetText writes the text, so urlTextBox_TextChanged leaves
		/// _result.Url untouched for that write.
		/// </summary>
		private bool _noChangeHandle;

		protected override Padding DefaultMargin
		{
			get { return MyTextEdit.DefMargin; }
		}

		public string NullValuePrompt
		{
			get { return urlTextBox.Properties.NullValuePrompt; }
			set { urlTextBox.Properties.NullValuePrompt = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get { return new Size(4096, calcHeight()); }
			set { base.MaximumSize = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get { return new Size(base.MinimumSize.Width, calcHeight()); }
			// Any requested height is replaced by calcHeight; only the width is kept.
			set
			{
				var s = value;
				s.Height = calcHeight();
				base.MinimumSize = s;
			}
		}

		private int calcHeight()
		{
			// The height comes from the skin's single-line text box pixel height, converted to a
			// DPI-aware size for this control.
			var htJsonHeight = ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel;
			return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, htJsonHeight);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object ControlValue
		{
			get { return _result.Url; }
			// Writes the string to both result and information, then refreshes the UI, which
			// rewrites the shown text. The clear button uses this with null.
			set
			{
				_result.Url = ConvertHelper.ToString(value);
				_information.Url = ConvertHelper.ToString(value);
				PerformUpdateUI();
			}
		}

		/// <summary>
		/// Set on every text change, including the programmatic writes made by checkSetText.
		/// </summary>
		public bool IsModified { get; set; }

		public void Initialize(UrlEnterInformation information)
		{
			// The passed object is kept by reference, so later dialog results and ControlValue
			// writes change the caller's instance.
			_information = information;
			_result.Url = _information.Url;
			_result.NoFollow = _information.NoFollow;
			_result.Target = _information.Target;

			_result.Url = ImageLinkHtmlEditingAdjuster.AdjustImageLinks(_result.Url, ImageLinkAdjustmentStartStopMode.Stop);

			if (string.IsNullOrEmpty(_information.Target))
			{
				_result.NewWindow = false;
			}
			else
			{
				// Example: " _BLANK " becomes "_blank", which gives NewWindow true; "_self" gives
				// false; a null or empty target also gives false.
				var t = _information.Target.Trim().ToLowerInvariant();
				_result.NewWindow = t == "_blank" || t == "_new";
			}

			checkSetText();
			PerformUpdateUI();
		}

		/// <summary>
		/// When ClosedWithNoUrl is set, URL and target become null and NoFollow false. Otherwise
		/// target is "_blank" or an empty string, so any other incoming target is dropped. The live
		/// _result instance is returned, not a copy.
		/// </summary>
		public UrlEnterResult GetResult()
		{
			_result.Url = _result.ClosedWithNoUrl ? null : _result.Url;
			_result.Target = _result.ClosedWithNoUrl ? null : (_result.NewWindow ? "_blank" : string.Empty);

			var result = _result;

			result.NoFollow = (result != null && (!result.ClosedWithNoUrl && result.NoFollow));

			return result;
		}

		public void SetNullValuePrompt(string nullValuePrompt)
		{
			if (!string.IsNullOrWhiteSpace(nullValuePrompt))
			{
				urlTextBox.Properties.NullValuePrompt = nullValuePrompt.Trim();
			}
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				checkSetText();

				// Buttons[0] is the clear button. It is shown only when the information allows it
				// and the box text is not blank.
				urlTextBox.Properties.Buttons[0].Visible = (_information.HasNoLinkButton && !String.IsNullOrWhiteSpace(urlTextBox.Text));
			}
		}

		private void checkSetText()
		{
			var hasChanged = (_lastEditUrl != _result.Url);

			// Because && binds tighter, the text comparison runs either when nothing changed and
			// no URL was recorded, or whenever the result URL is empty. Example: with a null
			// result URL and text "abc", "abc" != null, so the text is rewritten to empty.
			if (!hasChanged && string.IsNullOrEmpty(_lastEditUrl) || string.IsNullOrEmpty(_result.Url))
			{
				hasChanged = (tryConvertToInternalUrl(urlTextBox.Text) != _result.Url);
			}

			if (hasChanged)
			{
				_lastEditUrl = _result.Url;

				var newImageName = urlTextBox.Text;

				var beautyUrl = tryConvertToBeautyUrl(_result.Url);
				// The text is written only when the readable form differs from what is shown; a
				// null URL becomes an empty string.
				if (newImageName != beautyUrl)
				{
					_noChangeHandle = true;
					// The try/finally clears _noChangeHandle even if setting Text throws.
					try
					{
						urlTextBox.Text = beautyUrl ?? string.Empty;
					}
					finally
					{
						_noChangeHandle = false;
					}
				}
			}
		}

		private static string tryConvertToBeautyUrl(string internalUrl)
		{
			if (string.IsNullOrEmpty(internalUrl)) return internalUrl;

			if (internalUrl.IndexOf("oid://", StringComparison.Ordinal) == 0)
			{
				return WebHelper.GetUserReadableObjectName(internalUrl, MainHost.Instance.Project);
			}

			return internalUrl;
		}

		private static string tryConvertToInternalUrl(string beautyUrl)
		{
			// Returns the shown text unchanged, so checkSetText compares the displayed text
			// directly with the result URL.
			return beautyUrl;
		}

		private bool _urlManuallyChanged;

		public event EventHandler ValueChanged;

		private void SimpleUrlEnterUserControl_Load(object sender, EventArgs e)
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				PerformUpdateUI();
			}
		}

		private bool _ignoreNextClick;

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			// The glyph handler opens the dialog itself and then sets _ignoreNextClick, so the
			// next Click on the box is swallowed once. The flag is cleared at the end of every
			// call.
			if (!_ignoreNextClick)
			{
				var bs = BeforeShowAdditionalDialog;
				(bs)?.Invoke(this, EventArgs.Empty);
				using (var form = new SelectInsertUrlHyperLinkForm())
				{
					// The dialog works on a copy with its own no-link button turned off. On OK the
					// new result replaces _result and is copied back into _information.
					form.Initialize(new UrlEnterInformation(_information) { HasNoLinkButton = false });
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						_result = form.GetResult();
						_information.Url = _result.Url;
						_information.NoFollow = _result.NoFollow;
						_information.Target = _result.Target;
						PerformUpdateUI();
					}

					// Raised whether the dialog ended with OK or not.
					var evSettings = AfterShowAdditionalDialog;
					(evSettings)?.Invoke(this, EventArgs.Empty);
				}
			}

			_ignoreNextClick = false;
		}


		/// <summary>
		/// Wired to EditValueChanged. The result URL is overwritten only for changes not made by
		/// checkSetText; ValueChanged is raised in both cases.
		/// </summary>
		private void urlTextBox_TextChanged(object sender, EventArgs e)
		{
			IsModified = true;

			if (!_noChangeHandle)
			{
				var iu = urlTextBox.Text;

				_urlManuallyChanged = true;

				_result.Url = iu;
			}

			OnValueChanged(EventArgs.Empty);
		}

		private void OnValueChanged(EventArgs args)
		{
			ValueChanged?.Invoke(this, args);
		}

		private void urlTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Glyph opens the selection dialog; the Right (clear) button sets ControlValue to
			// null, which empties both the result and the information URL.
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
			{
				buttonSelect_Click(null, EventArgs.Empty);
				_ignoreNextClick = true;
			}
			else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right)
			{
				ControlValue = null;
			}

			PerformUpdateUI();
		}

		private void urlTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			urlTextBox_Properties_ButtonClick(sender, e);
		}

		private void urlTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			urlTextBox_Properties_ButtonClick(sender, e);
		}

		#region IParentPopupButtonAdditionalDialogNotifer

		public event System.EventHandler BeforeShowAdditionalDialog;
		public event System.EventHandler AfterShowAdditionalDialog;

		private void selectColorControl_BeforeColorSelectDialog(object sender, EventArgs e)
		{
			var bs = BeforeShowAdditionalDialog;
			bs?.Invoke(this, EventArgs.Empty);
		}

		private void selectColorControl_AfterColorSelectDialog(object sender, EventArgs e)
		{
			var evSettings = AfterShowAdditionalDialog;
			evSettings?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		private void urlTextBox_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			urlTextBox_Properties_ButtonClick(sender, e);
		}

		private System.ComponentModel.IContainer components;
		private MyButtonEdit urlTextBox;
		private MyNormalTablePanel myNormalTablePanel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a docked, read-only button edit inside a one-column table panel. The clear
		/// (Right) button is added first and the glyph select button second, which is the order
		/// DoUpdateUI relies on when it uses Buttons[0].
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleUrlEnterUserControl));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			this.urlTextBox = new MyButtonEdit();
			this.myNormalTablePanel1 = new MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.urlTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.urlTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// urlTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.urlTextBox, 0);
			this.urlTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.urlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.urlTextBox.Location = new System.Drawing.Point(0, 0);
			this.urlTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.urlTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.urlTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.urlTextBox.Properties.Appearance.Options.UseFont = true;
			this.urlTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.urlTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.urlTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.urlTextBox.Properties.AutoHeight = false;
			serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject1.Options.UseForeColor = true;
			serializableAppearanceObject1.Options.UseTextOptions = true;
			serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject2.Options.UseForeColor = true;
			serializableAppearanceObject2.Options.UseTextOptions = true;
			serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject3.Options.UseForeColor = true;
			serializableAppearanceObject3.Options.UseTextOptions = true;
			serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject4.Options.UseForeColor = true;
			serializableAppearanceObject4.Options.UseTextOptions = true;
			editorButtonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions2.SvgImage")));
			serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject5.Options.UseForeColor = true;
			serializableAppearanceObject5.Options.UseTextOptions = true;
			serializableAppearanceObject6.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject6.Options.UseForeColor = true;
			serializableAppearanceObject6.Options.UseTextOptions = true;
			serializableAppearanceObject7.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject7.Options.UseForeColor = true;
			serializableAppearanceObject7.Options.UseTextOptions = true;
			serializableAppearanceObject8.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject8.Options.UseForeColor = true;
			serializableAppearanceObject8.Options.UseTextOptions = true;
			this.urlTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "URL löschen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Auswählen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.urlTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.urlTextBox.Properties.NullValuePrompt = "Klick zum URL auswählen";
			this.urlTextBox.Properties.ReadOnly = true;
			this.urlTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
			this.urlTextBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.urlTextBox_Properties_ButtonClick);
			this.urlTextBox.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.urlTextBox_Properties_ButtonPressed);
			this.myNormalTablePanel1.SetRow(this.urlTextBox, 0);
			this.urlTextBox.Size = new System.Drawing.Size(188, 30);
			this.urlTextBox.TabIndex = 0;
			this.urlTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.urlTextBox_ButtonClick);
			this.urlTextBox.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.urlTextBox_ButtonPressed);
			this.urlTextBox.EditValueChanged += new System.EventHandler(this.urlTextBox_TextChanged);
			this.urlTextBox.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.urlTextBox);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(188, 30);
			this.myNormalTablePanel1.TabIndex = 12;
			// 
			// SimpleUrlEnterUserControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MaximumSize = new System.Drawing.Size(4096, 30);
			this.MinimumSize = new System.Drawing.Size(100, 30);
			this.Name = "SimpleUrlEnterUserControl";
			this.Size = new System.Drawing.Size(188, 30);
			this.Load += new System.EventHandler(this.SimpleUrlEnterUserControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.urlTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.urlTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
