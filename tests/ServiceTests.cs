/*
 * Runs the chat service for customer AB12 end to end from Form1's buttons. Installing writes the
 * record folder ChatService+AB12 under SC_SERVICES_DIR, and Server.ServiceController starts, stops
 * and checks the service through that folder's lock file. The running service writes process.txt
 * in Ui.Folder, which the tests wait on. Each instance gets its own records folder and ports,
 * saves settings for them, and on Dispose stops a service still running so its listeners let go of
 * the ports. A TcpClient that connects shows a listener is open; SocketException shows it is not.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Server;
using Xunit;

namespace quabedor.Tests
{
    /// <summary>
    /// The service, installed and run from the main window through the service control
    /// stand-in: `quabedor.exe s` under mono-service, from the tests' own folder.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private readonly string records = Path.Combine(Path.GetTempPath(), "service-tests-" + Guid.NewGuid());
        /// <summary>
        /// One port each for the TCP, web and HTTP listeners, read back in listBox1 and by
        /// connecting.
        /// </summary>
        private readonly int tcpPort = Ui.FreePort(), webPort = Ui.FreePort(), httpPort = Ui.FreePort();
        private Form1 form;

        public ServiceTests()
        {
            Environment.SetEnvironmentVariable("SC_SERVICES_DIR", records);
            // HTTP stays off unless a test saves it on, as the timer test does.
            Settings("127.0.0.1", "False");
        }

        public void Dispose()
        {
            // The lock file is checked first because CanStop reads the lock through RecordFolder,
            // which throws InvalidOperationException when the record folder does not exist, as in
            // a test that never installed.
            if (File.Exists(Path.Combine(Record, "lock")) && new ServiceController("ChatService+AB12").CanStop)
            {
                new ServiceController("ChatService+AB12").Stop();
            }
        }

        // Every field saved, so that the main window matches what was saved and may start.
        private void Settings(string tcpIp, string httpStatus)
        {
            Ui.Settings("tcpIp", tcpIp, "tcpPort", tcpPort.ToString(), "tcpStatus", "True",
                "webIp", "127.0.0.1", "webPort", webPort.ToString(), "webStatus", "True",
                "httpIp", "127.0.0.1", "httpPort", httpPort.ToString(), "httpStatus", httpStatus);
        }

        private string Record => Path.Combine(records, "ChatService+AB12");
        private string ProcessFile => Path.Combine(Ui.Folder, "process.txt");
        private string Status => Ui.Field<Label>(form, "lblStatus").Text;
        private ListBox List(string name) => Ui.Field<ListBox>(form, name);

        private void Install()
        {
            form = new Form1();
            Ui.Call(form, "button1_Click");
            // Polls until sc has written the binpath record, which ServiceController.Start reads
            // to launch the service.
            Ui.WaitUntil(() => File.Exists(Path.Combine(Record, "binpath")), "sc recorded the service");
        }

        private void InstallAndStart()
        {
            Install();
            Ui.Call(form, "button4_Click");
            // process.txt is the sign that the service finished starting; waiting on it rather
            // than on the status covers the time the service needs to open its listeners.
            Ui.WaitUntil(() => File.Exists(ProcessFile), "the service wrote process.txt");
        }

        private void Tick()
        {
            Ui.Call(form, "timer1_Tick");
        }

        [Fact]
        public void Install_records_the_service_with_the_start_type_and_logs_it_stopped_and_reports_a_failing_sc()
        {
            // GetTempFileName creates a file, so no records folder can be made beneath it. The
            // install fails, the status reports the failure and button1 stays enabled.
            Environment.SetEnvironmentVariable("SC_SERVICES_DIR", Path.Combine(Path.GetTempFileName(), "records"));
            Ui.Run(() =>
            {
                form = new Form1();
                Ui.Call(form, "button1_Click");
            });
            Assert.Equal("ChatService+AB12服务安装失败！", Status);
            Assert.True(Ui.Field<Button>(form, "button1").Enabled);
            Environment.SetEnvironmentVariable("SC_SERVICES_DIR", records);
            Ui.Run(() =>
            {
                Install();
                Tick();
            });
            Assert.Equal("auto", File.ReadAllText(Path.Combine(Record, "start")).Trim());
            // The recorded command is this process's own module followed by the argument s. Under
            // Mono that module is the runtime, which ServiceController.Start replaces with the
            // calling assembly when it launches.
            Assert.Equal($"\"{Process.GetCurrentProcess().MainModule.FileName}\" s", File.ReadAllText(Path.Combine(Record, "binpath")).Trim());
            Assert.Equal("服务安装成功！服务名称：ChatService+AB12", Status);
            Assert.False(Ui.Field<Button>(form, "button1").Enabled);
            // After a Tick, the last line of listBox3 must report the service as Stopped.
            Assert.Equal("服务：Stopped", List("listBox3").Items.Cast<string>().Last());
        }

        [Fact]
        public void Opening_the_main_window_removes_a_plain_ChatService_of_an_earlier_setup_and_a_cancelled_login_leaves_it()
        {
            // A plain ChatService record whose lock names a live sleep process, so
            // ServiceController takes it as Running.
            Directory.CreateDirectory(Path.Combine(records, "ChatService"));
            using (Process running = Process.Start("sleep", "60"))
            {
                File.WriteAllText(Path.Combine(records, "ChatService", "lock"), running.Id.ToString());
                // With the login cancelled, the old service must be left running. With a login,
                // the window stops it, SIGTERM ends sleep, and the record is then deleted.
                Ui.Run(() => new Form1(), ids: new string[] { null });
                Assert.False(running.HasExited);
                Ui.Run(() => form = new Form1());
                Assert.True(running.HasExited);
            }
            Ui.WaitUntil(() => !Directory.Exists(Path.Combine(records, "ChatService")), "the plain ChatService was deleted");
        }

        [Fact]
        public void Start_is_refused_until_saved_and_with_no_socket_then_runs_the_service_and_locks_the_settings()
        {
            Ui.Settings();
            Ui.Run(() =>
            {
                Install();
                // The first start is refused until the settings are saved. With the web socket
                // off, the second start is refused because no mode is on. TCP is then enabled and
                // saved, and the start runs.
                Ui.Call(form, "button4_Click");
                Ui.Field<RadioButton>(form, "rdb_WSKYes").Checked = false;
                Ui.Call(form, "button4_Click");
                Ui.Field<RadioButton>(form, "rdb_TSkYes").Checked = true;
                Ui.Field<TextBox>(form, "txt_TSKPort").Text = tcpPort.ToString();
                Ui.Call(form, "button2_Click");
                Ui.Call(form, "button4_Click");
                Ui.WaitUntil(() => File.Exists(ProcessFile), "the service wrote process.txt");
            });
            Assert.Equal(new[] { "请先保存配置信息再启动服务！", "请至少启动一种方式！", "保存成功！" }, Ui.Messages);
            Assert.Equal("ChatService+AB12服务已启动！", Status);
            // A running service locks the settings, so the save button stays disabled; the TCP
            // port accepting a client shows the listener is open.
            Assert.False(Ui.Field<Button>(form, "button2").Enabled);
            using (new TcpClient("127.0.0.1", tcpPort))
            {
            }
        }

        [Fact]
        public void The_timer_shows_listeners_connection_counts_and_status_changes()
        {
            Settings("127.0.0.1", "True");
            Ui.Run(() =>
            {
                Install();
                Tick();
                Ui.Call(form, "button4_Click");
                Ui.WaitUntil(() => File.Exists(ProcessFile), "the service wrote process.txt");
                // The service's listeners count a client in when it is accepted and out once it
                // closes. Disposing the second client drops the count from 2 to 1, and each poll
                // calls Tick to refresh listBox2.
                var first = new TcpClient("127.0.0.1", tcpPort);
                using (new TcpClient("127.0.0.1", tcpPort))
                {
                    Ui.WaitUntil(() => { Tick(); return List("listBox2").Items.Contains($"端口：{tcpPort}  连接人数：2"); }, "two clients counted");
                }
                Ui.WaitUntil(() => { Tick(); return List("listBox2").Items.Contains($"端口：{tcpPort}  连接人数：1"); }, "a closed client counted out");
                first.Close();
            });
            // listBox1 lists the json, WEB and HTTP listeners in that order with their ports.
            // After its first line, listBox3 must show Stopped and then Running, one line per
            // status change.
            Assert.Equal(new[] { "json端口" + tcpPort, "WEB端口" + webPort, "HTTP端口" + httpPort }, List("listBox1").Items.Cast<string>());
            Assert.Equal(new[] { "服务：Stopped", "服务：Running" }, List("listBox3").Items.Cast<string>().Skip(1));
            using (new TcpClient("127.0.0.1", httpPort))
            {
            }
        }

        [Fact]
        public void The_service_only_logs_a_listener_whose_address_is_not_an_address()
        {
            Settings("300.0.0.1", "False");
            Ui.Run(InstallAndStart);
            Assert.Contains(tcpPort + ":300.0.0.1请检查IP地址或端口号的格式", Ui.Log());
            using (new TcpClient("127.0.0.1", webPort))
            {
            }
        }

        [Fact]
        public void Without_its_unity_section_the_service_logs_it_and_opens_no_listener()
        {
            string unity = Path.Combine(Ui.Folder, "unity.config"), saved = File.ReadAllText(unity), logBefore = Ui.Log();
            // An empty configuration element leaves unity.config without its unity section, and
            // the finally restores the saved text for later tests.
            File.WriteAllText(unity, "<configuration />");
            try
            {
                Ui.Run(() =>
                {
                    Install();
                    Ui.Call(form, "button4_Click");
                });
                Ui.WaitUntil(() => Ui.Log().Substring(logBefore.Length).Contains("unity.config中没有unity配置节。"), "the service logged the missing section");
            }
            finally
            {
                File.WriteAllText(unity, saved);
            }
            // The service gives up before writing process.txt and opens no TCP listener.
            Assert.False(File.Exists(ProcessFile));
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", tcpPort));
        }

        [Fact]
        public void Stop_ends_the_service_removes_its_status_file_and_unlocks_the_settings()
        {
            Ui.Run(() =>
            {
                InstallAndStart();
                // Checked straight after the click: the stopped status, CanStop false, process.txt
                // removed, the settings unlocked and the TCP port closed. A second start must then
                // write process.txt again.
                Ui.Call(form, "button5_Click");
                Assert.Equal("ChatService+AB12服务已停止", Status);
                Assert.False(new ServiceController("ChatService+AB12").CanStop);
                Assert.False(File.Exists(ProcessFile));
                Assert.True(Ui.Field<Button>(form, "button2").Enabled);
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", tcpPort));
                Ui.Call(form, "button4_Click");
                Ui.WaitUntil(() => File.Exists(ProcessFile), "the service wrote process.txt again");
            });
            using (new TcpClient("127.0.0.1", tcpPort))
            {
            }
        }

        [Fact]
        public void Pause_is_refused_as_the_service_cannot_pause()
        {
            Ui.Run(() =>
            {
                InstallAndStart();
                // ServiceController reports CanPauseAndContinue as false, and the status must say
                // that the service cannot pause.
                Ui.Call(form, "button6_Click");
            });
            Assert.Equal("服务不能暂停", Status);
        }

        [Fact]
        public void Uninstall_is_refused_while_the_service_runs_and_removes_it_once_stopped()
        {
            Ui.Run(() =>
            {
                InstallAndStart();
                // Uninstalling while the service runs is refused with the message to stop it
                // first. After Stop, the second uninstall removes the record and re-enables
                // button1.
                Ui.Call(form, "button3_Click");
                Ui.Call(form, "button5_Click");
                Ui.Call(form, "button3_Click");
            });
            Assert.Equal(new[] { "请先停止服务再卸载！" }, Ui.Messages);
            Ui.WaitUntil(() => !Directory.Exists(Record), "sc deleted the service");
            Assert.True(Ui.Field<Button>(form, "button1").Enabled);
        }
    }
}
