/*
 * Read-only event data sent when a MyButtonEdit button state is recalculated. It carries the
 * button info, the state before and after, and the button index. MyButtonEditViewInfo raises it on
 * every recalculation, so before and after may be equal.
 */
using System;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    public sealed class EditorButtonStateChangedEventArgs : EventArgs
    {
        internal EditorButtonStateChangedEventArgs(EditorButtonObjectInfoArgs info, ObjectState beforeState, ObjectState afterState, int index)
        {
            BeforeState = beforeState;
            AfterState = afterState;
            ButtonIndex = index;
            Info = info;
        }

        public ObjectState BeforeState { get; }

        public ObjectState AfterState { get; }

        public int ButtonIndex { get; }

        public EditorButtonObjectInfoArgs Info { get; }
    }
}
