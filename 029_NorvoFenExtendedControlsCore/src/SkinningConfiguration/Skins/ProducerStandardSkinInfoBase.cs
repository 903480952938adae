using System.Drawing;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.Specialized.DialogInfoBar;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;
using NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

/// <summary>
/// The colours one design is made of; every colour of every skinned control is taken from these.
/// </summary>
internal sealed class ProducerSkinPalette
{
    public required Color Background { get; init; }
    public required Color InputBackground { get; init; }
    public required Color AreaBackground { get; init; }
    public required Color Text { get; init; }
    public required Color StrongText { get; init; }
    public required Color GrayedText { get; init; }
    public required Color DisabledText { get; init; }
    public required Color Border { get; init; }
    public required Color Separator { get; init; }
    public required Color Accent { get; init; }
    public required Color AccentHover { get; init; }
    public required Color SelectedBackground { get; init; }
    public required Color HoverBackground { get; init; }
    public required Color Link { get; init; }
    public required Color InfoBackground { get; init; }
    public required Color ToolTipBackground { get; init; }
}

/// <summary>
/// Fills every appearance info of a design from its palette, the shared fonts and the design's
/// resources.
/// </summary>
internal abstract class ProducerStandardSkinInfoBase : ProducerSingleSkinInfoBase
{
    /// <summary>Skin element of the DevExpress skins the text tabs and template buttons draw with.</summary>
    private const string ButtonSkinElementName = "Button";

    protected ProducerStandardSkinInfoBase(ProducerSkinType skinType, string internalNameShort,
        string devExpressSkinName, ExternalSkinResourcesBase externalResources, ProducerSkinPalette p)
    {
        var common = ProducerSkinManager.Instance.Common;

        SkinType = skinType;
        InternalNameShort = internalNameShort;
        DevExpressSkinName = devExpressSkinName;
        DevExpressPaletteName = null;
        WantFormSkinning = true;
        FormBorderEffect = FormBorderEffect.Shadow;
        ExternalResources = externalResources;

        AdornerAppearanceInfos = new MyAdornerAppearanceInfos { FlyoutBorderColor = p.Border };

        AlbumListAppearanceInfo = new MyAlbumListAppearanceInfo
        {
            Font = common.DialogNormalControlFont,
            NormalTextColor = p.Text,
            SelectedTextColor = p.StrongText,
            HoverTextColor = p.Text,
            BackColor = p.Background,
            SelectedBackColor = p.SelectedBackground,
            HoverBackColor = p.HoverBackground,
            NormalImageColor = p.GrayedText,
            HoverImageColor = p.Text,
            SelectedImageColor = p.Accent,
        };

        ArrowImageListBoxAppearanceInfos = new MyArrowImageListBoxAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            BackgroundColor = p.Background,
            GroupBoxBackgroundColor = p.Background,
            RightSeparatorLineColor = p.Separator,
            TextColorNormal = p.Text,
            TextColorHover = p.Text,
            TextColorSelected = p.StrongText,
            BackColorNormal = p.Background,
            BackColorHover = p.HoverBackground,
            BackColorSelected = p.SelectedBackground,
        };

        AssetManagementImagesAppearanceInfos = new MyAssetManagementImagesAppearanceInfos
        {
            MassiveSelectionRectangleBackgroundColor = Color.FromArgb(64, p.Accent),
            ImageEditorContentHeaderBackgroundColor = p.AreaBackground,
            ImageEditorContentHeaderLineColor = p.Separator,
        };

        BarAppearanceInfos = new MyBarAppearanceInfos
        {
            BarContentNormalTextColor = p.Text,
            BarContentHoverTextColor = p.StrongText,
            BarContentPressedTextColor = p.StrongText,
            BarContentCheckedTextColor = p.Accent,
            BarContentDisabledTextColor = p.DisabledText,
        };

