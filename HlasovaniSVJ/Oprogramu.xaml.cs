/*
 * Shows the program version in an about window and, on request, opens the program's web page.
 */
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
                Version verze = Assembly.GetExecutingAssembly().GetName().Version;
                this.txtVerze.Text = "verze " + verze.ToString(verze.Revision == 0 ? 3 : 4);
            }
            catch (Exception exc)
            {
                // Rethrows the exception with its original stack trace kept.
                ExceptionDispatchInfo.Capture(exc).Throw();
            }
        }

        private void buttonWeb_Click(object sender, RoutedEventArgs e)
        {
            // The web page address is passed to Process.Start.
            Process.Start("https://vyrobce.example/hlasovani-svj.html");
        }
    }
}
