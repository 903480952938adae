using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NorvoFen.TaskBarBuddy.Base;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    /// <summary>
    /// Asks for the proxy server's address and login when a web call was refused with HTTP 407.
    /// </summary>
    public sealed class ConfigureWebServiceProxyServerForm : FormBase
    {
        private readonly TextBox addressTextBox = new() { Dock = DockStyle.Top };
        private readonly TextBox userNameTextBox = new() { Dock = DockStyle.Top };
        private readonly TextBox passwordTextBox = new() { Dock = DockStyle.Top, UseSystemPasswordChar = true };

        public ConfigureWebServiceProxyServerForm()
        {
            Text = "Proxyserver";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 180);
            Padding = new Padding(12);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            // Docked to the top in reverse order of appearance.
            Controls.Add(passwordTextBox);
            Controls.Add(new Label { Text = "Kennwort:", Dock = DockStyle.Top, AutoSize = true });
            Controls.Add(userNameTextBox);
            Controls.Add(new Label { Text = "Benutzername:", Dock = DockStyle.Top, AutoSize = true });
            Controls.Add(addressTextBox);
            Controls.Add(new Label { Text = "Adresse (z. B. http://proxy:8080):", Dock = DockStyle.Top, AutoSize = true });
            Controls.Add(buttons);

            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void SetWebProxy(IWebProxy proxy)
        {
            var address = proxy?.GetProxy(new Uri("http://www.example.com/"));
            addressTextBox.Text = address == null || address.Host == "www.example.com" ? string.Empty : address.ToString();
            var credential = proxy?.Credentials as NetworkCredential;
            userNameTextBox.Text = credential?.UserName ?? string.Empty;
            passwordTextBox.Text = credential?.Password ?? string.Empty;
        }

        public IWebProxy GetWebProxy()
        {
            var proxy = string.IsNullOrWhiteSpace(addressTextBox.Text) ? new WebProxy() : new WebProxy(addressTextBox.Text.Trim());
            if (!string.IsNullOrEmpty(userNameTextBox.Text))
            {
                proxy.Credentials = new NetworkCredential(userNameTextBox.Text, passwordTextBox.Text);
            }
            return proxy;
        }
    }
}
