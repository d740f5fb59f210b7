// Log-in against the users table (filling Session) and the user's rights in the program Public.SysID.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    /// <summary>
    /// Shows a modal log-in dialog whose OK button checks the name and password against the users
    /// table. On a match it fills Session with the user's id, admin flag and default unit.
    /// CheckRights reads Session.CurrUserId, so its answers concern a real user only after a
    /// successful log-in; before that it asks about user id 0.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// True only when OK succeeded; Cancel, Escape or closing the window give false.
        /// </summary>
        public static bool isLogin()
        {
            using (LoginForm login = new LoginForm())
                return login.ShowDialog() == DialogResult.OK;
        }

        static bool Login(string name, string password)
        {
            // The name is trimmed and lower-cased, so ' Ann ' and 'ann' are the same user, and its
            // quotes are doubled for the SQL literal.
            string user = name.Trim().ToLowerInvariant().Replace("'", "''");
            // The stored value is the hex SHA-256 of 'name:password' built with the normalised
            // name, e.g. name 'ann' and password 'x' hash 'ann:x'; the password is used exactly as
            // typed.
            DataTable users = Sql.SQLRetrieve(Public.syscn, "SELECT user_id, is_admin, ma_dvcs FROM users WHERE lower(name) = '" + user
                + "' AND password = encode(sha256(convert_to('" + user + ":' || '" + password.Replace("'", "''") + "', 'UTF8')), 'hex')");
            if (users.Rows.Count == 0)
                return false;
            DataRow row = users.Rows[0];
            Session.CurrUserId = Public.Get_Int(row["user_id"]);
            // The direct cast needs is_admin to come back as a non-null boolean.
            Session.Is_Admin = (bool)row["is_admin"];
            Session.DfUnit = Public.Get_String(row["ma_dvcs"]).Trim();
            return true;
        }

        /// <summary>
        /// True when rights has a row for the session's user, Public.SysID and this right id;
        /// GetValue yields null when there is no such row.
        /// </summary>
        public static bool CheckRights(string right)
        {
            return Sql.GetValue(Public.syscn, "rights", "1", "user_id = " + Session.CurrUserId + " AND sysid = '" + Public.SysID.Replace("'", "''")
                + "' AND right_id = '" + right.Replace("'", "''") + "'") != null;
        }

        sealed class LoginForm : System.Windows.Forms.Form
        {
            readonly TextBox txtUser = new TextBox();
            readonly TextBox txtPassword = new TextBox();

            public LoginForm()
            {
                Text = SysMessage.Str("L02");
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                MaximizeBox = MinimizeBox = false;
                ClientSize = new Size(300, 115);
                Add(new Label(), "", SysMessage.Str("L03"), 15, 18).AutoSize = true;
                Add(txtUser, "txtUser", "", 110, 15).Width = 170;
                Add(new Label(), "", SysMessage.Str("L04"), 15, 48).AutoSize = true;
                Add(txtPassword, "txtPassword", "", 110, 45).Width = 170;
                txtPassword.UseSystemPasswordChar = true;
                Button cmdOk = Add(new Button(), "cmdOk", "OK", 110, 80);
                cmdOk.Click += new EventHandler(this.cmdOk_Click);
                Button cmdCancel = Add(new Button(), "cmdCancel", Public.M_LAN == "V" ? "Hủy" : "Cancel", 205, 80);
                AcceptButton = cmdOk;
                CancelButton = cmdCancel;
            }

            /// <summary>
            /// Names, labels and places a control, then returns it with its own type so a caller
            /// can set Width on the result.
            /// </summary>
            T Add<T>(T control, string name, string text, int left, int top) where T : Control
            {
                control.Name = name;
                control.Text = text;
                control.Location = new Point(left, top);
                Controls.Add(control);
                return control;
            }

            void cmdOk_Click(object sender, EventArgs e)
            {
                if (Login(txtUser.Text, txtPassword.Text))
                    DialogResult = DialogResult.OK;
                else
                {
                    // On failure the dialog stays open: the L01 message is shown, then only the
                    // password is cleared and refocused for another try.
                    Msg.Alert(SysMessage.Str("L01"), Text);
                    txtPassword.Text = "";
                    txtPassword.Focus();
                }
            }
        }
    }
}
