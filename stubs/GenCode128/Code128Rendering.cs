// Replacement for the Code 128 barcode library GenCode128 (not served by any registry): draws a
// Code 128 barcode with the members the report windows call; the encoding is done by ZXing.Net.
using System.Drawing;
using ZXing.OneD;

namespace GenCode128
{
    public static class Code128Rendering
    {
        /// <summary>
        /// The barcode of the text as a black-and-white image: each module BarWeight pixels wide,
        /// 40 modules high, with a quiet zone of 10 modules on each side when asked for.
        /// </summary>
        public static Image MakeBarcodeImage(string InputData, int BarWeight, bool AddQuietZone)
        {
            bool[] moduly = new Code128Writer().encode(InputData);
            int okraj = AddQuietZone ? 10 : 0;
            var obrazek = new Bitmap((moduly.Length + 2 * okraj) * BarWeight, 40 * BarWeight);
            using (Graphics g = Graphics.FromImage(obrazek))
            {
                g.Clear(Color.White);
                for (int i = 0; i < moduly.Length; i++)
                {
                    if (moduly[i])
                    {
                        g.FillRectangle(Brushes.Black, (okraj + i) * BarWeight, 0, BarWeight, obrazek.Height);
                    }
                }
            }
            return obrazek;
        }
    }
}
