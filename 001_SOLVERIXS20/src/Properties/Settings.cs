/*
 * Exposes five application-scoped endpoint settings through one shared, synchronized instance.
 * Each property looks up its value by key in the application configuration and falls back to a
 * default on the local machine, on ports 8701 to 8705.
 */
namespace SOLVERIX.S20.Properties
{
    /// <summary>
    /// Direcciones del servicio de licenciamiento (SPP), en el orden en que se intentan.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads from several threads are serialized; the static
        /// readonly field is created once per process.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Application scope makes these values read-only at run time, so no setter exists and each
        /// value comes from the configuration file or this default.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8701/SPP.asmx")]
        public string ep1 { get { return (string)this["ep1"]; } }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8702/SPP.asmx")]
        public string ep2 { get { return (string)this["ep2"]; } }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8703/SPP.asmx")]
        public string ep3 { get { return (string)this["ep3"]; } }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8704/SPP.asmx")]
        public string ep4 { get { return (string)this["ep4"]; } }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8705/SPP.asmx")]
        public string ep5 { get { return (string)this["ep5"]; } }
    }
}
