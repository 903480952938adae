/*
 * View info for MyAlertForm that computes an image top using the base class's private
 * topElementOffset field, read by reflection.
 */
using System;
using System.Drawing;
using DevExpress.XtraBars.Alerter;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAlert
{
    public class MyAlertViewInfo : AlertViewInfo
    {
        public MyAlertViewInfo(AlertFormCore form)
            : base(form)
        {
        }

        private Image Image => Owner?.Info?.Image;

        private int GetImageTop(Rectangle clientRect, Image img)
        {
            // Returns the smaller of the centered top and the indented top. For example,
            // clientRect Y 0 with height 100 and a 40-high image gives 30, so an indent plus
            // offset of 12 wins.
            int val = (clientRect.Y + clientRect.Height - img.Height) / 2;
            var topElementOffset = ReflectionHelpers.GetField<Point>(this, "topElementOffset");
            int value = clientRect.Y + Indent + topElementOffset.Y;
            return Math.Min(val, value);
        }
    }
}
