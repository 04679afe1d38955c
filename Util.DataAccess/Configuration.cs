/*
 * Reads connection settings from appSettings. The defaultConnection key names a connection, and
 * that name with "String" or "ProviderName" appended is the key holding its connection string or
 * provider invariant name.
 */
using System;
using System.Configuration;

namespace Util.DataAccess
{
    internal static class Configuration
    {
        private const string DEFAULT_CONNECTION_KEY = "defaultConnection";

        public static string DefaultConnection
        {
            get { return ConfigurationManager.AppSettings[DEFAULT_CONNECTION_KEY]; }
        }

        public static string ProviderName
        {
            get { return ConfigurationManager.AppSettings[DefaultConnection + "ProviderName"]; }
        }

        public static string ConnectionString
        {
            get
            {
                return ConfigurationManager.AppSettings[DefaultConnection + "String"];
            }
        }

        /// <summary>
        /// For the name sqlCon this reads key sqlConString. AppSettings returns null for an absent
        /// key, so a missing entry yields null.
        /// </summary>
        public static string GetConnectionString(string connectionName)
        {
            return ConfigurationManager.AppSettings[connectionName + "String"];
        }

        public static string GetProviderName(string connectionName)
        {
            return ConfigurationManager.AppSettings[connectionName + "ProviderName"];
        }
    }
}
