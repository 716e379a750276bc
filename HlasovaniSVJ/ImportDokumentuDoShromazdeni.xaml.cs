/*
 * Loads an agenda document (RTF, DOCX or plain text) into a rich text editor. It recognises agenda
 * points and resolutions by the marker phrases in the string arrays and colours the runs they came
 * from. On import it replaces the program and questions of the given SVJschuze with what was
 * found. Opening the window asks for a file at once and, unless the dialog is cancelled, verifies
 * it and reports the counts. Verification rebuilds OdstavceDokumentu from the editor's paragraphs
 * and scans it with PrevzitBodyProgramuVcetneUsneseni, which hands each resolution block to
 * PrevzitUsneseni; it then trims the texts gathered in the shared lists NaleznuteBody and
 * NaleznuteUsneseni. The remaining handlers form a small editor: fonts, line spacing kept in the
 * application settings, saving to RTF, printing and loading a sample document.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using Microsoft.Reporting.WinForms;
using Microsoft.Win32;
using QLicense;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Printing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Interaction logic for ImportDokumentuDoShromazdeni.xaml
    /// </summary>
    public partial class ImportDokumentuDoShromazdeni : Window
    {
        /// <summary>
        /// The meeting whose ProgramSchuze and Otazky are overwritten by ProvestImport; set once in
        /// the constructor.
        /// </summary>
        private SVJschuze KteraSchuze;
        /// <summary>
        /// Union of every marker array, built in the constructor. A row counts as unmarked only
        /// when it contains none of these phrases, and only unmarked rows are appended as
        /// continuations of a name, content or resolution.
        /// </summary>
        private string[] KolekceVyrazu;
        /// <summary>
        /// Markers that start a new agenda point. Matching is a case-sensitive substring search,
        /// hence the lower- and upper-case variants, and the first entry in array order that occurs
        /// is the one removed. Example: "Název bodu: volba výboru" fails the four lower-case
        /// entries, matches "Název bodu:" and yields "Volba výboru".
        /// </summary>
        private string[] KolekceVyrazuProNazevBodu = new string[] { "název bodu:", "název bodu programu:", "bod programu:", "název:", "Název bodu:", "Název bodu programu:", "Bod programu:", "Název:" };
        /// <summary>
        /// Markers that start a point's content text; matched and removed the same way as the name
        /// markers.
        /// </summary>
        private string[] KolekceVyrazuProObsahBodu = new string[] { "obsah bodu:", "obsah bodu programu:", "obsah:", "Obsah bodu:", "Obsah bodu programu:", "Obsah:" };
        /// <summary>
        /// Resolution markers, also used by PrevzitUsneseni to pick the phrase to remove. The
        /// longer phrases come before "usnesení:" and "text:", so "Text usnesení: schválit" loses
        /// the whole "Text usnesení:" and becomes "Schválit".
        /// </summary>
        private string[] KolekceVyrazuProUsneseni = new string[] { "text usnesení:", "návrh usnesení:", "Text usnesení:", "Návrh usnesení:", "usnesení:", "text:", "Usnesení:", "Text:" };
        /// <summary>
        /// Quorum markers; the text after the marker is turned into an Otazka.Kvorum value in
        /// PrevzitUsneseni.
        /// </summary>
        private string[] KolekceVyrazuProKvorum = new string[] { "kvorum:", "kvórum:", "kvorum usnesení:", "kvórum usnesení:", "Kvorum:", "Kvórum:", "Kvorum usnesení:", "Kvórum usnesení:" };
        /// <summary>
        /// A quorum line such as "Kvórum usnesení: …" also contains "usnesení:", so it is not read
        /// as a resolution.
        /// </summary>
        private bool JeRadekUsneseni(string textRadku) => KolekceVyrazuProUsneseni.Any(textRadku.Contains) && !KolekceVyrazuProKvorum.Any(textRadku.Contains);
        /// <summary>
        /// One entry per editor paragraph, rebuilt on each verification. Each entry holds the
        /// joined text and the Run objects it came from, so a recognised row can be recoloured in
        /// place.
        /// </summary>
        private List<UpravenyRun> OdstavceDokumentu = new List<UpravenyRun>();
        /// <summary>
        /// Agenda points found by the last verification, in document order; ProvestImport copies
        /// them into the meeting.
        /// </summary>
        private List<BodProgramuSchuze> NaleznuteBody = new List<BodProgramuSchuze>();
        /// <summary>
        /// Resolutions found by the last verification, in document order; each may carry the
        /// IdProgramu of the point it belongs to.
        /// </summary>
        private List<Otazka> NaleznuteUsneseni = new List<Otazka>();
        /// <summary>
        /// Set to true when the open-file dialog was cancelled; UvodniNastaveniImportu then skips
        /// the verification.
        /// </summary>
        private Boolean BylDialogZavren;
        /// <summary>
        /// True only after Overit has run to its end, and reset when a new file is chosen. While it
        /// is false, mainRTB_ZmenaBarvyTextu leaves text colours alone.
        /// </summary>
        private Boolean ByloProvedenoOvereni;

        public ImportDokumentuDoShromazdeni(SVJschuze kteraSchuze)
        {
            try
            {
                InitializeComponent();
                KteraSchuze = kteraSchuze;
                // An instance field initializer cannot refer to other instance fields, so the
                // union is built here, after the arrays above have been initialised.
                KolekceVyrazu = KolekceVyrazuProNazevBodu.Concat(KolekceVyrazuProObsahBodu).Concat(KolekceVyrazuProObsahBodu).Concat(KolekceVyrazuProUsneseni).Concat(KolekceVyrazuProKvorum).ToArray();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs on first display: it prompts for a file and verifies it. Exceptions from
                // that whole chain are rethrown up to here and shown as one message.
                UvodniNastaveniImportu();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při načítání okna importu osnovy jednání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při načítání okna importu osnovy jednání: ({0})", ex);
            }
        }

        private void UvodniNastaveniImportu()
        {
            try
            {
                NacteniSouboru();

                // NacteniSouboru has just set this flag, so verification runs only when a file was
                // actually chosen.
                if (!BylDialogZavren)
                {
                    // Verification colours the recognised rows and fills the two lists whose
                    // counts are shown.
                    Overit();
                    MessageBox.Show("Nalezeno: " + NaleznuteBody.Count + " body programu a " + NaleznuteUsneseni.Count + " usnesení", "Informace", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void mainRTB_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                cmbFontSize.Text = "14";
                // The line height comes from the user setting changed by the spacing buttons, so
                // the last chosen spacing is restored when the editor loads.
                Double zapisRadkovani = Properties.Settings.Default.ZapisRadkovani;
                mainRTB.SetValue(Block.LineHeightProperty, zapisRadkovani);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při načítání editoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při načítání editoru: ({0})", ex);
            }
        }

        private void rtbEditor_SelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetPropertyValue returns DependencyProperty.UnsetValue when the selection mixes
                // values, so a partly bold selection leaves the Bold button unchecked; the same
                // holds for italic and underline.
                object hodnota = mainRTB.Selection.GetPropertyValue(Inline.FontWeightProperty);
                btnBold.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(FontWeights.Bold));
                hodnota = mainRTB.Selection.GetPropertyValue(Inline.FontStyleProperty);
                btnItalic.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(FontStyles.Italic));
                hodnota = mainRTB.Selection.GetPropertyValue(Inline.TextDecorationsProperty);
                btnUnderline.IsChecked = (hodnota != DependencyProperty.UnsetValue) && (hodnota.Equals(TextDecorations.Underline));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavování výběru hodnot editoru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavování výběru hodnot editoru: ({0})", ex);
            }
        }

        private void cmbFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Only the current selection receives the new size, not the whole document.
                mainRTB.Selection.ApplyPropertyValue(TextElement.FontSizeProperty, e.AddedItems[0].ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavování velikosti písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavování velikosti písma: ({0})", ex);
            }
        }

        private void buttonZvysitRadkovani_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The saved setting, not the editor's current line height, is the base of the
                // change.
                Double zapisRadkovani = Properties.Settings.Default.ZapisRadkovani;
                // Each click adds 5 and saves the result, so the new spacing outlives the session
                // and is applied again by mainRTB_Loaded.
                zapisRadkovani += 5;
                mainRTB.SetValue(Block.LineHeightProperty, zapisRadkovani);
                Properties.Settings.Default.ZapisRadkovani = zapisRadkovani;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavení vyššího řádkování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavení vyššího řádkování: ({0})", ex);
            }
        }

        private void buttonSnizitRadkovani_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // At 5 and below the decrease is skipped, so the subtraction never produces a
                // height of zero or less, e.g. 12 → 7 → 2, then no further change.
                if (Properties.Settings.Default.ZapisRadkovani <= 5)
                {
                    return;
                }

                // The mirror of the increase: 5 is taken from the saved value and the result is
                // stored back.
                Double zapisRadkovani = Properties.Settings.Default.ZapisRadkovani;
                zapisRadkovani -= 5;
                mainRTB.SetValue(Block.LineHeightProperty, zapisRadkovani);
                Properties.Settings.Default.ZapisRadkovani = zapisRadkovani;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavení nižšího řádkování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavení nižšího řádkování: ({0})", ex);
            }
        }

        private void cmbFontFamily_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                (sender as ComboBox).SelectedItem = new FontFamily("Segoe UI");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavení výchozího písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavení výchozího písma: ({0})", ex);
            }
        }

        private void cmbFontFamily_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The item's text is used as a family name; a FontFamily item prints as its source
                // name, so it round-trips here.
                FontFamily font = new FontFamily(e.AddedItems[0].ToString());
                NastavitFontFamily(mainRTB, font);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavení fontu písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při nastavení fontu písma: ({0})", ex);
            }
        }

        //jak nastavit FontFamily, je potřeba implementovat tuto metodu
        public static void NastavitFontFamily(RichTextBox target, FontFamily value)
        {
            try
            {
                // With no editor nothing happens, not even the focus change at the end.
                if (target == null)
                {
                    return;
                }

                if (target.Selection != null)
                {
                    //pokud je text prázdný, tak se chová jinak než s vybraným textem
                    if (target.Selection.IsEmpty)
                    {
                        //pokud je právě prázdný text, tak nemá žádný odstavec, a tak by nešel akou font tak nastavit, proto je potřeba odstavec vytvořit
                        if (target.Selection.Start.Paragraph == null)
                        {
                            //vytvoří se nový odstavec s daným písmem
                            Paragraph newParagraph = new Paragraph();
                            newParagraph.FontFamily = value;
                            //odstavec se vloží
                            target.Document.Blocks.Add(newParagraph);
                        }
                        //pokud odstavec existuje, přidá se do něj nový run s daným písmem
                        else
                        {
                            //text caret curCaret = kurzor
                            TextPointer curCaret = target.CaretPosition;
                            //najde se odstavec obsahující kurzor
                            Block started_paragraph = target.Document.Blocks.Where(x => (x.ContentStart.CompareTo(curCaret) == -1 && x.ContentEnd.CompareTo(curCaret) == 1)).FirstOrDefault();
                            // TextPointer.CompareTo gives -1 or 1 when the pointer lies before or
                            // after the caret, so the block must strictly enclose the caret. When
                            // no block qualifies, nothing is inserted and the font is not set for
                            // the caret.
                            if (started_paragraph != null)
                            {
                                //nový run se vloží na místo kurzoru
                                Run newRun = new Run(String.Empty, curCaret);
                                // The run is empty, so nothing visible changes until text is typed
                                // at the caret, which is moved inside it.
                                newRun.FontFamily = value;
                                //poté se přesune na konec tohoto runu, aby mohl pokračovat v psaní
                                target.CaretPosition = newRun.ContentEnd;
                            };
                        }
                    }

                    else
                    {
                        //z označené oblasti (Start a End jsou TextPointery) se vytvoří TextRange a nastaví se písmo
                        TextRange range = new TextRange(target.Selection.Start, target.Selection.End);
                        // Every run inside the selection gets the family; runs crossing the
                        // selection's edges are split so that text outside keeps its font.
                        range.ApplyPropertyValue(TextElement.FontFamilyProperty, value);
                    }
                }

                // Keyboard focus goes back to the editor, so typing can continue right after a
                // font is picked.
                target.Focus();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void ZapisSchuzeUlozeni(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = "Import dokumentu do shromáždění_" + DateTime.Today.ToString("dd/MM/yyyy"),
                    DefaultExt = ".rtf",
                    Filter = "Rich Text Format (*.rtf)|*.rtf"
                };

                // ShowDialog returns a nullable bool; only true means a file name was confirmed.
                if (saveFileDialog.ShowDialog() == true)
                {
                    using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
                    {
                        // The whole document is written, so the colours set by verification are
                        // saved into the RTF as well.
                        TextRange content = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                        content.Save(fileStream, DataFormats.Rtf);
                    }
                }

                BylDialogZavren = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při uložení souboru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při uložení souboru: ({0})", ex);
            }
        }

        private void ZapisSchuzeNacteni(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The same loader as on opening, but no verification follows. The lists keep
                // earlier results until the verify button or an import runs Overit again.
                NacteniSouboru();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při načtení souboru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při načtení souboru: ({0})", ex);
            }
        }

        private void NacteniSouboru()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog
                {
                    Multiselect = false,
                    DefaultExt = ".rtf",
                    Filter = "Dokumenty (*.rtf,*.docx,*.txt)|*.rtf;*.docx;*.txt"
                };

                if (ofd.ShowDialog() == true)
                {
                    // Cleared before loading, so the text-changed handler, which fires while the
                    // new content is inserted, does not recolour it; it stays false until the next
                    // verification.
                    ByloProvedenoOvereni = false;

                    // The extension is lower-cased, so ".RTF" matches too. A file with any other
                    // extension loads nothing, but the flag below is still cleared and the caller
                    // verifies the current text.
                    string pripona = Path.GetExtension(ofd.FileName).ToLower();
                    if (pripona == ".rtf")
                    {
                        // FileShare.ReadWrite lets the file be opened even while another program
                        // holds it open for writing.
                        using (FileStream fileStream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            TextRange content = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                            // Loading into a range spanning the whole document replaces the
                            // existing content rather than appending to it.
                            content.Load(fileStream, DataFormats.Rtf);
                        }
                    }

                    else if (pripona == ".docx")
                    {
                        // A Word file replaces the editor's entire FlowDocument with the one built
                        // by FunkceAplikace.PrevodWordNaFlowDocument, instead of loading into the
                        // existing one.
                        mainRTB.Document = FunkceAplikace.PrevodWordNaFlowDocument(ofd.FileName);
                    }

                    else if (pripona == ".txt")
                    {
                        using (FileStream fileStream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            TextRange content = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                            // Plain text is loaded as unformatted paragraphs, one per line.
                            content.Load(fileStream, DataFormats.Text);
                        }
                    }

                    // Marks a completed choice, so UvodniNastaveniImportu goes on to verify.
                    BylDialogZavren = false;
                }

                else
                {
                    BylDialogZavren = true;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void ZapisSchuzeTisk(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The editor's content is serialised to XAML and loaded into a new FlowDocument.
                // The page size, padding and column width set below then change only the copy, not
                // the document shown on screen.
                TextRange sourceContent = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                MemoryStream stream = new MemoryStream();
                sourceContent.Save(stream, DataFormats.Xaml);
                stream.Position = 0;

                FlowDocument clonedDocDynamic = new FlowDocument();
                // Default margins in device-independent units; further down they are widened if
                // the printer cannot print that close to the edge.
                clonedDocDynamic.PagePadding = new Thickness(92.59842519685044, 28.3464566929134, 92.59842519685044, 28.3464566929134);
                TextRange destination = new TextRange(clonedDocDynamic.ContentStart, clonedDocDynamic.ContentEnd);
                destination.Load(stream, DataFormats.Xaml);

                PrintDocumentImageableArea ia = null;
                // CreateXpsDocumentWriter shows the print dialog and fills ia with the chosen
                // printer's printable area. The check below skips printing when either result is
                // missing, as after a cancelled dialog.
                System.Windows.Xps.XpsDocumentWriter dw = PrintQueue.CreateXpsDocumentWriter(ref ia);
                if (dw != null && ia != null)
                {
                    DocumentPaginator paginator = ((IDocumentPaginatorSource)clonedDocDynamic).DocumentPaginator;
                    paginator.PageSize = new Size(ia.MediaSizeWidth, ia.MediaSizeHeight);
                    Thickness t = clonedDocDynamic.PagePadding;
                    // Each margin becomes the larger of the default padding and the printer's
                    // unprintable strip on that side. Example: a left origin of 18 against 92.6
                    // keeps 92.6. A right strip of 816 − (18 + 780) = 18 also keeps 92.6.
                    clonedDocDynamic.PagePadding = new Thickness(
                                            Math.Max(ia.OriginWidth, t.Left),
                                            Math.Max(ia.OriginHeight, t.Top),
                                            Math.Max(ia.MediaSizeWidth - (ia.OriginWidth + ia.ExtentWidth), t.Right),
                                            Math.Max(ia.MediaSizeHeight - (ia.OriginHeight + ia.ExtentHeight), t.Bottom));

                    // An infinite column width keeps the text in one column across the page;
                    // otherwise a FlowDocument splits a wide page into several columns.
                    clonedDocDynamic.ColumnWidth = double.PositiveInfinity;
                    dw.Write(paginator);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při tisku dokumentu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při tisku dokumentu: ({0})", ex);
            }
        }

        private void buttonOveritDokument_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same verify-and-count step that runs when the window opens, now on whatever
                // the editor holds.
                Overit();
                MessageBox.Show("Nalezeno: " + NaleznuteBody.Count + " body programu a " + NaleznuteUsneseni.Count + " usnesení", "Informace", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při ověření dokumentu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při ověření dokumentu: ({0})", ex);
            }
        }

        private void buttonImportovatDokument_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show("Chcete importovat osnovu jednání?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }

                // Import verifies again by itself, so edits made since the last check are
                // included.
                Import();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při importu dokumentu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při importu dokumentu: ({0})", ex);
            }
        }

        private void Overit()
        {
            try
            {
                // Cleared first, so if any step below throws, the flag stays false and the
                // text-change handler keeps leaving colours alone.
                ByloProvedenoOvereni = false;
                // Order matters. Collecting rows resets every run to black before the scan colours
                // the recognised rows, and trimming must come last because continuation rows are
                // joined with a leading line break.
                NajitVsechnyOdstavce();
                PrevzitBodyProgramuVcetneUsneseni();
                SmazatPrazdnyRadkyTextu();
                ByloProvedenoOvereni = true;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void Import()
        {
            try
            {
                // Re-verifying here means the import always works from the editor text as it is
                // now, not from an earlier check.
                Overit();
                ProvestImport();
                MessageBox.Show("Import byl dokončen.", "Informace");
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void ProvestImport()
        {
            try
            {
                // Participants are cleared while the old questions can still be reached through
                // Otazky; after the Clear below they no longer can be from here.
                foreach (Otazka otazka in KteraSchuze.Otazky)
                {
                    otazka.Ucastnici.Clear();
                }

                // The meeting's existing questions and program are discarded, not merged with the
                // found ones.
                KteraSchuze.Otazky.Clear();

                KteraSchuze.ProgramSchuze.Clear();
                foreach (BodProgramuSchuze bodProgramu in NaleznuteBody)
                {
                    // New objects are created and only these four properties are carried over; any
                    // other property keeps whatever a new BodProgramuSchuze starts with.
                    KteraSchuze.ProgramSchuze.Add(new BodProgramuSchuze()
                    {
                        BodProgramu = bodProgramu.BodProgramu,
                        IdProgramu = bodProgramu.IdProgramu,
                        NazevProgramu = bodProgramu.NazevProgramu,
                        TextProgramu = bodProgramu.TextProgramu
                    });
                }

                foreach (Otazka usneseni in NaleznuteUsneseni)
                {
                    // Only these three properties are copied. A resolution that had no quorum row
                    // carries the JakSchvalit value of a freshly created Otazka.
                    KteraSchuze.Otazky.Add(new Otazka()
                    {
                        IdBoduProgramu = usneseni.IdBoduProgramu,
                        JakSchvalit = usneseni.JakSchvalit,
                        TextOtazky = usneseni.TextOtazky
                    });
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void NajitVsechnyOdstavce()
        {
            try
            {
                OdstavceDokumentu.Clear();

                // Every top-level block is cast to Paragraph, so a list or table in the document
                // makes Cast throw, and verification ends with the caller's error message.
                foreach (Paragraph paragraph in mainRTB.Document.Blocks.Cast<Paragraph>())
                {
                    // One row per paragraph, with the runs' text joined, so a marker that
                    // formatting split across several runs is still found.
                    UpravenyRun radek = new UpravenyRun();
                    foreach (Inline inline in paragraph.Inlines)
                    {
                        if (inline is Run)
                        {
                            Run run = (Run)inline;
                            radek.Text += run.Text;
                            // Every collected run is reset to black, which clears colours from an
                            // earlier verification before the scan colours the recognised rows
                            // again.
                            run.Foreground = Brushes.Black;
                            radek.SeznamPuvodnichRadku.Add(run);
                        }

                        else if (inline is Span)
                        {
                            // Bold, Italic, Underline and Hyperlink derive from Span. The foreach
                            // casts each child to Run, so children are expected to be plain runs.
                            // Other inlines, such as a line break, add no text.
                            foreach (Run run in ((Span)inline).Inlines)
                            {
                                radek.Text += run.Text;
                                run.Foreground = Brushes.Black;
                                radek.SeznamPuvodnichRadku.Add(run);
                            }
                        }
                    }
                    // An empty paragraph still becomes a row, with empty text.
                    OdstavceDokumentu.Add(radek);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void PrevzitBodyProgramuVcetneUsneseni()
        {
            try
            {
                // This first object receives content written before any name marker, but it is
                // never added to NaleznuteBody; only a name-marker row adds a point.
                BodProgramuSchuze bodProgramu = new BodProgramuSchuze();
                // The name and content flags decide which text an unmarked row continues, and
                // naleznutoUsneseni stops repeated PrevzitUsneseni calls until the next point.
                Boolean naleznutNazevBodu = false;
                Boolean naleznutPopisBodu = false;
                Boolean naleznutoUsneseni = false;
                NaleznuteBody.Clear();
                NaleznuteUsneseni.Clear();
                foreach (UpravenyRun radek in OdstavceDokumentu)
                {
                    string textRadku = radek.Text;
                    // Rows containing "***" are skipped entirely: they change no flag, get no
                    // colour and add no text.
                    if (!textRadku.Contains("***"))
                    {
                        if (KolekceVyrazuProNazevBodu.Any(textRadku.Contains))
                        {
                            bodProgramu = new BodProgramuSchuze();
                            naleznutNazevBodu = true;
                            naleznutPopisBodu = false;
                            // The first marker in array order that occurs is chosen, and Replace
                            // then removes every occurrence of it in the row.
                            string nalezenyVyraz = KolekceVyrazuProNazevBodu.Where(stringToCheck => textRadku.Contains(stringToCheck)).First();
                            bodProgramu.NazevProgramu += textRadku.Replace(nalezenyVyraz, "").TrimStart();
                            if (!string.IsNullOrEmpty(bodProgramu.NazevProgramu))
                            {
                                bodProgramu.NazevProgramu = char.ToUpper(bodProgramu.NazevProgramu[0]) + bodProgramu.NazevProgramu.Substring(1);
                            }
                            // The point is added at once, so later content and continuation rows
                            // change the object already in the list.
                            NaleznuteBody.Add(bodProgramu);
                            naleznutoUsneseni = false;

                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.Blue;
                            }
                        }

                        else if (!KolekceVyrazu.Any(textRadku.Contains) & naleznutNazevBodu & !naleznutPopisBodu)
                        {
                            bodProgramu.NazevProgramu += Environment.NewLine + radek.Text;
                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.Blue;
                            }
                        }

                        else if (KolekceVyrazuProObsahBodu.Any(textRadku.Contains))
                        {
                            // From here on, unmarked rows continue the content instead of the
                            // name.
                            naleznutPopisBodu = true;
                            naleznutNazevBodu = false;
                            string nalezenyVyraz = KolekceVyrazuProObsahBodu.Where(stringToCheck => textRadku.Contains(stringToCheck)).First();
                            // The content goes into the current point, which is the unlisted
                            // initial object when no name marker has come yet.
                            bodProgramu.TextProgramu += textRadku.Replace(nalezenyVyraz, "").TrimStart();

                            if (!string.IsNullOrEmpty(bodProgramu.TextProgramu))
                            {
                                bodProgramu.TextProgramu = char.ToUpper(bodProgramu.TextProgramu[0]) + bodProgramu.TextProgramu.Substring(1);
                            }

                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.Green;
                            }
                        }

                        else if (!KolekceVyrazu.Any(textRadku.Contains) & naleznutPopisBodu & !naleznutNazevBodu)
                        {
                            // Continuation rows are joined as they are; only the marker row's
                            // remainder was capitalised.
                            bodProgramu.TextProgramu += Environment.NewLine + radek.Text;
                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.Green;
                            }
                        }

                        else if (JeRadekUsneseni(textRadku) && !naleznutoUsneseni)
                        {
                            naleznutNazevBodu = false;
                            naleznutPopisBodu = false;

                            //určení jestli se uvádí nějaký program a potom by se na něj vázalo usnesení nebo to nebude (dokument je neúplný)
                            if (string.IsNullOrEmpty(bodProgramu.NazevProgramu) && string.IsNullOrEmpty(bodProgramu.TextProgramu))
                            {
                                // IndexOf gives the position of this row, so the sub-scan starts
                                // with the resolution row itself.
                                PrevzitUsneseni(OdstavceDokumentu.IndexOf(radek));
                            }
                            
                            else
                            {
                                PrevzitUsneseni(OdstavceDokumentu.IndexOf(radek), bodProgramu);
                            }

                            // PrevzitUsneseni has already taken every resolution up to the next
                            // point marker, so later resolution rows in this point fall to the
                            // last branch instead of being collected twice.
                            naleznutoUsneseni = true;
                        }

                        else
                        {
                            // Any other row, such as a quorum line or the text after a resolution,
                            // ends a name or content continuation.
                            naleznutNazevBodu = false;
                            naleznutPopisBodu = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Scans forward from the given row and collects each resolution with its continuation rows
        /// and quorum. It stops after a row holding a name or content marker. With no point given,
        /// the resolutions stay unbound.
        /// </summary>
        private void PrevzitUsneseni(int OdKteryhoOdstavce, BodProgramuSchuze KeKterymuBodu = null)
        {
            try
            {
                // A placeholder that is never listed: a quorum row met before any resolution row
                // is written to it and then lost.
                Otazka usneseni = new Otazka();
                Boolean naleznutoUsneseni = false;
                Boolean naleznutKvorum = false;

                for (int i = OdKteryhoOdstavce; i < OdstavceDokumentu.Count; i++)
                {
                    UpravenyRun radek = OdstavceDokumentu[i];
                    string textRadku = radek.Text;
                    if (!textRadku.Contains("***"))
                    {
                        // Each resolution row starts a new Otazka, which is added to the list at
                        // once, so later quorum and continuation rows change the listed object.
                        if (JeRadekUsneseni(textRadku))
                        {
                            usneseni = new Otazka();
                            naleznutoUsneseni = true;
                            naleznutKvorum = false;
                            string nalezenyVyraz = KolekceVyrazuProUsneseni.Where(stringToCheck => textRadku.Contains(stringToCheck)).First();
                            usneseni.TextOtazky += textRadku.Replace(nalezenyVyraz, "").TrimStart();
                            if (!string.IsNullOrEmpty(usneseni.TextOtazky))
                            {
                                usneseni.TextOtazky = char.ToUpper(usneseni.TextOtazky[0]) + usneseni.TextOtazky.Substring(1);
                            }
                            NaleznuteUsneseni.Add(usneseni);

                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.DarkOrange;
                            }
                        }
                        
                        else if (!KolekceVyrazu.Any(textRadku.Contains) & naleznutoUsneseni & !naleznutKvorum)
                        {
                            usneseni.TextOtazky += Environment.NewLine + radek.Text;
                            foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                            {
                                odstavec.Foreground = Brushes.DarkOrange;
                            }
                        }
                        
                        else if (KolekceVyrazuProKvorum.Any(textRadku.Contains))
                        {
                            naleznutKvorum = true;
                            naleznutoUsneseni = false;
                            string nalezenyVyraz = KolekceVyrazuProKvorum.Where(stringToCheck => textRadku.Contains(stringToCheck)).First();
                            // Stays the enum default unless a non-empty value follows the marker.
                            Otazka.Kvorum jakSchvalit = default(Otazka.Kvorum);
                            // Both ends are trimmed and the first letter capitalised before
                            // lookup. Example: "Kvorum usnesení: abc" matches the upper-case
                            // "Kvorum usnesení:" and yields "Abc".
                            var hodnotaKvora = textRadku.Replace(nalezenyVyraz, "").Trim();

                            // An empty value leaves the default quorum and the row uncoloured;
                            // only a non-empty value is looked up and coloured brown.
                            if (!string.IsNullOrEmpty(hodnotaKvora))
                            {
                                hodnotaKvora = char.ToUpper(hodnotaKvora[0]) + hodnotaKvora.Substring(1);
                                jakSchvalit = FunkceAplikace.GetEnumValueFromDescription<Otazka.Kvorum>(hodnotaKvora);

                                foreach (Run odstavec in radek.SeznamPuvodnichRadku)
                                {
                                    odstavec.Foreground = Brushes.Brown;
                                }
                            }

                            // The quorum is set on the latest resolution, so a second quorum row
                            // overwrites the first.
                            usneseni.JakSchvalit = jakSchvalit;
                        }
                        
                        else
                        {
                            naleznutoUsneseni = false;
                            naleznutKvorum = false;
                        }

                        // This runs for each row that is not skipped, including the stopping row,
                        // so the current resolution is bound to the point; repeating the
                        // assignment changes nothing.
                        if (KeKterymuBodu != null)
                        {
                            usneseni.IdBoduProgramu = KeKterymuBodu.IdProgramu;
                        }

                        // Checked after the row has been handled above. The caller's loop still
                        // reaches this row later and reads it as a new point.
                        if (KolekceVyrazuProNazevBodu.Any(textRadku.Contains) || KolekceVyrazuProObsahBodu.Any(textRadku.Contains))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void SmazatPrazdnyRadkyTextu()
        {
            try
            {
                // Line-break and asterisk characters at the ends are removed, then whitespace.
                // Example: "\r\n**Volba\r\n" becomes "Volba".
                char[] charsToTrim = { '*', '\n', '\r' };

                foreach (BodProgramuSchuze bodProgramu in NaleznuteBody)
                {
                    // The trim changes the found objects in place, and ProvestImport copies them
                    // in this trimmed form.
                    bodProgramu.NazevProgramu = bodProgramu.NazevProgramu.Trim(charsToTrim).Trim();
                    bodProgramu.TextProgramu = bodProgramu.TextProgramu.Trim(charsToTrim).Trim();
                }

                foreach(Otazka usneseni in NaleznuteUsneseni)
                {
                    usneseni.TextOtazky = usneseni.TextOtazky.Trim(charsToTrim).Trim();
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void buttonPrikladDokumentu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sample is expected in a "priklad" folder beside the executable; if it is
                // missing, the FileStream throws and the error message is shown.
                string cestaDokumentu = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\priklad\Priklad_import.rtf";
                using (var file = new FileStream(cestaDokumentu, FileMode.Open, FileAccess.Read))
                {
                    // The preview receives the open stream, and the editor's content is replaced
                    // only when the preview returns true.
                    ZapisNahled zapisNahled = new ZapisNahled(file);
                    if (zapisNahled.ShowDialog() == true)
                    {
                        TextRange range = new TextRange(mainRTB.Document.ContentStart, mainRTB.Document.ContentEnd);
                        // The preview has read the stream to its end.
                        file.Position = 0;
                        range.Load(file, DataFormats.Rtf);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("Chyba při zobrazení příkladu osnovy jednání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při zobrazení příkladu osnovy jednání: ({0})", ex);
            }
        }

        //metoda nastaví černou barvu textu u kurzoru, aby nově psaný text nepřebíral barvu zvýraznění z ověření
        private void mainRTB_ZmenaBarvyTextu(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Before any verification, typed text keeps the editor's normal colour behaviour.
                if (!ByloProvedenoOvereni)
                {
                    return;
                }
                
                // SelectionBrush is the highlight colour used for selected text, not the text
                // colour.
                mainRTB.SelectionBrush = Brushes.Black;

                // At the very start of the document there is no position before the caret, so
                // there is nothing to recolour.
                if (mainRTB.CaretPosition.GetPositionAtOffset(-1) == null)
                {
                    return;
                }

                // The one symbol before the caret, usually the character just typed, is made black
                // so it does not take the highlight colour of the run it was typed into.
                TextRange range = new TextRange(mainRTB.CaretPosition, mainRTB.CaretPosition.GetPositionAtOffset(-1));
                range.ApplyPropertyValue(Control.ForegroundProperty, Brushes.Black);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při změně barvy textu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Hand);
                MainWindow.log.ErrorFormat("Chyba při změně barvy textu: ({0})", ex);
            }
        }
    }
}
