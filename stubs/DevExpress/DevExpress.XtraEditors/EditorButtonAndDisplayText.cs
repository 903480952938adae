// Stand-in for members of the DevExpress WinForms editors that 022 (the main program) uses: the
// designer's full EditorButton constructor, the drop-down button's ShowDropDownControl event and its image options, the check style of check
// editors, the CustomDisplayText event, and the picture and image repository items.

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonImageOptions : ImageOptions
    {
    }

    public enum CheckStyles { Standard, Radio, Default = Standard, Inherited = Standard }

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public partial class EditorButton
    {
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind, caption)
        {
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Shortcut = shortcut ?? KeyShortcut.Empty;
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
            if (imageOptions != null)
            {
                ImageOptions.Image = imageOptions.Image;
                ImageOptions.SvgImage = imageOptions.SvgImage;
                ImageOptions.SvgImageSize = imageOptions.SvgImageSize;
                ImageOptions.Location = imageOptions.Location;
            }

            Appearance.Assign(appearance);
            AppearanceHovered.Assign(appearanceHovered);
            AppearancePressed.Assign(appearancePressed);
            AppearanceDisabled.Assign(appearanceDisabled);
        }

        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;
        public SuperToolTip SuperTip { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A list of items with check boxes (the members are on its base, as callers of either type use them).</summary>
    public class CheckedListBoxControl : BaseCheckedListBoxControl
    {
    }

    /// <summary>A drop-down button is about to show its drop-down control.</summary>
    public class ShowDropDownControlEventArgs : EventArgs
    {
        public ShowDropDownControlEventArgs(object dropDownControl) => DropDownControl = dropDownControl;
        public object DropDownControl { get; set; }
    }

    public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem
    {
        /// <summary>Lets the owner change the text an editor shows for a value.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        protected internal string RaiseCustomDisplayText(object value, string displayText)
        {
            if (CustomDisplayText == null) return displayText;
            var e = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }

    public partial class RepositoryItemCheckEdit
    {
        /// <summary>Radio draws the check as a radio button.</summary>
        public CheckStyles CheckStyle
        {
            get => CheckBoxStyle == CheckBoxStyle.Radio ? CheckStyles.Radio : CheckStyles.Standard;
            set => CheckBoxStyle = value == CheckStyles.Radio ? CheckBoxStyle.Radio : CheckBoxStyle.Default;
        }
    }

    /// <summary>Settings of a picture editor (e.g. a grid column's in-place picture).</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName => "PictureEdit";
        public PictureSizeMode SizeMode { get; set; }
    }

    /// <summary>Settings of an image editor (a picture in a drop-down).</summary>
    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ImageEdit";
        public PictureSizeMode SizeMode { get; set; }
    }
}