        DialogElementAppearanceInfos = new MyDialogElementAppearanceInfos
        {
            ButtonAppearanceInfos = new MyButtonAppearanceInfos
            {
                DialogButtonFocusRectangleHoverColor = p.AccentHover,
                DialogButtonFocusRectangleNormalColor = p.Accent,
                FooterButtonColors = colorSet(p),
                InDialogButtonTextColors = colorSet(p),
                DialogButtonTextColor = p.Text,
                ButtonFocusRectangleColor = p.Accent,
            },
            LoadingOverlayOpacity = 0.7,
            LoadingOverlayBackgroundColor = p.Background,
            DialogElementTextColor = p.Text,
            DialogBackgroundColor = p.Background,
            FormTopHorizontalLineColor = p.Separator,
            FormActiveCaptionColor = p.StrongText,
            FormInactiveCaptionColor = p.GrayedText,
            FormActiveGlowColor = p.Accent,
            FormInactiveGlowColor = p.Border,
            DisabledTextColor = p.DisabledText,
            GrayedTextColor = p.GrayedText,
            LinkColor = p.Link,
            IconNormalColor = p.GrayedText,
            NormalImageColor = p.GrayedText,
            DialogDarkerBackgroundColor = p.AreaBackground,
            TextBoxAppearanceInfos = new MyTextBoxAppearanceInfos
            {
                DialogTextBoxFocusedBorderColor = p.Accent,
                DialogTextBoxHoverBorderColor = p.AccentHover,
                DialogTextBoxNormalBorderColor = p.Border,
                DialogTextBoxDisabledBorderColor = p.Separator,
                DialogTextBoxBackgroundColor = p.InputBackground,
                DisabledTextEditBackgroundColor = p.Background,
                ReadOnlyTextEditBackgroundColor = p.Background,
                TextEditBackgroundColor = p.InputBackground,
                CueTextColor = p.GrayedText,
            },
            DialogFooterBackgroundColor = p.AreaBackground,
            DialogInputElementBackgroundColor = p.InputBackground,
            FormElementThinBorderColor = p.Border,
            SingleSeparatorLineInDialogs = p.Separator,
            AssetManagementImagesDialogSeparatorColor = p.Separator,
            SelectedItemBackgroundColor = p.SelectedBackground,
            SelectedItemTextColor = p.StrongText,
            AlertWindowLinkColor = p.Link,
            ToolTipBackgroundColor = p.ToolTipBackground,
            ToolTipBorderColor = p.Border,
            ToolTipTextColor = p.Text,
            HtmlToolbarIconNormalColor = p.GrayedText,
            DateEditCalendarTodayTextColor = p.Accent,
            DateEditCalendarTodayBgColor = p.Background,
            DateEditCalendarHoverOrSelectedTextColor = p.StrongText,
            DateEditCalendarHoverOrSelectedBgColor = p.SelectedBackground,
        };

