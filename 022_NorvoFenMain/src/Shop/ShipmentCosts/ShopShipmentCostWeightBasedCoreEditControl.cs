using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.ShipmentCosts;

/// <summary>
/// Edits one weight-based shipment cost range: its name, whether it is active, the order weight
/// range it applies to (an end weight of 0 leaves it open), and its cost as money or as a
/// percentage of the order price, or free shipping.
/// </summary>
public class ShopShipmentCostWeightBasedCoreEditControl : DevExpressXtraUserControlBase
{
    private ShopShipmentCostModel _model = null!;

    private readonly MyLabelControl nameLabel = new();
    private readonly MyTextEdit nameTextBox = new();
    private readonly MyLabelControl startWeightLabel = new();
    private readonly MySpinEdit startWeightSpinEdit = new();
    private readonly MyLabelControl endWeightLabel = new();
    private readonly MySpinEdit endWeightSpinEdit = new();
    private readonly MyLabelControl amountLabel = new();
    private readonly MySpinEdit amountSpinEdit = new();
    private readonly MyComboBoxEdit amountModeComboBox = new();
    private readonly MyCheckEdit freeShippingCheckEdit = new();
    private readonly MyCheckEdit activeCheckEdit = new();

    public ShopShipmentCostWeightBasedCoreEditControl()
    {
        InitializeComponent();
    }

    public void Initialize(ShopShipmentCostModel model)
    {
        _model = model;
    }

    /// <summary>A name and a cost (or free shipping) are needed.</summary>
    public bool CanStore =>
        !string.IsNullOrWhiteSpace(nameTextBox.Text) &&
        (freeShippingCheckEdit.Checked || amountSpinEdit.Value > decimal.Zero);

    /// <summary>
    /// The unused height below the last row (90 % of it), by which the form shrinks itself.
    /// </summary>
    public int GetGap()
    {
        var gap = Height - Padding.Bottom - activeCheckEdit.Bottom;
        return gap > 0 ? (int)(gap * 0.9) : 0;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            amountSpinEdit.Enabled = !freeShippingCheckEdit.Checked;
            amountModeComboBox.Enabled = !freeShippingCheckEdit.Checked;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        // Index 0 is money in the legal entity's currency, index 1 a percentage of the order price.
        amountModeComboBox.Properties.Items.Clear();
        amountModeComboBox.Properties.Items.Add(_model.ShipmentCostSet?.LegalEntity?.CurrencyCode ?? "Betrag");
        amountModeComboBox.Properties.Items.Add("%");
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        nameTextBox.Text = _model.Name;
        activeCheckEdit.Checked = _model.IsActive;
        startWeightSpinEdit.Value = _model.StartWeight;
        endWeightSpinEdit.Value = _model.EndWeight;
        amountSpinEdit.Value = _model.Amount;
        amountModeComboBox.SelectedIndex = _model.AmountMode == ShopAmountMode.Percentage ? 1 : 0;
        freeShippingCheckEdit.Checked = _model.IsFreeShipping;

        PerformUpdateUI(null);
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        ValidateItem();

        _model.Kind = ShopShipmentCostKind.WeightBased;
        _model.Name = nameTextBox.Text.Trim();
        _model.IsActive = activeCheckEdit.Checked;
        _model.StartWeight = startWeightSpinEdit.Value;
        _model.EndWeight = endWeightSpinEdit.Value;
        _model.IsFreeShipping = freeShippingCheckEdit.Checked;
        // Free shipping always stores a zero amount.
        _model.Amount = freeShippingCheckEdit.Checked ? decimal.Zero : amountSpinEdit.Value;
        _model.AmountMode = amountModeComboBox.SelectedIndex == 1 ? ShopAmountMode.Percentage : ShopAmountMode.Absolute;
    }

    public override void ValidateItem()
    {
        base.ValidateItem();

        if (string.IsNullOrWhiteSpace(nameTextBox.Text))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.", nameTextBox);
        }

        // An end weight of 0 leaves the range open, so the start is only checked against a
        // positive end.
        if (startWeightSpinEdit.Value > endWeightSpinEdit.Value && endWeightSpinEdit.Value > decimal.Zero)
        {
            throw new ValidationException("Das Startgewicht darf nicht größer als das Endgewicht sein.", startWeightSpinEdit);
        }

        if (amountSpinEdit.Value <= decimal.Zero && !freeShippingCheckEdit.Checked)
        {
            throw new ValidationException("Bitte geben Sie Kosten ein oder aktivieren Sie kostenlosen Versand.", amountSpinEdit);
        }
    }

    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        var rows = new (MyLabelControl label, Control editor, string text)[]
        {
            (nameLabel, nameTextBox, "Name:"),
            (startWeightLabel, startWeightSpinEdit, "Ab Gewicht:"),
            (endWeightLabel, endWeightSpinEdit, "Bis Gewicht:"),
            (amountLabel, amountSpinEdit, "Kosten:")
        };
        for (var i = 0; i < rows.Length; i++)
        {
            rows[i].label.Text = rows[i].text;
            rows[i].label.Location = new Point(0, i * 34 + 4);
            rows[i].label.Size = new Size(120, 20);
            rows[i].editor.Location = new Point(124, i * 34);
            rows[i].editor.Size = new Size(250, 28);
            rows[i].editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rows[i].editor.TabIndex = i;
            Controls.Add(rows[i].label);
            Controls.Add(rows[i].editor);
        }

        foreach (var spin in new[] { startWeightSpinEdit, endWeightSpinEdit, amountSpinEdit })
        {
            spin.Properties.MinValue = 0;
            spin.Properties.MaxValue = 1000000000;
            spin.Properties.Increment = 1;
            spin.EditValueChanged += (_, _) => notifyNeedUpdateUI();
        }

        amountSpinEdit.Size = new Size(170, 28);
        amountSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        amountModeComboBox.Location = new Point(300, 3 * 34);
        amountModeComboBox.Size = new Size(74, 28);
        amountModeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        amountModeComboBox.TabIndex = 4;
        Controls.Add(amountModeComboBox);

        freeShippingCheckEdit.Properties.Caption = "Kostenloser Versand";
        freeShippingCheckEdit.Location = new Point(124, 4 * 34);
        freeShippingCheckEdit.Size = new Size(250, 24);
        freeShippingCheckEdit.TabIndex = 5;
        freeShippingCheckEdit.CheckedChanged += (_, _) => notifyNeedUpdateUI();
        Controls.Add(freeShippingCheckEdit);

        activeCheckEdit.Properties.Caption = "Aktiv";
        activeCheckEdit.Location = new Point(124, 4 * 34 + 28);
        activeCheckEdit.Size = new Size(250, 24);
        activeCheckEdit.TabIndex = 6;
        Controls.Add(activeCheckEdit);

        nameTextBox.EditValueChanged += (_, _) => notifyNeedUpdateUI();

        Name = "ShopShipmentCostWeightBasedCoreEditControl";
        Size = new Size(374, 200);
        ResumeLayout(false);
    }
}
