/*
 * Tests the TDefDatabase cache item against the tests' MariaDB. Each test writes Sys.SQLDAL, fills
 * the TDefDatabase table through Table, and calls the cache item's Refresh. It then checks either
 * the returned map or the log text added since the test began. The map is read as a Dictionary
 * keyed by DbInfoManager.GetDbInfoKey, which joins the customer id and the category with a bar, as
 * in "Ab12|chat". Dispose blanks Sys.SQLDAL after every test, so tests share only the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fzerpns.DatabaseLibrary;
using MySqlConnector;
using Server;
using Server.Caches;
using Xunit;

namespace quabedor.Tests
{
    /// <summary>The TDefDatabase cache on the tests' MariaDB (MariaDB replaces SQL Server here).</summary>
    public class CacheTests : IDisposable
    {
        // The tests' database, a setting: QUABEDOR_TEST_DB holds its connection string.
        private static readonly string Db = Environment.GetEnvironmentVariable("QUABEDOR_TEST_DB")
            ?? "server=127.0.0.1;port=3306;database=quabedor_test;uid=quabedor;password=quabedor";

        /// <summary>
        /// Taken when the instance is built, and xUnit builds one instance per test; Logged cuts
        /// this prefix off to leave only the text added during the test.
        /// </summary>
        private readonly string logBefore = Ui.Log();

        public void Dispose()
        {
            // Runs after each test so that a Sys.SQLDAL value written by Refresh does not reach
            // the next test.
            utils.SetValue("Sys.SQLDAL", "", true);
        }

        private static Dictionary<string, DatabaseInfo> Refresh(string sqlDal)
        {
            // Sys.SQLDAL is written before the cache item is built and refreshed. A null result
            // survives the cast as null, which the failure tests check.
            utils.SetValue("Sys.SQLDAL", sqlDal, true);
            return (Dictionary<string, DatabaseInfo>)new CacheItem_ci_TDefDatabase().Refresh();
        }

        private string Logged => Ui.Log().Substring(logBefore.Length);

        /// <summary>Creates the table from the shipped schema and fills it with (CustomerId, Category, ConnString) rows.</summary>
        private static void Table(params string[] rows)
        {
            using (var connection = new MySqlConnection(Db))
            {
                connection.Open();
                // Running the shipped schema and then clearing the table in one command means each
                // test sees only the rows it passes, whatever an earlier test left.
                string schema = File.ReadAllText(Path.Combine(Ui.Folder, "Caches", "TDefDatabase.sql"));
                new MySqlCommand(schema + "DELETE FROM TDefDatabase;", connection).ExecuteNonQuery();
                // Rows come in triples of customer id, category and connection string; a count
                // that is not a multiple of three would index past the end.
                for (int i = 0; i < rows.Length; i += 3)
                {
                    var insert = new MySqlCommand("INSERT INTO TDefDatabase (CustomerId, Category, ConnString) VALUES (@customer, @category, @conn)", connection);
                    insert.Parameters.AddWithValue("@customer", rows[i]);
                    insert.Parameters.AddWithValue("@category", rows[i + 1]);
                    insert.Parameters.AddWithValue("@conn", rows[i + 2]);
                    insert.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void Nothing_loads_without_Sys_SQLDAL()
        {
            // With Sys.SQLDAL blank, nothing loads and the log must say that the Sys.SQLDAL
            // connection string has to be configured.
            Assert.Null(Refresh(""));
            Assert.Contains("Sys.SQLDAL连接串必须配置。", Logged);
        }

        [Fact]
        public void An_unreachable_server_is_logged_as_a_read_failure()
        {
            // Points at a loopback port from Ui.FreePort(). The read is expected to fail, give
            // null, and log that reading the database configuration failed.
            Assert.Null(Refresh($"server=127.0.0.1;port={Ui.FreePort()};database=d;uid=u;password=p"));
            Assert.Contains("数据库配置读取失败。", Logged);
        }

        [Fact]
        public void An_empty_table_asks_for_its_rows()
        {
            Table();
            // The server is reachable but the table is empty: the result is null and the log asks
            // for the TDefDatabase rows to be maintained.
            Assert.Null(Refresh(Db));
            Assert.Contains("请维护数据库配置TDefDatabase信息。", Logged);
        }

        [Fact]
        public void Rows_map_by_customer_and_category_ignoring_case_decrypted_with_Sys_SQLDAL_as_the_root()
        {
            // AB12/Chat and ab12/CHAT differ only in case and are expected to fold into one entry
            // holding the second value, server=db1b. The C9 row carries the [encrypted] prefix and
            // is expected in the map as the plain string asserted below.
            Table("AB12", "Chat", "server=db1", "ab12", "CHAT", "server=db1b",
                "C9", "Chat", "[encrypted]fLySVNfNmX/WVcQzaFz06Umzvg6AtZSdqRruVxoEeqs=");
            var map = Refresh(Db);
            // Three entries: the folded AB12 pair, C9|Chat, and the *|Sys root, which comes from
            // Sys.SQLDAL when the table has no such row.
            Assert.Equal(3, map.Count);
            Assert.Equal("server=db1b", map[DbInfoManager.GetDbInfoKey("Ab12", "chat")].ConnectionString);
            Assert.Equal("server=db2;uid=a&b", map[DbInfoManager.GetDbInfoKey("C9", "Chat")].ConnectionString);
            Assert.Equal(Db, map[DbInfoManager.GetDbInfoKey("*", "Sys")].ConnectionString);
        }

        [Fact]
        public void A_Sys_row_is_the_root_instead_of_Sys_SQLDAL()
        {
            // With a *|Sys row in the table, the root's connection string comes from that row and
            // not from Sys.SQLDAL.
            Table("*", "Sys", "server=root");
            Assert.Equal("server=root", Refresh(Db)[DbInfoManager.GetDbInfoKey("*", "Sys")].ConnectionString);
        }
    }
}
