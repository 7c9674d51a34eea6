/*
 * Exercises the utils helpers directly, without a UI thread: port and IP checks against a real
 * loopback listener, adding and replacing keys in the test folder's sys.config, and finding a
 * process id by name.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Server;
using Xunit;

namespace quabedor.Tests
{
    /// <summary>utils' helpers that the panel's checks and settings rest on.</summary>
    public class UtilsTests
    {
        [Fact]
        public void A_port_is_correct_only_when_it_is_a_free_number_in_range()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 makes the system pick a port. The listener keeps busy held, while FreePort
            // has already released free, so only free should pass.
            int busy = ((IPEndPoint)listener.LocalEndpoint).Port, free = Ui.FreePort();
            try
            {
                Assert.True(utils.PortInUse(busy));
                Assert.False(utils.isCorrectPort(busy.ToString(), out _));
                Assert.True(utils.isCorrectPort(free.ToString(), out int parsed));
                Assert.Equal(free, parsed);
                // 65536 is one above the largest TCP port, and "80a" is not a number.
                Assert.False(utils.isCorrectPort("65536", out _));
                Assert.False(utils.isCorrectPort("80a", out _));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void An_ip_is_four_numbers_up_to_255()
        {
            Assert.True(utils.isCorrectIp("127.0.0.1"));
            Assert.False(utils.isCorrectIp("127.0.0.256"));
            Assert.False(utils.isCorrectIp("127.0.1"));
        }

        [Fact]
        public void Settings_are_added_then_replaced_in_sys_config_and_missing_ones_read_empty()
        {
            // With no pairs, appSettings starts empty, so the first SetValue adds the key and the
            // second replaces it.
            Ui.Settings();
            utils.SetValue("tcpPort", "1");
            utils.SetValue("tcpPort", "2");
            Assert.Equal("2", utils.GetValue("tcpPort"));
            Assert.Equal("", utils.GetValue("tcpIp"));
            Assert.Equal("", utils.GetValue("tcpPort", true));
            // Without the file, GetValue yields an empty string and logs the read error checked
            // below.
            File.Delete(Path.Combine(Ui.Folder, "sys.config"));
            Assert.Equal("", utils.GetValue("tcpPort"));
            Assert.Contains("读配置文件错误", Ui.Log());
        }

        [Fact]
        public void A_process_is_found_by_name()
        {
            Process self = Process.GetCurrentProcess();
            Assert.NotEqual(0, utils.GetPidByProcessName(self.ProcessName));
            // 0 means that no process has this name.
            Assert.Equal(0, utils.GetPidByProcessName("no-such-process-name"));
        }
    }
}
