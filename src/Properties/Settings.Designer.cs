namespace Cleaner.Handler.Properties
{
    /// <summary>
    /// The user's saved choices: confirmations, sounds, error popups, the start-up clean and the
    /// menu colours. Each is user-scoped and starts from its default until saved.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono's data bindings listen for a NameChanged event rather than for PropertyChanged, so
        /// the colours that controls bind to raise one too.
        /// </summary>
        public event global::System.EventHandler ConfirmCheckMenuBackgroundChanged;

        public event global::System.EventHandler MenuBackgroundChanged;

        public event global::System.EventHandler MenuSubsBackgroundChanged;

        protected override void OnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            // An empty name (a reload or reset) changes them all.
            bool all = string.IsNullOrEmpty(e.PropertyName);
            if ((all || e.PropertyName == "ConfirmCheckMenuBackground") && ConfirmCheckMenuBackgroundChanged != null)
                ConfirmCheckMenuBackgroundChanged(this, global::System.EventArgs.Empty);
            if ((all || e.PropertyName == "MenuBackground") && MenuBackgroundChanged != null)
                MenuBackgroundChanged(this, global::System.EventArgs.Empty);
            if ((all || e.PropertyName == "MenuSubsBackground") && MenuSubsBackgroundChanged != null)
                MenuSubsBackgroundChanged(this, global::System.EventArgs.Empty);
        }

        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default with no value,
        /// which reads back empty, so each setting is assigned the value it holds before the save.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SteelBlue")]
        public global::System.Drawing.Color ConfirmCheckMenuBackground
        {
            get { return (global::System.Drawing.Color)this["ConfirmCheckMenuBackground"]; }
            set { this["ConfirmCheckMenuBackground"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SteelBlue")]
        public global::System.Drawing.Color MenuBackground
        {
            get { return (global::System.Drawing.Color)this["MenuBackground"]; }
            set { this["MenuBackground"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkSlateGray")]
        public global::System.Drawing.Color MenuSubsBackground
        {
            get { return (global::System.Drawing.Color)this["MenuSubsBackground"]; }
            set { this["MenuSubsBackground"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ConfirmDeletes
        {
            get { return (bool)this["ConfirmDeletes"]; }
            set { this["ConfirmDeletes"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayErrorPopup
        {
            get { return (bool)this["DisplayErrorPopup"]; }
            set { this["DisplayErrorPopup"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PlaySounds
        {
            get { return (bool)this["PlaySounds"]; }
            set { this["PlaySounds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAlertNotifications
        {
            get { return (bool)this["ShowAlertNotifications"]; }
            set { this["ShowAlertNotifications"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowNotifications
        {
            get { return (bool)this["ShowNotifications"]; }
            set { this["ShowNotifications"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartCache
        {
            get { return (bool)this["StartCache"]; }
            set { this["StartCache"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartClip
        {
            get { return (bool)this["StartClip"]; }
            set { this["StartClip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartRegistry
        {
            get { return (bool)this["StartRegistry"]; }
            set { this["StartRegistry"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public global::System.Drawing.Point formLocation
        {
            get { return (global::System.Drawing.Point)this["formLocation"]; }
            set { this["formLocation"] = value; }
        }
    }
}
