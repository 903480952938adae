/*
 * Customizes the memo editor: the view info insets the text area and, when the owning editor
 * supplies non-empty border skin info, uses MySkinTextBorderPainter for its border.
 * RepositoryItemMyMemoEdit registers the editor under the name "MyMemoEdit" when the type is first
 * initialized, and builds the view info with its owner editor as the provider.
 * MyNonSelectingMemoEdit puts the caret at the end of the text the first time it gets keyboard
 * focus after its text was set.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;

public class MyMemoEditPainter : MemoEditPainter
{
}

public class MyMemoEditViewInfo : MemoEditViewInfo
{
  private readonly IMyBorderSkinInfoProvider _skinInfoProvider;
  private const int MyTextSideIndent = 1;
  private const int MyTextSideIndentTop = 3;

  public MyMemoEditViewInfo( RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider )
    : base( item )
  {
    _skinInfoProvider = skinInfoProvider;
  }

  /// <summary>
  /// Leaves the provider null, so GetDefaultSkinBorderPainter always falls back to the base
  /// painter.
  /// </summary>
  public MyMemoEditViewInfo( RepositoryItem item )
    : base( item )
  {
  }

  protected override void CalcContentRect( System.Drawing.Rectangle bounds )
  {
    // Moves the content 1 pixel right and 3 down, then shrinks it by 1 in width and 5 in height (1
    // * 2 + 3). For example, bounds (0, 0, 100, 50) become (1, 3, 99, 45).
    bounds.Location = new( bounds.Location.X + MyTextSideIndent, bounds.Location.Y + MyTextSideIndentTop );
    bounds.Width -= MyTextSideIndent;
    bounds.Height -= MyTextSideIndent * 2 + MyTextSideIndentTop;
    base.CalcContentRect( bounds );
  }

  protected override BorderPainter GetDefaultSkinBorderPainter( DevExpress.Skins.ISkinProvider provider )
  {
    if( DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty() )
    {
      return base.GetDefaultSkinBorderPainter( provider );
    }

    return new MySkinTextBorderPainter( provider, _skinInfoProvider );
  }
}

/// <summary>
/// Non-Selecting Memo Edit that always start at the last character in the text.
/// </summary>
[System.ComponentModel.Designer( typeof( MySingleLineInputCustomerDesigner ) )]
public class MyNonSelectingMemoEdit : MyMemoEdit
{
  private bool _selectionSet;

  public MyNonSelectingMemoEdit()
  {
  }

  protected override void OnGotFocus( EventArgs e )
  {
    bool noText = false;
    // The flag is consumed on the first focus whether or not the caret moves, so a click that
    // gives focus also uses up this one-time adjustment.
    if( !_selectionSet )
    {
      _selectionSet = true;

      // SelectionLength is read before base.OnGotFocus runs, and no mouse button may be pressed,
      // so only focus gained from the keyboard or from code moves the caret.
      if( SelectionLength == 0 && System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.None )
      {
        noText = true;
      }
    }

    base.OnGotFocus( e );

    if( noText )
    {
      // Runs after the base handler, so it overrides any selection that focus handling applied.
      SelectionStart = Text.Length;
      DeselectAll();
    }
  }

  [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
  public override string Text
  {
    get
    {
      return base.Text;
    }
    set
    {
      base.Text = value;
      // Resetting the flag lets the next focus place the caret at the end of the new text.
      _selectionSet = false;
    }
  }
}

[UserRepositoryItem( "Register" )]
public class RepositoryItemMyMemoEdit : RepositoryItemMemoEdit
{
  internal const string EditorName = "MyMemoEdit";

  public override BaseEditViewInfo CreateViewInfo()
  {
    // The explicit cast throws if the owner editor does not implement IMyBorderSkinInfoProvider; a
    // null OwnerEdit gives a null provider, and then the view info uses the base border painter.
    return new MyMemoEditViewInfo( this, (IMyBorderSkinInfoProvider)OwnerEdit );
  }

  static RepositoryItemMyMemoEdit()
  {
    // Running Register from the static constructor adds the editor to the registry the first time
    // this type is used.
    Register();
  }

  public static void Register()
  {
    EditorRegistrationInfo.Default.Editors.Add( new EditorClassInfo( EditorName, typeof( MyMemoEdit ), typeof( RepositoryItemMyMemoEdit ), typeof( MemoEditViewInfo ), new MyMemoEditPainter(), true, null ) );
  }

  public override string EditorTypeName => EditorName;

  public override BaseEditPainter CreatePainter() => base.CreatePainter();
}
