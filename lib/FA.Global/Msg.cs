// Message boxes: an alert and a Yes/No question.
using System.Windows.Forms;

namespace FA.Global
{
    public static class Msg
    {
        public static void Alert(string text)
        {
            Alert(text, Application.ProductName);
        }

        public static void Alert(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns 1 for Yes and 2 for No; a defaultButton of 2 makes No the default, any other
        /// value Yes.
        /// </summary>
        public static int Question(string text, int defaultButton)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultButton == 2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1) == DialogResult.Yes ? 1 : 2;
        }
    }
}
