using System.IO;
using System.Reflection;
using System.Windows;
using Licence;
using QLicense;

namespace HlasovaniSVJ
{
    /// <summary>
    /// Registrace licence: identifikátor počítače, ke kterému se licence váže, a složka licencí.
    /// </summary>
    public partial class Registrace : Window
    {
        public Registrace()
        {
            InitializeComponent();
            textBoxUID.Text = LicenseHandler.GenerateUID(new MyLicense().AppName);
            textBoxSlozkaLicenci.Text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Licence\\";
        }
    }
}
