/*
 * Builds the meeting minutes in the rich text editor `mainRTB`, and saves, loads and prints them.
 * Insert methods write text at the current selection. Each one moves the caret to the end of what
 * it wrote, so consecutive blocks (header, agenda, resolutions, attachments, conclusion) follow
 * one another in call order. Each insert can run straight away on a right-click, or on a
 * left-click after a preview dialog is confirmed; the preview dialog receives the same method as a
 * delegate. The insert methods rethrow any exception with its original stack trace, and the button
 * handlers catch it, show a generic message and log the details. The meeting data comes from the
 * shared `Schuze` object.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using static KnihovnaDatovychTridHlasovaniSVJ.FunkceAplikace;

using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Xps;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;

namespace HlasovaniSVJ
{
    public partial class MainWindow : Window
    {
        #region UsneseniSchuze
        /// <summary>
        /// Saves the entire editor content as RTF. The suggested file name joins the trimmed
        /// association name with the short date string with its spaces removed, so a name padded
        /// with spaces does not produce a file name starting or ending in blanks.
        /// </summary>
        private void ZapisSchuzeUlozeni(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = "Zapis z " + Schuze.NazevSVJ.Trim() + " " + Schuze.DatumKonani.ToShortDateString().Replace(" ", ""),
                    DefaultExt = ".rtf",
                    Filter = "Rich Text Format (*.rtf)|*.rtf"
                };

                // `ShowDialog` returns a nullable bool, so cancelling or closing the dialog (false
                // or null) skips saving.
                if (saveFileDialog.ShowDialog() == true)
                {
                    // `FileMode.Create` truncates an existing file of the same name, so a shorter
                    // document leaves no trailing bytes from the old one.
                    using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
                    {
                        // The range runs from `ContentStart` to `ContentEnd`, so the whole
                        // document is saved regardless of what is selected.
                        TextRange textRange = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                        textRange.Save(fileStream, DataFormats.Rtf);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog, file access or RTF serialization all end here; the
                // user sees only a generic message and the exception details go to the log.
                MessageBox.Show($"Chyba při uložení zápisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při uložení zápisu: ({0})", ex);
            }
        }

        /// <summary>
        /// Loads a document into the editor, choosing the reader by file extension. RTF and TXT are
        /// read into the existing document; DOCX is converted by `PrevodWordNaFlowDocument`.
        /// </summary>
        private void ZapisSchuzeNacteni(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Multiselect = false,
                    DefaultExt = ".rtf",
                    Filter = "Dokumenty (*.rtf,*.docx,*.txt)|*.rtf;*.docx;*.txt"
                };

                if (openFileDialog.ShowDialog() == true)
                {
                    // Extensions are compared in lower case, as the dialog filter accepts any case.
                    string format = Path.GetExtension(openFileDialog.FileName).ToLowerInvariant();
                    // If the user types a name with another extension, no branch matches and the
                    // editor is left unchanged.
                    if (format == ".rtf")
                    {
                        // `FileShare.ReadWrite` lets the file be opened even while another program
                        // holds it open for writing.
                        using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // Loading into a range that spans the whole document replaces the
                            // existing content instead of appending to it.
                            TextRange textRange = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                            textRange.Load(fileStream, DataFormats.Rtf);
                        }
                    }

                    else if (format == ".docx")
                    {
                        // A DOCX file replaces the editor's Document object itself instead of
                        // loading into the existing one; SetCurrentValue keeps the binding.
                        mainRTB.SetCurrentValue(BindableRichTextBox.DocumentProperty, PrevodWordNaFlowDocument(openFileDialog.FileName));
                    }
                    else if (format == ".txt")
                    {
                        using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            TextRange textRange = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                            // `DataFormats.Text` reads the file as plain text, so the loaded
                            // content has no formatting.
                            textRange.Load(fileStream, DataFormats.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při načtení zápisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při načtení zápisu: ({0})", ex);
            }
        }

        // tisk schůze
        private void ZapisSchuzeTisk(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Printing works on a copy. The editor content is serialized to XAML and loaded
                // into a new `FlowDocument`, so the padding and column width set below change only
                // the printed copy and not the document being edited.
                TextRange textRange = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);

                MemoryStream stream = new MemoryStream();

                textRange.Save(stream, DataFormats.Xaml);
                // `Load` reads from the stream's current position, which after `Save` is the end;
                // without rewinding, the copy would be empty.
                stream.Seek(0, SeekOrigin.Begin);

                FlowDocument fd = new FlowDocument();
                // These values are the minimum margins. Each side is raised later if the printer's
                // unprintable border is wider.
                fd.PagePadding = new Thickness(92.59842519685044, 28.3464566929134, 92.59842519685044, 28.3464566929134);
                TextRange obsahTisku = new TextRange(fd.ContentStart, fd.ContentEnd);
                obsahTisku.Load(stream, DataFormats.Xaml);

                PrintDocumentImageableArea area = null;
                // Shows the print dialog. The writer comes back null if the user cancels;
                // otherwise `area` is filled with the chosen printer's media size and imageable
                // area.
                var xpsDocumentWriter = PrintQueue.CreateXpsDocumentWriter(ref area);

                // A cancelled dialog leaves nothing to print, and the method ends without error.
                if (xpsDocumentWriter != null && area != null)
                {
                    DocumentPaginator paginator = ((IDocumentPaginatorSource)fd).DocumentPaginator;

                    // Change the PageSize and PagePadding for the document to match the CanvasSize for the PrintQueue 
                    paginator.PageSize = new Size(area.MediaSizeWidth, area.MediaSizeHeight);
                    Thickness t = fd.PagePadding;
                    // Each side uses the larger of the preset padding and the printer's
                    // unprintable border. The right and bottom borders are the media size minus
                    // origin plus extent. Example: width 816, `OriginWidth` 18, `ExtentWidth` 780
                    // gives a right border of 816 − 798 = 18, so the preset right padding wins
                    // whenever it exceeds 18.
                    fd.PagePadding = new Thickness(Math.Max(area.OriginWidth, t.Left),
                                                       Math.Max(area.OriginHeight, t.Top),
                                                       Math.Max(area.MediaSizeWidth - (area.OriginWidth + area.ExtentWidth), t.Right),
                                                       Math.Max(area.MediaSizeHeight - (area.OriginHeight + area.ExtentHeight), t.Bottom));

                    // An infinite column width keeps the flow document in a single column across
                    // the page instead of splitting it into several columns.
                    fd.ColumnWidth = double.PositiveInfinity;

                    xpsDocumentWriter.Write(paginator);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při tisku zápisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při tisku zápisu: ({0})", ex);
            }
        }
        #endregion

        /// <summary>
        /// Serializes the editor content to a XAML string. The string is stored in
        /// `Schuze.ZapisSchuze.FormatovanyTextZapisu` and also returned, so calling this method
        /// updates the meeting data as a side effect.
        /// </summary>
        private string FormatRTFdoXML(RichTextBox richTextBox)
        {
            try
            {
                TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);

                MemoryStream stream = new MemoryStream();

                textRange.Save(stream, DataFormats.Xaml);

                // `ToArray` copies the whole buffer no matter where the stream is positioned, so
                // unlike printing no rewind is needed before decoding as UTF-8.
                String xamlText = System.Text.Encoding.UTF8.GetString(stream.ToArray());

                Schuze.ZapisSchuze.FormatovanyTextZapisu = xamlText;

                return xamlText;
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, so the caller's handler logs where the
                // failure really happened.
                ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }

        /// <summary>
        /// Změna záložky hlasovacího okna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlMainWindow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // `SelectionChanged` is a bubbling routed event, so this also runs when a selector
                // nested inside the tab control changes its selection. It acts only when the
                // selected index is anything other than 2.
                if (tabControlMainWindow.SelectedIndex != 2)
                {
                    // Commits the program grid's row that is being edited and ends edit mode, so
                    // values still being typed reach the bound item before another tab is shown.
                    GridProgramSchuze.CommitEdit(DataGridEditingUnit.Row, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při přepnutí záložky.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při přepnutí záložky: ({0})", ex);
            }
        }

        /// <summary>
        /// Zobrazení náhledu popisu formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitPopis_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // The preview window receives the insert method itself. Only when the dialog
                // returns true is that method run again against `mainRTB`, at its current caret.
                ZapisNahled zapisNahled = new ZapisNahled(VlozeniPopisu)
                {
                    Owner = this
                };

                var result = zapisNahled.ShowDialog();

                // A result of false or null (cancel or close) leaves the editor untouched.
                if (result == true)
                {
                    VlozeniPopisu(mainRTB);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při zobrazení náhledu popisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při zobrazení náhledu popisu: ({0})", ex);
            }
        }

        /// <summary>
        /// Rychlé vložení popisu schůze
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitPopis_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Right-click inserts the header straight away, with no preview.
                VlozeniPopisu(mainRTB);

            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při vložení popisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při vložení popisu: ({0})", ex);
            }
        }

        /// <summary>
        /// Náhled vložení programu jednání
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitProgram_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                ZapisNahled zapisNahled = new ZapisNahled(VlozeniProgramu)
                {
                    Owner = this
                };

                var result = zapisNahled.ShowDialog();

                if (result == true)
                {
                    VlozeniProgramu(mainRTB);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při zobrazení náhledu programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při zobrazení náhledu programu: ({0})", ex);
            }
        }

        /// <summary>
        /// Rychlé vložení programu jednání
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitProgram_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                VlozeniProgramu(mainRTB);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při vložení programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při vložení programu: ({0})", ex);
            }
        }

        /// <summary>
        /// Vložení usnesení do formuláře s možností filtru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitUsneseni_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The selection dialog gets the whole meeting. `VybranaOtazka` is read only after
                // it returns true, so a cancelled dialog never inserts anything.
                VyberVlozeni vyberVlozeni = new VyberVlozeni(Schuze);
                vyberVlozeni.Owner = this;
                var result = vyberVlozeni.ShowDialog();

                if (result == true)
                {
                    // Inserts only the chosen question with its agenda point heading, through the
                    // two-argument overload.
                    VlozeniUsneseni(mainRTB, vyberVlozeni.VybranaOtazka);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při zobrazení náhledu usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při zobrazení náhledu usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Vložení všech usnesení do formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitUsneseni_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Inserts every agenda point with all of its resolutions, plus the questions not
                // tied to any point.
                VlozeniUsneseni(mainRTB);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při vložení usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při vložení usnesení: ({0})", ex);
            }
        }

        /// <summary>
        /// Náhled vložení přílohy do formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitPrilohy_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Works like the other preview handlers, but without its own try block, so an
            // exception here is not turned into a message box.
            ZapisNahled zapisNahled = new ZapisNahled(VlozeniSeznamPriloh)
            {
                Owner = this
            };

            var result = zapisNahled.ShowDialog();

            if (result == true)
            {
                VlozeniSeznamPriloh(mainRTB);
            }
        }

        /// <summary>
        /// Vložení seznamu příloh do formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitPrilohy_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Inserts the attachment list directly at the caret.
            VlozeniSeznamPriloh(mainRTB);
        }

        /// <summary>
        /// Náhled vložení závěru do formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitZaver_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // Preview of the conclusion; confirming it inserts the conclusion into the editor.
                ZapisNahled zapisNahled = new ZapisNahled(VlozeniZaveru)
                {
                    Owner = this
                };

                var result = zapisNahled.ShowDialog();

                if (result == true)
                {
                    VlozeniZaveru(mainRTB);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při zobrazení náhledu závěru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při zobrazení náhledu závěru: ({0})", ex);
            }
        }

        /// <summary>
        /// Rychlé vložení závěru do formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVlozitZaver_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Right-click inserts the conclusion without preview.
                VlozeniZaveru(mainRTB);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Chyba při vložení závěru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                log.ErrorFormat("Chyba při vložení závěru: ({0})", ex);
            }
        }

        /// <summary>
        /// Metoda vložení popisu schůze
        /// </summary>
        /// <param name="richTextBox"></param>
        public void VlozeniPopisu(RichTextBox richTextBox)
        {
            try
            {
                // Setting `Text` on a range built from the selection replaces any selected text.
                // Every later range starts at the caret, which is moved to the end of the previous
                // range, so the header lines are written in order.
                TextRange nadpis = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                // The title depends on `JeHlasovaniVyboru` first and then on the checkbox.
                // `IsChecked == true` treats an indeterminate (null) checkbox the same as
                // unchecked.
                nadpis.Text = (JeHlasovaniVyboru ? "Zápis ze schůze" : checkBoxNahradniShromazdeni.IsChecked == true ? "Zápis z nahradního shromáždění" : "Zápis ze shromáždění") + Environment.NewLine + Schuze.NazevSVJ;
                nadpis.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                nadpis.ApplyPropertyValue(TextElement.FontSizeProperty, 24d);
                // Text alignment is a paragraph property, so it applies to every paragraph the
                // range touches, not only to the inserted characters.
                nadpis.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Center);
                richTextBox.CaretPosition = nadpis.End;

                // Assigning `CaretPosition` collapses the selection to the caret, so this range is
                // empty and its text is inserted at the caret rather than replacing anything.
                TextRange prazdnyRadek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                prazdnyRadek.Text = Environment.NewLine;
                richTextBox.CaretPosition = prazdnyRadek.End;


                TextRange radekDatum = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                // In the date format, `/` is the culture's date separator and each separator is
                // followed by a literal space, so the output changes with the current culture. Day
                // and month are always two digits and the year is four.
                radekDatum.Text = Environment.NewLine + "Datum konání: " + Schuze.DatumKonani.ToString("dd/ MM/ yyyy");
                // Resets size, weight and alignment, so the bold, centred heading style does not
                // carry over to the detail lines.
                radekDatum.ApplyPropertyValue(TextElement.FontSizeProperty, 14d);
                radekDatum.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
                radekDatum.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Left);
                richTextBox.CaretPosition = radekDatum.End;


                TextRange radekCas = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                // A `TimeSpan` format needs the colon escaped. A value of 18:30 gives "18:30
                // hod."; any whole days in the value are not shown.
                radekCas.Text = Environment.NewLine + "Čas konání: " + Schuze.CasKonani.ToString(@"hh\:mm") + " hod.";
                richTextBox.CaretPosition = radekCas.End;

                TextRange radekMisto = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                radekMisto.Text = Environment.NewLine + "Místo konání: " + Schuze.MistoKonani;
                richTextBox.CaretPosition = radekMisto.End;

                TextRange radekIC = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                // `licence` is null when nothing is selected or the item is not a `LicenceSVJ`.
                // The null-conditional then yields null, which concatenates as an empty string,
                // leaving "IČ SVJ: " with no number.
                var licence = cmbNazevSVJ.SelectedItem as LicenceSVJ;
                radekIC.Text = Environment.NewLine + "IČ SVJ: " + licence?.ICSVJ + Environment.NewLine + Environment.NewLine;
                richTextBox.CaretPosition = radekIC.End;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Metoda vložení programu schůze  
        /// </summary>
        /// <param name="richTextBox"></param>
        public void VlozeniProgramu(RichTextBox richTextBox)
        {
            try
            {
                // The quorum sentence is taken from the first question only. With no questions it
                // is skipped, and the section starts directly with the program heading.
                if (Schuze.Otazky.Count > 0)
                {
                    TextRange usnasenischopnost = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                    // The outer condition picks the quorate or non-quorate sentence. The inner one
                    // picks committee meeting, replacement assembly or regular assembly wording.
                    usnasenischopnost.Text = (Schuze.Otazky[0].U_usnasenischopna ? (JeHlasovaniVyboru ? "Schůze je usnášeníschopná." : checkBoxNahradniShromazdeni.IsChecked == true ? "Náhradní shromáždění je usnášeníschopné." : "Shromáždění je usnášeníschopné.") : (JeHlasovaniVyboru ? "Schůze není usnášeníschopná." : checkBoxNahradniShromazdeni.IsChecked == false ? "Shromáždění není usnášeníschopné." : "Náhradní shromáždění není usnášeníschopné.")) + Environment.NewLine + Environment.NewLine;
                    usnasenischopnost.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                    usnasenischopnost.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Left);
                    richTextBox.CaretPosition = usnasenischopnost.End;
                }

                TextRange nadpis = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                nadpis.Text = (JeHlasovaniVyboru ? "Program schůze" : "Program shromáždění") + Environment.NewLine + Environment.NewLine;
                nadpis.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                nadpis.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Left);
                richTextBox.CaretPosition = nadpis.End;

                foreach (var bod in Schuze.ProgramSchuze)
                {
                    TextRange radekBodu = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                    // Each item is indented with eight spaces and followed by its number and name.
                    // Example: point 3 named "Volba" becomes "        3. Volba".
                    radekBodu.Text = "        " + bod.BodProgramu + ". " + bod.NazevProgramu + Environment.NewLine;
                    radekBodu.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
                    radekBodu.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Left);
                    richTextBox.CaretPosition = radekBodu.End;
                }

                // Adds a blank line after the agenda, so the next inserted block starts separated
                // from it.
                TextRange prazdnyRadek = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                prazdnyRadek.Text = Environment.NewLine;
                richTextBox.CaretPosition = prazdnyRadek.End;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Metoda vložení usnesení schůze 
        /// </summary>
        /// <param name="richTextBox"></param>
        public void VlozeniUsneseni(RichTextBox richTextBox)
        {
            try
            {
                // The wait cursor covers the whole insertion. The `finally` block restores the
                // default cursor even when an exception is rethrown.
                Mouse.OverrideCursor = Cursors.Wait;

                foreach (var bodProgramu in Schuze.ProgramSchuze)
                {
                    // Output follows the order of `ProgramSchuze`. Each point's heading is written
                    // first, then its questions, matched by `IdBoduProgramu` and kept in `Otazky`
                    // order.
                    FormatovaniBoduProgramuDoZapisu(richTextBox, bodProgramu);

                    foreach (var otazka in Schuze.Otazky.Where(a => a.IdBoduProgramu == bodProgramu.IdProgramu))
                    {
                        FormatovaniUsneseniDoZapisu(richTextBox, otazka);
                    }
                }

                // Questions with an empty point ID go into a trailing section. A question whose ID
                // matches no agenda point and is not `Guid.Empty` appears in neither part.
                var otazkyBezBodu = Schuze.Otazky.Where(a => a.IdBoduProgramu == Guid.Empty);
                if (otazkyBezBodu.Count() > 0)
                {
                    // The section header is plain text at the caret; no font properties are
                    // applied to this range.
                    TextRange tr = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
                    tr.Text = "Bez bodu programu:" + Environment.NewLine + Environment.NewLine;
                    richTextBox.CaretPosition = tr.End;

                    foreach (var otazka in otazkyBezBodu)
                    {
                        FormatovaniUsneseniDoZapisu(richTextBox, otazka);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        public void VlozeniUsneseni(RichTextBox richTextBox, Otazka otazka)
        {
            try
            {
                // `FirstOrDefault` gives null when no agenda point has the question's ID. The
                // heading step then clears the selection and writes no heading before the
                // resolution.
                BodProgramuSchuze bodProgramuSchuze = Schuze.ProgramSchuze.Where(a => otazka.IdBoduProgramu == a.IdProgramu).FirstOrDefault();

                FormatovaniBoduProgramuDoZapisu(richTextBox, bodProgramuSchuze);
                FormatovaniUsneseniDoZapisu(richTextBox, otazka);
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }


        /// <summary>
        /// Writes an agenda point heading in bold at the selection, then the point's optional text
        /// in normal weight, leaving the caret after whatever was written.
        /// </summary>
        private void FormatovaniBoduProgramuDoZapisu(RichTextBox richTextBox, BodProgramuSchuze bodProgramuSchuze)
        {
            try
            {
                TextRange previousTextRange = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                if (bodProgramuSchuze == null)
                {
                    // For a missing point, only the selected text is deleted; the caret stays
                    // where it was.
                    previousTextRange.Text = "";
                }
                else
                {
                    // Point number 0 is written without a number. Example: 0 "Zahájení" gives
                    // "Zahájení", while 2 "Rozpočet" gives "2. Rozpočet".
                    if (bodProgramuSchuze.BodProgramu == 0)
                    {
                        previousTextRange.Text = bodProgramuSchuze.NazevProgramu + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        previousTextRange.Text = bodProgramuSchuze.BodProgramu + ". " + bodProgramuSchuze.NazevProgramu + Environment.NewLine + Environment.NewLine;
                    }
                    previousTextRange.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                    richTextBox.CaretPosition = previousTextRange.End;
                    // A point with null or empty `TextProgramu` gets only its heading, with no
                    // body paragraph.
                    if (!string.IsNullOrEmpty(bodProgramuSchuze.TextProgramu))
                    {
                        TextRange tr = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
                        tr.Text = bodProgramuSchuze.TextProgramu + Environment.NewLine + Environment.NewLine;
                        tr.ApplyPropertyValue(Control.FontWeightProperty, FontWeights.Normal);
                        // Adds a line break at the range end on top of the two newlines already in
                        // the text.
                        tr.End.InsertLineBreak();
                        richTextBox.CaretPosition = tr.End;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, so the insert methods that call this one pass the error on
                // to the button handlers.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
    }
}
