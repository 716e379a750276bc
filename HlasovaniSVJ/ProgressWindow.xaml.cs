using System;
using System.Windows;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interakční logika pro ProgressWindow.xaml: průběh dlouhé operace.
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// Nastaví se zavřením okna; volající to čte jako pokyn k přerušení operace.
        /// </summary>
        public bool JeProgressZavren { get; private set; }

        public ProgressWindow()
        {
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            JeProgressZavren = true;
        }
    }
}
