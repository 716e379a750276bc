/*
 * Describes one SMTP server (address, port, name, an image of any type, and a list of domains) as
 * an object that WPF bindings can watch. Each setter except SmtpDomeny stores its value and then
 * raises PropertyChanged with its own name. SmtpDomeny raises no event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace HlasovaniSVJ.sestavy
{
    public class SmtpServer : INotifyPropertyChanged
    {
        private string _smtpAddress;
        private int _smtpPort;
        private string _smtpNazev;
        private object _smtpImage;
       

        public string SmtpAddress
        {
            get => _smtpAddress;
            set
            {
                _smtpAddress = value;
                NotifyPropertyChanged();
            }
        }

        public int SmtpPort
        {
            get => _smtpPort;
            set
            {
                _smtpPort = value;
                NotifyPropertyChanged();
            }
        }

        public string SmtpNazev
        {
            get => _smtpNazev;
            set
            {
                _smtpNazev = value;
                NotifyPropertyChanged();
            }
        }

        public object SmtpImage
        {
            get => _smtpImage;
            set
            {
                _smtpImage = value;
                NotifyPropertyChanged();
            }
        }

        public List<string> SmtpDomeny
        {
            get => _smtpDomeny;
            set => _smtpDomeny = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts as an empty list, so SmtpDomeny is not null until something assigns null.
        /// </summary>
        private List<string> _smtpDomeny = new List<string>();

        /// <summary>
        /// CallerMemberName supplies the calling property's name, e.g. "SmtpPort" when called from
        /// that setter.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
