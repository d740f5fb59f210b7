// Stand-in for the suite's other programs that the voucher window starts (insd5.exe, insd6.exe, insd7.exe: item
// availability; smvouchertrans.exe: voucher transfer): built under each name, it shows its name and arguments.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

static class SuiteProgram
{
    [STAThread]
    static void Main(string[] args)
    {
        string program_name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
        Form frm = new Form();
        frm.Text = program_name;
        frm.Width = 480;
        frm.Height = 160;
        Label lblArgs = new Label();
        lblArgs.Dock = DockStyle.Fill;
        lblArgs.Text = program_name + " " + string.Join(" ", args);
        frm.Controls.Add(lblArgs);
        Application.Run(frm);
    }
}
