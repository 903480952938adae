/*
 * Provides list boxes that draw their items without the focus rectangle and apply skin colors and
 * font. MyListBoxControl builds MyListBoxControlViewInfo. That view info picks an item painter
 * based on WantHideFocusRectangle and skinned highlighting, and uses MySkinTextBorderPainter for
 * the border when skin info is present. ListBoxWithoutFocusRectangle locks the hide flag to true.
 * MyListBoxWithoutBorderControl has a fixed NoBorder style and always uses the focus-free item
 * painters. In design mode, every factory falls back to the stock DevExpress view info and
 * painter.
 */
using System.ComponentModel;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;

public class ListBoxWithoutFocusRectangle : MyListBoxControl
{
  public ListBoxWithoutFocusRectangle()
  {
    // The override below ignores the value it is given, so this call simply stores true in the
    // base field.
    WantHideFocusRectangle = true;
  }

  [Browsable( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
  public override bool WantHideFocusRectangle { get => true; set => base.WantHideFocusRectangle = true; }
}

public class ListBoxWithoutFocusRectangleItemPainter : ListBoxItemPainter
{
  /// <summary>
  /// Fills the item's bounds with its paint appearance background and skips the base call, so
  /// neither a skin bar nor a focus rectangle is drawn.
  /// </summary>
  protected override void DrawItemBar( ListBoxItemObjectInfoArgs e )
  {
    e.PaintAppearance.FillRectangle( e.Cache, e.Bounds );
  }
}

public class ListBoxWithoutFocusRectangleSkinItemPainter : ListBoxItemPainter
{
  protected override void DrawItemBar( ListBoxItemObjectInfoArgs e )
  {
    // Clears only the Focus bit before base drawing, so selected and hot states still get their
    // skin bar but not the focused look.
    e.ItemState &= ~System.Windows.Forms.DrawItemState.Focus;

    base.DrawItemBar( e );
  }

  protected override void DrawItemText( ListBoxItemObjectInfoArgs e )
  {
    // Applies the skin's dialog text color to every item, selected or not; UseForeColor must be
    // set or the appearance keeps the default color.
    e.PaintAppearance.ForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
    e.PaintAppearance.Options.UseForeColor = true;
    base.DrawItemText( e );
  }
}

public class MyListBoxControl : ListBoxControl, IMyBorderSkinInfoProvider
{
  // https://supportcenter.devexpress.com/ticket/details/t446896/winforms-listboxcontrol-force-painting-items-as-if-the-control-has-focus
  // has the thread.
  private bool _wantHideFocusRectangle;
  /// <summary>
  /// Get-only; it is set once in the constructor and read by the view info through
  /// IMyBorderSkinInfoProvider.
  /// </summary>
  public MyBorderSkinInfo BorderSkinInfo { get; }

  [DefaultValue( false )]
  public bool WantHoverBorder { get; set; }

  [DefaultValue( false )]
  public bool WantFocusBorder { get; set; }

  [DefaultValue( false )]
  public bool WantDisabledBorder { get; set; }

  protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

  public void ClearSelection()
  {
    var sm = SelectionMode;
    SelectionMode = System.Windows.Forms.SelectionMode.None;
    SelectionMode = sm;
    this.Refresh();
  }

  [DefaultValue( true )]
  public virtual bool WantHideFocusRectangle
  {
    // Read only in MyListBoxControlViewInfo.CreateItemPainter, where it chooses between the
    // focus-free painters and the base item painter.
    get => _wantHideFocusRectangle;
    set => _wantHideFocusRectangle = value;
  }

  protected override void OnCreateControl()
  {
    base.OnCreateControl();

    var MyDialogNormalControlFont = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    Font = MyDialogNormalControlFont;
    // The UseXxx flags below are required; without them, DevExpress ignores the assigned colors
    // and keeps the skin defaults.
    MyDialogElementAppearanceInfos dialogElement = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;

    Appearance.ForeColor = dialogElement.DialogElementTextColor;
    Appearance.Options.UseForeColor = true;

    // Selected and highlighted items share one background, so the selection looks the same whether
    // or not the control has focus.
    AppearanceSelected.BackColor = dialogElement.SelectedItemBackgroundColor;
    AppearanceSelected.Options.UseBackColor = true;

    AppearanceHighlight.BackColor = dialogElement.SelectedItemBackgroundColor;
    AppearanceHighlight.Options.UseBackColor = true;
    AppearanceHighlight.ForeColor = dialogElement.DialogElementTextColor;
    AppearanceHighlight.Options.UseForeColor = true;
  }

  public MyListBoxControl() : this( MyBorderSkinInfo.Default )
  {
  }

  public MyListBoxControl( MyBorderSkinInfo skinInfo )
  {
    BorderSkinInfo = skinInfo;
    // Unlike the checked list box, all three border-state flags default to false here, which
    // matches their DefaultValue attributes.
    WantFocusBorder = false;
    WantHoverBorder = false;
    WantDisabledBorder = false;

    // Set on the field directly, because the property is virtual and a derived override would run
    // before the derived constructor.
    _wantHideFocusRectangle = true;

    // Prevents DevExpress from taking over when in DesignMode.
    // Does prevent DevExpress from taking over when it is in design mode. 
    if( !DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty() )
    {
      // Forces CreateViewInfo to be called; since that does not appear to be called automatically.
      this.SetField( "viewInfo", doCreateViewInfo() );
    }
    HotTrackItems = false;
  }

  protected override BaseStyleControlViewInfo CreateViewInfo()
  {
    return doCreateViewInfo();
  }

  private BaseStyleControlViewInfo doCreateViewInfo()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreateViewInfo(); }
    // The control is passed twice, as owner and as border skin provider.
    return new MyListBoxControlViewInfo( this, this );
  }

