namespace sybevan.Properties
{
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // The live module connection, set by _system.CreateConnection.
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RealTimeConStr
        {
            get { return ((string)(this["RealTimeConStr"])); }
            set { this["RealTimeConStr"] = value; }
        }

        // The live sybevan_sys connection, set by _system.CreateConnection.
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RealTimeSysConStr
        {
            get { return ((string)(this["RealTimeSysConStr"])); }
            set { this["RealTimeSysConStr"] = value; }
        }

        // Read by the rights checks and the TableAdapters: the live module connection.
        public string sybevanConnectionString
        {
            get { return RealTimeConStr; }
        }
    }
}
