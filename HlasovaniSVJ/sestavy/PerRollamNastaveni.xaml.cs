/*
 * Dialog whose three checkboxes bind to its own boolean properties. Its preview button opens a
 * PerRollam window with those values and a sort order chosen by radio buttons. Turning
 * SeskupitJednotky on clears and disables checkBoxCaroveKody.
 */
using System.Windows;
using System.Windows.Controls;
using static KnihovnaDatovychTridHlasovaniSVJ.FunkceAplikace;

namespace HlasovaniSVJ.sestavy
{
    public partial class PerRollamNastaveni : Window
    {
        bool _seskupitJednotky;
    public PerRollamNastaveni(KnihovnaDatovychTridHlasovaniSVJ.SVJschuze _dataSource)
        {
            InitializeComponent();
            checkBoxTisk.DataContext = this; // Bind the CheckBox directly to this object
            checkBoxCaroveKody.DataContext = this;
            checkBoxSeskupitJednotky.DataContext = this;
        }
        public bool TisknoutJednuSestavu { get; set; }
        public bool TisknoutCaroveKody { get; set; }
        public bool SeskupitJednotky
        {
            get => _seskupitJednotky;
            set
            {
                _seskupitJednotky = value;                
                if (value)
                {
                    // The chained assignment runs right to left: the property becomes false first,
                    // then the box is disabled and unchecked.
                    checkBoxCaroveKody.IsChecked = checkBoxCaroveKody.IsEnabled = TisknoutCaroveKody = false;
                }
                else
                   checkBoxCaroveKody.IsEnabled = true;
            }
        }
        private void BtnNahled_Click(object sender, RoutedEventArgs e)
        {
            PerRollam perrollam = new PerRollam(OdkazNaSchuzi, TisknoutJednuSestavu, TisknoutCaroveKody, SeskupitJednotky, _razeniPodle);
            perrollam.ShowDialog();
        }
        private void BtnKonec_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was opened with ShowDialog.
            DialogResult = false;
        }
        RazeniPodle _razeniPodle;
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Any radio button not named exactly RadioButtonCislo selects JmenVlastniku. Before
            // any button is checked, _razeniPodle keeps the enum's default value.
            if (((RadioButton)sender).Name.Equals("RadioButtonCislo")) {                
                _razeniPodle = RazeniPodle.CiselJednotek; ;
            }
            else
                _razeniPodle = RazeniPodle.JmenVlastniku;
        }
    }
}
