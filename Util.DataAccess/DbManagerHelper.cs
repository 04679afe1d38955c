/*
 * Picks the provider factory and adjusts SQL text for the connection in use. Both depend on the
 * configured connection name, not on the SQL itself.
 */
using System;
using System.Data.Common;

namespace Util.DataAccess
{
    public class DbManagerHelper
    {
        internal static DbProviderFactory GetDbProvider()
        {
            string providerName = Configuration.GetProviderName(Configuration.DefaultConnection);
            // GetFactory throws if the configured invariant name is not a registered provider.
            DbProviderFactory provider = DbProviderFactories.GetFactory(providerName);
            return provider;
        }

        internal static string GetFormattedSqlText(string commandText, string connName)
        {
            string result = commandText;
            switch (connName)
            {
                case "sqlCon":
                    break;
                case "oracleCon":
                    // Only oracleCon changes the text: every @ becomes :, so @prm1 becomes :prm1.
                    // Any other name, including an unknown one, returns the text unchanged.
                    return commandText.Replace("@", ":");
                case "mySqlCon":
                    break;
                case "accessCon":
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