        GeneralChildTabHeaderControlAppearanceInfos = new MyGeneralChildTabHeaderControlAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            LineColorSelected = p.Accent,
            TextColorHover = p.StrongText,
            TextColorSelected = p.Accent,
            TextColorSelectedHover = p.AccentHover,
            TextColorNormal = p.Text,
        };

        GeneralChildTabHeaderCoreControlAppearanceInfos = new MyGeneralChildTabHeaderCoreControlAppearanceInfos
        {
            BackgroundColor = p.Background,
            LineColorUnselected = p.Separator,
        };

        Padding4AppearanceInfos = new MyPadding4AppearanceInfos { DeleteColorNormal = p.GrayedText, DeleteColorHover = p.Accent, ExpandCollapseColorNormal = p.GrayedText, ExpandCollapseColorHover = p.Text };
        HtmlBrowserAppearanceInfos = new MyHtmlBrowserAppearanceInfos { BackgroundColor = p.Background, TextColor = p.Text };
        GoogleAppearanceInfos = new MyGoogleAppearanceInfos
        {
            GoogleTitleColor = p.Link,
            GoogleLinkColor = p.GrayedText,
            GoogleTextColor = p.Text,
            GoogleBackgroundColor = p.InputBackground,
        };

        GradientSelectionColors = new MyGradientSelectionColors
        {
            GradientBorderColor = p.Border,
            GradientWhiteColor = Color.White,
        };

        GridAppearanceInfos = new MyGridAppearanceInfos
        {
            GridViewRowSelectedItemBackgroundColor = p.SelectedBackground,
            GridViewRowHoverItemBackgroundColor = p.HoverBackground,
            HoverIconNormalForegroundColor = p.GrayedText,
            HoverIconHoverForegroundColor = p.Accent,
            GridViewHeaderTextColor = p.Text,
            GridViewHeaderNormalBackgroundColor = p.AreaBackground,
            GridViewHeaderHoverBackgroundColor = p.HoverBackground,
            GridViewHeaderPressedBackgroundColor = p.SelectedBackground,
        };

        HeaderTopSelectionAppearanceInfos = new MyHeaderTopSelectionAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            FontSelected = common.DialogNormalControlBoldFont,
            SelectedNormalTextColor = p.StrongText,
            SelectedHoverTextColor = p.Accent,
            UnselectedNormalTextColor = p.GrayedText,
            UnselectedHoverTextColor = p.Text,
        };

        ImageListAppearanceInfo = new MyImageListAppearanceInfo
        {
            CaptionFont = common.DialogSmallControlFont,
            CaptionTextColor = p.Text,
            SelectedCaptionTextColor = p.StrongText,
            DefaultImageColor = p.GrayedText,
            ErrorImageColor = Color.Red,
            DescriptionFont = common.DialogSmallControlFont,
            DescriptionTextColor = p.GrayedText,
            SelectedDescriptionTextColor = p.Text,
            UnFocusedBorderColor = p.Border,
            SelectionRectangleBorderColor = p.Accent,
            SelectionRectangleBackgroundColor = Color.FromArgb(64, p.Accent),
            IconNormalForegroundColor = p.GrayedText,
            IconHoverForegroundColor = p.Accent,
            SelectedItemRectangleBorderColor = p.Accent,
            SelectedItemRectangleBackgroundColor = p.SelectedBackground,
            DetailsHeaderFont = common.DialogSmallControlBoldFont,
            DetailsFont = common.DialogSmallControlFont,
            DetailsHeaderBorderColor = p.Separator,
            CaptionBackgroundColor = p.AreaBackground,
            CaptionBackgroundHoverColor = p.HoverBackground,
            DetailsWantAlternatingRows = true,
            DetailsWantDrawHover = true,
            DetailsContentSelectedBackgroundColor = p.SelectedBackground,
            DetailsContentHoverBackgroundColor = p.HoverBackground,
            DetailsOverallBackgroundColor = p.InputBackground,
            DetailsContentNormalBackgroundColor = p.InputBackground,
            DetailsContentNormalAlternatingBackgroundColor = p.Background,
            DetailsContentNormalForegroundColor = p.Text,
            DetailsContentSelectedForegroundColor = p.StrongText,
            DetailsContentDisabledForegroundColor = p.DisabledText,
            DetailsLineColorBetweenRows = p.Separator,
        };

        LayoutDesignerAppearanceInfos = new LayoutDesignerAppearanceInfos
        {
            ShowMoreLessFont = common.DialogNormalControlFont,
            LayoutNameNormalFont = common.DialogNormalControlFont,
            LayoutNameSelectedFont = common.DialogNormalControlBoldFont,
            ShowMoreLessTextColorNormal = p.Link,
            ShowMoreLessTextColorHover = p.AccentHover,
            ShowMoreLessTextColorPressed = p.Accent,
            LayoutTextColorNormal = p.Text,
            LayoutTextColorHover = p.StrongText,
            LayoutTextColorSelected = p.Accent,
            ShowMoreLessImageColorNormal = p.Link,
            ShowMoreLessImageColorHover = p.AccentHover,
            AddVariantSvgImageColorNormal = p.GrayedText,
            AddVariantSvgImageColorHover = p.Accent,
            VariantsAreaBackgroundColor = p.AreaBackground,
            VariantsAreaSeparatorLineColor = p.Separator,
            MainFormSeparatorColor = p.Separator,
        };

        LayoutSelectionAppearanceInfos = new MyLayoutSelectionAppearanceInfos
        {
            BackgroundColor = p.Background,
            TitleColor = p.Text,
            ButtonTextColor = p.Text,
            ButtonPreviewColorNormal = p.GrayedText,
            ButtonPreviewColorHover = p.AccentHover,
            ButtonPreviewColorPressed = p.Accent,
            TitleFont = common.DialogLargeControlFont,
            ButtonFont = common.DialogSmallControlFont,
            HeaderAreaBackgroundColor = p.AreaBackground,
            FormHeaderAreaBackgroundColor = p.AreaBackground,
            FormHeaderAreaTextColor = p.StrongText,
        };

        MainFormRibbonAppearanceInfos = new MyMainFormRibbonAppearanceInfos
        {
            HeaderFont = common.DialogNormalControlFont,
            ContentFont = common.DialogSmallControlFont,
            SubMenuFont = common.DialogNormalControlFont,
            HeaderNormalTextColor = p.Text,
            HeaderSelectedTextColor = p.Accent,
            HeaderHoverTextColor = p.StrongText,
            HeaderPressedTextColor = p.Accent,
            HeaderDisabledTextColor = p.DisabledText,
            ContentNormalTextColor = p.Text,
            ContentSelectedTextColor = p.StrongText,
            ContentHoverTextColor = p.StrongText,
            ContentPressedTextColor = p.Accent,
            ContentDisabledTextColor = p.DisabledText,
            StatusBarNormalTextColor = p.Text,
            StatusBarHoverTextColor = p.StrongText,
            StatusBarPressedTextColor = p.Accent,
            StatusBarDisabledTextColor = p.DisabledText,
            SubMenuNormalTextColor = p.Text,
            SubMenuHoverTextColor = p.StrongText,
            SubMenuDisabledTextColor = p.DisabledText,
            SubMenuHoverShortcutColor = p.Text,
            SubMenuNormalShortcutColor = p.GrayedText,
            BelowRibbonSeparatorColor = p.Separator,
            MainFormHtmlAreaThinBorderColor = p.Border,
        };

        MainFormTabsAppearanceInfos = new MyMainFormTabsAppearanceInfos
        {
            EmptyAreaBackgroundColor = p.AreaBackground,
            BackgroundColor = p.Background,
            LineColorUnselected = p.Separator,
            MainFormHeaderBoxTextColor = p.StrongText,
            HeadlinePanelGearColorNormal = p.GrayedText,
            HeadlinePanelGearColorHover = p.Accent,
        };

        MainFormTreeListAppearanceInfos = new MyMainFormTreeListAppearanceInfos
        {
            NormalForegroundColor = p.Text,
            NormalBackgroundColor = p.Background,
            SelectedItemForegroundColor = p.StrongText,
            SelectedItemBackgroundColor = p.SelectedBackground,
            HoverItemBackgroundColor = p.HoverBackground,
            HoverItemForegroundColor = p.Text,
            TreeMenuIconHoverRowHoverBackgroundColor = p.SelectedBackground,
            TreeMenuIconHoverRowNormalBackgroundColor = p.HoverBackground,
            TreeMenuIconSelectedHoverBackgroundColor = p.HoverBackground,
            TreeMenuIconSelectedNormalBackgroundColor = p.SelectedBackground,
            TreeMenuIconHoverRowHoverForegroundColor = p.Accent,
            TreeMenuIconHoverRowNormalForegroundColor = p.GrayedText,
            TreeMenuIconSelectedHoverForegroundColor = p.Accent,
            TreeMenuIconSelectedNormalForegroundColor = p.Text,
            F8ListHeaderForegroundColor = p.StrongText,
            F8ListHeaderBackgroundColor = p.AreaBackground,
            F8ListHeaderBorderColor = p.Separator,
            F8ListHeaderFont = common.DialogSmallControlBoldFont,
        };

        NewWebsiteWizardAppearanceInfos = new MyNewWebsiteWizardAppearanceInfos
        {
            ListLineSeparatorColor = p.Separator,
            TopPanelBackgroundColor = p.AreaBackground,
            LogoSelectionTextShadowColor = p.Border,
            LogoSelectionTextColor = p.StrongText,
            HeaderBackgroundColor = p.AreaBackground,
            ContentBackgroundColor = p.Background,
            HeaderTextColor = p.StrongText,
            LayoutLineColor = p.Border,
            Font = common.DialogNormalControlFont,
            FontBold = common.DialogNormalControlBoldFont,
            TextColor = p.Text,
            BackgroundColor = p.Background,
            GroupBoxBackgroundColor = p.Background,
            GroupBoxTextColor = p.Text,
        };

        NewWebsiteWizard2TagSelectionAppearanceInfos = new TagSelectionAppearanceInfos
        {
            RootFont = common.DialogNormalControlBoldFont,
            ChildFont = common.DialogNormalControlFont,
            ChildChildFont = common.DialogSmallControlFont,
            CanvasBackgroundColor = p.Background,
            TextColorNormal = p.Text,
            TextColorHover = p.StrongText,
            TextColorSelected = p.Accent,
            VerticalSeparatorColor = p.Separator,
            SelectedItemOnHorizontalSeparatorColor = p.Accent,
            HorizontalSeparatorColor = p.Separator,
        };

        // One entry per icon kind; the icon is the resources' question image, the close button
        // their delete image.
        NotifyBarOverallContextInfo = new MyNotifyBarOverallContextInfo
        {
            DiscreteInfos = new Dictionary<NotifyBarIcon, NotifyBarDiscreteContextInfo>
            {
                [NotifyBarIcon.Question] = new()
                {
                    IconSvg = externalResources.SkinningResourcesHolder.MessageBoxImageQuestion,
                    BackgroundImage = null,
                    TextColor = p.Text,
                    LinkColor = p.Link,
                    IconColor = p.Accent,
                    CloseColor = p.GrayedText,
                    CloseColorHover = p.StrongText,
                    ButtonSkinElementNamePrimary = ButtonSkinElementName,
                    ButtonSkinElementNameSecondary = ButtonSkinElementName,
                    ButtonPrimaryNormalTextColor = p.Text,
                    ButtonPrimaryHoverTextColor = p.StrongText,
                    ButtonSecondaryNormalTextColor = p.Text,
                    ButtonSecondaryHoverTextColor = p.StrongText,
                },
            },
            CloseButtonSvgNormal = externalResources.Padding4ResourcesHolder.DeleteImage,
            CloseButtonSvgHover = externalResources.Padding4ResourcesHolder.DeleteImage,
        };

        PageTemplatesDimensions = new MyPageTemplatesDimensions
        {
            BackColor = p.Background,
            SelectedBackColor = p.SelectedBackground,
            SeparatorColor = p.Separator,
            SelectedNormalTextColor = p.StrongText,
            SelectedHoverTextColor = p.Accent,
            UnselectedNormalTextColor = p.Text,
            UnselectedHoverTextColor = p.StrongText,
            Font = common.DialogNormalControlFont,
            GlobalHeight = 32,
            GlobalPaddingX = 8,
            GlobalPaddingY = 4,
            SelectedHeight = 26,
            SelectedPaddingX = 10,
            SelectedWidth = 0,
            ItemDistanceX = 4,
            ItemDistanceY = 4,
            SkinElementName = ButtonSkinElementName,
        };

        TextTabsImageEditingDimensions = textTabs(p, common.DialogNormalControlFont, common.DialogNormalControlBoldFont, 36, 10, 28, 10);
        TextTabsLargeDimensions = textTabs(p, common.DialogLargeControlFont, common.DialogLargeBoldControlFont, 44, 14, 36, 14);
        TextTabsSmallDimensions = textTabs(p, common.DialogSmallControlFont, common.DialogSmallControlBoldFont, 28, 8, 22, 8);

        TopDialogInfoBarAppearanceInfos = new MyTopDialogInfoBarAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            TextColor = p.Text,
            BackgroundColor = p.InfoBackground,
            LineColor = p.Separator,
        };

        TopDialogSymlinkInfoBarAppearanceInfos = new MyTopDialogSymlinkInfoBarAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            TextColor = p.Text,
            BackgroundColor = p.InfoBackground,
            LineColor = p.Separator,
        };

        TopSelectionAppearanceInfos = new MyTopSelectionAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            FontSelected = common.DialogNormalControlBoldFont,
            SelectedNormalTextColor = p.StrongText,
            SelectedHoverTextColor = p.Accent,
            UnselectedNormalTextColor = p.GrayedText,
            UnselectedHoverTextColor = p.Text,
        };

        TreeViewAppearanceInfos = new MyTreeViewAppearanceInfos
        {
            GridViewRowHoverItemBackgroundColor = p.HoverBackground,
            GridViewRowSelectedItemBackgroundColor = p.SelectedBackground,
            GridViewRowHoverItemLightBackgroundColor = p.HoverBackground,
            BackgroundColor = p.InputBackground,
        };

        WidgetSelectionAppearanceInfos = new MyWidgetSelectionAppearanceInfos
        {
            Font = common.DialogNormalControlFont,
            FontSmall = common.DialogSmallControlFont,
            FontSmallBold = common.DialogSmallControlBoldFont,
            NormalTextColor = p.Text,
            DisabledTextColor = p.DisabledText,
            SelectedTextColor = p.StrongText,
            HoverTextColor = p.StrongText,
            SvgNormalImageColor = p.GrayedText,
            SvgDisabledImageColor = p.DisabledText,
            SvgSelectedImageColor = p.Accent,
            SvgHoverImageColor = p.AccentHover,
            SvgSelectedBorderColor = p.Accent,
            SvgHoverBorderColor = p.Border,
            SvgSelectedBackgroundColor = p.SelectedBackground,
            SvgHoverBackgroundColor = p.HoverBackground,
            BitmapNormalBorderColor = p.Separator,
            BitmapSelectedBorderColor = p.Accent,
            BitmapHoverBorderColor = p.Border,
            BitmapSelectedOverlayBackgroundColor = Color.FromArgb(64, p.Accent),
            BitmapSelectedBackgroundColor = p.SelectedBackground,
            BitmapHoverBackgroundColor = p.HoverBackground,
            BitmapThinBorderAlways = p.Separator,
            TooSmallImageBackgroundColor = p.AreaBackground,
            BitmapHoverOverlayBackgroundColor = Color.FromArgb(32, p.Accent),
            CanvasBackgroundColor = p.Background,
        };

        WizardAppearanceInfos = new MyWizardAppearanceInfos
        {
            HeaderBackColor = p.AreaBackground,
            HeaderForeColor = p.StrongText,
            HeaderFont = common.DialogLargeControlFont,
        };
    }

    private static ColorSet colorSet(ProducerSkinPalette p) => new()
    {
        Normal = p.Text,
        Hover = p.StrongText,
        Disabled = p.DisabledText,
        Selected = p.Accent,
        HoverSelected = p.AccentHover,
    };

    private static MyTextTabsDimensions textTabs(ProducerSkinPalette p, Font font, Font checkedFont,
        int globalHeight, int globalPaddingX, int selectedHeight, int selectedPaddingX) => new()
    {
        GlobalAlignment = TextTabAlignment.Left,
        BackColor = p.Background,
        SelectedBackColor = p.SelectedBackground,
        HoverBackColor = p.HoverBackground,
        SeparatorColor = p.Separator,
        SelectedNormalTextColor = p.StrongText,
        SelectedHoverTextColor = p.Accent,
        UnselectedNormalTextColor = p.Text,
        UnselectedHoverTextColor = p.StrongText,
        Font = font,
        CheckedFont = checkedFont,
        SeparatorImage = null,
        GlobalHeight = globalHeight,
        GlobalPaddingX = globalPaddingX,
        SelectedHeight = selectedHeight,
        SelectedPaddingX = selectedPaddingX,
        SelectedWidth = 0,
        ItemSeparatorDistanceX = 0,
        SkinElementName = ButtonSkinElementName,
        AllowMoreHoverStyles = false,
    };
}
