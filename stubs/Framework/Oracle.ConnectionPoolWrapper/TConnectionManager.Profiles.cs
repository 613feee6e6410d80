// Stand-in for the program's connection pool wrapper: connection profiles, read from ConnectionProfiles.xml beside
// the program, each naming the PostgreSQL database that plays Oracle (stubs/oracle); opening and validating them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Npgsql;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.ConnectionPoolWrapper
{
    public static partial class TConnectionManager
    {
        private const string ProfilesFileName = "ConnectionProfiles.xml";
        private static Dictionary<string, string> FProfiles;

        /// <summary>The connection string of each profile name, read once from the settings file.</summary>
        private static Dictionary<string, string> Profiles
        {
            get
            {
                if (FProfiles == null)
                {
                    Dictionary<string, string> lProfiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    XmlDocument lDocument = new XmlDocument();
                    lDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProfilesFileName));
                    foreach (XmlElement lProfile in lDocument.SelectNodes("/ConnectionProfiles/Profile"))
                    {
                        NpgsqlConnectionStringBuilder lBuilder = new NpgsqlConnectionStringBuilder();
                        lBuilder.Host = lProfile.GetAttribute("Host");
                        lBuilder.Port = int.Parse(lProfile.GetAttribute("Port"));
                        lBuilder.Database = lProfile.GetAttribute("Database");
                        lBuilder.Username = lProfile.GetAttribute("User");
                        lBuilder.Password = lProfile.GetAttribute("Password");
                        lProfiles[lProfile.GetAttribute("Name")] = lBuilder.ConnectionString;
                    }
                    FProfiles = lProfiles;
                }
                return FProfiles;
            }
        }

        /// <summary>
        /// Opens a connection to the database of aConnProfile. Throws ArgumentException for an unknown profile
        /// and the driver's exception when the database does not answer.
        /// </summary>
        internal static NpgsqlConnection OpenConnection(string aConnProfile)
        {
            string lConnectionString;
            if (aConnProfile == null || !Profiles.TryGetValue(aConnProfile, out lConnectionString))
                throw new ArgumentException("Unknown connection profile: " + aConnProfile);
            NpgsqlConnection lConnection = new NpgsqlConnection(lConnectionString);
            try
            {
                lConnection.Open();
            }
            catch
            {
                lConnection.Dispose();
                throw;
            }
            return lConnection;
        }

        /// <summary>Valid when every profile is known and its database answers; otherwise the first failure.</summary>
        public static TBaseCommon.ConnectionValidationFlag IsConnectionProfileValid(string[] aConnProfiles, TBaseCommon.ProductModule aModule)
        {
            foreach (string lConnProfile in aConnProfiles)
            {
                if (lConnProfile == null || !Profiles.ContainsKey(lConnProfile))
                    return TBaseCommon.ConnectionValidationFlag.ProfileNotFound;
                try
                {
                    OpenConnection(lConnProfile).Dispose();
                }
                catch (Exception)
                {
                    return TBaseCommon.ConnectionValidationFlag.ConnectFailed;
                }
            }
            return TBaseCommon.ConnectionValidationFlag.Valid;
        }

        /// <summary>The dispatcher's check before it runs work on aConnProfile.</summary>
        public static bool FormCheckProfile(string aConnProfile)
        {
            return IsConnectionProfileValid(new string[] { aConnProfile }, TBaseCommon.ProductModule.Inspector) == TBaseCommon.ConnectionValidationFlag.Valid;
        }

        /// <summary>The schema that unqualified names resolve to on a connection of aConnProfile.</summary>
        public static string GetCurrentSchema(string aConnProfile)
        {
            using (NpgsqlConnection lConnection = OpenConnection(aConnProfile))
            using (NpgsqlCommand lCommand = new NpgsqlCommand("SELECT SYS_CONTEXT('USERENV', 'CURRENT_SCHEMA') FROM DUAL", lConnection))
            {
                return Convert.ToString(lCommand.ExecuteScalar());
            }
        }
    }
}
