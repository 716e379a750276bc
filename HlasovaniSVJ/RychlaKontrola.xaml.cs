/*
 * Lets the user paste a list of owners with their shares, checks each stated share against the
 * summed shares of that owner's units in the current meeting, and collects the meeting units that
 * disagree. Pasted text passes through FormatCopyPaste, which rejoins share lines onto owner lines
 * before the text reaches the box. The check button runs ZkontrolovatPodilyVlastniku, which parses
 * the text, compares fractions and appends the affected meeting units to JednotkyNaOpravu. The
 * dialog then closes with DialogResult true so the caller can read that list. A parsing exception
 * is rethrown to the click handler, which reports bad input and keeps the window open.
 */
using KnihovnaDatovychTridHlasovaniSVJ;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace HlasovaniSVJ
{
    // Obsluhuje okno přímé kontroly a úpravy podílů schůze
    public partial class RychlaKontrola : Window
    {
        /// <summary>
        /// Filled only by ZkontrolovatPodilyVlastniku and never cleared here, so a second check in
        /// the same window appends to the earlier results.
        /// </summary>
        public List<Jednotka> JednotkyNaOpravu = new List<Jednotka>();

        public RychlaKontrola()
        {
            try
            {
                InitializeComponent();
                // The third argument true makes the handler run even for commands the text box has
                // already handled, so FormatCopyPaste sees every executed command and picks out
                // Paste itself.
                textBoxRychlaKontrola.AddHandler(CommandManager.ExecutedEvent, new RoutedEventHandler(FormatCopyPaste), true);
            }
            catch (Exception e)
            {
                MessageBox.Show("Chyba při vytváření okna rychlé kontroly podílů.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření okna rychlé kontroly podílů: ({0})", e);
            }
        }

        // pro vkládání je potřeba změna formátu v případě podílových jednotek, které mají na konci řádku podíl
        private void FormatCopyPaste(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((e as ExecutedRoutedEventArgs).Command == ApplicationCommands.Paste)
                {
                    var clipLines = Clipboard.GetText().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    for (int i = 0; i < clipLines.Count; i++)
                    {
                        clipLines[i] = clipLines[i].Replace("\t", " ").Trim();
                        // A line starting with digits is taken as the share of the owner line
                        // above and appended to it, so "Petr, Brno" followed by "120/10000"
                        // becomes "Petr, Brno 120/10000", whose last token is later read as the
                        // share. Decrementing i re-examines the line that moved into this index.
                        if (Regex.IsMatch(clipLines[i], @"^\d+"))
                        {
                            clipLines[i - 1] += " " + clipLines[i];
                            clipLines.RemoveAt(i);
                            i--;
                        }
                    }
                    string finalClipLines = string.Join(Environment.NewLine, clipLines);
                    Clipboard.SetText(finalClipLines);
                    // The reformatted text also replaces the clipboard content and the whole text
                    // box content, not just the text at the caret.
                    textBoxRychlaKontrola.Text = finalClipLines;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při nastavení formátu kopírování a vkládání.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při nastavení formátu kopírování a vkládání: ({0})", ex);
            }
        }
        
        // ze vstupního textu jsou vytvořeny jednotky
        // porovnají se jejich celkové podíly
        // ty, u kterých se rozchází celkové podíly  
        // jsou seřazeny a přeřazeny do seznamu na opravu
        public void ZkontrolovatPodilyVlastniku()
        {
            try
            {
                // Only CRLF separates entries, and blank lines are dropped. A line counts only if
                // its last space-separated token contains "/". int.Parse throws on a non-numeric
                // part such as "12a/100", which ends the whole check.
                var textLines = textBoxRychlaKontrola.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var jednotkyKontroly = new List<Jednotka>();
                foreach (var item in textLines)
                {
                    var podil = item.Split(' ').Last();
                    if (podil.Contains("/"))
                    {
                        // A line containing "SJM" yields two owners. For "SJM Petr a Eva, Brno
                        // 1/50" the first is "Petr", taken before the first " a " after "SJM " is
                        // removed. The second is "Eva", taken after that " a " up to the next
                        // comma.
                        if (item.Contains("SJM"))
                        {
                            jednotkyKontroly.Add(new Jednotka()
                            {
                                PodilnaSVJCitatel = int.Parse(podil.Split('/')[0]),
                                PodilnaSVJJmenovatel = int.Parse(podil.Split('/')[1]),
                                VlastniciJednotky = new System.ComponentModel.BindingList<Vlastnik>()
                                {
                                    new Vlastnik()
                                    {
                                        Jmeno = item.Replace("SJM ", "").Split(new string[] { " a " }, 2, StringSplitOptions.None)[0],
                                    },
                                    new Vlastnik()
                                    {
                                        Jmeno = item.Split(new string[] { " a " }, 2, StringSplitOptions.None)[1].Split(',')[0],
                                    }
                                }
                            });
                        }
                        else
                        {
                            jednotkyKontroly.Add(new Jednotka()
                            {
                                PodilnaSVJCitatel = int.Parse(podil.Split('/')[0]),
                                PodilnaSVJJmenovatel = int.Parse(podil.Split('/')[1]),
                                VlastniciJednotky = new System.ComponentModel.BindingList<Vlastnik>()
                                {
                                    new Vlastnik()
                                    {
                                        // Otherwise the single owner's name is everything before
                                        // the first comma.
                                        Jmeno = item.Split(new string[] { "," }, 2, StringSplitOptions.None)[0],
                                    }
                                }
                            });
                        }
                    }
                }
                // The meeting's units come from the application's main window, which must be a
                // MainWindow for this cast.
                var jednotkySchuze = ((MainWindow)Application.Current.MainWindow).Schuze.Jednotky;
                // Owners are matched by whole names, so "Novák" does not match "Nováková".
                bool ObsahujeVlastniky(Jednotka jednotka, Jednotka vzor) => (", " + jednotka.SeznamVlastnikuJednotky + ", ").Contains(", " + vzor.SeznamVlastnikuJednotky + ", ");
                var jednotkySeSpatnymPodilem = new List<Jednotka>();
                foreach (var jednotkaKontroly in jednotkyKontroly)
                {
                    // Starting at 0/1 makes the first step yield the unit's own fraction. Adding
                    // 1/4 gives 0·4+1·1 over 1·4, which is 1/4. Adding another 1/4 gives 1·4+1·4
                    // over 4·4, which is 8/16 before reduction.
                    long citatelPodiluVeSchuzi = 0;
                    long jmenovatelPodiluVeSchuzi = 1;
                    Tuple<long, long> podil = new Tuple<long, long>(0, 0);
                    // All meeting units whose owner list contains this entry's owners are summed
                    // as fractions, reduced at each step, so mixed denominators are combined. With
                    // no matching unit the sum stays 0/1.
                    foreach (var jednotka in jednotkySchuze.Where(x => ObsahujeVlastniky(x, jednotkaKontroly)))
                    {
                        podil = FunkceAplikace.Kraceni_Zlomku(citatelPodiluVeSchuzi * jednotka.PodilnaSVJJmenovatel + jednotka.PodilnaSVJCitatel * jmenovatelPodiluVeSchuzi, jmenovatelPodiluVeSchuzi * jednotka.PodilnaSVJJmenovatel);
                        citatelPodiluVeSchuzi = podil.Item1;
                        jmenovatelPodiluVeSchuzi = podil.Item2;
                    }
                    // The compared share comes from the first check entry whose owners include
                    // this entry's owners, which can be an earlier line rather than the current
                    // one.
                    Jednotka jednotkaSeSpatnymPodilem = jednotkyKontroly.Find(x => ObsahujeVlastniky(x, jednotkaKontroly));
                    if (jednotkaSeSpatnymPodilem != null)
                    {
                        Tuple<long, long> podilJednotkyKontroly = FunkceAplikace.Kraceni_Zlomku(jednotkaSeSpatnymPodilem.PodilnaSVJCitatel, jednotkaSeSpatnymPodilem.PodilnaSVJJmenovatel);
                        // Both parts are compared after reducing, for example 2/4 and 1/2 match.
                        if (podilJednotkyKontroly.Item1 != citatelPodiluVeSchuzi || podilJednotkyKontroly.Item2 != jmenovatelPodiluVeSchuzi)
                        {
                            jednotkySeSpatnymPodilem.Add(jednotkaSeSpatnymPodilem);
                        }
                    }
                }
                foreach (var jednotka in jednotkySchuze)
                {
                    // Every meeting unit whose owner list includes the owners of a mismatching
                    // entry is marked, so all of that owner's units are offered for correction,
                    // each at most once per check.
                    if (jednotkySeSpatnymPodilem.Any(x => ObsahujeVlastniky(jednotka, x)))
                    {
                        JednotkyNaOpravu.Add(jednotka);
                    }
                }
            }
            catch (Exception)
            {
                // odchycení chyby a předání výše
                throw;
            }
        }

        /// <summary>
        /// Success closes the dialog with DialogResult true. Any exception from the check leaves
        /// the window open so the text can be corrected.
        /// </summary>
        private void buttonRychlaKontrola_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZkontrolovatPodilyVlastniku();
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Vstupní data nemají správný formát.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Vstupní data nemají správný formát: ({0})", ex);
            }
        }
    }
}
