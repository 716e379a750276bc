/*
 * Builds a WPF picture of one entrance for a given question: a Grid of 60-pixel floor rows, each a
 * horizontal Patro of ButtonJednotka buttons, and a Strecha roof drawn as a trapezoid. The Vchod
 * constructor runs a fixed sequence: floor statistics, the map with its buttons and their
 * participants, button widths scaled by each unit's share, the widest floor's width, and last the
 * roof, which reads that width and the floor count back from its Vchod. A unit's floor is parsed
 * from the PodlaziJednotky string, and any unparsable value counts as floor 0. Apart from the roof
 * tooltip, failures are rethrown through ExceptionDispatchInfo so the original stack trace is
 * kept.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using KnihovnaDatovychTridHlasovaniSVJ;

namespace HlasovaniSVJ
{
    /// <summary>
    /// A Border for one entrance; the constructor fills MapaVchodu and Strecha but does not set
    /// either as this Border's Child.
    /// </summary>
    class Vchod : Border
    {
        public int CisloVchodu { get; set; }
        /// <summary>
        /// Starts at 1 and is replaced by VypocetPodlazi with the number of distinct parsed floors.
        /// </summary>
        public int PocetPodlazi { get; private set; } = 1;
        /// <summary>
        /// Set only as a side effect of NajitNejvyssiPodlazi, which VykresleniMapy calls before
        /// reading this value.
        /// </summary>
        public int NejvyssiPodlazi { get; private set; }
        public int NejnizsiPodlazi { get; private set; }
        /// <summary>
        /// Grouped on the raw floor strings, so two strings that parse to the same number count as
        /// different floors here.
        /// </summary>
        public int NejvyssiPocetJednotekNaPodlazi { get; private set; }
        /// <summary>
        /// Width in pixels of the widest floor, the sum of its button widths; read by Strecha to
        /// size the roof.
        /// </summary>
        public double DelkaVchodu { get; private set; }
        public Strecha Strecha;
        public Otazka KteraOtazka;

        /// <summary>
        /// The constructor replaces these initial instances with the caller's collections, so the
        /// Vchod shares them with the caller.
        /// </summary>
        public ObservableCollection<Jednotka> SeznamVsechJednotekVeVchodu = new ObservableCollection<Jednotka>();
        public ObservableCollection<Jednotka> ZastupovaneJednotkyVeVchodu = new ObservableCollection<Jednotka>();
        public ObservableCollection<Jednotka> NezastupovaneJednotkyVeVchodu = new ObservableCollection<Jednotka>();
        /// <summary>
        /// Filled by VykresleniMapy; UpravaSirkyJednotek then sets each button's Width from it.
        /// </summary>
        public ObservableCollection<ButtonJednotka> SeznamVsechButtonJednotekVeVchodu = new ObservableCollection<ButtonJednotka>();
        public Grid MapaVchodu = new Grid();
        /// <summary>
        /// The call order matters: buttons must exist before their widths are set, widths before
        /// DelkaVchodu is summed, and DelkaVchodu before the roof is built, or the roof would be 0
        /// wide.
        /// </summary>
        public Vchod(int CisloVchodu, Otazka kteraOtazka, ObservableCollection<Jednotka> zastupovaneJednotkyVeVchodu, ObservableCollection<Jednotka> nezastupovaneJednotkyVeVchodu, ObservableCollection<Jednotka> vsechnyJednotkyVeVchodu)
        {
            try
            {
                KteraOtazka=kteraOtazka;
                this.CisloVchodu=CisloVchodu;
                ZastupovaneJednotkyVeVchodu=zastupovaneJednotkyVeVchodu;
                NezastupovaneJednotkyVeVchodu=nezastupovaneJednotkyVeVchodu;
                SeznamVsechJednotekVeVchodu=vsechnyJednotkyVeVchodu;

                UpravaStyluVchodu();

                NajitNejvyssiPocetJednotekNaPodlazi();
                VypocetPodlazi();
                VykresleniMapy();
                UpravaSirkyJednotek();
                ZjistitDelkuVchodu();
                VykresleniStrechy();
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void VykresleniStrechy()
        {
            try
            {
                Strecha=new Strecha(this);
                // Every kept grid row is 60 px and PocetPodlazi equals the number of kept rows, so
                // the roof sits just above the top floor; for 3 floors the bottom margin is 180.
                Strecha.Margin=new Thickness(0, 0, 0, 60*PocetPodlazi);
                // The roof cannot vote only when no unit is represented and at least one is not;
                // with both lists empty it stays active.
                if (ZastupovaneJednotkyVeVchodu.Count==0 && NezastupovaneJednotkyVeVchodu.Count>0)
                {
                    Strecha.JeAktivniHlasovat=false;
                }
                else
                {
                    Strecha.JeAktivniHlasovat=true;
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void VykresleniMapy()
        {
            try
            {
                // Clearing first lets the map be rebuilt from scratch on the same Grid.
                MapaVchodu.ColumnDefinitions.Clear();
                MapaVchodu.RowDefinitions.Clear();
                MapaVchodu.Children.Clear();

                // Both search helpers start from 0, so the row range always includes floor 0;
                // units on floors 2 to 4 give rows for 0 to 4, and the empty rows for 0 and 1 are
                // removed below.
                int nejnizsi = NajitNejnizsiPodlazi(SeznamVsechJednotekVeVchodu);


                for (int i = nejnizsi; i <= NajitNejvyssiPodlazi(SeznamVsechJednotekVeVchodu); i++)
                {
                    // The floor number stored in ToolTip is the key used later to find this row
                    // after reordering and removals.
                    MapaVchodu.RowDefinitions.Add(new RowDefinition { Height=new GridLength(60, GridUnitType.Pixel), ToolTip=i });
                }

                List<RowDefinition> docasnyList = new List<RowDefinition>();
                // Rows are created lowest floor first, then copied out reversed and re-added so
                // that grid row 0 holds the highest floor.
                foreach (RowDefinition item in MapaVchodu.RowDefinitions.Reverse())
                {
                    docasnyList.Add(item);
                }
                MapaVchodu.RowDefinitions.Clear();
                foreach (RowDefinition item in docasnyList)
                {
                    MapaVchodu.RowDefinitions.Add(item);
                }


                // Floors are placed from the highest down, so removing the row of an empty floor
                // only shifts the rows of floors not yet placed.
                for (int i = NejvyssiPodlazi; i >= NejnizsiPodlazi; i--)
                {
                    Patro patro = new Patro { CisloPodlazi=i };

                    // Finds the current index of the row tagged with floor i; earlier removals may
                    // have shifted it from its original position.
                    int indexStackPanelu = MapaVchodu.RowDefinitions.IndexOf(
                                MapaVchodu.RowDefinitions.Where(x => x.ToolTip.ToString()==i.ToString()).FirstOrDefault()
                            );

                    Grid.SetRow(patro, indexStackPanelu);


                    foreach (var item in SeznamVsechJednotekVeVchodu)
                    {
                        // A unit whose floor string does not parse is placed on floor 0, as in
                        // VypocetPodlazi and the search helpers.
                        int podlaziItemu = int.TryParse(item.PodlaziJednotky, out int cislo) ? cislo : 0;

                        if (podlaziItemu==patro.CisloPodlazi)
                        {
                            ButtonJednotka btJednotka = new ButtonJednotka(item)
                            {
                                CisloJednotky=item.CisloJednotky.GetFromOrEmpty("/"),
                                PodlaziJednotky=podlaziItemu,
                                VeKterymVchode=this
                            };


                            // An unrepresented unit with owners gets a new Ucastnik built from its
                            // first owner only, holding just this unit, and the button cannot
                            // vote.
                            if (NezastupovaneJednotkyVeVchodu.Contains(item) && item.VlastniciJednotky.Count > 0)
                            {
                                btJednotka.JeAktivniHlasovat=false;
                                Ucastnik nezastupovanySpolumajitel = new Ucastnik { Jmeno=btJednotka.KteraJednotka.VlastniciJednotky[0].Jmeno, Bydliste=btJednotka.KteraJednotka.VlastniciJednotky[0].Bydliste };
                                nezastupovanySpolumajitel.ZastupovaneJednotky.Add(btJednotka.KteraJednotka);
                                btJednotka.UcastnikJednotky=nezastupovanySpolumajitel;
                            }
                            else if (NezastupovaneJednotkyVeVchodu.Contains(item) && item.VlastniciJednotky.Count < 1)
                            {
                                btJednotka.JeAktivniHlasovat=false;
                                btJednotka.IsEnabled=false;
                                btJednotka.SetValue(ToolTipService.ShowOnDisabledProperty, true);
                                btJednotka.ToolTip=new TextBlock { Text="V jednotce "+btJednotka.KteraJednotka.CisloJednotky+" není vlastník." };
                            }
                            else
                            {
                                // The break only leaves the inner loop, so if several participants
                                // list this unit, the last one in KteraOtazka.Ucastnici wins; the
                                // match uses the full unit number, not the shortened button label.
                                foreach (var itemOtazky in KteraOtazka.Ucastnici)
                                {
                                    foreach (var itemZastupovaneJednotky in itemOtazky.ZastupovaneJednotky)
                                    {
                                        if (itemZastupovaneJednotky.CisloJednotky==btJednotka.KteraJednotka.CisloJednotky.ToString())
                                        {
                                            btJednotka.UcastnikJednotky=itemOtazky;
                                            break;
                                        }
                                    }
                                }
                            }

                            SeznamVsechButtonJednotekVeVchodu.Add(btJednotka);


                            patro.Children.Add(btJednotka);
                        }
                    }

                    // Empty floors lose their row and the Patro is dropped, so only floors with
                    // units occupy space in the grid.
                    if (patro.Children.Count < 1)
                        MapaVchodu.RowDefinitions.RemoveAt(indexStackPanelu);
                    else
                        MapaVchodu.Children.Add(patro);
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void UpravaSirkyJednotek()
        {
            try
            {
                // Shares are brought to a common denominator by scaling each numerator by the
                // largest denominator divided by its own, with integer division.
                int maxJmenovatel = 0;
                double minPrepocitanyCitatel = double.MaxValue;
                double maxPrepocitanyCitatel = 0;

                foreach (var item in SeznamVsechButtonJednotekVeVchodu)
                {
                    int jmenovatel = item.KteraJednotka.PodilnaSVJJmenovatel;
                    if (jmenovatel > maxJmenovatel)
                    {
                        maxJmenovatel=jmenovatel;
                    }
                }

                foreach (var item in SeznamVsechButtonJednotekVeVchodu)
                {
                    int citatel = item.KteraJednotka.PodilnaSVJCitatel;
                    int jmenovatel = item.KteraJednotka.PodilnaSVJJmenovatel;

                    // A zero denominator throws DivideByZeroException here; a denominator that
                    // does not divide the largest one is truncated, e.g. 1000 / 300 gives 3.
                    int nasobitel = maxJmenovatel / jmenovatel;

                    item.PrepocitanyCitatel=citatel * nasobitel;

                    if (item.PrepocitanyCitatel>maxPrepocitanyCitatel)
                    {
                        maxPrepocitanyCitatel=item.PrepocitanyCitatel;
                    }

                    if (item.PrepocitanyCitatel < minPrepocitanyCitatel)
                    {
                        minPrepocitanyCitatel=item.PrepocitanyCitatel;
                    }
                }


                foreach (var item in SeznamVsechButtonJednotekVeVchodu)
                {
                    int bazovaSirka = 50;

                    // Maps each scaled numerator linearly onto 0 to 100 between the smallest and
                    // largest. Example: shares 3/100, 7/1000 and 20/1000 scale to 30, 7 and 20;
                    // for 20 this gives (13*100)/23, about 56.5.
                    double relativniVelikost = ((item.PrepocitanyCitatel-minPrepocitanyCitatel)*100)/(maxPrepocitanyCitatel-minPrepocitanyCitatel);

                    // When all scaled numerators are equal, the expression is 0/0, which is NaN;
                    // such units all get the base width.
                    if (double.IsNaN(relativniVelikost))
                        relativniVelikost=0;

                    // Widths therefore range from 100 px for the smallest share to 300 px for the
                    // largest; the 56.5 example gives about 213 px.
                    item.Width=(bazovaSirka+relativniVelikost)*2;
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void NajitNejvyssiPocetJednotekNaPodlazi()
        {
            try
            {
                // Max on an empty sequence throws InvalidOperationException, so a Vchod with no
                // units fails in its constructor.
                NejvyssiPocetJednotekNaPodlazi=SeznamVsechJednotekVeVchodu.GroupBy(x => x.PodlaziJednotky).Select(a => a.Count()).Max();
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        private void UpravaStyluVchodu()
        {
            try
            {
                BorderBrush=Brushes.Gray;
                BorderThickness=new Thickness(2);
                HorizontalAlignment=HorizontalAlignment.Center;
                VerticalAlignment=VerticalAlignment.Bottom;
                Margin=new Thickness(0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void ZjistitDelkuVchodu()
        {
            try
            {
                // Only non-empty Patro panels were added to MapaVchodu.Children, and their buttons
                // lie side by side, so each floor's length is the sum of its button widths.
                foreach (StackPanel patro in MapaVchodu.Children)
                {
                    double sirka = 0;
                    foreach (ButtonJednotka jednotka in patro.Children)
                    {
                        sirka+=jednotka.Width;
                    }
                    if (sirka > DelkaVchodu)
                    {
                        DelkaVchodu=sirka;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void VypocetPodlazi()
        {
            try
            {
                // Counting distinct parsed numbers merges every unparsable floor with floor 0.
                HashSet<int> cislaPodlazi = new HashSet<int>();

                foreach (var item in SeznamVsechJednotekVeVchodu)
                {
                    int cislo;
                    int podlazi = int.TryParse(item.PodlaziJednotky, out cislo) ? cislo : 0;

                    cislaPodlazi.Add(podlazi);
                }
                PocetPodlazi=cislaPodlazi.Count;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private int NajitNejvyssiPodlazi(ObservableCollection<Jednotka> seznamJednotek)
        {
            try
            {
                // With no units the property is left unchanged and 0 is returned.
                if (seznamJednotek.Count==0)
                    return 0;
                // Starting from 0 means the result is never below 0, even if every unit is on a
                // negative floor.
                int nejvyssi = 0;
                foreach (var item in seznamJednotek)
                {
                    int cislo;
                    int podlazi = int.TryParse(item.PodlaziJednotky, out cislo) ? cislo : 0;
                    if (podlazi > nejvyssi)
                    {
                        nejvyssi=podlazi;
                    }
                }
                NejvyssiPodlazi=nejvyssi;
                return NejvyssiPodlazi;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
                // Never reached, since Throw always raises; it only gives the catch block an
                // ending, as the method must return a value.
                throw;
            }
        }
        private int NajitNejnizsiPodlazi(ObservableCollection<Jednotka> seznamJednotek)
        {
            try
            {
                if (seznamJednotek.Count==0)
                    return 0;
                // Starting from 0 means the result is never above 0, so a building whose lowest
                // unit is on floor 2 still reports 0.
                int nejnizsi = 0;
                foreach (var item in seznamJednotek)
                {
                    int cislo;
                    int podlazi = int.TryParse(item.PodlaziJednotky, out cislo) ? cislo : 0;
                    if (podlazi < nejnizsi)
                    {
                        nejnizsi=podlazi;
                    }
                }
                NejnizsiPodlazi=nejnizsi;
                return NejnizsiPodlazi;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
                throw;
            }
        }


    }
    /// <summary>
    /// The roof of one entrance: a trapezoid as wide as the entrance's widest floor, with the
    /// entrance number drawn over it.
    /// </summary>
    class Strecha : Border
    {
        public bool JeAktivniHlasovat { get; set; }

        private Grid pomocnyGrid = new Grid();

        public Vchod KeKterymuVchoduPatri;

        /// <summary>
        /// Must be created after the Vchod has computed DelkaVchodu, since VytvoritStrechu reads it
        /// at construction time.
        /// </summary>
        public Strecha(Vchod keKterymuVchoduPatri)
        {
            try
            {
                VerticalAlignment=VerticalAlignment.Bottom;
                KeKterymuVchoduPatri=keKterymuVchoduPatri;
                VytvoritStrechu();
                VytvoritTooltip();
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }
        private void VytvoritStrechu()
        {
            try
            {
                double realnaSirkaStrechy = KeKterymuVchoduPatri.DelkaVchodu;
                // For DelkaVchodu 400 the points are (0,35), (100,-15), (300,-15) and (400,35):
                // the full width at the bottom, the middle half at the top, 50 px tall.
                Polygon obrysStrechy = new Polygon()
                {
                    Stroke=Brushes.Black,
                    StrokeThickness=3,
                    Fill=Brushes.RosyBrown,
                    HorizontalAlignment=HorizontalAlignment.Center,
                    VerticalAlignment=VerticalAlignment.Center,
                    Points=new PointCollection()
                    {
                        new Point(0, 35),
                        new Point(realnaSirkaStrechy/100*25,-15),
                        new Point(realnaSirkaStrechy/100*75, -15),
                        new Point(realnaSirkaStrechy, 35)
                    }
                };
                TextBlock cisloVchodu = new TextBlock
                {
                    Text=KeKterymuVchoduPatri.CisloVchodu.ToString().Trim(),
                    FontSize=24,
                    FontWeight=FontWeights.Bold,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextAlignment = TextAlignment.Center,// Centrally align text
                    LineHeight = 40
                };

                pomocnyGrid.Children.Add(obrysStrechy);

                // Added after the polygon, so the number is drawn on top of the roof shape.
                pomocnyGrid.Children.Add(cisloVchodu);

                Child=pomocnyGrid;
            }
            catch (Exception ex)
            {
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        protected void VytvoritTooltip()
        {
            try
            {
                // The counts are taken once at construction, so later changes to the lists do not
                // update the tooltip.
                System.Text.StringBuilder bilder = new System.Text.StringBuilder();
                bilder.AppendLine("Celkový počet jednotek ve vchodu: "+KeKterymuVchoduPatri.SeznamVsechJednotekVeVchodu.Count);
                bilder.AppendLine("Počet zastupovaných jednotek ve vchodu: "+KeKterymuVchoduPatri.ZastupovaneJednotkyVeVchodu.Count);
                bilder.AppendLine("Počet nezastupovaných jednotek ve vchodu: "+KeKterymuVchoduPatri.NezastupovaneJednotkyVeVchodu.Count);
                // The tooltip shows the StringBuilder's text, one line per count.
                ToolTip=bilder;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is reported and logged but not
                // rethrown, so the roof is still built without its tooltip.
                MessageBox.Show("Chyba při vytváření popisu pro střechu.", "Chyba", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindow.log.ErrorFormat("Chyba při vytváření popisu pro střechu: ({0})", ex);
            }
        }
    }
    /// <summary>
    /// One floor of the map: unit buttons laid out left to right, which is why a floor's length is
    /// the sum of their widths.
    /// </summary>
    class Patro : StackPanel
    {
        private int _cisloPodlazi;

        public int CisloPodlazi
        {
            get { return _cisloPodlazi; }
            set
            {
                // Assigns only on change; nothing else happens, so it behaves like a plain
                // property.
                if (value!=_cisloPodlazi)
                {
                    _cisloPodlazi=value;
                }
            }
        }

        public Patro() : base()
        {
            Orientation = Orientation.Horizontal;
        }
    }
}
