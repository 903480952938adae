/*
 * Keeps fixed inner margins in a text box by shrinking its formatting rectangle. The first
 * formatting rectangle is captured once the handle exists. Until the box is first resized, each
 * text change resets and recaptures that rectangle; after a resize, the current rectangle is used
 * instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// Stellt einen Rand in einer RichTextBox bereit
    /// </summary>
    public sealed class RichTextBoxMarginator
    {
        private readonly TextBoxBase _textBox;
        private readonly int _left;
        private readonly int _top;
        private readonly int _right;
        private readonly int _bottom;

        private Rectangle? _rawInitialRectangle;
        /// <summary>
        /// Cleared by the first SizeChanged and never set again.
        /// </summary>
        private bool _nextInitial = true;

        internal RichTextBoxMarginator(TextBoxBase textBox, int left, int top, int right, int bottom)
        {
            _textBox = textBox;
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
            _textBox.HandleCreated += _textBox_HandleCreated;
            _textBox.TextChanged += _textBox_TextChanged;
            _textBox.SizeChanged += _textBox_SizeChanged;
            checkInitialize();
        }

        private void checkInitialize()
        {
            // Captures only when no rectangle is stored; a handle created after construction
            // triggers it from HandleCreated.
            if (!_rawInitialRectangle.HasValue && _textBox.IsHandleCreated)
            {
                _rawInitialRectangle = RichTextBoxExtensions.GetFormattingRect(_textBox);
                RichTextBoxExtensions.SetInnerMargins(_textBox, _left, _top, _right, _bottom);
            }
        }

        private void _textBox_HandleCreated(object sender, EventArgs e)
        {
            checkInitialize();
        }

        private void _textBox_SizeChanged(object sender, EventArgs e)
        {
            _nextInitial = false;
        }

        private void _textBox_TextChanged(object sender, EventArgs e)
        {
            if (_nextInitial)
            {
                // Resetting and forgetting the rectangle makes the checkInitialize call inside
                // rebind capture a fresh one and reapply the margins.
                RichTextBoxExtensions.SetInnerMargins(_textBox, 0, 0, _textBox.Width, _textBox.Height);
                _rawInitialRectangle = null;
            }

            rebind(_nextInitial);
        }

        private void rebind(bool useInitial)
        {
            checkInitialize();
            if (_rawInitialRectangle.HasValue)
            {
                var rect = useInitial ? _rawInitialRectangle.Value : RichTextBoxExtensions.GetFormattingRect(_textBox);
                // Only the width and height of the source rectangle are used. For example, 200x100
                // with margins 5,3,5,3 becomes 190x94 placed at 5,3.
                var newRect = new Rectangle(_left, _top, rect.Width - _left - _right, rect.Height - _top - _bottom);
                RichTextBoxExtensions.SetFormattingRect(_textBox, newRect);
            }
        }
    }
}
