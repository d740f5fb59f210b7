using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    /// <summary>Log-in against the users table and the logged-in user's rights (table rights) in the program Public.SysID.</summary>
    public static class Security
    {
        /// <summary>Shows the log-in dialog until a user logs in (true) or it is cancelled (false).</summary>
        public static bool isLogin()
        {
            using (LoginForm f = new LoginForm())
                return f.ShowDialog() == DialogResult.OK;
        }

        /// <summary>True and Session filled when the name and password match a user.</summary>
        static bool Login(string name, string password)
        {
            string n = (name ?? "").Trim().ToLowerInvariant().Replace("'", "''");
            DataTable dt = Sql.SQLRetrieve(Public.syscn, "SELECT user_id, name, comment, is_admin, ma_dvcs FROM users WHERE lower(name) = '" + n
                + "' AND password = encode(sha256(convert_to('" + n + ":' || '" + (password ?? "").Replace("'", "''") + "', 'UTF8')), 'hex')");
            if (dt.Rows.Count == 0) return false;
            DataRow r = dt.Rows[0];
            Session.CurrUserId = Public.Get_Int(r["user_id"]);
            Session.Is_Admin = (bool)r["is_admin"];
            Session.DfUnit = Public.Get_String(r["ma_dvcs"]).Trim();
            return true;
        }

        public static bool CheckRights(string right)
        {
            return Sql.GetValue(Public.syscn, "rights", "1", "user_id = " + Session.CurrUserId + " AND sysid = '" + Public.SysID.Replace("'", "''")
                + "' AND right_id = '" + right.Replace("'", "''") + "'") != null;
        }

        sealed class LoginForm : System.Windows.Forms.Form
        {
            readonly TextBox txtUser = new TextBox { Name = "txtUser", Location = new Point(110, 15), Width = 170 };
            readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(110, 45), Width = 170, UseSystemPasswordChar = true };

            public LoginForm()
            {
                Text = SysMessage.Str("L02");
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                MaximizeBox = MinimizeBox = false;
                ClientSize = new Size(300, 115);
                Button ok = new Button { Name = "cmdOk", Text = "OK", Location = new Point(110, 80) };
                Button cancel = new Button { Name = "cmdCancel", Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", Location = new Point(205, 80), DialogResult = DialogResult.Cancel };
                ok.Click += delegate
                {
                    if (Login(txtUser.Text, txtPassword.Text)) DialogResult = DialogResult.OK;
                    else
                    {
                        Msg.Alert(SysMessage.Str("L01"), Text);
                        txtPassword.Text = "";
                        txtPassword.Focus();
                    }
                };
                Controls.AddRange(new System.Windows.Forms.Control[] {
                    new Label { Text = SysMessage.Str("L03"), Location = new Point(15, 18), AutoSize = true }, txtUser,
                    new Label { Text = SysMessage.Str("L04"), Location = new Point(15, 48), AutoSize = true }, txtPassword, ok, cancel });
                AcceptButton = ok;
                CancelButton = cancel;
            }
        }
    }
}
