/*
 * Windows Forms Control subclass adding only a public parameterless constructor.
 */
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
	public class ControlBase : Control
	{
		public ControlBase()
		{
		}
	}
}
