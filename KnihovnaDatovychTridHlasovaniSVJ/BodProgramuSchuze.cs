/*
 * Holds one agenda item of a meeting: an identifier, a name, a text and an integer number, with
 * change notification for data binding. Each of the three editable properties raises
 * PropertyChanged and then calls FunkceAplikace.Nastav_Zmenu(true), but only when the new value
 * differs from the stored one, so assigning the same value again reports nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace KnihovnaDatovychTridHlasovaniSVJ

{
    public class BodProgramuSchuze : INotifyPropertyChanged
    {
        #region Properties Changed
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised only when a handler is attached; CallerMemberName would supply the
        /// name, but every setter here passes it explicitly.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Vlastnosti
        /// <summary>
        /// Plain get/set with no notification and no Nastav_Zmenu call, so replacing the id is not
        /// reported as an edit.
        /// </summary>
        public Guid IdProgramu
        {
            get { return _idProgramu; }
            set { _idProgramu = value; }
        }
        /// <summary>
        /// Each new instance gets a fresh Guid, which the setter can overwrite with a known one.
        /// </summary>
        private Guid _idProgramu = Guid.NewGuid();

        private string _textProgramu = string.Empty;
        private string _nazevProgramu = string.Empty;
        private int _bodProgramu;

        /// <summary>
        /// Název bodu programu 
        /// </summary>
        public string NazevProgramu
        {
            get { return _nazevProgramu; }
            set 
            {
                if (value != _nazevProgramu)
                {
                    _nazevProgramu = value;
                    NotifyPropertyChanged("NazevProgramu");
                    FunkceAplikace.Nastav_Zmenu(true);
                }      
            }
        }

        /// <summary>
        /// Text bodu programu 
        /// </summary>
        public string TextProgramu
        {
            get { return _textProgramu;  }
            set
            {
                if (value != _textProgramu)
                {
                    _textProgramu = value;
                    NotifyPropertyChanged("TextProgramu");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }

        public int BodProgramu
        {
            get { return _bodProgramu; }
            set
            {
                if (value != _bodProgramu)
                {
                    _bodProgramu = value;
                    NotifyPropertyChanged("BodProgramu");
                    FunkceAplikace.Nastav_Zmenu(true);
                }
            }
        }
        #endregion
    }
}
