/*
 * Shows a borderless black splash window with a stretched embedded background image, kept off the
 * taskbar. On load, if an image is present, it resizes the window to a DPI-aware square and
 * centers it, then centers it again once shown. It also starts a 100 ms timer, which is stopped
 * and disposed when the form closes. Every location change is traced with a running count.
 */
#region

#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.Tools.Splash;
using Timer = System.Windows.Forms.Timer;

#endregion

#endregion



#region

using Color = System.Drawing.Color;

#endregion

namespace NorvoFen.Main.Tools.Splash
{
    public class SplashScreenForm : Form
    {
        /// <summary>
        /// Square edge length before DPI scaling; it replaces the designer size of 528 by 503 only
        /// when a background image exists.
        /// </summary>
        private static readonly int          EffectiveImageSize = 520;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Incremented before each trace line, so the first move is logged as 1.
        /// </summary>
        private int              _locationChangedCount;
        private Timer            _timer1;


        public SplashScreenForm()
        {
            InitializeComponent();

            // In the designer the rendering styles below are left unset.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // Double buffering with all painting in WM_PAINT avoids flicker when the stretched
            // image repaints.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardClick, true);
            UpdateStyles();
        }
        

        private void SplashScreenForm_Load(object sender, EventArgs e)
        {
            var backgroundImage = BackgroundImage;
            if (backgroundImage != null)
            {
                var desiredClientSize = new Size(EffectiveImageSize, EffectiveImageSize);
                var effectiveClientSize =
                    (NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper
                        .CalculateDpiAwareSize(this, desiredClientSize, null));
                // With no border, the outer Size equals the client area.
                Size = effectiveClientSize;
                // Changing Size keeps the top-left corner fixed, so the form must be recentered.
                CenterToScreen();
            }

            _timer1 = new Timer();
            _timer1.Interval = 100; // 1000=1sec
            _timer1.Tick += timer1_Tick;
            _timer1.Start();
        }


        private void SplashScreenForm_Shown(object sender, EventArgs e)
        {
            CenterToScreen();
        }

        private void timer1_Tick(object      sender, EventArgs e)
        {
        }

        private void SplashScreenForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null checks allow a close before Load has created the timer.
            _timer1?.Stop();
            _timer1?.Dispose();
            _timer1 = null;
        }


        protected override void OnLocationChanged(EventArgs e)
        {
            Trace.TraceInformation(
                $@"{++_locationChangedCount}. time location changed. New location: '{Location}'.");
            base.OnLocationChanged(e);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
            SuspendLayout();
            // 
            // SplashScreenForm
            // 
            AutoScaleMode =  System.Windows.Forms.AutoScaleMode.None;
            BackColor =             Color.Black;
            BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(528, 503);
            ControlBox = false;
            FormBorderStyle =           FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SplashScreenForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text =                "NorvoFen 17";
            FormClosed += SplashScreenForm_FormClosed;
            Load += SplashScreenForm_Load;
            Shown += SplashScreenForm_Shown;
            ResumeLayout(false);
        }
    }
}