  protected override BaseControlPainter CreatePainter()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreatePainter(); }
    return new MyListBoxPainter();
  }
}

public class MyListBoxPainter : BaseListBoxPainter
{
  protected override void DrawBorder( ControlGraphicsInfoArgs info )
  {
    base.DrawBorder( info );
  }
}

public class MyListBoxControlViewInfo : BaseListBoxViewInfo
{
  private IMyBorderSkinInfoProvider _skinInfoProvider;

  public MyListBoxControlViewInfo( BaseListBoxControl item, IMyBorderSkinInfoProvider skinInfoProvider )
    : base( item )
  {
    _skinInfoProvider = skinInfoProvider;
  }

  public override ObjectState CalcBorderState()
  {
    ObjectState os = base.CalcBorderState();

    if( os.HasFlag( ObjectState.Hot ) )
    {
      if( !OwnerControl.Parent.RectangleToScreen( OwnerControl.Bounds ).Contains( System.Windows.Forms.Control.MousePosition ) )
      {
        os &= ~ObjectState.Hot;
      }
    }

    return os;
  }

  protected override BaseListBoxItemPainter CreateItemPainter()
  {
    // The cast requires the owner to be a MyListBoxControl; doCreateViewInfo creates this view
    // info only with such an owner.
    if( ( (MyListBoxControl)OwnerControl ).WantHideFocusRectangle )
    {
      // With skinned highlighting, the painter keeps the skin's selection bar and drops only the
      // focus state; without it, the painter draws a flat fill.
      if( IsSkinnedHighlightingEnabled )
      {
        return new ListBoxWithoutFocusRectangleSkinItemPainter();
      }

      return new ListBoxWithoutFocusRectangleItemPainter();
    }

    return base.CreateItemPainter();
  }

  protected override DevExpress.Utils.Drawing.BorderPainter GetBorderPainterCore()
  {
    // If this is during design time or the skin is not available, let the base class handle
    // the call
    if( DesignModeHelper.IsDesignMode ||
      _skinInfoProvider == null ||
      _skinInfoProvider.BorderSkinInfo.IsEmpty() )
    {
      return base.GetBorderPainterCore();
    }

    // Reached only outside design mode, with a provider whose BorderSkinInfo is not empty;
    // otherwise the base painter is used.
    return new MySkinTextBorderPainter( OwnerControl.LookAndFeel, _skinInfoProvider );
  }
}

/////////////////
// WithoutBorder

public class MyListBoxWithoutBorderControl : ListBoxControl
{
  protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

  public void ClearSelection()
  {
    var sm = SelectionMode;
    SelectionMode = System.Windows.Forms.SelectionMode.None;
    SelectionMode = sm;
    this.Refresh();
  }

  protected override void OnCreateControl()
  {
    base.OnCreateControl();

    AppearanceSelected.BackColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.SelectedItemBackgroundColor;
    AppearanceSelected.Options.UseBackColor = true;

    AppearanceHighlight.BackColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.SelectedItemBackgroundColor;
    AppearanceHighlight.Options.UseBackColor = true;

    var MyDialogNormalControlFont = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    Font = MyDialogNormalControlFont;
  }

  public MyListBoxWithoutBorderControl()
  {
    // Goes through the override below, which always stores NoBorder in the base.
    BorderStyle = BorderStyles.NoBorder;
    HotTrackItems = false;
  }

  [Browsable( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
  public override BorderStyles BorderStyle { get => BorderStyles.NoBorder; set => base.BorderStyle = BorderStyles.NoBorder; }

  protected override BaseStyleControlViewInfo CreateViewInfo()
  {
    return doCreateViewInfo();
  }

  private BaseStyleControlViewInfo doCreateViewInfo()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreateViewInfo(); }
    // No provider is passed, so this control never uses the custom border painter.
    return new MyListBoxControlWithoutBorderViewInfo( this );
  }

  protected override BaseControlPainter CreatePainter()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreatePainter(); }
    return new MyListBoxPainter();
  }
}

public class MyListBoxControlWithoutBorderViewInfo : BaseListBoxViewInfo
{
  public MyListBoxControlWithoutBorderViewInfo( BaseListBoxControl item )
    : base( item )
  {
  }

  protected override BaseListBoxItemPainter CreateItemPainter()
  {
    // Both branches return a focus-free painter; the choice depends only on whether the current
    // skin highlights items.
    if( IsSkinnedHighlightingEnabled )
    {
      return new ListBoxWithoutFocusRectangleSkinItemPainter();
    }

    return new ListBoxWithoutFocusRectangleItemPainter();
  }
}
