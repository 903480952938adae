/*
 * Provides the edit panel for a cash-on-delivery payment method: a fee amount, whether that fee is
 * absolute or a percentage, and a VAT rate chosen from the legal entity's rates. The
 * ShopPaymentMethodModel is handed in through Initialize. InitiallyFillLists and
 * FillItemToControls then read it, and FillControlsToItem writes it back, so Initialize has to
 * come first. Both combo boxes carry their meaning by position: the fee-mode list uses 0 for
 * absolute and 1 for percent, and the VAT list position is stored unchanged in VatFactorToUse.
 * Edits in the amount and fee-mode editors feed into the inherited UI-update cycle through
 * notifyNeedUpdateUI, and the small header icon opens online help.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaNachnahme;

/// <summary>
///     Beschreibt ein Steuerelement, das es ermöglicht, die Parameter für eine Bezahlung
///     per Nachnahme festzulegen.
/// </summary>
public class ShopPaymentMethodViaNachnahmeCoreEditControl : DevExpressXtraUserControlBase 
{
    #region members

    /// <summary>
    /// Model being edited. It stays null until Initialize runs, and every fill and list method
    /// below dereferences it, so none of them may run before Initialize.
    /// </summary>
    private ShopPaymentMethodModel _model;

    #endregion

    #region constructors

    /// <summary>
    ///     Erzeugt ein neues Objekt.
    /// </summary>
    public ShopPaymentMethodViaNachnahmeCoreEditControl ()
    {
      // Builds all child editors and wires their change handlers. The model is not known yet at
      // this point, so nothing model-dependent can be filled here.
      InitializeComponent ();

      var isDesignMode = DesignModeHelper.IsDesignMode;
    }

    #endregion

    #region public methods

    /// <summary>
    /// Stores the model reference only and fills no controls. The lists and values appear only when
    /// InitiallyFillLists and FillItemToControls run afterwards. Calling it again with another
    /// model changes which object later reads and writes use.
    /// </summary>
    public void Initialize (
      ShopPaymentMethodModel model)
    {
      _model = model;
    }

    #endregion

    #region public properties

    /// <summary>
    ///     Ruft ab, ob gespeichert werden darf.
    ///     Die Speicherung ist für dieses Steuerelement möglich.
    /// </summary>
    public bool CanStore => true;

    #endregion

    #region private methods

    /// <summary>
    ///     Benachrichtigt über eine notwendige Aktualisierung.
    /// </summary>
    private void notifyNeedUpdateUI ()
    {
      // Calls the inherited notification and then the inherited update right after it, so every
      // amount or fee-mode edit goes through both steps in this order.
      NotifyNeedUpdateUI ();
      PerformUpdateUI ();
    }

    /// <summary>
    /// Rebuilds the VAT-rate list from the legal entity's factors and tries to keep the current
    /// selection position. The list shows percentage text, but the model stores only the position
    /// within this filtered list.
    /// </summary>
    private void adjustVatFactorComboBox ()
    {
      // Without a legal entity the list is left exactly as it was, not cleared, so any earlier
      // items and the selection stay in place.
      if (_model.LegalEntity is null) {
        return;
      }

      // The position is captured before Clear so it can be put back after the refill; it is
      // restored by position, not by rate.
      var vatFactorInCombobox = vatFactorComboBox.SelectedIndex;

      vatFactorComboBox.Properties.Items.Clear ();

      // Factors are taken in the order GetVatFactors returns them, and that order decides which
      // index each rate receives.
      var vatFactors = _model.LegalEntity.GetVatFactors ();

      // nur einzigartige, eindeutige, selektierbare Mehrwertsteuer-Faktoren hinzufuegen
      var alreadyAdded = new HashSet<decimal> ();

      // Example: factors 0.19, 0.07, 0.19 yield two items, 0.19 at index 0 and 0.07 at index 1,
      // provided both pass IsSelectableVatFactor. A factor that fails the check takes no index, so
      // the rates after it move up one place.
      foreach (var vatFactor in vatFactors) {
        if (!alreadyAdded.Contains (vatFactor) && vatFactor.IsSelectableVatFactor ()) {
          alreadyAdded.Add (vatFactor);

          // The factor is shown as a percentage. For example, 0.19 is multiplied to 19.00 and
          // passed through RoundingHelper.Round before the " %" suffix is appended. Only this text
          // goes into the list, not the decimal itself.
          vatFactorComboBox.Properties.Items.Add (RoundingHelper.Round (vatFactor * 100m) + " %");
        }
      }

      // The old position is set back unchanged, so it names the same rate only while the filtered
      // list keeps its order and length.
      vatFactorComboBox.SelectedIndex = vatFactorInCombobox;
    }

    #endregion
    #region public methods

    /// <summary>
    ///     Aktualisiert dieses Steuerelement.
    /// </summary>
    /// <param name="information">Informationen, die zur Aktualisierung genutzt werden sollen</param>
    public override void DoUpdateUI (
      UpdateUIInformation information)
    {
      // Base processing runs only when CanDoUpdateUI approves it for this control's UuiController;
      // otherwise the whole call does nothing.
      if (information.CanDoUpdateUI (UuiController)) {
        // muss als allererstes aufgerufen werden!
        base.DoUpdateUI (information);
      }
    }

    /// <summary>
    ///     Initialisiert die Listenfelder in diesem Steuerelement.
    /// </summary>
    public override void InitiallyFillLists ()
    {
      // Base lists are filled first, before this control adds its own items.
      base.InitiallyFillLists ();

      // Entry 0 is the absolute fee. It is labelled with the legal entity's currency code, or with
      // an empty string when there is no legal entity. The fill methods map index 0 to
      // ShopAmountMode.Absolute.
      amountKindControl.Properties.Items.Add (new MyTuple<string, ShopAmountMode> (_model.LegalEntity?.CurrencyCode ?? string.Empty, ShopAmountMode.Absolute));
      // Entry 1 is the percentage fee. Items are appended without clearing, so the 0/1 mapping in
      // FillItemToControls and FillControlsToItem holds only while these two are the first
      // entries, in this order.
      amountKindControl.Properties.Items.Add (new MyTuple<string, ShopAmountMode> ("%", ShopAmountMode.Percent));

      // The VAT list is built here as well, so the stored VatFactorToUse has entries to point at
      // when FillItemToControls runs later.
      adjustVatFactorComboBox ();
    }

    /// <summary>
    ///     Die Daten aus dem Datenmodell in die Formular-Controls übertragen.
    /// </summary>
    public override void FillItemToControls ()
    {
      // Base values are applied first, and then the three editors below take the model's values.
      base.FillItemToControls ();

      amountControl.Value = _model.Amount;
      // Any mode other than Absolute selects entry 1, so the control can display only these two
      // modes.
      amountKindControl.SelectedIndex = _model.AmountMode == ShopAmountMode.Absolute ? 0 : 1;

      // The stored value is an index into the filtered VAT list, not a rate. It is set unchanged,
      // so it matches the intended rate only if adjustVatFactorComboBox built the same list as
      // when it was saved.
      vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;

      // Refreshes the UI once after all three values are set.
      PerformUpdateUI ();
    }

    /// <summary>
    ///     Die Daten aus dem Formular in das Datenmodell übertragen.
    /// </summary>
    public override void FillControlsToItem ()
    {
      // Base transfer runs first, and then the fixed type and the editor values are written.
      base.FillControlsToItem ();

      // The type is always set to cash on delivery, whatever the model held before, so this
      // control cannot save any other payment type.
      _model.Type = ShopPaymentMethod.CashOnDelivery;
      // The name is derived from the type's enum description on every save, so any earlier name on
      // the model is overwritten.
      _model.Name = StringHelper.GetEnumDescription (_model.Type, true);
      _model.Amount = amountControl.Value;
      // Index 0 gives Absolute; every other index, including -1 when nothing is selected, gives
      // Percent.
      _model.AmountMode = amountKindControl.SelectedIndex == 0 ? ShopAmountMode.Absolute : ShopAmountMode.Percent;
      // The raw position is stored, so with no selection the model receives -1.
      _model.VatFactorToUse = vatFactorComboBox.SelectedIndex;

      // Validation runs after the model has been updated, so it sees the values just written.
      ValidateItem ();
    }

    /// <summary>
    ///     Validiert die angeforderte Information.
    /// </summary>
    public override void ValidateItem ()
    {
      // Adds no checks of its own; only the base validation applies.
      base.ValidateItem ();
    }

    #endregion

    #region event handling

    /// <summary>
    /// Every change of the fee value requests an immediate UI update through notifyNeedUpdateUI.
    /// </summary>
    private void amountControl_EditValueChanged (object sender, EventArgs e)
    {
      notifyNeedUpdateUI ();
    }

    /// <summary>
    /// Requests an update when the fee mode changes. The VAT combo box has no such handler, so a
    /// VAT change alone triggers no update from this control.
    /// </summary>
    private void amountKindControl_SelectedIndexChanged (object sender, EventArgs e)
    {
      notifyNeedUpdateUI ();
    }

    /// <summary>
    /// Runs when the help icon in the header row is clicked.
    /// </summary>
    private void myInfoSmallPictureBox1_Click (object sender, EventArgs e)
    {
      // Opens the online help entry for this payment method through the application host.
      MainHost.Instance.ExecuteOnlineCommand ("help-onlineshop-paymentmethod-nachnahme");
    }

    #endregion

    #region dispose

    /// <summary>
    ///     Führt Anwendungsspezifische Aufgaben durch, die mit dem Freigeben,
    ///     Zurückgeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
    /// </summary>
    /// <param name="disposing">
    ///     true, um verwaltete und nicht verwaltete Ressourcen freizugeben.
    ///     false, um nur nicht verwaltete Ressourcen freizugeben.
    /// </param>
    protected override void Dispose (bool disposing)
    {
      // Designer components are released only on explicit disposal and only if the container
      // exists; the base class disposes everything else afterwards.
      if (disposing && (components != null)) {
        components.Dispose ();
      }

      base.Dispose (disposing);
    }

    #endregion

    #region windows form designer generated code

    /// <summary>
    ///     Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Fee value editor, placed in row 1, column 0 of the inner table.
    /// </summary>
    private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
    /// <summary>
    /// Fee-mode selector; its item position carries the meaning, 0 for absolute and 1 for percent.
    /// </summary>
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit amountKindControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    /// <summary>
    /// VAT-rate selector; its selected position is what VatFactorToUse stores.
    /// </summary>
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl11;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
    /// <summary>
    /// Outer table, with the title and help icon in row 0 and the inner table in row 2.
    /// </summary>
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    /// <summary>
    /// Inner table, with captions in row 0 and editors in row 1.
    /// </summary>
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;

    /// <summary>
    ///     Erforderliche Methode für die Designerunterstützung.
    ///     Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent ()
    {
      // Resource manager for this type, used here only to load the help icon's SVG image.
      var resources = new ComponentResourceManager(typeof (ShopPaymentMethodViaNachnahmeCoreEditControl));
      amountControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
      amountKindControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
      myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      vatFactorComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
      myLabelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
      mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
      myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((ISupportInitialize) amountControl).BeginInit();
      ((ISupportInitialize) amountControl.Properties).BeginInit();
      ((ISupportInitialize) amountKindControl.Properties).BeginInit();
      ((ISupportInitialize) vatFactorComboBox.Properties).BeginInit();
      ((ISupportInitialize) myNormalTablePanel1).BeginInit();
      // Layout is suspended on both tables and on the control itself while properties are set, and
      // it is resumed at the end, so positions are computed once rather than after each
      // assignment.
      myNormalTablePanel1.SuspendLayout ();
      ((ISupportInitialize) myNormalTablePanel2).BeginInit();
      myNormalTablePanel2.SuspendLayout ();
      SuspendLayout ();
      // 
      // amountControl
      // 
      myNormalTablePanel2.SetColumn (amountControl, 0);
      amountControl.Dock = DockStyle.Top;
      // Starting value only; FillItemToControls replaces it with the model's amount.
      amountControl.EditValue = new decimal (new [] {5, 0, 0, 0});
      amountControl.Location = new System.Drawing.Point (0, 20);
      amountControl.Margin = new System.Windows.Forms.Padding (0, 0, 4, 0);
      amountControl.MaxWidth = 0;
      amountControl.MinWidth = 0;
      amountControl.Name = "amountControl";
      amountControl.Properties.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      amountControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      amountControl.Properties.Appearance.Options.UseFont = true;
      amountControl.Properties.Appearance.Options.UseForeColor = true;
      amountControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (185)))), ((int) (((byte) (185)))), ((int) (((byte) (185)))));
      amountControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      amountControl.Properties.AutoHeight = false;
      amountControl.Properties.Buttons.AddRange (new [] {new EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      myNormalTablePanel2.SetRow (amountControl, 1);
      amountControl.Size = new System.Drawing.Size (76, 30);
      amountControl.TabIndex = 2;
      // Wires the fee editor to notifyNeedUpdateUI through its handler.
      amountControl.EditValueChanged += amountControl_EditValueChanged;
      // 
      // amountKindControl
      // 
      myNormalTablePanel2.SetColumn (amountKindControl, 1);
      amountKindControl.DisplayMember = null;
      amountKindControl.Location = new System.Drawing.Point (80, 20);
      amountKindControl.Margin = new System.Windows.Forms.Padding (0);
      amountKindControl.MaxWidth = 0;
      amountKindControl.MinWidth = 0;
      amountKindControl.Name = "amountKindControl";
      amountKindControl.Properties.AllowFocused = false;
      amountKindControl.Properties.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      amountKindControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      amountKindControl.Properties.Appearance.Options.UseFont = true;
      amountKindControl.Properties.Appearance.Options.UseForeColor = true;
      amountKindControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (185)))), ((int) (((byte) (185)))), ((int) (((byte) (185)))));
      amountKindControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      amountKindControl.Properties.AutoHeight = false;
      amountKindControl.Properties.Buttons.AddRange (new [] {new EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      amountKindControl.Properties.DropDownRows = 20;
      amountKindControl.Properties.NullValuePrompt = null;
      amountKindControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
      // Typing is disabled, so the user can only pick an existing entry, and SelectedIndex is the
      // only value read from this box.
      amountKindControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      myNormalTablePanel2.SetRow (amountKindControl, 1);
      amountKindControl.Size = new System.Drawing.Size (71, 30);
      amountKindControl.TabIndex = 3;
      // Connects fee-mode changes to the UI-update path.
      amountKindControl.SelectedIndexChanged += amountKindControl_SelectedIndexChanged;
      // 
      // myLabelControl1
      // 
      myLabelControl1.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      myLabelControl1.Appearance.Options.UseFont = true;
      myLabelControl1.Appearance.Options.UseForeColor = true;
      myNormalTablePanel2.SetColumn (myLabelControl1, 0);
      myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      myLabelControl1.IsGrayed = false;
      myLabelControl1.Location = new System.Drawing.Point (0, 0);
      myLabelControl1.Margin = new System.Windows.Forms.Padding (0, 0, 7, 3);
      myLabelControl1.Name = "myLabelControl1";
      myNormalTablePanel2.SetRow (myLabelControl1, 0);
      myLabelControl1.Size = new System.Drawing.Size (43, 17);
      myLabelControl1.TabIndex = 1;
      // Caption for the fee editors below it in the same column.
      myLabelControl1.Text = "Gebühr";
      // 
      // vatFactorComboBox
      // 
      myNormalTablePanel2.SetColumn (vatFactorComboBox, 3);
      vatFactorComboBox.DisplayMember = null;
      vatFactorComboBox.Location = new System.Drawing.Point (161, 20);
      vatFactorComboBox.Margin = new System.Windows.Forms.Padding (0);
      vatFactorComboBox.MaxWidth = 0;
      vatFactorComboBox.MinWidth = 0;
      vatFactorComboBox.Name = "vatFactorComboBox";
      vatFactorComboBox.Properties.AllowFocused = false;
      vatFactorComboBox.Properties.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      vatFactorComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
      vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
      vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (185)))), ((int) (((byte) (185)))), ((int) (((byte) (185)))));
      vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      vatFactorComboBox.Properties.AutoHeight = false;
      vatFactorComboBox.Properties.Buttons.AddRange (new [] {new EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      vatFactorComboBox.Properties.DropDownRows = 20;
      vatFactorComboBox.Properties.NullValuePrompt = null;
      vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
      // As with the fee-mode box, typing is disabled, so the position of the chosen entry is the
      // only value taken from here.
      vatFactorComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      myNormalTablePanel2.SetRow (vatFactorComboBox, 1);
      vatFactorComboBox.Size = new System.Drawing.Size (77, 30);
      // No change handler is attached to this box, unlike the two fee editors.
      vatFactorComboBox.TabIndex = 5;
      // 
      // myLabelControl11
      // 
      myLabelControl11.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      myLabelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      myLabelControl11.Appearance.Options.UseFont = true;
      myLabelControl11.Appearance.Options.UseForeColor = true;
      myNormalTablePanel2.SetColumn (myLabelControl11, 3);
      myLabelControl11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      myLabelControl11.IsGrayed = false;
      myLabelControl11.Location = new System.Drawing.Point (161, 0);
      myLabelControl11.Margin = new System.Windows.Forms.Padding (0, 0, 7, 3);
      myLabelControl11.Name = "myLabelControl11";
      myNormalTablePanel2.SetRow (myLabelControl11, 0);
      myLabelControl11.Size = new System.Drawing.Size (64, 17);
      myLabelControl11.TabIndex = 4;
      // Caption for the VAT selector in the same column.
      myLabelControl11.Text = "MwSt.-Satz";
      // 
      // myLabelBoldControl1
      // 
      myLabelBoldControl1.Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
      myLabelBoldControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (79)))), ((int) (((byte) (79)))), ((int) (((byte) (79)))));
      myLabelBoldControl1.Appearance.Options.UseFont = true;
      myLabelBoldControl1.Appearance.Options.UseForeColor = true;
      myNormalTablePanel1.SetColumn (myLabelBoldControl1, 0);
      myLabelBoldControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      myLabelBoldControl1.IsGrayed = false;
      myLabelBoldControl1.Location = new System.Drawing.Point (0, 0);
      myLabelBoldControl1.Margin = new System.Windows.Forms.Padding (0);
      myLabelBoldControl1.Name = "myLabelBoldControl1";
      myNormalTablePanel1.SetRow (myLabelBoldControl1, 0);
      myLabelBoldControl1.Size = new System.Drawing.Size (152, 17);
      myLabelBoldControl1.TabIndex = 0;
      // Bold title in the header row of the outer table.
      myLabelBoldControl1.Text = "Zahlung per Nachnahme";
      // 
      // mySimpleSvgPictureControl2
      // 
      myNormalTablePanel1.SetColumn (mySimpleSvgPictureControl2, 1);
      // A hand cursor marks the icon as clickable.
      mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
      mySimpleSvgPictureControl2.Dock = DockStyle.Left;
      mySimpleSvgPictureControl2.Font = new System.Drawing.Font ("Segoe UI", 10F);
      mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb (((int) (((byte) (250)))), ((int) (((byte) (250)))), ((int) (((byte) (250)))));
      mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (106)))), ((int) (((byte) (106)))), ((int) (((byte) (106)))));
      mySimpleSvgPictureControl2.Location = new System.Drawing.Point (240, 0);
      mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding (0);
      mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
      myNormalTablePanel1.SetRow (mySimpleSvgPictureControl2, 0);
      mySimpleSvgPictureControl2.Size = new System.Drawing.Size (14, 17);
      // The icon image comes from this control's resource file rather than from code.
      mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject ("mySimpleSvgPictureControl2.SvgImage");
      mySimpleSvgPictureControl2.TabIndex = 7;
      mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
      // Clicking the icon runs the help handler, which opens the online help entry.
      mySimpleSvgPictureControl2.Click += myInfoSmallPictureBox1_Click;
      // 
      // myNormalTablePanel1
      // 
      myNormalTablePanel1.Columns.AddRange (new [] {new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F)});
      myNormalTablePanel1.Controls.Add (myNormalTablePanel2);
      myNormalTablePanel1.Controls.Add (myLabelBoldControl1);
      myNormalTablePanel1.Controls.Add (mySimpleSvgPictureControl2);
      myNormalTablePanel1.Dock = DockStyle.Fill;
      myNormalTablePanel1.Location = new System.Drawing.Point (21, 20);
      myNormalTablePanel1.Name = "myNormalTablePanel1";
      // Four rows; no control is placed in row 1, and the inner table goes into row 2.
      myNormalTablePanel1.Rows.AddRange (new [] {new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      myNormalTablePanel1.Size = new System.Drawing.Size (254, 109);
      myNormalTablePanel1.TabIndex = 12;
      // 
      // myNormalTablePanel2
      // 
      myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      myNormalTablePanel1.SetColumn (myNormalTablePanel2, 0);
      // Five columns; the editors and captions sit only in columns 0, 1 and 3.
      myNormalTablePanel2.Columns.AddRange (new [] {new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn (DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      // The inner table spans both outer columns, so it also runs beneath the icon column.
      myNormalTablePanel1.SetColumnSpan (myNormalTablePanel2, 2);
      myNormalTablePanel2.Controls.Add (amountControl);
      myNormalTablePanel2.Controls.Add (myLabelControl1);
      myNormalTablePanel2.Controls.Add (amountKindControl);
      myNormalTablePanel2.Controls.Add (vatFactorComboBox);
      myNormalTablePanel2.Controls.Add (myLabelControl11);
      myNormalTablePanel2.Dock = DockStyle.Fill;
      myNormalTablePanel2.Location = new System.Drawing.Point (0, 37);
      myNormalTablePanel2.Name = "myNormalTablePanel2";
      // Row 2 of the outer table holds the whole editor block.
      myNormalTablePanel1.SetRow (myNormalTablePanel2, 2);
      myNormalTablePanel2.Rows.AddRange (new [] {new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow (DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      myNormalTablePanel2.Size = new System.Drawing.Size (254, 60);
      myNormalTablePanel2.TabIndex = 13;
      // 
      // ShopPaymentMethodViaNachnahmeCoreEditControl
      // 
      Appearance.BackColor = System.Drawing.Color.Transparent;
      Appearance.Font = new System.Drawing.Font ("Segoe UI", 10F);
      Appearance.ForeColor = System.Drawing.Color.FromArgb (((int) (((byte) (54)))), ((int) (((byte) (59)))), ((int) (((byte) (67)))));
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      // Scaling follows the font size, with these design-time font dimensions as the reference.
      AutoScaleDimensions = new System.Drawing.SizeF (7F, 17F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      Controls.Add (myNormalTablePanel1);
      Name = "ShopPaymentMethodViaNachnahmeCoreEditControl";
      // The padding keeps the outer table, which is docked to fill, inset from the control's
      // edges.
      Padding = new System.Windows.Forms.Padding (21, 20, 21, 20);
      Size = new System.Drawing.Size (296, 149);
      ((ISupportInitialize) amountControl.Properties).EndInit();
      ((ISupportInitialize) amountControl).EndInit();
      ((ISupportInitialize) amountKindControl.Properties).EndInit();
      ((ISupportInitialize) vatFactorComboBox.Properties).EndInit();
      ((ISupportInitialize) myNormalTablePanel1).EndInit();
      // Layout resumes without an immediate pass, and PerformLayout then arranges the outer table
      // once.
      myNormalTablePanel1.ResumeLayout (false);
      myNormalTablePanel1.PerformLayout ();
      ((ISupportInitialize) myNormalTablePanel2).EndInit();
      myNormalTablePanel2.ResumeLayout (false);
      // The inner table is arranged once, after its own EndInit.
      myNormalTablePanel2.PerformLayout ();
      // The control's own layout resumes last, after both tables are settled.
      ResumeLayout (false);
    }

    #endregion
  }
