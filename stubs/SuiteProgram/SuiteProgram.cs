// Stand-in for the suite's other programs that the voucher window starts from Public.AppPath
// (insd5.exe, insd6.exe, insd7.exe: item availability; smvouchertrans.exe: voucher transfer).
// This one program, built under each name, shows the name and the arguments it was started with.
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
        lblArgs.Name = "lblArgs";
        frm.Controls.Add(lblArgs);
        Application.Run(frm);
    }
}
