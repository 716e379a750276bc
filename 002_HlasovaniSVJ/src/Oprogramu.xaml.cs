using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for Oprogramu.xaml
    /// </summary>
    public partial class Oprogramu : Window
    {
        public Oprogramu()
        {
            try
            {
                this.InitializeComponent();
                this.txtVerze.Text = "verze " + Assembly.GetExecutingAssembly().GetName().Version.ToString().TrimEnd('0').TrimEnd('.');
            }
            catch (Exception exc)
            {
                // Rethrows while keeping the original stack trace.
                ExceptionDispatchInfo.Capture(exc).Throw();
            }
        }

        private void buttonWeb_Click(object sender, RoutedEventArgs e)
        {
            // Opens the address in the system's default browser.
            Process.Start("https://vyrobce.example/hlasovani-svj.html");
        }
    }
}
