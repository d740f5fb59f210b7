using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs the program the way a user starts it: MainApp.Main(args), the login answered as admin,
    /// then the test's steps inside the voucher window's message loop; the window is closed after them.</summary>
    static class App
    {
        /// <summary>
        /// Dialogs take the queued answers in the order Answer was called, one answer for each
        /// dialog.
        /// </summary>
        static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        public static readonly List<string> Unexpected = new List<string>();
        /// <summary>
        /// An answer can pump messages, and a timer tick may come in during it; this list keeps
        /// that tick from answering the same dialog a second time.
        /// </summary>
        static readonly List<Form> answering = new List<Form>();

        public static void Run(Action<voucher.voucher> steps, params string[] args)
        {
            // The program opens the voucher window for the voucher code it is given; PXA is used
            // when a test names none.
            if (args.Length == 0) args = new[] { "PXA" };
            // Each test runs Main in the same process, so the static state a previous run left has
            // to be reset. Without this, a previous window would be taken for the new one.
            voucher.MainApp.IsInitComponent = false;
            voucherlib.voucherlib.frmVoucher = null;
            voucherlib.voucherlib.M_MODE = 'U';
            answers.Clear();
            Unexpected.Clear();
            Exception error = null;
            bool ran = false, busy = false;
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                // While the steps run, their dialogs and waits keep pumping messages, so ticks
                // still come; they only answer dialogs then.
                if (busy) { AnswerDialogs(); return; }
                Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "LoginForm");
                if (login != null)
                {
                    login.Controls["txtUser"].Text = "admin";
                    login.Controls["txtPassword"].Text = "admin";
                    // The click is posted so that it runs after this tick returns rather than
                    // inside the timer handler.
                    login.BeginInvoke((Action)((Button)login.Controls["cmdOk"]).PerformClick);
                    return;
                }
                voucher.voucher frm = voucherlib.voucherlib.frmVoucher as voucher.voucher;
                // The steps run once only, and only once the voucher window is visible.
                if (ran || frm == null || !frm.Visible) { AnswerDialogs(); return; }
                ran = busy = true;
                try { steps(frm); }
                catch (Exception e) { error = e; }
                finally { busy = false; WithDialogs(frm.Close); }
            };
            t.Start();
            // Main is not public. The call returns only when the program's message loop ends, that
            // is, once the voucher window has closed.
            typeof(voucher.MainApp).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            t.Stop();
            // Opened again so that the test's own queries after Run have a connection.
            FA.Global.Public.CreateConnetion();
            // Rethrown with the stack trace of the step that failed.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(ran, "the voucher window did not open: " + string.Join(" | ", Unexpected));
        }

        /// <summary>The next dialog that opens is handed to answer (which may fill it) and closed with result.</summary>
        public static void Answer(DialogResult result, Action<Form> answer = null)
        {
            answers.Enqueue(f => { if (answer != null) answer(f); f.DialogResult = result; return true; });
        }

        /// <summary>Closes the innermost open dialog (anything but the voucher window) with the next queued answer;
        /// a dialog nobody expected is recorded in Unexpected and cancelled.</summary>
        public static void AnswerDialogs()
        {
            // The last one in OpenForms is the dialog opened last, the innermost.
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != voucherlib.voucherlib.frmVoucher && x.Visible && x.Modal);
            // a dialog whose answer is running (and lets the program take keys) is not answered again
            if (f == null || answering.Contains(f)) return;
            answering.Add(f);
            // An answer sets DialogResult, and that closes the modal dialog.
            if (answers.Count > 0) answers.Dequeue()(f);
            else
            {
                Unexpected.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                f.DialogResult = DialogResult.Cancel;
            }
            answering.Remove(f);
        }

        /// <summary>Presses keys on the display as a user does (xdotool, a step at a time), in the window that the window
        /// manager has activated, and lets the program take them until done.</summary>
        public static void Press(Form f, Func<bool> done, params string[] steps)
        {
            Application.AddMessageFilter(keyHandling);
            try
            {
                // xdotool sends keys to the active window, so the steps wait until f is active.
                WaitFor(() => Form.ActiveForm == f);
                foreach (string step in steps)
                {
                    System.Diagnostics.Process.Start("xdotool", step).WaitForExit();
                    // Ten rounds of about 20 ms each, so the program handles one step before the
                    // next.
                    WaitFor(() => false, 10);
                }
                WaitFor(done);
            }
            finally { Application.RemoveMessageFilter(keyHandling); }
        }

        static readonly KeyHandling keyHandling = new KeyHandling();

        /// <summary>A key pressed goes first to the control's own key handling (its shortcuts), as in the program's message loop:
        /// Mono's Application.DoEvents, which the tests wait with, leaves that step out.</summary>
        class KeyHandling : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // 0x100 is WM_KEYDOWN. Returning true drops the message when the control has
                // handled it as a shortcut.
                Control c = m.Msg == 0x100 ? Control.FromHandle(m.HWnd) : null;
                return c != null && c.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed;
            }
        }

        /// <summary>The xdotool step that clicks the middle of r (in c's coordinates) on the display.</summary>
        public static string ClickOn(Control c, System.Drawing.Rectangle r)
        {
            // xdotool takes screen coordinates. For example, r = (0, 0, 100, 20) clicks c's point
            // (50, 10), turned into a screen point.
            System.Drawing.Point p = c.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            return "mousemove " + p.X + " " + p.Y + " click 1";
        }

        /// <summary>Lets the program run until done, for rounds of 20 ms at most (2 s).</summary>
        public static void WaitFor(Func<bool> done, int rounds = 100)
        {
            // done is checked before each round, so a condition that already holds costs no round.
            for (int i = 0; i < rounds && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        // Clicks action i of the window's menu: 0 New, 2 Edit, 3 Delete, 4 Save, 5 Cancel, 6 Print, 7 Search, 8 View, 9-12 First … Last, 13 Refresh.
        public static void Click(int action)
        {
            voucherlib.voucherlib.vlib.MenuItems[action].PerformClick();
        }

        /// <summary>Types a value into a field and leaves it (Validating pushes it to the header, Validated runs the form's handler).</summary>
        public static void Enter(Control box, object value)
        {
            // The field types differ and share no declared Value, so it is found by name.
            box.GetType().GetProperty("Value").SetValue(box, value);
            Raise(box, "OnValidating", new CancelEventArgs());
            Raise(box, "OnValidated", EventArgs.Empty);
        }

        static void Raise(Control c, string method, EventArgs e)
        {
            // The On… methods are protected and are looked up with their exact argument type
            // (CancelEventArgs for Validating).
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>Deletes a voucher the test made, with its lines, lots, serials, locations and ledger rows.</summary>
        public static void Remove(string sttRec)
        {
            if (sttRec == null) return;
            // The header table ph84 is deleted last. Quotes are doubled to keep the id inside the
            // SQL literal.
            foreach (string t in new[] { "ct70", "ctvitri", "ctserial", "ctlo", "ct84", "ph84" })
                FA.Global.Sql.SQLExecuteNonQuery(FA.Global.Public.cn, "DELETE FROM " + t + " WHERE stt_rec = '" + sttRec.Replace("'", "''") + "'");
        }

        /// <summary>Takes the conversion of item ma_vt's unit dvt out of the unit conversions (a unit that has none), or puts it back (factor 1).</summary>
        public static void Conversion(string ma_vt, string dvt, bool kept)
        {
            FA.Global.Public.CreateConnetion();
            // ON CONFLICT DO NOTHING makes putting back a conversion that is still there a no-op,
            // not an error.
            FA.Global.Sql.SQLExecuteNonQuery(FA.Global.Public.cn, kept ? "INSERT INTO dmqddvt VALUES ('" + ma_vt + "', '" + dvt + "', 1) ON CONFLICT DO NOTHING"
                : "DELETE FROM dmqddvt WHERE ma_vt = '" + ma_vt + "' AND dvt = '" + dvt + "'");
        }

        /// <summary>Runs action while a timer answers the dialogs it opens.</summary>
        public static void WithDialogs(Action action)
        {
            Timer t = new Timer { Interval = 100 };
            // The timer ticks on the UI thread, so it answers only while action is pumping
            // messages (a modal dialog's loop, DoEvents).
            t.Tick += delegate { AnswerDialogs(); };
            t.Start();
            try { action(); } finally { t.Stop(); }
        }
    }
}
