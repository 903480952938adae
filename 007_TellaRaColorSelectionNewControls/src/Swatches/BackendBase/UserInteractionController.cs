/*
 * Turns hit-test results from a swatches control into cursor changes and selection. Mouse click
 * and mouse down go through the same handler, where only the left button selects the swatch at the
 * hit index. Mouse move sets the hand cursor over a swatch and repaints the owner. A hit location
 * other than None or Swatch throws.
 */
using System;
using System.Windows.Forms;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendViewInfos;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase
{
    internal sealed class UserInteractionController
    {
        private readonly SwatchesControl _owner;


        public UserInteractionController(SwatchesControl owner)
        {
            _owner = owner;
        }

        public void NotifyMouseClick(HitTestResult hit, MouseButtons button)
        {
            handleMouseClickOrDown(hit, button);
        }

        public void NotifyMouseDown(HitTestResult hit, MouseButtons button)
        {
            handleMouseClickOrDown(hit, button);
        }

        public void NotifyMouseMove(HitTestResult hit, MouseButtons button)
        {
            _owner.Cursor = hit.HitLocation switch
            {
                HitLocation.None => Cursors.Default,
                HitLocation.Swatch => Cursors.Hand,
                _ => throw new ArgumentOutOfRangeException()
            };

            // The owner is repainted on every move, even when the hit location has not changed
            // since the last one.
            _owner.Invalidate();
        }


        private void handleMouseClickOrDown(HitTestResult hit, MouseButtons button)
        {
            // Right, middle and other buttons never change the selection.
            if (button != MouseButtons.Left) return;

            switch (hit.HitLocation)
            {
                case HitLocation.None:
                    break;
                case HitLocation.Swatch:
                    {
                        _owner.SelectedIndex = hit.Index;

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
