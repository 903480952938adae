/*
 * Supplies a small color holder and two one-pixel separator panels for the asset image dialog, one
 * docked left and one docked right. Both separators build on CustomUniColorPanel and pin its look.
 * The back color is always read from the current skin's separator color. Text is always empty, so
 * the base OnPaint draws nothing. The size limits report a fixed one-pixel width, and tab stop is
 * forced off. Apart from the dock side the two classes are identical, so a change to one normally
 * belongs in the other.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;


namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages
{
	/// <summary>
	/// Plain mutable set of three colors; neither separator in this file reads it.
	/// </summary>
	public sealed class MyAssetManagementImagesAppearanceInfos
	{
		public Color MassiveSelectionRectangleBackgroundColor { get; set; }
		public Color ImageEditorContentHeaderBackgroundColor { get; set; }
		public Color ImageEditorContentHeaderLineColor { get; set; }
	}



	public class OnePixelVerticalSeparatorLeft
	 : Custom.CustomUniColorPanel
	{

		public OnePixelVerticalSeparatorLeft()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// Outside design mode the base setter is called directly; the override below would
				// store the same skin color anyway.
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
			this.Dock = DockStyle.Left;
		}

		/// <summary>
		/// The getter ignores any stored value and the setter discards its argument, so every read
		/// and write yields the current skin's separator color, and a skin change shows on the next
		/// read.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get
			{
				return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
			set
			{
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
		}

		/// <summary>
		/// Always empty, so CustomUniColorPanel.OnPaint skips its text drawing for this separator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
#pragma warning disable CS0108
		public override string Text
#pragma warning restore CS0108
		{
			get
			{
				return string.Empty;
			}
			set
			{
				base.Text = string.Empty;
			}
		}


		/// <summary>
		/// The setter passes the value to the base, but the getter always reports 1 x 10, whatever
		/// was set.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				return new Size(1, 10);
			}
			set
			{
				base.MinimumSize = value;
			}
		}



		/// <summary>
		/// Likewise reports 1 x 16384 regardless of the stored value.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get
			{
				return new Size(1, 16384);
			}
			set
			{
				base.MaximumSize = value;
			}
		}


		/// <summary>
		/// Declared with new rather than override, so this always-false value only applies when the
		/// panel is used through this type; code holding it as a Control reaches the base property.
		/// The setter forces false.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
				base.TabStop = false;
			}
		}

	}

	/// <summary>
	/// Same behavior as the left separator, except that it docks to the right edge.
	/// </summary>
	public class OnePixelVerticalSeparatorRight
		: Custom.CustomUniColorPanel
	{

		public OnePixelVerticalSeparatorRight()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
			this.Dock = DockStyle.Right;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get
			{
				return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
			set
			{
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
#pragma warning disable CS0108
		public override string Text
#pragma warning restore CS0108
		{
			get
			{
				return string.Empty;
			}
			set
			{
				base.Text = string.Empty;
			}
		}


		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				return new Size(1, 10);
			}
			set
			{
				base.MinimumSize = value;
			}
		}



		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get
			{
				return new Size(1, 16384);
			}
			set
			{
				base.MaximumSize = value;
			}
		}


		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
				base.TabStop = false;
			}
		}

	}
}
