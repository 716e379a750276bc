namespace HlasovaniSVJ.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PosledneOtevrenyVybor
        {
            get
            {
                return ((bool)(this["PosledneOtevrenyVybor"]));
            }
            set
            {
                this["PosledneOtevrenyVybor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public double ZapisRadkovani
        {
            get
            {
                return ((double)(this["ZapisRadkovani"]));
            }
            set
            {
                this["ZapisRadkovani"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public byte DatagridVelikostPisma
        {
            get
            {
                return ((byte)(this["DatagridVelikostPisma"]));
            }
            set
            {
                this["DatagridVelikostPisma"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public int ComboBoxVelikostRadku
        {
            get
            {
                return ((int)(this["ComboBoxVelikostRadku"]));
            }
            set
            {
                this["ComboBoxVelikostRadku"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ReportZoom
        {
            get
            {
                return ((int)(this["ReportZoom"]));
            }
            set
            {
                this["ReportZoom"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string JmenoEmail
        {
            get
            {
                return ((string)(this["JmenoEmail"]));
            }
            set
            {
                this["JmenoEmail"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AdresaSMTP
        {
            get
            {
                return ((string)(this["AdresaSMTP"]));
            }
            set
            {
                this["AdresaSMTP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PortSMTP
        {
            get
            {
                return ((string)(this["PortSMTP"]));
            }
            set
            {
                this["PortSMTP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EmailSMTP
        {
            get
            {
                return ((string)(this["EmailSMTP"]));
            }
            set
            {
                this["EmailSMTP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ObsahZpravyPozvanka
        {
            get
            {
                return ((string)(this["ObsahZpravyPozvanka"]));
            }
            set
            {
                this["ObsahZpravyPozvanka"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ObsahZpravyPerRollam
        {
            get
            {
                return ((string)(this["ObsahZpravyPerRollam"]));
            }
            set
            {
                this["ObsahZpravyPerRollam"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PredmetZpravyPozvanka
        {
            get
            {
                return ((string)(this["PredmetZpravyPozvanka"]));
            }
            set
            {
                this["PredmetZpravyPozvanka"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PredmetZpravyPerRollam
        {
            get
            {
                return ((string)(this["PredmetZpravyPerRollam"]));
            }
            set
            {
                this["PredmetZpravyPerRollam"] = value;
            }
        }
    }
}
