/*
 * A DevExpress date editor whose height is fixed to the skin's single-line text-box height. When
 * the control is created it takes the skin font and disabled text color, and it draws its own
 * highlighted day cells in the month calendar. The static constructor registers it as "MyDateEdit"
 * with RepositoryItemMyDateEdit, which supplies the skinned view info and MyMaskProperties. The
 * border skin info passed to the constructor decides whether the skinned view info replaces the
 * base one.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyDateEdit : DateEdit, IMyBorderSkinInfoProvider
{
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public MyBorderSkinInfo BorderSkinInfo { get; private set; }

  [DefaultValue(true)]
  public bool WantHoverBorder { get; set; }

  [DefaultValue(true)]
  public bool WantFocusBorder { get; set; }

  [DefaultValue(true)]
  public bool WantDisabledBorder { get; set; }

  protected override Padding DefaultMargin => MyTextEdit.DefMargin;

  public MyDateEdit()
    : this(MyBorderSkinInfo.Default)
  {
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public int MinimumWidth { get; set; } = 10;

  public MyDateEdit(MyBorderSkinInfo skinInfo)
  {
    this.BorderSkinInfo = skinInfo;
    this.WantFocusBorder = true;
    this.WantHoverBorder = true;
    this.WantDisabledBorder = true;
    // Outside design mode, and only with non-empty skin info, the base editor's private _viewInfo
    // field is overwritten by reflection with the view info the repository item creates. With
    // empty skin info the base view info is kept.
    if (!DesignModeHelper.IsDesignMode && !this.BorderSkinInfo.IsEmpty())
      ReflectionHelpers.SetField<BaseEditViewInfo>((object) this, "_viewInfo", ((RepositoryItem) this.Properties).CreateViewInfo());
  }

  protected override void OnCreateControl()
  {
    base.OnCreateControl();
    ((RepositoryItem) this.Properties).AutoHeight = false;
    // AutoHeight was just turned off so this fixed height is kept. The assignment goes through the
    // Height property below, whose setter ignores the value and applies calcHeight.
    this.Height = this.calcHeight();
    this.ViewInfo.Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    this.ViewInfo.AppearanceDisabled.ForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
    this.ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
    this.DrawItem += new CustomDrawDayNumberCellEventHandler(this.MyDateEdit_DrawItem);
  }

  /// <summary>
  /// Only month-view cells that are selected, hot, pressed or today are painted here. Other cells
  /// return without setting Handled, so the calendar draws them itself. Selected, hot or pressed
  /// wins over today, so a hovered today cell gets the hover colors.
  /// </summary>
  private void MyDateEdit_DrawItem(object sender, CustomDrawDayNumberCellEventArgs e)
  {
    if (e.View != DateEditCalendarViewType.MonthInfo)
      return;
    bool selected = e.Selected;
    bool isHot = e.State == ObjectState.Hot;
    bool pressed = e.IsPressed;
    bool isToday = e.Today;
    if (!(selected | isHot | pressed | isToday))
      return;
    MyDialogElementAppearanceInfos appearanceInfos = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
    Color bgColor = selected | isHot | pressed ? appearanceInfos.DateEditCalendarHoverOrSelectedBgColor : appearanceInfos.DateEditCalendarTodayBgColor;
    Brush brush = SkinningConfiguration.ProducerSkinManager.Instance.GetUntranslatedBrush(bgColor);
    e.Cache.FillRectangle(brush, e.Bounds);
    Color textColor = selected | isHot | pressed ? appearanceInfos.DateEditCalendarHoverOrSelectedTextColor : appearanceInfos.DateEditCalendarTodayTextColor;
    Brush brushFore = SkinningConfiguration.ProducerSkinManager.Instance.GetUntranslatedBrush(textColor);
    // The day number is right-aligned and vertically centered in ContentBounds, over the
    // background filled across the whole cell.
    StringFormat format = new StringFormat()
    {
      Alignment = StringAlignment.Far,
      LineAlignment = StringAlignment.Center
    };
    // Handled is set so the default day-cell painting is skipped.
    using (HighDpiHelper.HighDpiFontFixerHolder fontFixerHolder = HighDpiHelper.HighDpiTools.CreateFontHighDpiFixerHolder(e.Style.Font, e.Cache, (Control) this))
    {
      e.Cache.DrawString(e.Date.Day.ToString(), fontFixerHolder.Font, brushFore, e.ContentBounds, format);
      e.Handled = true;
    }
  }

  /// <summary>
  /// A skin height of 24 gives 24 with a border and 22 with BorderStyles.NoBorder, before the DPI
  /// helper converts it for this control.
  /// </summary>
  private int calcHeight()
  {
    int h1 = SkinningConfiguration.ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel - (this.BorderStyle == BorderStyles.NoBorder ? 2 : 0);
    return HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize((Control) this, (float) h1, 0f);
  }

  /// <summary>
  /// Hides the inherited Height. Reads return calcHeight, and any assigned value is discarded in
  /// favor of calcHeight.
  /// </summary>
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int Height
  {
    get => this.calcHeight();
    set => base.Height = this.calcHeight();
  }

  /// <summary>
  /// Minimum and maximum size both pin the height to calcHeight, leaving the width free between
  /// MinimumWidth (10 by default) and 16384. Assigned values are ignored.
  /// </summary>
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public override Size MinimumSize
  {
    get => new Size(this.MinimumWidth, this.calcHeight());
    set => base.MinimumSize = new Size(this.MinimumWidth, this.calcHeight());
  }

  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public override Size MaximumSize
  {
    get => new Size(16384, this.calcHeight());
    set => base.MaximumSize = new Size(16384, this.calcHeight());
  }

  /// <summary>
  /// Registration runs before the first instance exists, and EditorTypeName must match the
  /// registered name.
  /// </summary>
  static MyDateEdit() => RepositoryItemMyDateEdit.Register();

  public override string EditorTypeName => "MyDateEdit";

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public new RepositoryItemMyDateEdit Properties => base.Properties as RepositoryItemMyDateEdit;

  /// <summary>
  /// DateTime masks get MyDateTimeMaskManager, and other mask types get the stock managers.
  /// </summary>
  protected override MaskManager CreateMaskManager(MaskProperties mask)
  {
    return MyMaskProperties.CreateDefaultMaskManager(mask);
  }
}
