/*
 * Shows a horizontal strip of header items, each wrapping a BaseImageSelectionInfo, followed by an
 * optional plus button, and paints all of it itself. Items live in an array of wrappers; adding
 * and removing keep each wrapper's Index equal to its array position and grow or shrink Width so
 * the strip scrolls inside its scrollable parent. Mouse, keyboard and drag input is hit-tested
 * through OneCombinedItemViewInfo.HitTest and passed to a hit-test controller (selection,
 * right-click), a drag-and-drop controller and a local tooltip controller. Selection and
 * right-click events from the hit-test controller are raised again as this control's own events.
 * Scaled dimensions are cached lazily and dropped on a DPI change or RecreateAll, so every later
 * size calculation uses the new scale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using Transitions;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Properties;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

public class TopSelectionRootControl : Control
{
    /// <summary>
    /// Value of the Windows WM_SETFOCUS message, which WndProc intercepts.
    /// </summary>
    private const int WMSetfocus = 0x07;
    private readonly HitTestController _hitTestController;

    private readonly DragAndDropController _dragAndDropController;
    private readonly LocalToolTipController _localToolTipController;
    /// <summary>
    /// Item wrappers in display order; null until the first AddItem or AddItems, which is why most
    /// members check for null first.
    /// </summary>
    private BackendHeaderItemWrapper[] _infos;
    /// <summary>
    /// Hover state of the plus button, set on each mouse move and handed to PlusPainter when the
    /// plus is painted.
    /// </summary>
    private ItemState _plusState;
    private readonly ToolTipController _toolTip;
    /// <summary>
    /// True while the plus tooltip and hand cursor are shown, so they are shown once on entering
    /// the plus and cleared once by checkUnhover.
    /// </summary>
    private bool _hoverAdd;
    private DimensionInfosScaled _dimensionInfosScaled;

    /// <summary>
    /// Scaled on first access via DimensionInfos.GetScaled; setting the field to null forces a
    /// rescale on the next read.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled
    {
        get { return _dimensionInfosScaled ?? ( _dimensionInfosScaled = DimensionInfos.GetScaled( this ) ); }
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    public bool ShowPlus { get; set; }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    public bool AllowDragAndDrop { get; set; }

    public TopSelectionRootControl()
    {
        // In design mode the constructor stops here, so the readonly controllers and the tooltip
        // stay null; this is why later calls reach them with null-conditional access.
        if( DesignModeHelper.IsDesignMode )
            return;

        DoubleBuffered = true;
        SetStyle( ControlStyles.AllPaintingInWmPaint, true );
        SetStyle( ControlStyles.ResizeRedraw, true );
        SetStyle( ControlStyles.UserPaint, true );
        SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
        SetStyle( ControlStyles.StandardDoubleClick, false );
        SetStyle( ControlStyles.StandardClick, true );
        Enabled = true;
        Visible = true;
        // Selectable together with TabStop lets the control take keyboard focus, which the arrow,
        // Home and End handling needs.
        SetStyle( ControlStyles.Selectable, true );
        TabStop = true;
        UpdateStyles();

        _toolTip = new ToolTipController();
        _toolTip.ConfigureMetrics();
        AddIconToolTipText = Resources.SR_New;
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;

        _dragAndDropController = new DragAndDropController( this );

        _hitTestController = new HitTestController( this );
        // Each handler passes the controller's args through unchanged but uses this control as the
        // sender.
        _hitTestController.SelectedLayoutChanging +=
            ( _, args ) => SelectedHeaderItemChanging?.Invoke( this, args );
        _hitTestController.RightClickOnItem +=
            ( _, args ) => RightClickOnItem?.Invoke( this, args );
        _hitTestController.SelectedLayoutChanged +=
            ( _, args ) => SelectedHeaderItemChanged?.Invoke( this, args );

        _localToolTipController = new LocalToolTipController();
    }
    
    public event EventHandler PlusClick;
    public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;
    public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedHeaderItemChanging;
    public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedHeaderItemChanged;
    
    /// <summary>
    /// After a DPI change the cached dimensions and all three controllers are rebuilt before
    /// Refresh repaints right away with the new scale.
    /// </summary>
    protected override void OnDpiChangedAfterParent( EventArgs e )
    {
        base.OnDpiChangedAfterParent( e );

        HighDpiLogger.LogOnDpiChangedAfterParent( this, e );
        recreateAll();

        Refresh();
    }

    /// <summary>
    /// Unlike the public RecreateAll, this resets no Height, size limits or Width, and it rebuilds
    /// the tooltip and drag controllers as well.
    /// </summary>
    private void recreateAll()
    {
        _dimensionInfosScaled = null;
        _localToolTipController?.RecreateAll();
        _hitTestController?.RecreateAll();
        _dragAndDropController?.RecreateAll();
    }

    protected override void WndProc( ref Message m )
    {
        // WM_SETFOCUS is answered with Select and a zero result and is not passed to base.WndProc.
        if( m.Msg == WMSetfocus )
        {
            Select();
            m.Result = IntPtr.Zero;
        }
        else
            base.WndProc( ref m );
    }

    protected string AddIconToolTipText { get; set; }

    public event EventHandler NeedUpdateUI;

    internal void NotifyNeedUpdateUI() => NeedUpdateUI?.Invoke( this, EventArgs.Empty );

    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
        // Command keys are routed to OnKeyDown here because arrow, Home and End keys would
        // otherwise be consumed for focus navigation before reaching the control; base processing
        // still runs afterwards when the key was not handled.
        var keyCode = keyData & Keys.KeyCode;

        if( keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Home || keyCode == Keys.End )
        {
            var args = new KeyEventArgs( keyData );
            OnKeyDown( args );

            if( args.Handled )
                return true;
        }

        return base.ProcessCmdKey( ref msg, keyData );
    }

    public int ItemCount => _infos?.Length ?? 0;

    public BaseImageSelectionInfo[] GetItems()
    {
        // Skips null wrappers and wrappers without an info; yields null rather than an empty array
        // when no items were ever added.
        return _infos?.Select( i => i?.UnderlyingInfo ).Where( i => i != null ).Select( i => i ).ToArray();
    }

    public BaseImageSelectionInfo GetSelectedHeaderItem()
    {
        // Returns the info of the first wrapper flagged Selected, or null when nothing is selected
        // or there are no items.
        var icon = _infos?.FirstOrDefault( l => l != null && l.State.HasFlag( ItemState.Selected ) );

        return icon?.UnderlyingInfo;
    }

    public BaseImageSelectionInfo GetHeaderItemAt( int index )
    {
        if( index < 0 || index >= ItemCount )
            return null;

        return _infos?[ index ]?.UnderlyingInfo;
    }

    /// <summary>
    /// Swaps the info inside the existing wrapper, so Index and State stay; only that item's
    /// rectangle is invalidated and Update paints it at once.
    /// </summary>
    public void UpdateHeaderItemAt( int index, BaseImageSelectionInfo info )
    {
        if( index < 0 || index >= ItemCount )
            return;

        if( _infos?[ index ] == null )
            return;

        _infos[ index ].UnderlyingInfo = info;

        Invalidate( OneCombinedItemViewInfo.GetHitItemRect( this, _infos[ index ] ) ); 
        Update();
    }

    public void UpdateHeaderItem( BaseImageSelectionInfo info )
    {
        if( info == null )
            return;

        // Matches with ==; when no wrapper holds the info, the whole control is invalidated.
        var found = _infos?.FirstOrDefault( i => i?.UnderlyingInfo == info );

        if( found == null )
            Invalidate();
        else
            Invalidate( OneCombinedItemViewInfo.GetHitItemRect( this, found ) );

        Update();
    }

    public void DeleteItem( BaseImageSelectionInfo item )
    {
        if( item == null )
            return;

        if( _infos == null )
            return;

        // RemoveItemAt assigns a new array to _infos, so this loop keeps running over the array it
        // started with and removes each match by that wrapper's Index.
        foreach( var l in _infos )
        {
            if( l?.UnderlyingInfo == item )
            {
                RemoveItemAt( l.Index );
            }
        }
    }

    /// <summary>
    /// An out-of-range index, including any index when there are no items, does nothing.
    /// </summary>
    public void RemoveItemAt( int index )
    {
        if( index < 0 || index >= ItemCount )
            return;

        // Redrawing is paused while the array, numbering, width and selection change, so no
        // partial state is painted.
        using( new ControlRedrawPauser( this ) )
        {
            var infos = _infos
                      ?.ToList() ;
            infos?.RemoveAt( index );
            _infos = infos.ToArray();                 
            
            renumberInfos();

            // Width shrinks by one block, plus one gap only if items remain; for example 3 to 2
            // items removes a block and a gap, 1 to 0 removes only the block, matching the n - 1
            // gaps in recalcWidth.
            Width -= dimensionInfosScaled.OneLayoutBlockWidth;

            if( _infos.Length != 0 )
                Width -= dimensionInfosScaled.OneLayoutBlockDistanceX;

            _hitTestController?.RemoveSelection();

            // Selects the item before the removed one, or the new first item when index 0 was
            // removed; SelectFirst does nothing once the list is empty.
            if( index > 0 )
                SelectItemAt( index - 1 );
            else
                SelectFirst();
        }

        // The direct cast throws if the parent is a control of another type; a null parent only
        // skips the repositioning.
        CombinedTopSelectionSelectionControl parent = (CombinedTopSelectionSelectionControl)this.Parent;
        parent?.CheckRepositionRedrawChildAfterCountChange();
    }

    /// <summary>
    /// Sets each wrapper's Index to its array position after a removal; painting and selection look
    /// items up by this Index.
    /// </summary>
    private void renumberInfos()
    {
        if( _infos != null )
        {
            for( int i = 0; i < _infos.Length; i++ )
            {
                var info = _infos[ i ];

                if( info != null )
                    info.Index = i;
            }
        }
    }

    public void RemoveSelection()
    {
        _hitTestController?.RemoveSelection();
    }

    /// <summary>
    /// Simulates a left click on the item at index, without a location; an out-of-range index sends
    /// a result with no layout.
    /// </summary>
    public void SelectItemAt( int index )
    {
        var hitTestResult = new HitTestResult
        {
            Layout = index >= 0 && index < _infos?.Length ? _infos[ index ] : null
        };

        _hitTestController?.NotifyMouseClick( hitTestResult, MouseButtons.Left, null );

        // Clears Selected on every other wrapper so that only the requested item can stay
        // selected.
        for( int i = 0; i < _infos?.Length; i++ )
        {
            if( i == index )
                continue;

            var info = _infos[ i ];

            if( info != null )
                info.State &= ~ItemState.Selected;
        }
    }

    public void AddItem( BaseImageSelectionInfo info )
    {
        // Width grows by one block, plus one gap only if items already existed, mirroring
        // RemoveItemAt; recalcWidth is not used here.
        Width += dimensionInfosScaled.OneLayoutBlockWidth +
                 ( _infos?.Length > 0 ? dimensionInfosScaled.OneLayoutBlockDistanceX : 0 );

        var infos = _infos
                  ?.ToList() ?? new List<BackendHeaderItemWrapper>();

        // The new wrapper gets the old item count as Index, which is its position at the end of
        // the array.
        var info2 = new BackendHeaderItemWrapper
        {
            UnderlyingInfo = info,
            Index = _infos?.Length ?? 0,
            State = ItemState.None
        };

        infos.Add( info2 );
        _infos = infos.ToArray();

        CombinedTopSelectionSelectionControl parent = (CombinedTopSelectionSelectionControl)this.Parent;
        parent?.CheckRepositionRedrawChildAfterCountChange();
    }

    /// <summary>
    /// Replaces all current items rather than appending, and recomputes Width from scratch for the
    /// new count.
    /// </summary>
    public void AddItems( BaseImageSelectionInfo[] infos )
    {
        recalcWidth( infos.Length );

        var lis = new List<BackendHeaderItemWrapper>();
        int index = 0;

        foreach( var info in infos )
        {
            var info2 = new BackendHeaderItemWrapper
            {
                UnderlyingInfo = info,
                Index = index,
                State = ItemState.None
            };


            lis.Add( info2 );
            index++;
        }

        _infos = lis.ToArray();

        CombinedTopSelectionSelectionControl parent = (CombinedTopSelectionSelectionControl)this.Parent;
        parent?.CheckRepositionRedrawChildAfterCountChange();
    }

    /// <summary>
    /// Width is blocks plus gaps between them plus left and right padding, plus the gap and
    /// plus-button width when ShowPlus is set; for example 3 items of 100 with gap 10 and paddings
    /// 5 and 5, no plus, give 300 + 20 + 5 + 5 = 330.
    /// </summary>
    private void recalcWidth( int infosLength )
    {
        Width = infosLength * dimensionInfosScaled.OneLayoutBlockWidth +
                ( infosLength - 1 ) * dimensionInfosScaled.OneLayoutBlockDistanceX +
                dimensionInfosScaled.InnerControlPaddingLeft
              + ( ShowPlus
                    ? dimensionInfosScaled.DistanceXLastItemToPlus + ImageInfos.GetPlusWidth( this )
                    : 0 ) +
                dimensionInfosScaled.InnerControlRealPaddingRight;
    }

    protected override void OnPaintBackground( PaintEventArgs args )
    {
        base.OnPaintBackground( args );

        if( DesignModeHelper.IsDesignMode )
            return;

        // Fills only the clip rectangle with the skin's tab background colour.
        args.Graphics.FillRectangle( ProducerSkinManager.Instance.GetUntranslatedBrush( ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor ), args.ClipRectangle );
    }

    protected override void OnPaint( PaintEventArgs e )
    {
        base.OnPaint( e );

        if( DesignModeHelper.IsDesignMode )
            return;

        // Only the items whose area meets the adjusted clip rectangle are painted, each at the
        // start X the hit-test helper computes for its index.
        var rect = adjustClipRectangle( e.ClipRectangle );
        var itemIndexesInRect = HitTestHelper.GetCombinedItemIndexesInRect( this, rect, _infos?.Length ?? 0 )
                                          .ToArray();

        foreach( var index in itemIndexesInRect )
        {
            if( _infos?.Length > 0 && index < _infos.Length )
            {
                var info = _infos[ index ];

                OneHeaderItemPainter.Paint( this, e.Graphics, info,
                    HitTestHelper.GetCombinedItemStartX( this, index ) );
            }
        }

        if( ShowPlus )
        {
            var rectPlus = GetPlusRect();

            if( rect.IntersectsWith( rectPlus ) )
                PlusPainter.Paint( this, e.Graphics, _plusState, rectPlus.Left, Height );

            if( _dragAndDropController?.DragIndicatorInformation.DragIndicatorVisible == true )
            {
                // The indicator is drawn next to its target item, or item 0 when there is none; on
                // the left it moves left by the indicator width minus 1, on the right it sits at
                // the item's right edge minus 1.
                int x = HitTestHelper.GetCombinedItemStartX( this,
                    _dragAndDropController.DragIndicatorInformation.ShowIndicatorBesideItem?.Index ?? 0 );

                if( _dragAndDropController.DragIndicatorInformation.IndicatorLocation ==
                    DragIndicatorLocation.Left )
                    x -= dimensionInfosScaled.DragIndicatorWidth - 1;
                else
                    x += dimensionInfosScaled.OneLayoutBlockWidth - 1;

                DragIndicatorPainter.Paint( this, e.Graphics, x, Height );
            }
        }
    }

    private Rectangle adjustClipRectangle( Rectangle clipRectangle )
    {
        // When text tab page has a vert scrollbar (because panel with tabs is too small), then the pic-more (panel plus)
        // is cut off. It's because inner control is not important enough. We want the inner control to always show its
        // most right part, but the scrollpane of tab panel will just cut it off. So we adjust the clipping rect here
        // to make it not cut off.

        int paddingPlusRight = dimensionInfosScaled.InnerControlPaddingRight;

        if( paddingPlusRight <= 0 )
            return clipRectangle;

        // Example: parent width 500, padding 20 and scroll position 100 give a visible right of
        // 480; a clip ending at 650 is at least 580, so it is narrowed by 70 to end at 580.
        int showableRight = ( Parent?.Width ?? 0 ) - paddingPlusRight;
        var xScrollPosition = GetXScrollPosition();

        if( clipRectangle.Right >= showableRight + xScrollPosition )
        {
            int exceed = clipRectangle.Right - showableRight - xScrollPosition;
            clipRectangle.Width -= exceed;
        }

        return clipRectangle;
    }

    public int GetXScrollPosition()
    {
        //                                      parent is the tab panel with scrollbars
        return ( (MyScrollableControl)Parent )?.AutoScrollPositionX ?? 0;
    }

    public void SetXScrollPosition( int posX, bool animate = true )
    {
        if( animate )
        {
            // The animated path tweens the parent's AutoScrollPositionX property by name over 150
            // ms with acceleration and does not clamp negative values; the direct path clamps to 0
            // and only acts on a MyScrollableControl parent.
            var t = new Transition( new TransitionType_Acceleration( 150 ) );

            if( Parent != null )
            {
                t.add( Parent, "AutoScrollPositionX", posX );
                t.run();
            }
        }
        else
        {
            if( Parent is MyScrollableControl scrollable )
            {
                scrollable.AutoScrollPositionX = posX > 0
                    ? posX
                    : 0;
            }
        }
    }

    protected override void OnDragDrop( DragEventArgs e )
    {
        base.OnDragDrop( e );

        // A null item array is replaced by an empty one here, unlike the other drag handlers,
        // which pass _infos as it is.
        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, PointToClient( new Point( e.X, e.Y ) ),
            _infos ?? [ ],
            ClientSize, ShowPlus );

        // The ref local aliases the field itself, so an array the drag controller assigns through
        // it replaces _infos.
        ref var layoutRef = ref _infos;
        _dragAndDropController?.NotifyDragDrop( e, hitTestResult, ref layoutRef );
    }

    protected override void OnDragEnter( DragEventArgs e )
    {
        base.OnDragEnter( e );

        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, PointToClient( new Point( e.X, e.Y ) ),
            _infos,
            ClientSize, ShowPlus );

        _dragAndDropController?.NotifyDragEnter( e, hitTestResult );
    }

    protected override void OnDragOver( DragEventArgs e )
    {
        base.OnDragOver( e );

        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, PointToClient( new Point( e.X, e.Y ) ),
            _infos,
            ClientSize, ShowPlus );

        _dragAndDropController?.NotifyDragOver( e, hitTestResult );
    }

    protected override void OnGiveFeedback( GiveFeedbackEventArgs e )
    {
        base.OnGiveFeedback( e );

        _dragAndDropController?.NotifyGiveFeedback( e );
    }

    protected override void OnDragLeave( EventArgs e )
    {
        base.OnDragLeave( e );

        _dragAndDropController?.NotifyDragLeave();
    }

    protected override void OnMouseMove( MouseEventArgs e )
    {
        base.OnMouseMove( e );

        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, e.Location, _infos,
            ClientSize, ShowPlus );

        // The hover state is recorded on every move, but the control is repainted only when the
        // plus hover starts here or ends in checkUnhover.
        _plusState = hitTestResult.OverPlus
            ? ItemState.Hover
            : ItemState.None;

        // The tooltip, hand cursor and repaint happen once on entering the plus, and only when a
        // tooltip text is set.
        if( hitTestResult.OverPlus && !_hoverAdd && !string.IsNullOrEmpty( AddIconToolTipText ) )
        {
            _toolTip?.ShowHint( AddIconToolTipText, calcToolTipLocation( e.Location ) );
            Cursor = Cursors.Hand;
            _hoverAdd = true;
            Refresh();
        }

        checkUnhover();

        _hitTestController?.NotifyMouseMove( hitTestResult );
        _dragAndDropController?.NotifyMouseMove( e );
    }

    protected override void OnMouseLeave( EventArgs e )
    {
        base.OnMouseLeave( e );

        checkUnhover();

        _hitTestController?.NotifyMouseLeave();
        _localToolTipController?.NotifyMouseLeave();
    }

    protected override void OnMouseWheel( MouseEventArgs e )
    {
        base.OnMouseWheel( e );

        // One wheel notch up (delta 120) moves the scroll position 120 pixels left; the result is
        // clamped at 0 without animation.
        SetXScrollPosition( GetXScrollPosition() - e.Delta, false );
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
        base.OnMouseDown( e );

        checkUnhover();

        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, e.Location, _infos, ClientSize, ShowPlus );

        // Mouse down, move and up all go to the drag controller; mouse down carries the hit-test
        // result of the press point.
        _dragAndDropController?.NotifyMouseDown( e, hitTestResult );
    }

    protected override void OnMouseUp( MouseEventArgs e )
    {
        base.OnMouseUp( e );

        _dragAndDropController?.NotifyMouseUp();
    }

    protected override void OnMouseClick( MouseEventArgs e )
    {
        base.OnMouseClick( e );

        // A left click takes focus so the arrow, Home and End keys reach this control afterwards.
        if( e.Button == MouseButtons.Left )
        {
            Select();
            Focus();
        }

        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, e.Location, _infos, ClientSize, ShowPlus );

        _hitTestController?.NotifyMouseClick( hitTestResult, e.Button, e.Location );

        // A left click on the plus first clears the hover tooltip and cursor unconditionally, then
        // raises PlusClick.
        if( hitTestResult.OverPlus && e.Button == MouseButtons.Left )
        {
            checkUnhover( true );
            PlusClick?.Invoke( this, EventArgs.Empty );
        }
    }

    private bool isMouseOverAdd()
    {
        var p = PointToClient( MousePosition );
        var hitTestResult = OneCombinedItemViewInfo.HitTest( this, p, _infos, ClientSize, ShowPlus );
        return hitTestResult.OverPlus;
    }

    private void checkUnhover( bool force = false )
    {
        // The non-short-circuit & and | mean the hit test in isMouseOverAdd runs on every call;
        // force clears the hover even when it was not active.
        if( ( _hoverAdd & !isMouseOverAdd() ) | force )
        {
            _hoverAdd = false;
            _toolTip?.HideHint();
            Refresh();
            Cursor = Cursors.Default;
        }
    }

    private Point calcToolTipLocation( Point location )
    {
        return PointToScreen( location );
    }

    protected override void OnKeyDown( KeyEventArgs e )
    {
        base.OnKeyDown( e );

        // With fewer than two items the key stays unhandled, so ProcessCmdKey passes it on to base
        // processing.
        if( ( _infos?.Length ?? 0 ) <= 1 )
            return;

        // We have to handle okay key and cancel key here in app - this control should only process left, right, home and end

        if( e.KeyCode == Keys.Left )
        {
            _hitTestController?.KeyboardGoLeft( _infos );
            e.Handled = true;
            return;
        }

        if( e.KeyCode == Keys.Right )
        {
            _hitTestController?.KeyboardGoRight( _infos );
            e.Handled = true;
            return;
        }

        if( e.KeyCode == Keys.Home )
        {
            _hitTestController?.KeyboardGoFirst( _infos );
            e.Handled = true;
            return;
        }

        if( e.KeyCode == Keys.End )
        {
            _hitTestController?.KeyboardGoLast( _infos );
            e.Handled = true;
        }
    }

    public void SelectFirst()
    {
        if( _infos?.Length > 0 )
            _hitTestController?.KeyboardGoFirst( _infos );
    }

    public void SelectLast()
    {
        if( _infos?.Length > 0 )
            _hitTestController?.KeyboardGoLast( _infos );
    }

    public Rectangle GetPlusRect()
    {
        // The plus is right-aligned inside the right padding and vertically centred; for example
        // Width 330, padding 5 and plus width 24 give x = 301.
        var x = Width - dimensionInfosScaled.InnerControlRealPaddingRight - ImageInfos.GetPlusWidth( this );
        var w = ImageInfos.GetPlusWidth( this );
        var h = ImageInfos.GetPlusHeight( this );
        var y = ( Height - h ) / 2;

        return new Rectangle( x, y, w, h );
    }

    internal void NotifyHoverChanged( BackendHeaderItemWrapper currentHoverLayout )
    {
        _localToolTipController?.NotifyHoverChanged( currentHoverLayout );
    }

    /// <summary>
    /// Drops the scale cache, pins Height through equal minimum and maximum heights, recomputes
    /// Width for the current count and rebuilds only the hit-test controller.
    /// </summary>
    public void RecreateAll()
    {
        _dimensionInfosScaled = null;

        Height = dimensionInfosScaled.CoreGlobalInnerControlHeight;
        MaximumSize = new Size( 16384, dimensionInfosScaled.CoreGlobalInnerControlHeight );
        MinimumSize = new Size( 10, dimensionInfosScaled.CoreGlobalInnerControlHeight );

        recalcWidth( ItemCount );
        _hitTestController?.RecreateAll();
    }
}
