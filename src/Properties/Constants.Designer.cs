namespace AlarmClock.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Constants : global::System.Configuration.ApplicationSettingsBase {
        
        private static Constants defaultInstance = ((Constants)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Constants())));
        
        public static Constants Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int MaxTrialDays {
            get {
                return ((int)(this["MaxTrialDays"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.wakeup-timer.example/buy")]
        public string PurchaseLink {
            get {
                return ((string)(this["PurchaseLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.wakeup-timer.example/help")]
        public string OnlineHelpLink {
            get {
                return ((string)(this["OnlineHelpLink"]));
            }
        }
    }
}
