/*
 * A WebView2 subclass that implements IUpdateUI by forwarding both calls to its containing form
 * when that form implements IUpdateUI. PerformUpdateUI also raises NeedUpdateUI.
 */
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Html.CefSharp
{
	public class NorvoFenCefSharpWebBrowserControl: Microsoft.Web.WebView2.WinForms.WebView2,IUpdateUI
	{
		private IUpdateUI Owner
		{
			// Null when the control sits on no form or the form does not implement IUpdateUI, and
			// the forwarding calls are then skipped.
			get { return FindForm() as IUpdateUI; }
		}

		void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
		{
			Owner?.DoUpdateUI(information);
		}

		void IUpdateUI.PerformUpdateUI(object userState)
		{
			Owner?.PerformUpdateUI(userState);
			// Raised even when there is no owner form.
			NeedUpdateUI?.Invoke(this,EventArgs.Empty);
		}

		public event EventHandler NeedUpdateUI;
	}
}
