/*
 * Builds the sign-in dialog in code and, on OK, connects and signs in; on any failure the window
 * stays open and shows a readable message. Only after Login returns does the handler write the
 * user, the password and the connection state into Global.Global, install a ClientImpl as
 * ServerProvider.Server and read the server's SMS setting. ServerMessage pulls the Message out of
 * a JSON error body and leaves any other text unchanged. Setting DialogResult to OK is what ends
 * the caller's ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client
{
    /// <summary>
    /// The sign-in window: server address, user and password. OK signs in through ServerConnection and sets the
    /// signed-in user and the server; a refusal shows the server's message and the window stays open.
    /// </summary>
    public class FrmLogin : Form
    {
        private readonly TextBox txtServer = new TextBox { Name = "txtServer" };
        private readonly TextBox txtUser = new TextBox { Name = "txtUser" };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true };
        /// <summary>
        /// Fixed size rather than auto-sized, so a long message wraps inside the 355 by 40 area set
        /// below instead of growing past the window.
        /// </summary>
        private readonly Label lblMessage = new Label { Name = "lblMessage", ForeColor = Color.DarkRed, AutoSize = false };

        public FrmLogin(string server)
        {
            Text = LanguageService.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 190);
            txtServer.Text = server;
            // Rows start at 12 and move down 30 pixels each, putting the boxes at 12, 42 and 72
            // and leaving top at 102 for the message label.
            var top = 12;
            foreach (var (caption, box) in new[] { ("Server", txtServer), ("User", txtUser), ("Password", txtPassword) })
            {
                // The caption sits 3 pixels below its box's top so it lines up with the box's
                // text.
                Controls.Add(new Label { Text = LanguageService.GetString(caption), Location = new Point(12, top + 3), AutoSize = true });
                box.SetBounds(100, top, 265, 20);
                Controls.Add(box);
                top += 30;
            }
            lblMessage.SetBounds(12, top, 355, 40);
            var btnOK = new Button { Name = "btnOK", Text = LanguageService.GetString("OK"), Location = new Point(209, 150) };
            var btnCancel = new Button { Name = "btnCancel", Text = LanguageService.GetString("Cancel"), Location = new Point(290, 150), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ServerConnection connection;
            Guid userId;
            try
            {
                // A malformed or relative server address throws UriFormatException here and lands
                // in the same catch, where it is shown like a refused sign-in.
                connection = new ServerConnection(new Uri(txtServer.Text));
                userId = connection.Login(txtUser.Text, txtPassword.Text);
            }
            catch (Exception ex)
            {
                // GetBaseException reaches the innermost exception, and that message is what
                // ServerMessage receives.
                lblMessage.Text = ServerMessage(ex.GetBaseException().Message);
                return;
            }

            // Reached only after a successful Login, so a failed attempt leaves the globals as
            // they were.
            Global.Global.LoginUserId = userId;
            Global.Global.LoginUserName = txtUser.Text;
            Global.Global.LoginUserPassword = txtPassword.Text;
            Global.Global.IsClientConnected = true;
            ServerProvider.Server = new ClientImpl(connection);
            // The SMS screens complete and offer numbers by the server's SMS setting.
            var sms = connection.Invoke<PELDEBEX.ServerCluster.Module.SMSSetting>("ISMSSettingService", "Get");
            Global.Global.CurrentCountryCode = sms?.CurrentCountryCode;
            // Comparing with true turns a missing setting into false.
            Global.Global.AllowSendSMSToAllPhoneNumbers = sms?.AllowSendSMSToAllPhoneNumbers == true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>The message of the exception that the server answers a refusal with, else the text itself.</summary>
        private static string ServerMessage(string text)
        {
            try
            {
                // For example, {"Message":"Wrong password"} gives "Wrong password"; JSON that has
                // no Message falls back to the text through ??.
                return JObject.Parse(text).Value<string>("Message") ?? text;
            }
            catch (JsonReaderException)
            {
                // Plain text that isn't JSON fails to parse and is shown unchanged.
                return text;
            }
        }
    }
}
