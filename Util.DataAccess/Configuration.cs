using System;
using WebConfigurationManager = System.Configuration.ConfigurationManager;

namespace Util.DataAccess
{
    internal static class Configuration
    {
        private const string DEFAULT_CONNECTION_KEY = "defaultConnection";

        public static string DefaultConnection
        {
            get { return WebConfigurationManager.AppSettings[DEFAULT_CONNECTION_KEY]; }
        }

        public static string ProviderName
        {
            get { return WebConfigurationManager.AppSettings[DefaultConnection + "ProviderName"]; }
        }

        public static string ConnectionString
        {
            get
            {
                return WebConfigurationManager.AppSettings[DefaultConnection + "String"];
            }
        }

        public static string GetConnectionString(string connectionName)
        {
            return WebConfigurationManager.AppSettings[connectionName + "String"];
        }

        public static string GetProviderName(string connectionName)
        {
            return WebConfigurationManager.AppSettings[connectionName + "ProviderName"];
        }
    }
}
