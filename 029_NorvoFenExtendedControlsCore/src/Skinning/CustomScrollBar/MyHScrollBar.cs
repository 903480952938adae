/*
 * A DevExpress horizontal scroll bar subclass that adds no members of its own.
 */
using DevExpress.XtraEditors;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomScrollBar;

public class MyHScrollBar : HScrollBar
{
}
