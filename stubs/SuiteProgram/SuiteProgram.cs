// Stand-in for the suite's other programs that the voucher window starts from Public.AppPath
// (insd5.exe, insd6.exe, insd7.exe: item availability; smvouchertrans.exe: voucher transfer).
// They are not part of this project: this one program, built under each name, shows the name and
// the arguments it was started with.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

static class SuiteProgram
{
    [STAThread]
    static void Main(string[] args)
    {
        string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
        Form f = new Form { Text = name, Width = 480, Height = 160 };
        f.Controls.Add(new Label { Dock = DockStyle.Fill, Text = name + " " + string.Join(" ", args), Name = "lblArgs" });
        Application.Run(f);
    }
}
