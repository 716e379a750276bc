/*
 * Generates the meeting minutes in the main rich text box and handles other window events. The
 * button handler asks for confirmation, opens a progress window and starts a BackgroundWorker. Its
 * DoWork clears the document and writes five sections in order: description, programme,
 * resolutions, attachment list and closing. Each section runs on the rich text box's dispatcher,
 * progress is reported after each one, and cancellation is checked between them. Every writer
 * inserts text the same way: it makes a TextRange at the caret, sets its text and formatting, then
 * moves the caret to the range's end so the next piece follows it. The remaining handlers change
 * line spacing, font, sorting of unit columns and resolution times, and switch to committee
 * voting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using KnihovnaDatovychTridHlasovaniSVJ;
using log4net;
using HlasovaniSVJ.Properties;
using ComboBox = System.Windows.Controls.ComboBox;

namespace HlasovaniSVJ
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Writes the block for one resolution at the caret: proposal text, optional start and end
		/// times, a result line chosen by voting state, an optional units line and a blank line.
		/// Each piece sets its own font weight and, where needed, its underline. Bold or underline
		/// from the piece before it is therefore not simply carried over.
		/// </summary>
		private void FormatovaniUsneseniDoZapisu(System.Windows.Controls.RichTextBox richTextBox, Otazka otazka)
		{
			try
			{
				TextRange navrhPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
				navrhPopisek.Text = "Návrh usnesení: ";
				navrhPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
                navrhPopisek.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);
				// Moving the caret past the inserted text makes the next range start after it.
				// Without this, the next piece would be inserted in front of it.
				richTextBox.CaretPosition = navrhPopisek.End;

				TextRange navrhText = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
				navrhText.Text = Environment.NewLine + otazka.TextOtazky;
                navrhText.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
				navrhText.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
				richTextBox.CaretPosition = navrhText.End;

				// Times are printed only if at least one of them was set and the question was
				// voted on. If only one is set, the other comes from DateTime.MinValue and prints
				// as "00:00".
				if ((otazka.Zacatek != DateTime.MinValue || otazka.Konec != DateTime.MinValue) && !otazka.Nehlasovano)
				{
					TextRange zacatekPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					zacatekPopisek.Text = Environment.NewLine + "Začátek: ";
                    zacatekPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					zacatekPopisek.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
					richTextBox.CaretPosition = zacatekPopisek.End;

					TextRange zacatekCas = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					// The 45 spaces keep "Konec:" on the same line as the start time, spaced out
					// to the right.
					zacatekCas.Text = otazka.Zacatek.ToString("HH:mm") + new string(' ', 45);
                    zacatekCas.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
                    zacatekCas.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
					richTextBox.CaretPosition = zacatekCas.End;

					TextRange konecPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					konecPopisek.Text = "Konec: ";
                    konecPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					konecPopisek.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
					richTextBox.CaretPosition = konecPopisek.End;

					TextRange konecCas = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					konecCas.Text = otazka.Konec.ToString("HH:mm");
                    konecCas.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					konecCas.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
					richTextBox.CaretPosition = konecCas.End;
				}

				// Maps the character length of a printed number to the number of spaces after it,
				// so the next label lands at a similar column. For example, "5" (length 1) gets 20
				// spaces and "100" (length 3) gets 16. A string shorter than one or longer than
				// five characters has no entry and throws KeyNotFoundException.
				Dictionary<int, int> padding = new Dictionary<int, int>() { { 5, 13 }, { 4, 14 }, { 3, 16 }, { 2, 18 }, { 1, 20 } };
				// Picks the percentage base from the enum name. Any JakSchvalit value whose name
				// contains "Pritomnych" uses the H_*Zpritomnych figures, and all other values use
				// the H_*ZeVsech figures.
				string pomHlasovano = otazka.JakSchvalit.ToString().Contains("Pritomnych") ? "pritomny" : "vsech";

				// The branches are exclusive, in this order: not voted, "for information only",
				// then the full vote result. A question that was not voted on never reaches the
				// quorum check.
				if (otazka.Nehlasovano)
				{
					TextRange nehlasovanoText = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					nehlasovanoText.Text = Environment.NewLine + "O usnesení nebylo hlasováno." + Environment.NewLine;
                    nehlasovanoText.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = nehlasovanoText.End;
				}
				else if (otazka.JakSchvalit == Otazka.Kvorum.PouzeNaVedomi)
				{
					TextRange usneseniPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					usneseniPopisek.Text = Environment.NewLine + "Usnesení: ";
                    usneseniPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = usneseniPopisek.End;

					TextRange naVedomiText = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					naVedomiText.Text = "Pouze na vědomí" + Environment.NewLine;
                    naVedomiText.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = naVedomiText.End;
				}
				else
				{
					TextRange proPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					proPopisek.Text = Environment.NewLine + "Pro: ";
					richTextBox.CaretPosition = proPopisek.End;

					TextRange proHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					proHodnota.Text = pomHlasovano == "pritomny" ? otazka.H_proZpritomnych.ToString() + " %" : otazka.H_proZeVsech.ToString() + " %";
                    proHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = proHodnota.End;

					TextRange protiPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					// The padding is looked up from the length of the "Pro" figure just written. A
					// wider number therefore gets fewer spaces before "Proti:".
					protiPopisek.Text = new string(' ', pomHlasovano == "pritomny" ? (padding[otazka.H_proZpritomnych.ToString().Length]) : (padding[otazka.H_proZeVsech.ToString().Length])) + "Proti: ";
                    protiPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = protiPopisek.End;

					TextRange protiHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					protiHodnota.Text = pomHlasovano == "pritomny" ? otazka.H_protiZpritomnych.ToString() + " % " : otazka.H_protiZeVsech.ToString() + " %";
                    protiHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = protiHodnota.End;

					TextRange zdrzeloSePopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					// The padding follows the "Proti" figure written just before, in the same way
					// as before "Proti:".
					zdrzeloSePopisek.Text = new string(' ', pomHlasovano == "pritomny" ? (padding[otazka.H_protiZpritomnych.ToString().Length]) : (padding[otazka.H_protiZeVsech.ToString().Length])) + "Zdrželo se: ";
                    zdrzeloSePopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = zdrzeloSePopisek.End;

					TextRange zdrzeloSeHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					zdrzeloSeHodnota.Text = pomHlasovano == "pritomny" ? otazka.H_zdrzelZpritomnych.ToString() + " % " : otazka.H_zdrzelZeVsech.ToString() + " %";
                    zdrzeloSeHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = zdrzeloSeHodnota.End;

					TextRange prijatPopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					// The padding follows the "Zdrželo se" figure written just before.
					prijatPopisek.Text = new string(' ', pomHlasovano == "pritomny" ? (padding[otazka.H_zdrzelZpritomnych.ToString().Length]) : (padding[otazka.H_zdrzelZeVsech.ToString().Length])) + "Návrh přijat: ";
                    prijatPopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = prijatPopisek.End;

					TextRange prijatHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					prijatHodnota.Text = (otazka.U_schvaleno ? "Ano" : "Ne") + Environment.NewLine;
                    prijatHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = prijatHodnota.End;
				}

                // The units line depends on the rbJednotky radio button in the window, not on the
                // question. Its padding after the present percentage uses the same length table.
                if (rbJednotky.IsChecked == true)
				{
					TextRange zastoupenePopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					zastoupenePopisek.Text = "Zastoupené jednotky: ";
                    zastoupenePopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = zastoupenePopisek.End;

					TextRange zastoupeneHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					zastoupeneHodnota.Text = otazka.U_pritomno.ToString() + " (" + otazka.U_pritomnoProcent.ToString() + " %)" + new string(' ', padding[otazka.U_pritomnoProcent.ToString().Length]);
                    zastoupeneHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = zastoupeneHodnota.End;

					TextRange nezastoupenePopisek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					nezastoupenePopisek.Text = "Nezastoupené jednotky: ";
                    nezastoupenePopisek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
					richTextBox.CaretPosition = nezastoupenePopisek.End;

					TextRange nezastoupeneHodnota = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
					nezastoupeneHodnota.Text = otazka.U_nepritomno.ToString() + " (" + otazka.U_nepritomnoProcent.ToString() + " %)" + Environment.NewLine;
                    nezastoupeneHodnota.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = nezastoupeneHodnota.End;
				}

				// The trailing blank line separates this block from the next resolution.
				TextRange prazdnyRadek = new TextRange(richTextBox.CaretPosition, richTextBox.Selection.End);
				prazdnyRadek.Text = Environment.NewLine;
				prazdnyRadek.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
				richTextBox.CaretPosition = prazdnyRadek.End;
			}
			catch (Exception ex)
			{
				// Rethrows the same exception with its original stack trace, so the caller gets
				// the real failure point instead of this catch.
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
		}

		/// <summary>
		/// Writes a bold "Seznam příloh" heading and then one line per attachment name, indented by
		/// eight spaces. Unlike the resolution writer, its ranges use the selection start rather
		/// than the caret.
		/// </summary>
		private void VlozeniSeznamPriloh(System.Windows.Controls.RichTextBox richTextBox)
		{
			try
			{
                TextRange s = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);

				// With a null or empty list, nothing is written, not even the heading.
				if (Schuze.SeznamPriloh == null || Schuze.SeznamPriloh.Count == 0)
					return;

				s = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
				s.Text = "Seznam příloh" + Environment.NewLine + Environment.NewLine;
                s.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
				richTextBox.CaretPosition = s.End;

				for (int i = 0; i < Schuze.SeznamPriloh.Count; i++)
				{
					Priloha priloha = Schuze.SeznamPriloh[i];

					s = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
					// Any text still selected is kept, and the new line is appended after it.
					s.Text = s.Text + "        " + priloha.NazevPrilohy + Environment.NewLine;
					richTextBox.CaretPosition = s.End;
                    s.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
				}

				// After the loop, s is the range of the last attachment line, which exists because
				// of the guard above. This appends one blank line after it.
				s.Text += Environment.NewLine;
				richTextBox.CaretPosition = s.End;
                s.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);

            }
            catch (Exception ex)
			{
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
		}

		/// <summary>
		/// Writes the closing paragraph and then the signature lines. The closing sentence depends
		/// on JeHlasovaniVyboru, and the end time is left as dots to be filled in by hand.
		/// </summary>
		public void VlozeniZaveru(System.Windows.Controls.RichTextBox richTextBox)
		{
			try
			{
				TextRange ukonceni = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
				// In .NET, "/" in a date format means the current culture's date separator. The
				// printed separator therefore follows the culture, not a literal slash.
				ukonceni.Text = (JeHlasovaniVyboru ? "Schůze výboru byla ukončena " : "Shromáždění SVJ bylo ukončeno ") +
					"v ............. hod." + Environment.NewLine + Environment.NewLine + "Místo konání: " + Schuze.MistoKonani + Environment.NewLine + "Den konání: " + Schuze.DatumKonani.ToString("dd/ MM/ yyyy");
                ukonceni.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
				richTextBox.CaretPosition = ukonceni.End;

				// The chairman line is written only for a non-blank value. Each later role adds
				// its own line break before its text.
				if (!string.IsNullOrWhiteSpace(Schuze.Predseda))
				{
					TextRange radekPredsedy = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
					radekPredsedy.Text = Environment.NewLine + Environment.NewLine + "Předseda: " + Schuze.Predseda;
                    radekPredsedy.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
					richTextBox.CaretPosition = radekPredsedy.End;
				}

				if (!string.IsNullOrWhiteSpace(Schuze.Mistopredseda))
				{
					// The field may hold several names separated by newlines or semicolons. Each
					// name is trimmed and blanks are skipped. For example, "A;\nB " splits into
					// "A", "" and "B ", which gives two lines: A and B.
					foreach (var item in Schuze.Mistopredseda.Split('\n', ';').Select(x => x.Trim()).ToList())
					{
						if (!string.IsNullOrWhiteSpace(item))
						{
							TextRange radekPodpisu = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
							radekPodpisu.Text = Environment.NewLine + "Místopředseda: " + item;
                            radekPodpisu.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
							richTextBox.CaretPosition = radekPodpisu.End;
						}
					}
				}
				if (!string.IsNullOrWhiteSpace(Schuze.Clenvyboru))
				{
					// Uses the same splitting and skipping as the vice-chair list, with one "Člen
					// výboru" line per name.
					foreach (var item in Schuze.Clenvyboru.Split('\n', ';').Select(x => x.Trim()).ToList())
					{
						if (!string.IsNullOrWhiteSpace(item))
						{
							TextRange radekPodpisu = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
							radekPodpisu.Text = Environment.NewLine + "Člen výboru: " + item;
                            radekPodpisu.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
							richTextBox.CaretPosition = radekPodpisu.End;
						}
					}
				}

				if (!string.IsNullOrWhiteSpace(Schuze.Overovatel))
				{
					// Uses the same splitting again, with one "Ověřovatel" line per name.
					foreach (var item in Schuze.Overovatel.Split('\n', ';').Select(x => x.Trim()).ToList())
					{
						if (!string.IsNullOrWhiteSpace(item))
						{
							TextRange radekPodpisu = new TextRange(richTextBox.Selection.Start, richTextBox.Selection.End);
							radekPodpisu.Text = Environment.NewLine + "Ověřovatel: " + item;
                            radekPodpisu.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
							richTextBox.CaretPosition = radekPodpisu.End;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
		}
		
		/// <summary>
		/// Answering No leaves the document untouched. Otherwise the existing minutes are replaced
		/// by the generated ones.
		/// </summary>
		private void buttonVlozitAutomatickyZapis_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
                if (System.Windows.MessageBox.Show("Při vložení automatického zápisu bude smazán předchozí zápis. Chcete pokračovat?", "Dotaz", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;

                // The window is owned by this window and kept in a field, because the progress and
                // completion handlers update and close it later.
                progressWindow = new ProgressWindow() { Title = "Generování zápisu", Owner = this };
				progressWindow.Show();

				using (backgroundWorker = new BackgroundWorker())
				{
					// Cancellation support is needed for the CancelAsync call in the progress
					// handler. Progress reporting must be enabled, or ReportProgress throws
					// InvalidOperationException.
					backgroundWorker.WorkerSupportsCancellation = true;
					backgroundWorker.WorkerReportsProgress = true;
					backgroundWorker.DoWork += VlozeniAutomatickehoZapisu;
					backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
					backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
					// The wait cursor is reset only in the completion handler.
					Mouse.OverrideCursor = Cursors.Wait;
					backgroundWorker.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při vložení automatického zápisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při vložení automatického zápisu: ({0})", ex);
			}
		}

		/// <summary>
		/// Runs on a worker thread. Every access to the rich text box or the progress window goes
		/// through Dispatcher.Invoke, which blocks until the UI thread has run the delegate. The
		/// sections are therefore written strictly one after another.
		/// </summary>
		private void VlozeniAutomatickehoZapisu(object sender, DoWorkEventArgs e)
		{
			try
			{
				backgroundWorker = (BackgroundWorker)sender;
				// The whole earlier document is removed before any section is written.
				mainRTB.Dispatcher.Invoke(new Action(() => { mainRTB.Document.Blocks.Clear(); }));

				mainRTB.Dispatcher.Invoke(new Action(() => { progressWindow.textBlockStatus.Text = "Generování popisu"; VlozeniPopisu(mainRTB); }));
				// Cancellation is checked only between sections. A section that has already
				// started always finishes writing.
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// The progress steps are 20, 40, 60, 80 and 100. During each 100 ms pause, the UI
				// thread is free to process the queued progress update.
				backgroundWorker.ReportProgress(20);
				Thread.Sleep(100);

				mainRTB.Dispatcher.Invoke(new Action(() => { progressWindow.textBlockStatus.Text = "Generování programu"; VlozeniProgramu(mainRTB); }));
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				backgroundWorker.ReportProgress(40);
				Thread.Sleep(100);

				mainRTB.Dispatcher.Invoke(new Action(() => { progressWindow.textBlockStatus.Text = "Generování usnesení"; VlozeniUsneseni(mainRTB); }));
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				backgroundWorker.ReportProgress(60);
				Thread.Sleep(100);

				mainRTB.Dispatcher.Invoke(new Action(() => { progressWindow.textBlockStatus.Text = "Generování seznamu příloh"; VlozeniSeznamPriloh(mainRTB); }));
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				backgroundWorker.ReportProgress(80);
				Thread.Sleep(100);
				// There is no cancellation check before the closing section. Once the attachment
				// list is written, the closing always follows.
				mainRTB.Dispatcher.Invoke(new Action(() => { progressWindow.textBlockStatus.Text = "Generování závěru"; VlozeniZaveru(mainRTB); }));
				backgroundWorker.ReportProgress(100);
				// The longer pause keeps the full progress bar visible before the completion
				// handler closes the window.
				Thread.Sleep(500);
			}
			catch (Exception ex)
			{
				// Rethrowing ends DoWork. BackgroundWorker then passes the exception to
				// RunWorkerCompleted as e.Error.
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
		}

		/// <summary>
		/// Runs on the UI thread once DoWork ends, whether it finished, was cancelled or failed.
		/// The progress bar is reset after the window is closed. An error message appears only when
		/// e.Error is set, so cancelling is silent.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressWindow.Close();
			progressWindow.progressBarNacitani.Value = 0f;
			Mouse.OverrideCursor = null;
			if (e.Error != null)
			{
				System.Windows.MessageBox.Show("Chyba při vložení automatického zápisu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při vložení automatického zápisu: ({0})", e.Error);
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// If the user has closed the progress window, CancelAsync sets CancellationPending.
			// DoWork sees this only at its next check, so the section after this report may still
			// be written.
			progressWindow.progressBarNacitani.Value = e.ProgressPercentage;
			if (progressWindow.JeProgressZavren)
				backgroundWorker.CancelAsync();
		}

		/// <summary>
		/// Each click adds 5 to the stored line height, applies it to the rich text box and saves
		/// the setting, so the spacing carries over to the next session.
		/// </summary>
		private void buttonZvysitRadkovani_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				double value = Settings.Default.ZapisRadkovani;
				value += 5;
				mainRTB.SetValue(Block.LineHeightProperty, value);
				Settings.Default.ZapisRadkovani = value;
				Settings.Default.Save();
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení vyššího řádkování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení vyššího řádkování: ({0})", ex);
			}
		}

		private void buttonSnizitRadkovani_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The guard keeps line height above zero, which a line height must be.
				if (Settings.Default.ZapisRadkovani > 5)
				{
					// For example, starting at 12, clicks give 7 and then 2. At 2 the guard stops
					// further decreases.
					double value = Settings.Default.ZapisRadkovani;
					value -= 5;
					mainRTB.SetValue(Block.LineHeightProperty, value);
					Settings.Default.ZapisRadkovani = value;
					Settings.Default.Save();
				}
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení nižšího řádkování.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení nižšího řádkování: ({0})", ex);
			}
		}

		/// <summary>
		/// Sets the combo box selection to Segoe UI when the box loads. If this changes the
		/// selection, the SelectionChanged handler below applies that font to the document.
		/// </summary>
		private void cmbFontFamily_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				(sender as System.Windows.Controls.ComboBox).SelectedItem = new System.Windows.Media.FontFamily("Segoe UI");
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení výchozího písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení výchozího písma: ({0})", ex);
			}
		}

		private void cmbFontFamily_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Builds the font from the text of the newly selected item and applies it to the
				// main rich text box.
				FontFamily fontFamily = new FontFamily(e.AddedItems[0].ToString());
				NastavitFontFamily(mainRTB, fontFamily);
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení fontu písma.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení fontu písma: ({0})", ex);
			}
		}

		/// <summary>
		/// Custom sorting applies only to the unit-number columns. For any other column, the
		/// handler returns before setting e.Handled, so the DataGrid sorts that column its usual
		/// way.
		/// </summary>
		private void SortHandler(object sender, DataGridSortingEventArgs e)
		{
			try
			{
				DataGridColumn dataGridColumn = e.Column;
				DataGrid dataGrid = (DataGrid)sender;

				if (dataGridColumn.SortMemberPath != "CisloJednotky" && dataGridColumn.SortMemberPath != "ZastupovaneJednotkyString")
					return;

				IComparer comparer = null;
				e.Handled = true;
				// The direction toggles: an ascending column becomes descending, and an unsorted
				// or descending column becomes ascending. The first click therefore sorts
				// ascending.
				ListSortDirection direction = (dataGridColumn.SortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
				dataGridColumn.SortDirection = direction;
				ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
				comparer = new JednotkyCustomSorting(direction);

				if (dataGrid.ItemsSource == null)
					return;

				// Setting CustomSort makes the view sort every item with JednotkyCustomSorting in
				// the chosen direction, in place of any sort descriptions.
				lcv.CustomSort = comparer;
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení řazení položek v tabulce.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení řazení položek v tabulce: ({0})", ex);
			}
		}

		private void BtnZacatek_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The current time is written in the same HH:mm format that the minutes print.
				txtZacatek.Text = DateTime.Now.ToString("HH:mm");
				// A TextBox Text binding normally updates its source only on lost focus. Pushing
				// it here stores the time in the bound question right away.
				txtZacatek.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení začátku usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení začátku usnesení: ({0})", ex);
			}
		}

		private void BtnKonec_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				txtKonec.Text = DateTime.Now.ToString("HH:mm");
				// Pushes the end time to the bound source immediately, for the same reason as the
				// start time.
				txtKonec.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při nastavení začátku usnesení.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při nastavení začátku usnesení: ({0})", ex);
			}
		}

		private void ZmenaBoduProgramu(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				ComboBox comboBox = sender as ComboBox;
				Otazka pomOtazka = GridOtazky.CurrentItem as Otazka;

				// Only a change made from the open drop-down counts, not a selection set in code.
				// Choosing the new-item placeholder, whose text is "{NewItemPlaceholder}", clears
				// the current question's programme item by setting its id to Guid.Empty.
				if (comboBox.SelectedItem != null && comboBox.IsDropDownOpen && e.AddedItems.Count > 0)
				{
					if (e.AddedItems[0].ToString() == "{NewItemPlaceholder}")
                        pomOtazka.IdBoduProgramu = Guid.Empty;
				}
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při změně bodu programu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při změně bodu programu: ({0})", ex);
			}
		}

		private void rbVybor_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
				// The choice is saved to settings, so the committee mode is remembered as the last
				// one opened.
				JeHlasovaniVyboru = true;
				Settings.Default["PosledneOtevrenyVybor"] = JeHlasovaniVyboru;
				Settings.Default.Save();

				SchuzeJednotek = Schuze;

				ProvedUvodniNastaveni();
				// The four role strings are captured before the setup and conversion calls below.
				// They are then copied into SchuzeVyboru, so the committee meeting keeps the names
				// from the current meeting.
				string[] pomSVJOsoby = new string[] { SchuzeJednotek.Predseda, SchuzeJednotek.Mistopredseda, SchuzeJednotek.Clenvyboru, SchuzeJednotek.Overovatel};

				FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
				Keyboard.ClearFocus();

				tabControlMainWindow.SelectedIndex = 0;
				PrevestVyborNaJednotky();
				NastavDostupneJednotky();

				SchuzeVyboru.Predseda = pomSVJOsoby[0];
				SchuzeVyboru.Mistopredseda = pomSVJOsoby[1];
				SchuzeVyboru.Clenvyboru = pomSVJOsoby[2];
				SchuzeVyboru.Overovatel = pomSVJOsoby[3];

				// From here on, Schuze and the window's bindings both point to the committee
				// meeting.
				Schuze = SchuzeVyboru;

				this.DataContext = SchuzeVyboru;
                // In committee mode, the first participant column and the first two columns of the
                // available-units grid are hidden.
                GridUcastnici.Columns[0].Visibility = Visibility.Collapsed;
				GridDostupneJednotkyUcastniku.Columns[0].Visibility = Visibility.Collapsed;
				GridDostupneJednotkyUcastniku.Columns[1].Visibility = Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show("Chyba při přepnutí na typ hlasování schůze výboru.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
				log.ErrorFormat("Chyba při přepnutí na typ hlasování schůze výboru: ({0})", ex);
			}
		}
	}
}
