/*
 * Drives the control panel in-process. It covers program start through the assembly's entry point,
 * the Login dialog, and Form1's settings, save checks, certificate chooser and toggles. Each test
 * gets its own SC_SERVICES_DIR, so Server.ServiceController sees no service records from other
 * tests. Results are read back from the windows' controls and from saved values through
 * utils.GetValue. Messages shown during a test are compared as one list, in the order they must
 * appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CAS.Core;
using Fzerpns.CommonService;
using Server;
using Xunit;

namespace quabedor.Tests
{
    /// <summary>The control panel: start, login, the settings and their checks.</summary>
    public class PanelTests
    {
        public PanelTests()
        {
            // A fresh, not yet created folder per test. ServiceController.GetServices returns an
            // empty array for a missing folder, so the panel starts with no installed services.
            Environment.SetEnvironmentVariable("SC_SERVICES_DIR", Path.Combine(Path.GetTempPath(), "panel-tests-" + Guid.NewGuid()));
            Ui.Settings();
        }

        /// <summary>
        /// Wrapping args in an object array passes it as the entry point's single string[] argument
        /// instead of spreading it as the argument list.
        /// </summary>
        private static void Main(params string[] args)
        {
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void Start_configures_the_containers_and_opens_login_then_the_main_window()
        {
            // A full collection runs, with pending finalizers, before the start, so objects that
            // earlier tests left behind are finalized before the program begins.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            string title = null;
            Ui.Run(() => Main(), onForm: f => { title = f.Text; f.Close(); });
            // The first window's title must read "server-side runner". Startup must also have set
            // both Unity containers and made Ui.Folder the application directory.
            Assert.Equal("服务器端运行器", title);
            Assert.NotNull(MyAppContext.MainAppContainer);
            Assert.NotNull(CustomUnityWrapper.BLLContainer);
            Assert.Equal(Ui.Folder, FzAppContext.AppDirectory);
        }

        [Fact]
        public void A_second_start_while_the_first_runs_only_shows_a_message()
        {
            // The mutex named OnlyOne exists for the whole run. The start must then show only the
            // already-running message, and onForm throws to fail the test if any window opens.
            using (new Mutex(false, "OnlyOne"))
            {
                Ui.Run(() => Main(), onForm: f => throw new Exception("a window opened: " + f.Text));
            }
            Assert.Equal(new[] { "当前已经运行本应用程序了，无须再次运行" }, Ui.Messages);
        }

        [Fact]
        public void Login_refuses_a_blank_id_saves_the_id_and_offers_it_next_time()
        {
            DialogResult result = DialogResult.None;
            string offered = null;
            // By the assertions, the first id, blank after trimming, is refused with the message
            // asking for a customer-service ID. The second, ab12, closes the dialog with OK and is
            // saved as CustomerId, and a second Login then offers it as Cid.
            Ui.Run(() =>
            {
                result = new Login().ShowDialog();
                offered = new Login().Cid;
            }, ids: new[] { "  ", "ab12" });
            Assert.Equal(new[] { "请输入您的客服ID！" }, Ui.Messages);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("ab12", utils.GetValue("CustomerId", false));
            Assert.Equal("ab12", offered);
        }

        [Fact]
        public void Main_window_shows_the_saved_settings_and_keeps_the_web_port_of_a_customer_with_a_service_id()
        {
            // No webIp is saved, so the web address box must show 127.0.0.1. The other boxes
            // follow their saved values, with tcpToken False leaving chb_TSKToken unchecked.
            Ui.Settings("tcpIp", "127.0.0.2", "tcpPort", "9001", "tcpStatus", "True", "tcpToken", "False",
                "webPort", "9002", "webStatus", "False", "webWss", "True", "webpfxPath", "/x.pfx", "webpfxPwd", "pw", "AutoService", "False");
            Form1 plain = null, withServiceId = null;
            Ui.Run(() => plain = new Form1());
            // BizPathUtil stores a customer's setting as name.customerId, so this is the ServiceId
            // of AB12. With it set to 7, the second window must show 11001 as web port in place of
            // the saved 9002, and the finally clears the key for later tests.
            utils.SetValue("ServiceId.AB12", "7", true);
            try
            {
                Ui.Run(() => withServiceId = new Form1());
            }
            finally
            {
                utils.SetValue("ServiceId.AB12", "", true);
            }
            Assert.Equal("127.0.0.2", Ui.Field<TextBox>(plain, "txt_TSKIp").Text);
            Assert.Equal("9001", Ui.Field<TextBox>(plain, "txt_TSKPort").Text);
            Assert.True(Ui.Field<RadioButton>(plain, "rdb_TSkYes").Checked);
            Assert.False(Ui.Field<CheckBox>(plain, "chb_TSKToken").Checked);
            Assert.Equal("127.0.0.1", Ui.Field<TextBox>(plain, "txt_WSKIp").Text);
            Assert.Equal("9002", Ui.Field<TextBox>(plain, "txt_WSKPort").Text);
            Assert.False(Ui.Field<RadioButton>(plain, "rdb_WSKYes").Checked);
            Assert.Equal("/x.pfx", Ui.Field<TextBox>(plain, "txt_PfxPath").Text);
            Assert.False(Ui.Field<CheckBox>(plain, "chb_AutoService").Checked);
            Assert.Equal("11001", Ui.Field<TextBox>(withServiceId, "txt_WSKPort").Text);
        }

        [Fact]
        public void Save_checks_address_port_and_certificate_before_it_writes()
        {
            string pfx = Path.GetTempFileName();
            // Binding port 0 takes a port the system picks. The listener keeps it held, so the
            // save must report it as taken.
            var busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            int busyPort = ((IPEndPoint)busy.LocalEndpoint).Port, port = Ui.FreePort();
            try
            {
                Ui.Run(() =>
                {
                    var form = new Form1();
                    Ui.Field<RadioButton>(form, "rdb_TSkYes").Checked = true;
                    // With the web socket off, the TCP fields and the certificate fields are the
                    // ones the clicks below meet.
                    Ui.Field<RadioButton>(form, "rdb_WSKYes").Checked = false;
                    // Each click must give one message, in order. An address of three parts is
                    // invalid. A held port is refused. With chx_IsWss checked, an empty
                    // certificate path is refused. A missing file with no password is refused for
                    // the password, so the password is checked before the file. With a password,
                    // the missing file is refused. The existing file then saves.
                    Ui.Field<TextBox>(form, "txt_TSKIp").Text = "127.0.0";
                    Ui.Call(form, "button2_Click");
                    Ui.Field<TextBox>(form, "txt_TSKIp").Text = "127.0.0.1";
                    Ui.Field<TextBox>(form, "txt_TSKPort").Text = busyPort.ToString();
                    Ui.Call(form, "button2_Click");
                    Ui.Field<TextBox>(form, "txt_TSKPort").Text = port.ToString();
                    Ui.Field<CheckBox>(form, "chx_IsWss").Checked = true;
                    Ui.Call(form, "button2_Click");
                    Ui.Field<TextBox>(form, "txt_PfxPath").Text = pfx + ".missing";
                    Ui.Call(form, "button2_Click");
                    Ui.Field<TextBox>(form, "txt_PfxPwd").Text = "pw";
                    Ui.Call(form, "button2_Click");
                    Ui.Field<TextBox>(form, "txt_PfxPath").Text = pfx;
                    // The database string names port 1, yet the save succeeds and the string is
                    // read back verbatim below; the pfx accepted here is an empty temp file.
                    Ui.Field<TextBox>(form, "txt_sqlconfig").Text = "server=127.0.0.1;port=1;database=d;uid=u;password=p";
                    Ui.Call(form, "button2_Click");
                });
                Assert.Equal(new[] { "TCPSocket中输入的ip不合法！", "TCPSocket中输入的端口不合法或已被占用！", "证书目录不能为空！",
                    "证书密码不能为空！", "请输入正确的证书目录！", "保存成功！" }, Ui.Messages);
                Assert.Equal(port.ToString(), utils.GetValue("tcpPort"));
                Assert.Equal("True", utils.GetValue("tcpStatus"));
                Assert.Equal(pfx, utils.GetValue("webpfxPath"));
                Assert.Equal("server=127.0.0.1;port=1;database=d;uid=u;password=p", utils.GetValue("Sys.SQLDAL", true));
            }
            finally
            {
                // Frees the held port, blanks Sys.SQLDAL and removes the temp file even when an
                // assertion fails.
                busy.Stop();
                utils.SetValue("Sys.SQLDAL", "", true);
                File.Delete(pfx);
            }
        }

        [Fact]
        public void Choosing_a_certificate_takes_only_a_pfx_file()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string text = Path.Combine(dir, "cert.txt"), pfx = Path.Combine(dir, "cert.PFX");
            File.WriteAllText(text, "");
            File.WriteAllText(pfx, "");
            // One path is handed out per opened dialog: the .txt first, then the .PFX.
            var chosen = new System.Collections.Generic.Queue<string>(new[] { text, pfx });
            string path = null;
            Ui.Run(() =>
            {
                var form = new Form1();
                // Two clicks open the file dialog twice. The .txt choice must be refused with the
                // message asking for the correct certificate file, and the upper-case .PFX choice
                // must land in txt_PfxPath.
                Ui.Call(form, "btn_PfxChoice_Click");
                Ui.Call(form, "btn_PfxChoice_Click");
                path = Ui.Field<TextBox>(form, "txt_PfxPath").Text;
            }, onForm: dialog =>
            {
                Control[] all = Descendants(dialog);
                // The exact type test skips ComboBox subclasses, and DropDown picks the editable
                // file-name box. The ampersand is removed because a button's text may carry its
                // access-key marker.
                all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = chosen.Dequeue();
                all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
            Assert.Equal(new[] { "请选择正确的证书文件！" }, Ui.Messages);
            Assert.Equal(pfx, path);
        }

        private static Control[] Descendants(Control parent)
        {
            // Pre-order walk: each child comes before its own descendants, so controls nested in
            // panels and groups are reached at any depth.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }

        [Fact]
        public void The_enable_toggles_enable_their_boxes()
        {
            Ui.Run(() =>
            {
                var form = new Form1();
                // Checking rdb_HYes enables the HTTP group and unchecking disables it. Checking
                // chx_IsWss enables the certificate path box and its chooser, and unchecking it
                // disables the password box.
                Ui.Field<RadioButton>(form, "rdb_HYes").Checked = true;
                Assert.True(Ui.Field<GroupBox>(form, "gpb_Http").Enabled);
                Ui.Field<RadioButton>(form, "rdb_HYes").Checked = false;
                Assert.False(Ui.Field<GroupBox>(form, "gpb_Http").Enabled);
                Ui.Field<CheckBox>(form, "chx_IsWss").Checked = true;
                Assert.True(Ui.Field<TextBox>(form, "txt_PfxPath").Enabled);
                Assert.True(Ui.Field<Button>(form, "btn_PfxChoice").Enabled);
                Ui.Field<CheckBox>(form, "chx_IsWss").Checked = false;
                Assert.False(Ui.Field<TextBox>(form, "txt_PfxPwd").Enabled);
            });
        }
    }
}
