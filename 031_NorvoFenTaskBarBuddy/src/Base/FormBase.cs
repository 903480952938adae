/*
 * Form base that turns PerformUpdateUI calls, with an optional state object, into the overridable
 * DoUpdateUI hook.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
	public class FormBase : Form
	{
		/// <summary>
		/// Static, so shared by all forms; it starts as true.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static bool IsDesignMode
		{
			get;
			set;
		} = true;

		public void PerformUpdateUI(object userState = null)
		{
			DoUpdateUI(new UpdateUIInformation(userState));
		}

		public virtual void DoUpdateUI(UpdateUIInformation information)
		{
		}
	}
}
