// Plain stand-in for the report viewer Microsoft.Reporting.WinForms (a renderer, not served by any
// registry): a WinForms control with a print button and a zoom choice that raise the viewer's
// events. It shows no page, only whether the report definition was found.
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        Percent
    }

    public delegate void ZoomChangedEventHandler(object sender, ZoomChangeEventArgs e);

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    public class ZoomChangeEventArgs : EventArgs
    {
        public ZoomChangeEventArgs(int zoomPercent)
        {
            ZoomPercent = zoomPercent;
        }

        public int ZoomPercent { get; }
    }

    public class ReportPrintEventArgs : CancelEventArgs
    {
        public ReportPrintEventArgs(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label _zprava = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public ReportViewer()
        {
            var tisk = new ToolStripButton("Tisk");
            tisk.Click += (sender, e) => Tisk();
            var zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            zoom.Items.AddRange(new object[] { 50, 75, 100, 150, 200 });
            zoom.SelectedIndexChanged += (sender, e) =>
            {
                ZoomMode = ZoomMode.Percent;
                ZoomPercent = (int)zoom.SelectedItem;
                ZoomChange?.Invoke(this, new ZoomChangeEventArgs(ZoomPercent));
            };
            Controls.Add(_zprava);
            Controls.Add(new ToolStrip(tisk, zoom) { Dock = DockStyle.Top });
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; } = 100;

        public event ZoomChangedEventHandler ZoomChange;

        /// <summary>
        /// Raised after the user has chosen a printer; a handler that prints by itself sets Cancel.
        /// </summary>
        public event ReportPrintEventHandler Print;

        /// <summary>
        /// Processes the report; an error is shown in the viewer, as the real viewer shows it.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                LocalReport.Zkontrolovat();
                _zprava.Text = "Sestava " + LocalReport.ReportEmbeddedResource + " je připravena (náhled se nevykresluje).";
            }
            catch (Exception ex)
            {
                _zprava.Text = ex.Message;
            }
        }

        private void Tisk()
        {
            using (var dialog = new PrintDialog { PrinterSettings = new PrinterSettings(), UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Nothing is rendered here, so when no handler prints, nothing is printed.
                    Print?.Invoke(this, new ReportPrintEventArgs(dialog.PrinterSettings));
                }
            }
        }
    }
}
