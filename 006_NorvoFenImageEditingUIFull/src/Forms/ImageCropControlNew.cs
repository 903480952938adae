/*
 * Wraps a zoom-and-pan canvas in a thin-bordered panel, filling it completely.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using DevExpress.XtraEditors;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core;
using System.Drawing.Imaging;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

namespace NorvoFen.ImageEditing.UIFull.Forms
{
    public class ImageCropControlNew : MyThinBorderPanel
    {
        public ImageCropControlNew()
        {
            var canvas = new ZoomPanCanvas()
            { Dock = DockStyle.Fill };

            this.Controls.Add(canvas);
        }

        /// <summary>
        /// The cast relies on the canvas being the first child, the one the constructor adds.
        /// </summary>
        public ZoomPanCanvas Canvas { get { return (ZoomPanCanvas)this.Controls[0]; } }
    }
}
