// Stand-in for the outside library Fzerpns.DatabaseLibrary, which cannot be had here. MariaDB
// replaces SQL Server on these machines: queries run through MySqlConnector whatever
// DatabaseType says. Only the members that src/ calls are written.
using System;
using System.Data;
using System.Data.Common;
using Fzerpns.CommonService;
using MySqlConnector;

namespace Fzerpns.DatabaseLibrary
{
    public enum DbProviderType
    {
        SqlServer
    }

    public class DatabaseInfo
    {
        public int CommandTimeout { get; set; }
        public string ConnectionString { get; set; }
        public DbProviderType DatabaseType { get; set; }

        public void CopyFrom(DatabaseInfo other)
        {
            CommandTimeout = other.CommandTimeout;
            ConnectionString = other.ConnectionString;
            DatabaseType = other.DatabaseType;
        }
    }

    public static class DbInfoManager
    {
        public static string GetDbInfoKey(string customerId, string category)
        {
            return customerId + "|" + category;
        }
    }

    public class DirectDbManger_V10
    {
        public DatabaseInfo DbInfo { get; } = new DatabaseInfo();

        /// <summary>Runs the query and fills the data set; a failure is logged and gives null.</summary>
        public DataSet FillData(string sql, CommandType commandType, DataSet dataSet, DbParameter[] parameters)
        {
            try
            {
                using (var connection = new MySqlConnection(DbInfo.ConnectionString))
                using (var command = new MySqlCommand(sql, connection) { CommandType = commandType, CommandTimeout = DbInfo.CommandTimeout })
                {
                    command.Parameters.AddRange(parameters);
                    new MySqlDataAdapter(command).Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("FillData: " + ex.Message, ex);
                return null;
            }
        }
    }
}
