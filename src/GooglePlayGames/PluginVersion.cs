namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version.
    /// </summary>
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";      // This is a string that is reported
                                                        // to the native plugin side - must match
                                                        // the CPP version.
                                                        // Must match gpg/platform_configuration.h

        public const string VersionKeyU5 = "00915";       // This is a string that is reported
                                                        // to the native plugin side - that is 
                                                        // specific to the U5 plugin.
        
        public const int VersionInt = 2325;               // Do not use directly
        public const string VersionString = "0.9.15";
        
        /// <summary>
        /// This is the key reported to the native side, so it is the U5 key, not the CPP one.
        /// </summary>
        public const string VersionKey = VersionKeyU5;
        public const int MinGmsCoreVersionCode = 0;
    }
}
