// Stand-in for the maker's remote-support program (an outside host program that can't be had
// here): it only opens one window saying what it stands for.
using System;
using System.Windows.Forms;

namespace EPodpora
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var okno = new Form { Text = "E-podpora", Width = 420, Height = 160 };
            okno.Controls.Add(new Label
            {
                Text = "Zástupný program: zastupuje program pro vzdálenou podporu, který zde není k dispozici.",
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter
            });
            Application.Run(okno);
        }
    }
}
