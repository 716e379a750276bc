/*
 * Shows a fixed test string as text and as a Code 128 image built once in the constructor. When
 * the scanner fills the text box and Enter is released, the text is compared with that string and
 * a verdict is shown.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GenCode128;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Zkouška nastavení čtečky: zkušební kód ze znaků, které nesou čárové kódy lístků (číslice a
    /// lomítko), a kontrola toho, co čtečka napíše.
    /// </summary>
    public partial class OvladaniCtecek : Window
    {
        private const string TestovaciKod = "0123456789/";

        public OvladaniCtecek()
        {
            InitializeComponent();
            textBlockTestovaciKod.Text = TestovaciKod;
            using (var obrazek = Code128Rendering.MakeBarcodeImage(TestovaciKod, 2, true))
            using (var stream = new MemoryStream())
            {
                obrazek.Save(stream, ImageFormat.Png);
                // Save leaves the stream at its end, so it is rewound for BitmapFrame; OnLoad
                // reads the image fully now, so disposing the stream afterwards keeps it.
                stream.Position = 0;
                imageTestovaciKod.Source = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
            txtTest.Focus();
        }

        private void TxtTest_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
            {
                return;
            }

            textBlockVysledek.Text = txtTest.Text == TestovaciKod
                ? "Čtečka je nastavena správně."
                : "Čtečka napsala „" + txtTest.Text + "“: nastavte ve čtečce rozložení klávesnice podle Windows.";
            // The box is cleared after each check, ready for the next scan.
            txtTest.Clear();
        }
    }
}
