/*
 * Builds a case-insensitive map of database connection settings from the TDefDatabase table,
 * reached through the Sys.SQLDAL app setting. Refresh logs and returns null when that setting is
 * blank, when the query yields no table, or when the table has no rows. Each row's key comes from
 * its CustomerId and Category, and its connection string is decrypted when it is marked as
 * encrypted. The "*"/"Sys" key falls back to the Sys.SQLDAL string when no row supplies it.
 */
using CAS.Core;
using Fzerpns.CommonService;
using Fzerpns.DatabaseLibrary;
using System;
using System.Data;
using System.Data.Common;

namespace Server.Caches
{
    public class CacheItem_ci_TDefDatabase : MyCacheItem
    {
        public CacheItem_ci_TDefDatabase()
        {
            this.Key = "ci_dbinfo";
        }

        private const string fDbInfoSql = "Select * From TDefDatabase";

        public override object Refresh()
        {
            string connString = ConfigurationUtil.GetAppSettingString("Sys.SQLDAL", "");
            if (string.IsNullOrWhiteSpace(connString))
            {
                LogHelper.RunLogger("Sys.SQLDAL连接串必须配置。");
                return null;
            }
            // The 600-second timeout and SqlServer type apply only to this lookup query; the
            // per-row entries below set only ConnectionString.
            DatabaseInfo dbInfo = new DatabaseInfo()
            {
                CommandTimeout = 600,
                ConnectionString = connString,
                DatabaseType = DbProviderType.SqlServer,
            };
            DirectDbManger_V10 dbManager = new DirectDbManger_V10();
            dbManager.DbInfo.CopyFrom(dbInfo);
            var ds = dbManager.FillData(fDbInfoSql, CommandType.Text, new DataSet(), new DbParameter[0]);
            if (ds == null || ds.Tables.Count == 0)
            {
                LogHelper.RunLogger("数据库配置读取失败。");
                return null;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                LogHelper.RunLogger("请维护数据库配置TDefDatabase信息。");
                return null;
            }
            // Because keys compare ignoring case, rows whose keys differ only in case share one
            // entry, and the later row wins.
            var dbInfoMap = new System.Collections.Generic.Dictionary<string, DatabaseInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                // Formatting with "{0}" turns a DBNull column into an empty string rather than
                // failing on a cast.
                string dbInfoKey = DbInfoManager.GetDbInfoKey(string.Format("{0}", dataRow["CustomerId"]), string.Format("{0}", dataRow["Category"]));
                string rowConnString = ObjectExtensions.ConvertString(dataRow["ConnString"],"");
                // IndexOf must be 0, so the marker has to lead the string; Substring(11) drops
                // exactly the 11-character "[encrypted]" prefix before decrypting and
                // HTML-decoding.
                var mDbInfo = new DatabaseInfo()
                {
                    ConnectionString = rowConnString.IndexOf("[encrypted]") == 0 ? WebMain.Common.Utils.HtmlDecode(Fzerpns.CommonService.DEncryptHelper.Decrypt(rowConnString.Substring(11))) : rowConnString
                };
                dbInfoMap[dbInfoKey] = mDbInfo;
            }
            // This fallback keeps the root key available even when TDefDatabase has no row for it.
            string rootDbInfoKey = DbInfoManager.GetDbInfoKey("*", "Sys");
            if (!dbInfoMap.ContainsKey(rootDbInfoKey))
            {
                var rootDbInfo = new DatabaseInfo() { ConnectionString = connString };
                dbInfoMap[rootDbInfoKey] = rootDbInfo;
            }
            return dbInfoMap;
        }
    }
}
