/*
 * Reports whether a host control's minimum height was adjusted and which height value was
 * suggested; both are fixed at construction.
 */
using System;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public class MinHeightOfHostControlSetEventArgs : EventArgs
    {
        public MinHeightOfHostControlSetEventArgs(bool didAdjust, int suggestedValue)
        {
            DidAdjust = didAdjust;
            SuggestedValue = suggestedValue;
        }

        public bool DidAdjust { get; }
        public int SuggestedValue { get; }
    }
}
