/*
 * A skinned hyperlink switches between a collapsed look ("show" text and image) and an expanded
 * look ("hide" text and image) each time it is clicked or Toggle is called. A click goes through
 * the OpenLink handler into the IsCollapsed setter. That setter rebuilds the text and glyph, then
 * raises ExpandCollapseChanged unless EventsPaused is set. The font and colors come from the
 * current skin, and the color overrides ignore assigned values, so the skin colors win.
 * OnCreateControl applies the collapsed look, which matches the field's initial value.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.Utils;
	using DevExpress.XtraEditors.Controls;

	using Zeta.VoyagerLibrary.Core.Tools.Imaging;

	using NorvoFen.ExtendedControls.Core.General;
	using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
	using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
	using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

	/// <summary>
	/// This hyperlink shows and hides the list of old layout revisions.
	/// </summary>
	public class LayoutShowHideOldLayoutsHyperLink : MyColoredHyperLinkEdit, IEventPausable
	{
		#region Fields (Private)

		/// <summary>
		/// Reentrancy guard that is set while ExpandCollapseChanged runs. If a handler assigns
		/// IsCollapsed again, the look still updates but the event is not raised a second time.
		/// </summary>
		private bool _isInsideIsCollapsed;

		/// <summary>
		/// Starts true, matching the collapsed look that OnCreateControl applies.
		/// </summary>
		private bool _isCollapsed = true;

		#endregion Fields (Private)

		#region Constructors (Public)

		public LayoutShowHideOldLayoutsHyperLink()
		{
			// The skin colors are read only at run time; in design mode the skin manager is not
			// consulted here.
			if (DesignModeHelper.IsDesignMode == false)
			{
				BackColor = this.MyBackColor;
				ForeColor = MyForeColor;
			}

			Properties.AllowGlyphSkinning = DefaultBoolean.True;
			// Clicking the link toggles the state instead of following a link target.
			base.OpenLink += this.layoutExpandCollapseHyperLink_OpenLink;
		}

		#endregion Constructors (Public)

		#region Events (Public)

		public event EventHandler ExpandCollapseChanged;

		#endregion Events (Public)

		#region Properties (Public)

		/// <summary>
		/// When true, IsCollapsed still changes the text and image but suppresses
		/// ExpandCollapseChanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EventsPaused { get; set; }

		[Browsable(false)]

		[EditorBrowsable(EditorBrowsableState.Never)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

		public bool IsCollapsed
		{
			get
			{
				return this._isCollapsed;
			}

			set
			{
				// No equality check: every assignment, even of the current value, reconfigures the
				// look and raises the event.
				this._isCollapsed = value;

				if (value)
				{
					this.configureForBeingCollapsed();
				}
				else
				{
					this.configureForBeingExpanded();
				}

				if (this._isInsideIsCollapsed == false)
				{
					this._isInsideIsCollapsed = true;
					try
					{
						// Copying the delegate to a local means the null check and the call see
						// the same handler list.
						var handler = this.ExpandCollapseChanged;
						if (handler != null && EventsPaused == false)
						{
							handler(this, EventArgs.Empty);
						}
					}
					finally
					{
						this._isInsideIsCollapsed = false;
					}
				}
			}
		}

		#endregion Properties (Public)

		#region Properties (Protected)

		protected override Font MyFont => ProducerSkinManager.Instance.CurrentSkin
			.LayoutDesignerAppearanceInfos.ShowMoreLessFont;

		#endregion Properties (Protected)

		#region Properties (Private)

		private Color MyForeColor => ProducerSkinManager.Instance.CurrentSkin
			.LayoutDesignerAppearanceInfos.ShowMoreLessTextColorNormal;

		private Color MyBackColor => ProducerSkinManager.Instance.CurrentSkin
			.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;

		#endregion Properties (Private)

		#region Methods (Public)

		/// <summary>
		/// Toggles <see cref="IsCollapsed"/>.
		/// </summary>
		public void Toggle()
		{
			this.IsCollapsed = !this.IsCollapsed;
		}

		#endregion Methods (Public)

		#region Methods (Protected)

		/// <summary>
		/// Adds 20 DPI-scaled pixels to the base extra width; for example, at a scale factor of 2
		/// this adds 40.
		/// </summary>
		protected override int GetAddToWidth(int currentWidth)
		{
			return base.GetAddToWidth(currentWidth) + HighDpiFormCalculationHelper
				.CalculateDpiAwareSize(this, 20);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The appearance's ForeColor is only applied while its UseForeColor option is on.
			Properties.Appearance.ForeColor = MyForeColor;
			Properties.Appearance.Options.UseForeColor = true;

			this.configureForBeingCollapsed();
		}

		#endregion Methods (Protected)

		#region Methods (Private)

		/// <summary>
		/// Collapsed state shows the "show old layouts" text and the skin's show SVG at the left
		/// edge.
		/// </summary>
		private void configureForBeingCollapsed()
		{
			Properties.AllowGlyphSkinning = DefaultBoolean.True;
			Text = NorvoFen.ExtendedControls.Core.Properties.Resources.ShowOldLayouts;
			Properties.Image = this.getCollapseImage();
			Properties.ImageAlignment = HorzAlignment.Near;
		}

		/// <summary>
		/// Expanded state shows the "hide old layouts" text and the skin's hide SVG at the left
		/// edge.
		/// </summary>
		private void configureForBeingExpanded()
		{
			Properties.AllowGlyphSkinning = DefaultBoolean.True;
			Text = NorvoFen.ExtendedControls.Core.Properties.Resources.HideOldLayouts;
			Properties.Image = this.getExpandImage();
			Properties.ImageAlignment = HorzAlignment.Near;
		}

		/// <summary>
		/// Renders the skin's hide SVG, tinted with ShowMoreLessImageColorNormal and scaled by this
		/// control's DPI factor. It goes through the skin manager's GetCachedSvgImage under a fixed
		/// key with InternalCacheUsage.Bypass.
		/// </summary>
		private Image getExpandImage()
		{
			return ProducerSkinManager.Instance.GetCachedSvgImage("LayoutShowHideOldLayoutsHyperLink.ExpandImage", () =>
			{
				return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources
					.LayoutDesignerResourcesHolder.OldLayoutsHideSvgImage,
					new SvgHelperRenderInformation
					{
						Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos
							.ShowMoreLessImageColorNormal,
						ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this)
					});
			}, InternalCacheUsage.Bypass);
		}

		/// <summary>
		/// Same as getExpandImage but renders the show SVG, which is used for the collapsed state.
		/// </summary>
		private Image getCollapseImage()
		{
			return ProducerSkinManager.Instance.GetCachedSvgImage("LayoutShowHideOldLayoutsHyperLink.CollapseImage", () =>
			{
				return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources
					.LayoutDesignerResourcesHolder.OldLayoutsShowSvgImage,
					new SvgHelperRenderInformation
					{
						Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos
							.ShowMoreLessImageColorNormal,
						ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this)
					});
			}, InternalCacheUsage.Bypass);
		}

		private void layoutExpandCollapseHyperLink_OpenLink(object sender, OpenLinkEventArgs e)
		{
			this.IsCollapsed = !IsCollapsed;
			// Marking the event handled stops the base editor from treating the text as a link to
			// open.
			e.Handled = true;
		}

		#region Hider Methods

		/// <summary>
		/// Hidden from the designer and not serialized, because the collapse and expand setters
		/// overwrite it.
		/// </summary>
		[Browsable(false)]

		[EditorBrowsable(EditorBrowsableState.Never)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				base.Text = value;
			}
		}

		[Browsable(false)]

		[EditorBrowsable(EditorBrowsableState.Never)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object EditValue
		{
			get
			{
				return base.EditValue;
			}

			set
			{
				base.EditValue = value;
			}
		}

		[Browsable(false)]

		[EditorBrowsable(EditorBrowsableState.Never)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			// The getter always reports the skin's variants-area background color.
			get
			{
				return this.MyBackColor;
			}

			// The assigned value is discarded and the skin color is applied instead.
			set
			{
				base.BackColor = this.MyBackColor;
			}
		}

		[Browsable(false)]

		[EditorBrowsable(EditorBrowsableState.Never)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get
			{
				// Like BackColor, the getter always reports the skin's normal text color and the
				// setter ignores its value.
				return MyForeColor;
			}

			set
			{
				base.ForeColor = MyForeColor;
			}
		}

		#endregion Hider Methods

		#endregion Methods (Private)
	}
}
