/*
 * Provides a vertical navigation list that mirrors the pages of a tab control and draws its items
 * with skin images and colors, plus a padded docking panel that hosts it. BindToTabControl fills
 * the list with one item per visible page that no WantPutTabPageToNavigationListView handler
 * cancels. On its first call it also wires two-way selection syncing, Ctrl+Tab, Ctrl+Shift+Tab and
 * Alt+1..9 page switching, and the one-time InitializeTabPage event. The _ignoreChange and
 * _ownOrigin flags stop each side's change handler from echoing the other's update back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.ScrollableGroupForArrowDialogs;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage
{
  public class MyArrowImageListBoxControl : ListBoxControl
  {
    /// <summary>
    /// Skin images scaled once for the control's DPI at construction and used as the selected and
    /// hover item backgrounds.
    /// </summary>
    private readonly System.Drawing.Image _cacheForSelectedItemImage;
    private readonly System.Drawing.Image _cacheForHoverItemImage;
    /// <summary>
    /// While true, SelectedIndexChanged does not push the list selection to the tab control; it is
    /// set during rebuilds and while the list follows the tab.
    /// </summary>
    private bool _ignoreChange;
    /// <summary>
    /// While true, the tab control's SelectedPageChanged handler does not move the list; it is set
    /// while the list is driving the tab.
    /// </summary>
    private bool _ownOrigin;
    /// <summary>
    /// Unscaled item height taken from the X03 image; OnMeasureItem scales it for DPI.
    /// </summary>
    private readonly int _height;
    /// <summary>
    /// Set after the first BindToTabControl, so handlers are attached only once and later calls
    /// just rebuild the items.
    /// </summary>
    private bool _wasBoundBefore;

    /// <summary>
    /// Pages that have already raised InitializeTabPage, so each page raises it at most once.
    /// </summary>
    private readonly List<XtraTabPage> _shownTabPages = new List<XtraTabPage>();

    /// <summary>Is raised before some tab page should be put as an entry to list (possible to remove it).</summary>
    [Description("Fired before a tab page is added to the list view. Use this event to omit certain pages from being visible in the list.")]
    public event EventHandler<WantPutTabPageToNavigationListViewEventArgs> WantPutTabPageToNavigationListView;

    /// <summary>
    /// Index of the item under the mouse, or -1 when there is none.
    /// </summary>
    private int _hoverIndex = -1;

    public MyArrowImageListBoxControl()
    {
      DrawItem += OnDrawItem;
      MeasureItem += OnMeasureItem;

      _height = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X03.Height;
      _cacheForSelectedItemImage = Specialized.Custom.ScaledImageDrawHelper
        .ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X03,
          HighDpiFormCalculationHelper.DpiScaleFactor(this), System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor);
      _cacheForHoverItemImage = Specialized.Custom.ScaledImageDrawHelper
        .ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X04,
          HighDpiFormCalculationHelper.DpiScaleFactor(this), System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor);
    }

    /// <summary>Raises the <see cref="WantPutTabPageToNavigationListView"/> event.</summary>
    private void OnWantPutTabPageToNavigationListView(WantPutTabPageToNavigationListViewEventArgs args)
    {
      WantPutTabPageToNavigationListView?.Invoke(this, args);
    }

    /// <summary>The tab control should follow selection change in this control. Called from within the change event, so no check for changes are needed.</summary>
    protected void RefreshTabNavigationFromSelection(XtraTabControl tabControl, ListBoxControl listControl)
    {
      _ownOrigin = true;

      // A null selection, such as after the list is emptied, falls back to the first tab page.
      if (listControl.SelectedItem is null)
      {
        tabControl.SelectedTabPageIndex = 0;
      }
      else
      {
        var tabInfo = (TabListItemInfo)listControl.SelectedItem;
        tabControl.SelectedTabPage = tabInfo.TabPage;
      }

      _ownOrigin = false;
    }

    /// <summary>Reflects contents of <paramref name="tabControl"/> to this control (i.e. its tab pages).</summary>
    public void BindToTabControl(MyHelperXtraTabControl tabControl)
    {
      using (new ControlRedrawPauser(this))
      {
        // The previous index is restored at the end if it still fits the rebuilt list.
        var sel = this.SelectedIndex;

        // Without this, clearing the items and resetting the selection would fire
        // SelectedIndexChanged and switch the tab page mid-rebuild.
        _ignoreChange = true;
        Items.Clear();
        this.SelectedIndex = -1;


        // Hidden pages are skipped without asking handlers; visible pages are listed unless a
        // handler sets Cancel.
        foreach (var page in tabControl.TabPages.Cast<XtraTabPage>())
        {
          var visibleBefore = page.PageVisible;
          var args = new WantPutTabPageToNavigationListViewEventArgs(page);
          if (visibleBefore)
          {
            OnWantPutTabPageToNavigationListView(args);
          }

          if (visibleBefore && !args.Cancel)
          {
            this.Items.Add(new TabListItemInfo { TabPage = page });
          }
        }

        if (!_wasBoundBefore)
        {
          // This handler captures the tabControl of the first call, so it keeps targeting that
          // control even if a later call passes another one.
          this.SelectedIndexChanged += (c, d) =>
          {
            if (!_ignoreChange)
            {
              RefreshTabNavigationFromSelection(tabControl, this);
            }
          };
          ConnectTabControlInitializingEvents(tabControl);
        }

        // the focus is going to the list control instead of the tab page when clicking
        tabControl.TabStop = false;

        if (!_wasBoundBefore)
        {
          // there is a bug where Ctrl-Tab doesn't work -- maybe it's easier to handle pressing it outright so that it doesn't cause system changes of the tab page, followed by a direct setting
          tabControl.KeyDown += (_, e) =>
          {
            // Ctrl+Tab inside the tab control is swallowed here; the form handler below does the
            // switching.
            if (e != null && e.KeyCode == Keys.Tab && e.Control) // hard lock on ctrl-tab not working at all
            {
              e.Handled = true;
            }
          };
        }

        // Keyboard page switching needs a MyXtraForm host; without one, only the KeyDown
        // suppression applies.
        var frm = tabControl.FindForm() as MyXtraForm;
        if (frm != null && !_wasBoundBefore)
        {
          frm.WantProcessDialogKey += (_, e) =>
          {
            if (e.KeyData == (Keys.Tab | Keys.Control)) // if ctrl was pressed, force to next tab page and don't use the list control's selection behavior
            {
              // Wraps past the last page: with 3 pages at index 2, Ctrl+Tab gives 3, which is
              // reset to 0. The count includes pages hidden from the list. With no pages, the
              // range check fails and the key is left unhandled.
              var newIndex = tabControl.SelectedTabPageIndex + 1;
              if (newIndex >= tabControl.TabPages.Count)
              {
                newIndex = 0;
              }

              if (newIndex >= 0 && newIndex < tabControl.TabPages.Count)
              {
                tabControl.SelectedTabPageIndex = newIndex;
                e.Result = true;
              }
            }
            else if (e.KeyData == (Keys.Tab | Keys.Control | Keys.Shift)) // pressing shift was done, choose the previous tab page
            {
              // Wraps before the first page: at index 0 with 3 pages, the new index becomes 2.
              var newIndex = tabControl.SelectedTabPageIndex - 1;
              if (newIndex < 0)
              {
                newIndex = tabControl.TabPages.Count - 1;
              }

              if (newIndex >= 0 && newIndex < tabControl.TabPages.Count)
              {
                tabControl.SelectedTabPageIndex = newIndex;
                e.Result = true;
              }
            }
            else if (e.KeyData >= (Keys.Alt | Keys.D1) && e.KeyData <= (Keys.Alt | Keys.D9))
            {
              // Keys.D1 through D9 equal the character codes '1' to '9', so Alt+3 gives 51 - 48 -
              // 1 = 2, the third page. Pressing the number of the page already shown is left
              // unhandled.
              var newIndex = (int)(e.KeyData & Keys.KeyCode) - '0' - 1;
              if (newIndex >= 0 && newIndex < tabControl.TabPages.Count && newIndex != tabControl.SelectedTabPageIndex)
              {
                tabControl.SelectedTabPageIndex = newIndex;
                e.Result = true;
              }
            }
          };
        }

        // For example, index 4 before a rebuild that leaves 3 items falls back to 0; with no items
        // the index becomes -1.
        if (sel >= 0 && sel < this.ItemCount)
        {
          this.SelectedIndex = sel;
        }
        else if (this.ItemCount > 0)
        {
          this.SelectedIndex = 0;
        }
        else
        {
          this.SelectedIndex = -1;
        }

        if (!_wasBoundBefore)
        {
          // Tab changes made elsewhere move the list; changes started by the list itself are
          // skipped through _ownOrigin.
          tabControl.SelectedPageChanged += (_, e) =>
          {
            if (!_ownOrigin)
              letListFollowTab(e.Page);
          };
        }

        _ignoreChange = false;

        _wasBoundBefore = true;
      }
    }

    private void letListFollowTab(XtraTabPage page)
    {
      foreach (TabListItemInfo entry in Items)
      {
        if (entry.TabPage == page)
        {
          // Suppressed so that selecting the item does not write back to the tab control.
          _ignoreChange = true;
          this.SelectedItem = entry;
          _ignoreChange = false;

          break; // only one possible
        }
      }
    }

    /// <summary>Is raised before a new tab page is visible in the tab control for the first time.</summary>
    [Description("Fired before a tab page is shown for the very first time.")]
    public event EventHandler<InitializeTabPageEventArgs> InitializeTabPage;

    /// <summary>Raises the <see cref="InitializeTabPage"/> event.</summary>
    private void OnInitializeTabPage(InitializeTabPageEventArgs args)
    {
      InitializeTabPage?.Invoke(this, args);
    }

    /// <summary>The tab control should follow selection change in this control.</summary>
    protected void ConnectTabControlInitializingEvents(XtraTabControl tabControl)
    {
      // Fires before a page becomes selected, so InitializeTabPage handlers can fill the page
      // before it is first shown.
      tabControl.SelectedPageChanging += (_, e) =>
      {
        if (!_shownTabPages.Contains(e.Page))
        {
          _shownTabPages.Add(e.Page); // the page is now initialized
          OnInitializeTabPage(new InitializeTabPageEventArgs(e.Page));
        }
      };
    }

    private void OnMeasureItem(object sender, MeasureItemEventArgs e)
    {
      // Every item gets the same height: the X03 image height scaled for the control's DPI.
      e.ItemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, _height, 0);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);

      // Every mouse move stores the hovered index, or -1 when the pointer is off the items, and
      // repaints the whole control.
      var vi = (BaseListBoxViewInfo)GetViewInfo();
      var pt = new Point(e.X, e.Y);

      var info = vi.GetItemInfoByPoint(pt);
      var newIndex = info?.Index ?? -1;

      _hoverIndex = newIndex;
      Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      // Repaints only if an item was hovered.
      if (_hoverIndex != -1)
      {
        _hoverIndex = -1;
        Invalidate();
      }
    }

    private void OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
      // Selection wins over hover; an item that is neither is filled with the control's background
      // color.
      var selected = e.State.HasFlag(DrawItemState.Selected);
      var hovered = e.Index >= 0 && e.Index == _hoverIndex;

      var realBounds = e.Bounds;

      // Above 100% scaling, the image background moves down 4 DPI-scaled pixels; the text
      // rectangle below still starts from the unshifted bounds.
      if (HighDpiFormCalculationHelper.DpiScaleFactor(this) > 1f)
      {
        realBounds.Offset(0, (int)HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(this, 4f));
      }

      // Scaled inset of 4 pixels on the left, top and bottom and 20 on the right, passed to
      // DrawImage with the image.
      var realPadding = new Padding(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 4f),
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 4f),
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 20f),
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 4f));

      if (selected)
      {
        Specialized.Custom.ScaledImageDrawHelper.DrawImage(e.Cache.Graphics, _cacheForSelectedItemImage,
          realPadding, realBounds);
      }
      else if (hovered)
      {
        Specialized.Custom.ScaledImageDrawHelper.DrawImage(e.Cache.Graphics, _cacheForHoverItemImage, realPadding,
          realBounds);
      }
      else
      {
        e.Cache.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(((Control)this).BackColor),
          e.Bounds);
      }

      var realTextBounds = e.Bounds;
      // Text moves 16 right and 10 up and is narrowed by 32; subtracting -10 makes it 10 taller,
      // so its bottom edge stays put while centering uses the taller box.
      realTextBounds.Offset(16, -10);

      realTextBounds.Width -= 32;
      realTextBounds.Height -= -10;

      var styleInfo = ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos;
      using (var fontWrapper = HighDpiTools.CreateFontHighDpiFixerHolder(styleInfo.Font, e.Cache, this))
      {
        e.Cache.DrawString(e.Item.ToString(),
          fontWrapper.Font,
          ProducerSkinManager.Instance.GetUntranslatedBrush(selected ? styleInfo.TextColorSelected : (hovered ? styleInfo.TextColorHover : styleInfo.TextColorNormal)),
          realTextBounds,
          new StringFormat { LineAlignment = StringAlignment.Center });
        // Marks the item as fully drawn by this handler.
        e.Handled = true;
      }
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      return new MyArrowImageListBoxControlViewInfo(this);
    }

    protected override BaseControlPainter CreatePainter()
    {
      return new MyArrowImageListBoxControlPainter(this);
    }

    protected override void OnLoaded()
    {
      base.OnLoaded();

      // Outside design mode, the border is removed and the skin background is applied once the
      // control has loaded.
      if (!DesignModeHelper.IsDesignMode)
      {
        this.BorderStyle = BorderStyles.NoBorder;
        BackColor = ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
      }
    }

    /// <summary>
    /// The getter always reports the skin background and the setter ignores the assigned value, so
    /// outside code cannot change the background.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Color BackColor
    {
      get => ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
      set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
    }

    /// <summary>
    /// List entry for one tab page; the list shows its ToString text.
    /// </summary>
    private class TabListItemInfo
    {
      public XtraTabPage TabPage { get; set; }

      public override string ToString()
      {
        if (TabPage.Controls.Count > 0)
        {
          // When the first child is one of the two arrow-dialog group controls, its Tag string is
          // used, falling back to its Text; otherwise the page's own text is used. A doubled
          // ampersand becomes a single one.
          if (TabPage.Controls[0] is MyGroupControlForArrowDialogs or MyScrollableGroupControlForArrowDialogs)
          {
            var ctrl = TabPage.Controls[0];

            var newText = ctrl.Tag as string;
            if (string.IsNullOrEmpty(newText))
            {
              newText = ctrl.Text;
            }

            return newText.Replace("&&", "&");
          }
        }

        return TabPage.Text.Replace("&&", "&");
      }
    }
  }

  public class MyArrowImageListBoxControlItemPainter : ListBoxItemPainter
  {
    protected override void DrawItemBar(ListBoxItemObjectInfoArgs e)
    {
      // Without skinned highlighting, the item bar is only filled with the item's paint
      // appearance.
      e.PaintAppearance.FillRectangle(e.Cache, e.Bounds);
    }
  }

  public class MyArrowImageListBoxControlPainter : BaseListBoxPainter
  {
    private readonly BaseListBoxControl _owner;

    public MyArrowImageListBoxControlPainter(BaseListBoxControl owner)
    {
      _owner = owner;
    }

    protected override void DrawBorder(ControlGraphicsInfoArgs info)
    {
      // After the base border, a 1-pixel line in the skin's separator color runs down the right
      // edge.
      base.DrawBorder(info);

      var skinMgr = (ProducerSkinManagerImpl)ProducerSkinManager.Instance;
      var si = skinMgr.CurrentSkin.ArrowImageListBoxAppearanceInfos;
      info.Graphics.DrawLine(skinMgr.GetUntranslatedPen(si.RightSeparatorLineColor, 1f), info.Bounds.Right - 1, info.Bounds.Top, info.Bounds.Right - 1, info.Bounds.Bottom);
    }
  }

  public class MyArrowImageListBoxControlSkinItemPainter : ListBoxSkinItemPainter
  {
    protected override void DrawItemBar(ListBoxItemObjectInfoArgs e)
    {
      // Calls DrawItemBarCore in place of the base DrawItemBar.
      DrawItemBarCore(e);
    }
  }

  public class MyArrowImageListBoxControlViewInfo : BaseListBoxViewInfo
  {
    public MyArrowImageListBoxControlViewInfo(BaseListBoxControl owner) : base(owner)
    {
    }

    protected override BaseListBoxItemPainter CreateItemPainter()
    {
      // The item painter depends on whether skinned highlighting is enabled.
      if (IsSkinnedHighlightingEnabled)
      {
        return new MyArrowImageListBoxControlSkinItemPainter();
      }

      return new MyArrowImageListBoxControlItemPainter();
    }
  }

  /// <summary>Panel-like control that embeds a <see cref="MyArrowImageListBoxControl"/>.</summary>
  public class MyArrowImageListBoxWithPaddingControl : Panel, ISupportInitialize
  {
    private Padding _originPadding;

    public MyArrowImageListBoxWithPaddingControl()
    {
      // Fixed padding of 3 on the left and 19 at the top and bottom; the Padding property below
      // always reports and reapplies it.
      var pad = new Padding(3, 19, 0, 19);
      _originPadding = pad;
      base.Padding = pad;
      Padding = pad;
      base.BackColor = ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
      base.Dock = DockStyle.Left;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      // The inner list box is created once the handle exists, or earlier if EffectiveListBox is
      // read.
      checkCreateChild();
    }

    private void checkCreateChild()
    {
      // Creates the list box only when the panel has no child, so repeated calls add nothing.
      if (Controls.Count <= 0)
      {
        base.SuspendLayout();

        // create the effective one
        var newCtrl = new MyArrowImageListBoxControl                                               // create only as child because of internal margin/padding of it
        {
            Dock = DockStyle.Fill
        };
        Controls.Add(newCtrl);

        base.ResumeLayout(false);
      }
    }

    public MyArrowImageListBoxControl EffectiveListBox
    {
      get
      {
        checkCreateChild();

        return (MyArrowImageListBoxControl)(Controls.Count > 0 ? Controls[0] : null);
      }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
      get => ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
      set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.ArrowImageListBoxAppearanceInfos.BackgroundColor;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Padding Padding
    {
      // Reading returns the fixed padding; any assigned value is discarded and the fixed padding
      // is applied again.
      get => _originPadding;
      set => base.Padding = _originPadding;
    }

    void ISupportInitialize.BeginInit()
    {
    }

    void ISupportInitialize.EndInit()
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      var skinMgr = (ProducerSkinManagerImpl)ProducerSkinManager.Instance;
      var skin = skinMgr.CurrentSkin;
      var si = skin.ArrowImageListBoxAppearanceInfos;

      // The whole client area is cleared to the skin background, then a 1-pixel separator is drawn
      // at the right edge.
      e.Graphics.Clear(si.BackgroundColor);
      e.Graphics.DrawLine(skinMgr.GetUntranslatedPen(si.RightSeparatorLineColor, 1f), ClientRectangle.Right - 1, ClientRectangle.Top, ClientRectangle.Right - 1, ClientRectangle.Bottom);
    }
  }

  /// <summary>
  /// Setting Cancel to true keeps TabPage out of the navigation list.
  /// </summary>
  public class WantPutTabPageToNavigationListViewEventArgs : CancelEventArgs
  {
    public WantPutTabPageToNavigationListViewEventArgs(XtraTabPage page)
    {
      TabPage = page;
    }

    public XtraTabPage TabPage { get; }
  }
}
