/*
 * A WebView2 control that forwards UI-update calls to its enclosing form when that form implements
 * IUpdateUI, raising NeedUpdateUI after each PerformUpdateUI.
 */
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Html.WebView2
{
    public class NorvoFenWebView2WebBrowserControl : Microsoft.Web.WebView2.WinForms.WebView2, IUpdateUI
    {
        public event EventHandler? NeedUpdateUI;

        /// <summary>
        /// Looked up on every call; it is null while no enclosing form implements IUpdateUI.
        /// </summary>
        private IUpdateUI? Owner
            => FindForm() as IUpdateUI;

        void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
        {
            var owner = Owner;
            owner?.DoUpdateUI(information);
        }

        void IUpdateUI.PerformUpdateUI(object? userState)
        {
            var owner = Owner;
            owner?.PerformUpdateUI(userState);
            NeedUpdateUI?.Invoke(this, EventArgs.Empty);
        }
    }
}
