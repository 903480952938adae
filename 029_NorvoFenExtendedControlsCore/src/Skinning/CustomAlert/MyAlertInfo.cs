/*
 * Alert data type whose constructors pass caption, text, optional hot-tracked text, image and tag
 * straight to AlertInfo without adding state.
 */
using DevExpress.XtraBars.Alerter;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAlert
{
    public class MyAlertInfo : AlertInfo
    {
        /// <summary>
        /// The overloads mirror the base ones, so a MyAlertInfo can be built wherever an AlertInfo
        /// with the same arguments was.
        /// </summary>
        public MyAlertInfo(string caption, string text)
            : base(caption, text)
        {
        }

        public MyAlertInfo(string caption, string text, string hotTrackedText)
            : base(caption, text, hotTrackedText)
        {
        }

        public MyAlertInfo(string caption, string text, Image image)
            : base(caption, text, image)
        {
        }

        public MyAlertInfo(string caption, string text, string hotTrackedText, Image image)
            : base(caption, text, hotTrackedText, image)
        {
        }

        public MyAlertInfo(string caption, string text, string hotTrackedText, Image image, object tag)
            : base(caption, text, hotTrackedText, image, tag)
        {
        }
    }
}
