/*
 * Runs the login dialog. Labels are localized from StringTable, and LoginUtil checks the typed
 * credentials. On success, the UserInfo values are written under the current user's registry key
 * and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BraviTra
{
    /// <summary>
    /// Logs the user in through the member service and keeps the login where Form_Logo reads it
    /// back; register opens the sign-up page.
    /// </summary>
    public partial class Form_Login : Form
    {
        public Form_Login()
        {
            InitializeComponent();
            lb_account.Text = StringTable.lb_account;
            lb_password.Text = StringTable.lb_password;
            btn_login.Text = StringTable.btn_login;
            btn_register.Text = StringTable.btn_register;
            btn_cancel.Text = StringTable.btn_cancel;
            lb_loginError.Text = StringTable.lb_loginError;
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open and only shows the error label; nothing is written.
            if (!LoginUtil.login_function(tBox_account.Text, tBox_password.Text))
            {
                lb_loginError.Visible = true;
                return;
            }
            // CreateSubKey opens the key, or creates it on first login. The nickname falls back to
            // empty because SetValue rejects null.
            using (RegistryKey xyzsetting = Registry.CurrentUser.CreateSubKey(@"BraviTra\xyzsetting"))
            {
                xyzsetting.SetValue("Account", UserInfo.account);
                xyzsetting.SetValue("Password", UserInfo.password);
                xyzsetting.SetValue("token", UserInfo.token);
                xyzsetting.SetValue("nickname", UserInfo.nickname ?? "");
            }
            // Cancel closes without setting OK, so a ShowDialog caller can tell the two apart.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_register_Click(object sender, EventArgs e)
        {
            LoginUtil.edit_account_function();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
