/*
 * A picture-box indicator that watches a DevExpress text or combo editor. After typing pauses, it
 * counts the trimmed characters and shows a green or red dot depending on whether the count falls
 * in the range chosen by Type. Attach subscribes to the editor's EditValueChanged, and each change
 * records the sender and restarts a one-shot timer. Only when that timer ticks does doFill read
 * the text, store the count in Text and pick the image through applyIndication. The images come
 * from ColorGradientImagesController.
 */
using NorvoFen.ExtendedControls.Core;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Pages.Counting
{
    public class CountingLabelControl : PictureBox
    {
        /// <summary>
        /// Tells doFill which editor type _sender holds, so it uses the matching cast.
        /// </summary>
        private bool _isComboBox;

        private object _sender;

        private Timer _timer1;

        private IContainer components;

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0, 0, 0, 0);
            }
        }

        public CountingType Type { get; set; }

        public enum CountingType
        {
            Title,

            MetaDescription,
        }

        public CountingLabelControl()
        {
            this.InitializeComponent();
            this.BackColor = Color.Transparent;
            this.SizeMode = PictureBoxSizeMode.CenterImage;

            if (!DesignModeHelper.IsDesignMode)
            {
                // The interval follows the system keyboard delay setting but is never below 10 ms.
                // In design mode it is not set here.
                this._timer1.Interval = Math.Max(SystemInformation.KeyboardDelay, 10);
                this.TabStop = false;
            }
        }

        /// <summary>
        /// Attaching adds a subscription without removing earlier ones. If several editors are
        /// attached, the one that changed last is the one counted.
        /// </summary>
        public void Attach(DevExpress.XtraEditors.TextEdit textEdit)
        {
            textEdit.EditValueChanged += textEdit_EditValueChanged;
            this.setImageNone();
        }

        public void Attach(DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit)
        {
            comboBoxEdit.EditValueChanged += comboBoxEdit_EditValueChanged;
            this.setImageNone();
        }

        private void applyIndication(int length)
        {
            int min;
            int max;

            switch (this.Type)
            {
                case CountingType.Title:
                    min = 30;
                    max = 60;
                    break;
                case CountingType.MetaDescription:
                    min = 70;
                    max = 160;
                    break;
                default:
                    // Any other Type leaves the current image unchanged.
                    return;
            }

            // Both bounds are inclusive. A title of 30 or 60 characters shows green and one of 29
            // or 61 shows red. A meta description needs 70 to 160.
            if (length >= min && length <= max)
            {
                this.Image = ColorGradientImagesController.GetImageGreen();
            }
            else
            {
                this.Image = ColorGradientImagesController.GetImageRed();
            }
        }

        private void setImageNone()
        {
            this.Image = ColorGradientImagesController.GetImageRed();
        }

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Stopping and restarting debounces typing. A new change within the interval discards
            // the pending tick, so only the last change gets counted.
            this._timer1.Stop();
            this._isComboBox = false;
            this._sender = sender;
            this._timer1.Start();
        }

        private void comboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            this._timer1.Stop();
            this._isComboBox = true;
            this._sender = sender;
            this._timer1.Start();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this._timer1 = new Timer(this.components);
            this.SuspendLayout();
            // 
            // _timer1
            // 
            this._timer1.Tick += timer1_Tick;
            this.ResumeLayout(false);
        }



        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping here makes each timer run fire once. The IsDisposed check keeps a late tick
            // from updating a disposed control.
            if (!this.IsDisposed)
            {
                this._timer1.Stop();
                this.doFill();
            }
        }

        private void doFill()
        {
            if (this._isComboBox)
            {
                var removeNullValues = ((DevExpress.XtraEditors.ComboBoxEdit)this._sender)?.Text.Trim();
                var length = removeNullValues?.Length ?? 0;

                // The count is written as invariant digits, so " Home " becomes "4".
                this.Text = length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.applyIndication(length);
            }
            else
            {
                var removeNullValues = ((DevExpress.XtraEditors.TextEdit)this._sender)?.Text.Trim();
                var length = removeNullValues?.Length ?? 0;

                this.Text = length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.applyIndication(length);
            }
        }

    }
}
