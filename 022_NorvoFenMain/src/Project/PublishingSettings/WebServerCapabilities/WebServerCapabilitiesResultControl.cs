/*
 * Builds a two-column summary of web server capability results: a name label per result item on
 * the left and, to its right, a stacked list of SVG icons with optional note labels for that
 * item's details. Initialize creates, positions and resizes in that order. Creation stores each
 * control in the item's Tag or the detail's Tag and Tag2, and positioning casts them back from
 * those same slots. All spacing comes from the skin's dialog font height, and the hosting form is
 * then enlarged by however far the children overflow this control.
 */
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

namespace NorvoFen.Main.Project.PublishingSettings.WebServerCapabilities;

public class WebServerCapabilitiesResultControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Counts every label and picture added to Controls; positioning uses it only to skip layout
    /// when nothing was created.
    /// </summary>
    private int _createdControls;
    private WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[]? _items;
    private IContainer? components;

    public WebServerCapabilitiesResultControl() => this.InitializeComponent();

    /// <summary>
    /// Calling this twice adds a second set of controls, because nothing removes the first set.
    /// </summary>
    public void Initialize(WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] items)
    {
        this._items = items;
        this.createControls();
        this.positionControls();
        this.resizeMyselfAndParent();
    }

    /// <summary>
    /// All gaps come from the font height by integer division; a height of 16 gives A=16, B=2, C=5
    /// and D=16.
    /// </summary>
    private static WebServerCapabilitiesResultControl.Deltas getDeltas()
    {
        int height = ProducerSkinManager.Instance.Common.DialogNormalControlFont.Height;
        int labelGap = height;
        int iconGap = labelGap / 8;
        int lineGap = labelGap / 3;
        int rowGap = height;
        return new WebServerCapabilitiesResultControl.Deltas()
        {
            A = labelGap,
            B = iconGap,
            C = lineGap,
            D = rowGap
        };
    }

    /// <summary>
    /// Adds the largest overflow of any child's right and bottom edges to the form's size, so a
    /// control 168 wide with a child ending at 200 widens the form by 32. With no overflow it
    /// returns before looking for a form; otherwise it throws when the control is not on a form.
    /// </summary>
    private void resizeMyselfAndParent()
    {
        int extraWidth = 0;
        int extraHeight = 0;
        foreach (Control control in this.Controls)
        {
            if (control.Right > this.Width)
                extraWidth = Math.Max(extraWidth, control.Right - this.Width);
            if (control.Bottom > this.Height)
                extraHeight = Math.Max(extraHeight, control.Bottom - this.Height);
        }
        if (extraWidth <= 0 && extraHeight <= 0)
            return;
        Form form = this.FindForm();
        if (form == null)
            throw new NullReferenceException();
        form.Width += extraWidth;
        form.Height += extraHeight;
    }

    /// <summary>
    /// Rows stack from the top of the client area, and every item's details start at one shared
    /// column just right of the widest name label, so the detail columns line up.
    /// </summary>
    private void positionControls()
    {
        if (this._createdControls <= 0)
            return;
        WebServerCapabilitiesResultControl.Deltas deltas = WebServerCapabilitiesResultControl.getDeltas();
        int widestLabelBold = this.getWidestLabelBold();
        int top = this.ClientRectangle.Top;
        WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[]? items = this._items;
        if (items != null)
        {
            foreach (WebServerAvailableCapabilitiesResultUIFormatter.ResultItem resultItem in items)
            {
                MyLabelControl boldLabel = (MyLabelControl)resultItem.Tag;
                boldLabel.Left = this.ClientRectangle.Left;
                boldLabel.Top = top;
                // A row is as tall as the taller of its name label and its detail stack, so the
                // next row never overlaps either.
                int rowHeight = Math.Max(boldLabel.Height, this.calcHeight(resultItem));
                this.positionChildControls(top, widestLabelBold + deltas.A, resultItem, boldLabel);
                top += rowHeight + deltas.D;
            }
        }
    }

    /// <summary>
    /// Each icon is centred vertically on the name label's height, and its note label, when
    /// present, follows the icon after gap B.
    /// </summary>
    private void positionChildControls(
        int currY,
        int currX,
        WebServerAvailableCapabilitiesResultUIFormatter.ResultItem item,
        MyLabelControl boldLabel)
    {
        if (item.DetailItems == null)
            return;
        WebServerCapabilitiesResultControl.Deltas deltas = WebServerCapabilitiesResultControl.getDeltas();
        foreach (WebServerAvailableCapabilitiesResultUIFormatter.ResultDetailItem detailItem in item.DetailItems)
        {
            if (detailItem == null)
                continue;
            MySimpleSvgPictureControl picture = (MySimpleSvgPictureControl)detailItem?.Tag;
            picture.Left = currX;
            picture.Top = currY + (boldLabel.Height - picture.Height) / 2;
            int noteX = currX + picture.Width + deltas.B;
            MyLabelControl detailLabel = (MyLabelControl)detailItem?.Tag2;
            if (detailLabel != null)
            {
                detailLabel.Left = noteX;
                detailLabel.Top = currY;
            }
            // A line without a note advances by the name label's height, the same value calcHeight
            // uses.
            currY += (detailLabel?.Height ?? boldLabel.Height) + deltas.C;
        }
    }

    /// <summary>
    /// Sums the note label heights, counting one bold-label height for details without text, with
    /// gap C between details.
    /// </summary>
    private int calcHeight(WebServerAvailableCapabilitiesResultUIFormatter.ResultItem item)
    {
        int height = 0;
        if (item.DetailItems != null)
        {
            WebServerCapabilitiesResultControl.Deltas deltas = WebServerCapabilitiesResultControl.getDeltas();
            foreach (WebServerAvailableCapabilitiesResultUIFormatter.ResultDetailItem detailItem in item.DetailItems)
            {
                if (detailItem == null)
                    continue;
                MyLabelControl detailLabel = (MyLabelControl)detailItem?.Tag2;
                // Gap C goes only between details, so two details of heights 17 and 34 with C=5
                // give 17+5+34=56.
                if (height > 0)
                    height += deltas.C;
                height += detailLabel?.Height ?? ((MyLabelControl)item.Tag).Height;
            }
        }
        return height;
    }

    /// <summary>
    /// The appended zero keeps Max from throwing on an empty array; an item whose Tag is null
    /// counts as width 0.
    /// </summary>
    private int getWidestLabelBold()
    {
        WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[]? items = this._items;
        return items == null ? 0 : ((IEnumerable<int>)((IEnumerable<WebServerAvailableCapabilitiesResultUIFormatter.ResultItem>)items).Select<WebServerAvailableCapabilitiesResultUIFormatter.ResultItem, int>((Func<WebServerAvailableCapabilitiesResultUIFormatter.ResultItem, int>)(item => ((Control)(MyLabelControl)item.Tag)?.Width ?? 0)).Concat<int>((IEnumerable<int>)new int[1])).Max();
    }

    private void createControls()
    {
        if (this._items == null)
            return;
        foreach (WebServerAvailableCapabilitiesResultUIFormatter.ResultItem item in this._items)
            this.createControls(item);
    }

    private void createControls(WebServerAvailableCapabilitiesResultUIFormatter.ResultItem item)
    {
        MyLabelControl myLabelControl = new MyLabelControl();
        myLabelControl.Text = item.Name ?? string.Empty;
        MyLabelControl createdControl = myLabelControl;
        item.Tag = (object)createdControl;
        this.Controls.Add((Control)createdControl);
        ++this._createdControls;
        if (item.DetailItems == null)
            return;
        foreach (WebServerAvailableCapabilitiesResultUIFormatter.ResultDetailItem detailItem in item.DetailItems)
        {
            if (detailItem != null)
                this.createControls(detailItem);
        }
    }

    private void createControls(
        WebServerAvailableCapabilitiesResultUIFormatter.ResultDetailItem detailItem)
    {
        // The picture's size is the SVG image's own width and height scaled for this control's
        // DPI.
        SvgImage image = (SvgImage)detailItem.Image;
        MySimpleSvgPictureControl createdControl = new MySimpleSvgPictureControl()
        {
            AutoSize = true,
            TabStop = false,
            ColorMode = MySimpleSvgPictureColorMode.UseSkin,
            SvgImage = image,
            Size = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF((Control)this, new SizeF((float)image.Width, (float)image.Height)).ToSize()
        };
        detailItem.Tag = (object)createdControl;
        this.Controls.Add((Control)createdControl);
        ++this._createdControls;
        // Details with empty text get no note label and leave Tag2 unset, so layout falls back to
        // the name label's height for that line.
        if (string.IsNullOrEmpty(detailItem.Text))
            return;
        MyLabelControl myLabelControl = new MyLabelControl();
        myLabelControl.Text = detailItem.Text;
        MyLabelControl textLabel = myLabelControl;
        detailItem.Tag2 = (object)textLabel;
        this.Controls.Add((Control)textLabel);
        ++this._createdControls;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10f);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Margin = new Padding(0);
        this.Name = nameof (WebServerCapabilitiesResultControl);
        this.Size = new Size(109, 71);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// A separates the name column from the icons, B an icon from its note, C consecutive detail
    /// lines, and D consecutive result rows.
    /// </summary>
    private sealed class Deltas
    {
        public int A { get; init; }

        public int B { get; init; }

        public int C { get; init; }

        public int D { get; init; }
    }
}
