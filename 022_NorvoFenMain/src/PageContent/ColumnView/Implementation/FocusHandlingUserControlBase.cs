/*
 * A user control base whose only addition is a component container, created at construction and
 * disposed with the control.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public class FocusHandlingUserControlBase : DevExpressXtraUserControlBase
    {
        private IContainer components;

        public FocusHandlingUserControlBase()
        {
            this.InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            components = new Container();
        }
    }
}
