// FA.Form.Control.FAForm: the form every window of the suite derives from, with the value conversions the forms call unqualified.
// When it loads, each control whose Tag holds #L=nnn# takes the text Message.Str("nnn") (the SysID's texts in the language M_LAN),
// and one whose Tag holds #LSnnn# the common text SysMessage.Str("nnn").
using System;
using FA.Global;

namespace FA.Form.Control
{
    public class FAForm : System.Windows.Forms.Form
    {
        public static string Get_String(object value) { return Public.Get_String(value); }
        public static int Get_Int(object value) { return Public.Get_Int(value); }
        public static decimal Get_Decimal(object value) { return Public.Get_Decimal(value); }
        public static DateTime Get_DateTime(object value) { return Public.Get_DateTime(value); }

        protected override void OnLoad(EventArgs e)
        {
            SetTagTexts(this);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            Restack(this);
            base.OnShown(e);
        }

        #region Controls as the form opens
        static void SetTagTexts(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                string tag = Get_String(child.Tag);
                int start = tag.IndexOf("#L=");
                if (start < 0) start = tag.IndexOf("#LS");
                int end = start < 0 ? -1 : tag.IndexOf('#', start + 3);
                if (end > start)
                {
                    string id = tag.Substring(start + 3, end - start - 3);
                    string text = tag[start + 2] == 'S' ? SysMessage.Str(id) : Message.Str(id);
                    if (text != "")
                        child.Text = text;
                }
                SetTagTexts(child);
            }
        }

        // Once shown, each container's controls are put on top again from the last added to the first, the designer's order:
        // a group box added after the fields it frames lies under them.
        static void Restack(System.Windows.Forms.Control parent)
        {
            bool restack = parent is System.Windows.Forms.ContainerControl || parent is System.Windows.Forms.Panel || parent is System.Windows.Forms.GroupBox;
            System.Windows.Forms.Control[] children = new System.Windows.Forms.Control[parent.Controls.Count];
            parent.Controls.CopyTo(children, 0);
            for (int i = children.Length - 1; i >= 0; i--)
            {
                if (restack)
                    children[i].BringToFront();
                Restack(children[i]);
            }
        }
        #endregion
    }
}
