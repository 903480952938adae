/*
 * Builds a panel of three drop-down lists that edit an article's title position, zoom and
 * transition settings, plus extension methods that treat combo items as name/value tuples.
 * Initialize stores the article and fills each list from the defaults of the article's style.
 * FillItemToControls selects the entries matching the article's stored values, and
 * FillControlsToItem writes the selected values back to the article. GetGap measures the empty
 * space left below the last control in the table.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tuple = System.Tuple<string, string>;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

using NorvoFen.Main.Tools;

using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum
{
  public static class ComboPairExtensions
  {
    /// <summary>
    /// Adds the pair and returns its index in the list; a null or empty value falls back to the
    /// name, so the display text doubles as the stored value.
    /// </summary>
    public static int AddPairValue( this ComboBoxEdit comboBox, string name, string value )
    {
      if ( string.IsNullOrEmpty( value ) )
        value = name;

      return comboBox.Properties.Items.Add( new Tuple( name, value ) );
    }

    /// <summary>
    /// Returns null when nothing is selected, because of the null-conditional access after the
    /// cast.
    /// </summary>
    public static string ReadSelectedPairValue( this ComboBoxEdit comboBox )
    {
      var selectedItem = comboBox.SelectedItem;
      return ( ( Tuple ) selectedItem )?.Item2;
    }
    /// <summary>
    /// A blank value selects the first entry if the list has any. Otherwise only the first entry
    /// whose value matches under EqualsNoCase is selected, and with no match the current selection
    /// stays.
    /// </summary>
    public static void SelectByPairValue(this ComboBoxEdit comboBoxEdit, string value)
    {
      if ( string.IsNullOrWhiteSpace( value ) )
      {
        if ( comboBoxEdit.Properties.Items.Count > 0 )
          comboBoxEdit.SelectedIndex = 0;

        return;
      }

      foreach ( var item in comboBoxEdit.Properties.Items.Cast<Tuple>().Where( item => item.Item2.EqualsNoCase( value ) ) )
      {
        comboBoxEdit.SelectedItem = item;
        break;
      }
    }
  }

  public class ConfigureLargeImagesControl : DevExpressXtraUserControlBase
  {
    /// <summary>
    /// Set by Initialize; the fill methods read it, so Initialize must run before them.
    /// </summary>
    private WebArticle _article;

    private IContainer components;
    private MyLabelControl myLabelControl1;
    private MyComboBoxEdit descriptionComboBox;
    private MyLabelControl myLabelControl2;
    private MyComboBoxEdit zoomComboBox;
    private MyLabelControl myLabelControl3;
    private MyComboBoxEdit transitionComboBox;
    private MyNormalTablePanel mainTablePanel;

    public ConfigureLargeImagesControl() => InitializeComponent();

    /// <summary>
    /// Lists are filled before PerformUpdateUI so that entries already exist when values are
    /// selected.
    /// </summary>
    public void Initialize( WebArticle article )
    {
      _article = article;

      this.InitiallyFillLists();

      PerformUpdateUI();
    }

    public override void DoUpdateUI( UpdateUIInformation information )
    {
      // Passes the update on to the base class only when CanDoUpdateUI allows it for
      // UuiController.
      if ( information.CanDoUpdateUI( UuiController ) )
        base.DoUpdateUI( information );
    }

    /// <summary>
    /// Each list is cleared before filling, so calling this again does not duplicate entries.
    /// SelectByPairValue and ReadSelectedPairValue expect every item to be a name/value Tuple.
    /// </summary>
    public override void InitiallyFillLists()
    {
      base.InitiallyFillLists();

      var style = ( WebArticleStyle ) _article.ArticleStyle;

      var itemList = StyleDefaultHelper.GetDefaultList( style, "_titleposition_values" );
      descriptionComboBox.Properties.Items.Clear();
      foreach ( var item in itemList )
        descriptionComboBox.Properties.Items.Add( item );

      itemList = StyleDefaultHelper.GetDefaultList( style, "_zoom_values" );
      zoomComboBox.Properties.Items.Clear();
      foreach ( var item in itemList )
        zoomComboBox.Properties.Items.Add( item );

      itemList = StyleDefaultHelper.GetDefaultList( style, "_transition_values" );
      transitionComboBox.Properties.Items.Clear();
      foreach ( var item in itemList )
        transitionComboBox.Properties.Items.Add( item );
    }

    public override void FillItemToControls()
    {
      base.FillItemToControls();

      var style = ( WebArticleStyle ) _article.ArticleStyle;

      // Each setting is read from the article's values with the style as the fallback source.
      descriptionComboBox.SelectByPairValue( _article.Values.GetValueOrDefault( "titleposition", style ) );
      zoomComboBox.SelectByPairValue( _article.Values.GetValueOrDefault( "zoom", style ) );
      transitionComboBox.SelectByPairValue( _article.Values.GetValueOrDefault( "transition", style ) );
    }

    public override void FillControlsToItem()
    {
      base.FillControlsToItem();

      _article.Values["titleposition"] = descriptionComboBox.ReadSelectedPairValue();
      _article.Values["zoom"] = zoomComboBox.ReadSelectedPairValue();
      _article.Values["transition"] = transitionComboBox.ReadSelectedPairValue();
    }

    /// <summary>
    /// Example: panel client bottom 500, padding 16 converted by CalculateDpiAwareSize to 24,
    /// bottommost control bottom 450 gives 500 - 24 - 450 = 26. The result is negative when the
    /// control reaches past the padded bottom.
    /// </summary>
    public int GetGap()
    {
      int screenTableHeight = mainTablePanel.RectangleToScreen( mainTablePanel.ClientRectangle ).Bottom;

      screenTableHeight -= this.CalculateDpiAwareSize( mainTablePanel.Padding.Bottom );

      var control = mainTablePanel.GetBottommostControl();
      // An empty panel reports no gap.
      if ( control == null )
        return 0;

      int screenBottom = control.RectangleToScreen( control.ClientRectangle ).Bottom;
      int gap = screenTableHeight - screenBottom;

      return gap;
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
        components.Dispose();

      base.Dispose( disposing );
    }

    /// <summary>
    /// Init and layout are suspended before the properties are set and resumed at the end. The
    /// table has three auto-sized rows for the label/combo pairs and a relative last row that takes
    /// the remaining height.
    /// </summary>
    private void InitializeComponent()
    {
      myLabelControl1 = new MyLabelControl();
      descriptionComboBox = new MyComboBoxEdit();
      myLabelControl2 = new MyLabelControl();
      zoomComboBox = new MyComboBoxEdit();
      myLabelControl3 = new MyLabelControl();
      transitionComboBox = new MyComboBoxEdit();
      mainTablePanel = new MyNormalTablePanel();
      ( ( ISupportInitialize ) descriptionComboBox.Properties ).BeginInit();
      ( ( ISupportInitialize ) zoomComboBox.Properties ).BeginInit();
      ( ( ISupportInitialize ) transitionComboBox.Properties ).BeginInit();
      ( ( ISupportInitialize ) mainTablePanel ).BeginInit();
      mainTablePanel.SuspendLayout();
      SuspendLayout();
      //
      // myLabelControl1
      //
      myLabelControl1.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      myLabelControl1.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      myLabelControl1.Appearance.Options.UseFont = true;
      myLabelControl1.Appearance.Options.UseForeColor = true;
      mainTablePanel.SetColumn( myLabelControl1, 0 );
      myLabelControl1.IsGrayed = false;
      myLabelControl1.Location = new Point( 0, 6 );
      myLabelControl1.Name = "myLabelControl1";
      mainTablePanel.SetRow( myLabelControl1, 0 );
      myLabelControl1.Size = new Size( 81, 17 );
      myLabelControl1.TabIndex = 0;
      myLabelControl1.Text = "Beschreibung:";
      //
      // descriptionComboBox
      //
      mainTablePanel.SetColumn( descriptionComboBox, 1 );
      descriptionComboBox.DisplayMember = null;
      descriptionComboBox.Dock = DockStyle.Top;
      descriptionComboBox.Location = new Point( 89, 0 );
      descriptionComboBox.Name = "descriptionComboBox";
      descriptionComboBox.Properties.AllowFocused = false;
      descriptionComboBox.Properties.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      descriptionComboBox.Properties.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      descriptionComboBox.Properties.Appearance.Options.UseFont = true;
      descriptionComboBox.Properties.Appearance.Options.UseForeColor = true;
      descriptionComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb( 185, 185, 185 );
      descriptionComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      descriptionComboBox.Properties.AutoHeight = false;
      descriptionComboBox.Properties.Buttons.AddRange( new[] { new EditorButton( ButtonPredefines.Combo ) } );
      descriptionComboBox.Properties.DropDownRows = 20;
      descriptionComboBox.Properties.NullValuePrompt = null;
      descriptionComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
      descriptionComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      mainTablePanel.SetRow( descriptionComboBox, 0 );
      descriptionComboBox.Size = new Size( 146, 30 );
      descriptionComboBox.TabIndex = 1;
      //
      // myLabelControl2
      //
      myLabelControl2.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      myLabelControl2.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      myLabelControl2.Appearance.Options.UseFont = true;
      myLabelControl2.Appearance.Options.UseForeColor = true;
      mainTablePanel.SetColumn( myLabelControl2, 0 );
      myLabelControl2.IsGrayed = false;
      myLabelControl2.Location = new Point( 0, 43 );
      myLabelControl2.Name = "myLabelControl2";
      mainTablePanel.SetRow( myLabelControl2, 1 );
      myLabelControl2.Size = new Size( 74, 17 );
      myLabelControl2.TabIndex = 2;
      myLabelControl2.Text = "Zoom-Effekt:";
      //
      // zoomComboBox
      //
      mainTablePanel.SetColumn( zoomComboBox, 1 );
      zoomComboBox.DisplayMember = null;
      zoomComboBox.Dock = DockStyle.Top;
      zoomComboBox.Location = new Point( 89, 37 );
      zoomComboBox.Name = "zoomComboBox";
      zoomComboBox.Properties.AllowFocused = false;
      zoomComboBox.Properties.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      zoomComboBox.Properties.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      zoomComboBox.Properties.Appearance.Options.UseFont = true;
      zoomComboBox.Properties.Appearance.Options.UseForeColor = true;
      zoomComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb( 185, 185, 185 );
      zoomComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      zoomComboBox.Properties.AutoHeight = false;
      zoomComboBox.Properties.Buttons.AddRange( new[] { new EditorButton( ButtonPredefines.Combo ) } );
      zoomComboBox.Properties.DropDownRows = 20;
      zoomComboBox.Properties.NullValuePrompt = null;
      zoomComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
      zoomComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      mainTablePanel.SetRow( zoomComboBox, 1 );
      zoomComboBox.Size = new Size( 146, 30 );
      zoomComboBox.TabIndex = 3;
      //
      // myLabelControl3
      //
      myLabelControl3.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      myLabelControl3.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      myLabelControl3.Appearance.Options.UseFont = true;
      myLabelControl3.Appearance.Options.UseForeColor = true;
      mainTablePanel.SetColumn( myLabelControl3, 0 );
      myLabelControl3.IsGrayed = false;
      myLabelControl3.Location = new Point( 0, 80 );
      myLabelControl3.Name = "myLabelControl3";
      mainTablePanel.SetRow( myLabelControl3, 2 );
      myLabelControl3.Size = new Size( 69, 17 );
      myLabelControl3.TabIndex = 4;
      myLabelControl3.Text = "Übergänge:";
      //
      // transitionComboBox
      //
      mainTablePanel.SetColumn( transitionComboBox, 1 );
      transitionComboBox.DisplayMember = null;
      transitionComboBox.Dock = DockStyle.Top;
      transitionComboBox.Location = new Point( 89, 74 );
      transitionComboBox.Margin = new Padding( 0 );
      transitionComboBox.Name = "transitionComboBox";
      transitionComboBox.Properties.AllowFocused = false;
      transitionComboBox.Properties.Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      transitionComboBox.Properties.Appearance.ForeColor = Color.FromArgb( 79, 79, 79 );
      transitionComboBox.Properties.Appearance.Options.UseFont = true;
      transitionComboBox.Properties.Appearance.Options.UseForeColor = true;
      transitionComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb( 185, 185, 185 );
      transitionComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      transitionComboBox.Properties.AutoHeight = false;
      transitionComboBox.Properties.Buttons.AddRange( new[] { new EditorButton( ButtonPredefines.Combo ) } );
      transitionComboBox.Properties.DropDownRows = 20;
      transitionComboBox.Properties.NullValuePrompt = null;
      transitionComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
      transitionComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      mainTablePanel.SetRow( transitionComboBox, 2 );
      transitionComboBox.Size = new Size( 146, 30 );
      transitionComboBox.TabIndex = 5;
      //
      // mainTablePanel
      //
      mainTablePanel.AutoSize = false;
      mainTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      mainTablePanel.Columns.AddRange( new[]
      {
        new TablePanelColumn( TablePanelEntityStyle.AutoSize, 5F ),
        new TablePanelColumn( TablePanelEntityStyle.Relative, 100F )
      } );
      mainTablePanel.Controls.Add( myLabelControl1 );
      mainTablePanel.Controls.Add( myLabelControl2 );
      mainTablePanel.Controls.Add( myLabelControl3 );
      mainTablePanel.Controls.Add( descriptionComboBox );
      mainTablePanel.Controls.Add( transitionComboBox );
      mainTablePanel.Controls.Add( zoomComboBox );
      mainTablePanel.Dock = DockStyle.Fill;
      mainTablePanel.Location = new Point( 16, 16 );
      mainTablePanel.Name = "mainTablePanel";
      mainTablePanel.Rows.AddRange( new[]
      {
        new TablePanelRow( TablePanelEntityStyle.AutoSize, 26F ),
        new TablePanelRow( TablePanelEntityStyle.AutoSize, 26F ),
        new TablePanelRow( TablePanelEntityStyle.AutoSize, 26F ),
        new TablePanelRow( TablePanelEntityStyle.Relative, 100F )
      } );
      mainTablePanel.Size = new Size( 235, 109 );
      mainTablePanel.TabIndex = 12;
      //
      // ConfigureLargeImagesControl
      //
      Appearance.BackColor = Color.Transparent;
      Appearance.Font = new Font( "Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point );
      Appearance.ForeColor = Color.FromArgb( 54, 59, 67 );
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      AutoScaleDimensions = new SizeF( 7F, 17F );
      AutoScaleMode = AutoScaleMode.Font;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add( mainTablePanel );
      Margin = new Padding( 0 );
      Name = "ConfigureLargeImagesControl";
      Padding = new Padding( 16 );
      Size = new Size( 267, 141 );
      ( ( ISupportInitialize ) descriptionComboBox.Properties ).EndInit();
      ( ( ISupportInitialize ) zoomComboBox.Properties ).EndInit();
      ( ( ISupportInitialize ) transitionComboBox.Properties ).EndInit();
      ( ( ISupportInitialize ) mainTablePanel ).EndInit();
      mainTablePanel.ResumeLayout( false );
      mainTablePanel.PerformLayout();
      ResumeLayout( false );
      PerformLayout();
    }
  }
}
