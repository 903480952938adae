/*
 * Extends the DevExpress checked list box with a custom border painter, a skin font and an
 * optional single-check mode. The control acts as its own IMyBorderSkinInfoProvider: its view info
 * gets the control twice, as owner and as provider, and later hands the provider to
 * MySkinTextBorderPainter. In design mode, each factory method returns the stock DevExpress view
 * info and painter instead. When AllowMultipleChecks is false, the ItemCheck handler unchecks the
 * other items so that at most one item stays checked.
 */
using System.ComponentModel;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;

public class MyCheckedListBoxControl : CheckedListBoxControl, IMyBorderSkinInfoProvider
{
  [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
  public MyBorderSkinInfo BorderSkinInfo { get; private set; }

  [DefaultValue( true )]
  public bool WantHoverBorder { get; set; }

  [DefaultValue( true )]
  public bool WantFocusBorder { get; set; }

  [DefaultValue( true )]
  public bool WantDisabledBorder { get; set; }

  [DefaultValue( true )]
  public bool AllowMultipleChecks { get; set; }

  protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

  /// <summary>
  /// Switching SelectionMode to None and back drops the current selection but keeps the mode the
  /// caller chose; Refresh then repaints at once.
  /// </summary>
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

    // Runs after base creation, so the skin's dialog font replaces any Font set earlier, including
    // one set in the designer.
    var MyDialogNormalControlFont = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    Font = MyDialogNormalControlFont;
  }

  public MyCheckedListBoxControl()
    : this( MyBorderSkinInfo.Default )
  {
  }

  public MyCheckedListBoxControl( MyBorderSkinInfo skinInfo )
  {
    // Must be assigned before the IsEmpty check below, which reads it; the parameterless
    // constructor passes MyBorderSkinInfo.Default here.
    BorderSkinInfo = skinInfo;
    WantFocusBorder = true;
    WantHoverBorder = true;
    WantDisabledBorder = true;
    AllowMultipleChecks = true;

    // Prevents DevExpress from taking over when in DesignMode.
    // Does prevent DevExpress from taking over when it is in design mode. 
    if( !DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty() )
    {
      // Forces CreateViewInfo to be called; since that does not appear to be called automatically.
      this.SetField( "viewInfo", doCreateViewInfo() );
    }

    // The handler is attached after the default AllowMultipleChecks is set, but it reads the
    // property on each event, so a later change still takes effect.
    HotTrackItems = false;
    ItemCheck += MyCheckedListBoxControl_ItemCheck;
  }

  // ItemCheckEventArgs e property Cancel=true; does not cause this to not get called. :-(
  private void MyCheckedListBoxControl_ItemCheck( object sender, ItemCheckEventArgs e )
  {
    // Only a transition to Checked triggers clearing, so unchecking an item never touches the
    // others.
    if( !AllowMultipleChecks && e.State == System.Windows.Forms.CheckState.Checked )
    {
      foreach( CheckedListBoxItem item in Items )
      {
        // Items are matched by the reference of their Value, not by position. Any other item that
        // holds the very same Value object is treated as the clicked item and keeps its check.
        if( !ReferenceEquals( item.Value, Items[e.Index].Value ) && item.CheckState == System.Windows.Forms.CheckState.Checked )
        {
          item.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }
      }
    }
  }

  protected override BaseStyleControlViewInfo CreateViewInfo()
  {
    return doCreateViewInfo();
  }

  private BaseStyleControlViewInfo doCreateViewInfo()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreateViewInfo(); }
    return new MyCheckedListBoxControlViewInfo( this, this );
  }

  protected override BaseControlPainter CreatePainter()
  {
    if( DesignModeHelper.IsDesignMode ) { return base.CreatePainter(); }
    return new MyCheckedListBoxPainter();
  }
}

public class MyCheckedListBoxPainter : PainterCheckedListBox
{
  protected override void DrawBorder( ControlGraphicsInfoArgs info )
  {
    base.DrawBorder( info );
  }
}

public class MyCheckedListBoxControlViewInfo : CheckedListBoxViewInfo
{
  private IMyBorderSkinInfoProvider _skinInfoProvider;

  /// <summary>
  /// The provider is stored for GetBorderPainterCore; the owner control supplies it as itself.
  /// </summary>
  public MyCheckedListBoxControlViewInfo( CheckedListBoxControl item, IMyBorderSkinInfoProvider skinInfoProvider )
    : base( item )
  {
    _skinInfoProvider = skinInfoProvider;
  }

  public override ObjectState CalcBorderState()
  {
    ObjectState os = base.CalcBorderState();

    if( os.HasFlag( ObjectState.Hot ) )
    {
      // Bounds are in the parent's coordinates, so they are converted to screen space before being
      // compared with the screen-based MousePosition. This needs a non-null Parent whenever the
      // Hot flag is set.
      if( !OwnerControl.Parent.RectangleToScreen( OwnerControl.Bounds ).Contains( System.Windows.Forms.Control.MousePosition ) )
      {
        // Clears only the Hot bit, so focus and disabled flags still reach the border painter.
        os &= ~ObjectState.Hot;
      }
    }

    return os;
  }

  protected override BaseListBoxItemPainter CreateItemPainter()
  {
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

    // The painter gets the provider, so it works from the control's own BorderSkinInfo.
    return new MySkinTextBorderPainter( OwnerControl.LookAndFeel, _skinInfoProvider );
  }
}
