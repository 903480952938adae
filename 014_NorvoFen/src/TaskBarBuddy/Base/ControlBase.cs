/*
 * An empty Control subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
    public class ControlBase : Control
    {
    }
}
