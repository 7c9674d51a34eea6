/*
 * Drives a desktop console that edits listener settings for TCP socket, WebSocket and HTTP
 * endpoints plus a database connection string, and installs, starts, stops, pauses and removes a
 * Windows service that runs this same executable with an "s" argument. After a login dialog
 * supplies an id, the constructor removes any service under the bare base name, then suffixes the
 * name with "+" and the upper-cased id so each id gets its own service. Settings move between the
 * controls and storage through utils.GetValue and utils.SetValue under keys such as tcpPort or
 * webWss. LoadData fills the form, button2_Click validates and writes it, and verification
 * compares the two before a start is allowed. Once the service exists, a one-second timer reads
 * process.txt into the lists, logs status changes and locks the settings through ISEnabled while
 * the service runs or is starting.
 */
using Fzerpns.CommonService;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WebMain.Commons;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using CAS.Core;
using Newtonsoft.Json;
using Server;
using Server.WService;
using System.Net.Sockets;

namespace quabedor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 本实例对应的服务名称
        /// </summary>
        private string ServiceName = "ChatService";
        /// <summary>
        /// 是否在windows服务环境下直接启动，还是在调试环境下启动（优化调试环境下windows服务无法关闭）
        /// </summary>
        private bool DeBugTask = false;
        /// <summary>
        /// Upper-cased id from the login dialog, set once in the constructor and used both to load
        /// settings and to suffix ServiceName.
        /// </summary>
        private string cid = string.Empty;

        public Form1()
        {
            InitializeComponent();
            Login login = new Login();

            // Cancelling the login closes the form before any service or settings work is done.
            if (login.ShowDialog() != DialogResult.OK)
            {
                this.Close();
                return;
            }
            this.cid = login.Cid.ToUpper();
            // This check runs before the suffix is added below, so it targets only a service
            // registered under the bare base name.
            if (utils.ServiceIsExisted(ServiceName))
            {
                try
                {
                    ServiceController ctroller = new ServiceController(this.ServiceName);
                    if (ctroller.CanStop)
                    {
                        ctroller.Stop();
                    }
                    // Stop is only requested, and the sc delete process is started without waiting
                    // for its exit; any exception here is swallowed so startup continues.
                    Process.Start("sc", string.Format("delete {0}", ServiceName));
                }
                catch (Exception)
                {
                }

            }

            // From here on every service call uses the suffixed name, e.g. base ChatService with
            // cid abc gives "ChatService+ABC".
            this.ServiceName = this.ServiceName + "+" + this.cid;

            this.tabControl1.SelectedTab = WebSocket;
            //读取配置信息
            this.LoadData(cid);
            // Uninstall starts disabled; installService(false) re-enables it only if the suffixed
            // service already exists.
            this.button3.Enabled = false;
            // With flag false this only probes: it starts the timer and enables the service
            // buttons when the service exists, and never runs sc create.
            this.installService(false);
            if (utils.ServiceIsExisted(ServiceName))
            {
                ServiceController ctrl = new ServiceController(ServiceName);
                // A running or starting service locks the settings at once instead of waiting for
                // the first timer tick.
                if (ctrl.Status == ServiceControllerStatus.Running || ctrl.Status == ServiceControllerStatus.StartPending)
                {                   
                    ISEnabled(false);
                }
            }
        }

        private void Pserver_receiveeventbit(byte command, byte[] data, Socket soc)
        {
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            // DeBugTask is initialised to false; when true, monitoring stops, the service group's
            // controls are disabled, and button1 runs the task in-process through button1_Click.
            if (DeBugTask)
            {
                this.timer1.Stop();
                foreach (var item in this.groupBox1.Controls)
                {
                    (item as Control).Enabled = false;
                }
                this.button1.Enabled = true;
                this.button1.Text = "执行服务任务";
            }
        }
        /// <summary>
        /// 读取配置信息
        /// </summary>
        /// <param name="cid"></param>
        private void LoadData(string cid)
        {
            // A non-empty result for this cid skips loading the WebSocket port below, so that box
            // keeps the designer default 11001.
            var webServerIds = BizPathUtil.GetAppSettingString(BizPathUtil.AppSettingKey.ServiceId.ToString(), cid, "");

            var defaultIP = "127.0.0.1";
            var TCPIp = ObjectExtensions.ConvertString(utils.GetValue("tcpIp"));
            var WebIp = ObjectExtensions.ConvertString(utils.GetValue("webIp"));
            var HttpIp = ObjectExtensions.ConvertString(utils.GetValue("httpIp"));
            this.txt_TSKIp.Text = string.IsNullOrEmpty(TCPIp) ? defaultIP : TCPIp;
            this.txt_WSKIp.Text = string.IsNullOrEmpty(WebIp) ? defaultIP : WebIp;
            this.txt_HIp.Text = string.IsNullOrEmpty(HttpIp) ? defaultIP : HttpIp;
            this.txt_TSKPort.Text = ObjectExtensions.ConvertString(utils.GetValue("tcpPort"));
            this.chb_TSKToken.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("tcpToken"), true);
            // Assigning Checked raises CheckedChanged when the value changes, which enables or
            // disables the matching group box; this is how the TCP group, disabled in the
            // designer, becomes editable.
            this.rdb_TSkYes.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("tcpStatus"), false);
            if (string.IsNullOrEmpty(webServerIds))
            { 
                this.txt_WSKPort.Text = ObjectExtensions.ConvertString(utils.GetValue("webPort"));
            }
            this.chb_WSKToken.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("webToken"), true);
            // WebSocket defaults to enabled when webStatus has no stored value, unlike TCP and
            // HTTP, which default to disabled.
            this.rdb_WSKYes.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("webStatus"), true);
            this.txt_HPort.Text = ObjectExtensions.ConvertString(utils.GetValue("httpPort"));
            this.chb_HToken.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("httpToken"), true);
            this.rdb_HYes.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("httpStatus"), false);
            var isWss = ObjectExtensions.ConvertBoolean(utils.GetValue("webWss"), false);
            // Setting this also raises chx_IsWss_CheckedChanged, which enables the certificate
            // inputs when true.
            chx_IsWss.Checked = isWss;
            // Certificate path and password are loaded only when Https is on; otherwise those
            // boxes stay empty.
            if (isWss)
            {
                txt_PfxPath.Text = ObjectExtensions.ConvertString(utils.GetValue("webpfxPath"));
                txt_PfxPwd.Text = ObjectExtensions.ConvertString(utils.GetValue("webpfxPwd"));
            }
            this.chb_AutoService.Checked = ObjectExtensions.ConvertBoolean(utils.GetValue("AutoService"), true);
            string sqlconfig = ObjectExtensions.ConvertString(utils.GetValue("Sys.SQLDAL", true));
            // The text box is filled only when a stored connection string exists; otherwise it is
            // left as it was.
            if (string.IsNullOrEmpty(sqlconfig))
            {
                sqlconfig = "server=[***];database=[***];uid=[***];password=[***]";
            }
            else
            {
                this.txt_sqlconfig.Text = sqlconfig;
            }
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {

            try
            {
                int p;
                var tcpIp = ObjectExtensions.ConvertString(this.txt_TSKIp.Text);
                var tcpPort = ObjectExtensions.ConvertString(this.txt_TSKPort.Text);
                var tcpToken = this.chb_TSKToken.Checked;
                var tcpStatus = this.rdb_TSkYes.Checked;

                // IP and port are checked only for enabled sections; a disabled section's fields
                // are saved as typed, without validation.
                if (tcpStatus && !utils.isCorrectIp(tcpIp))
                {
                    MessageBox.Show("TCPSocket中输入的ip不合法！", "警告");
                    return;
                }
                if (tcpStatus && !utils.isCorrectPort(tcpPort, out p))
                {
                    MessageBox.Show("TCPSocket中输入的端口不合法或已被占用！", "警告");
                    return;
                }
                // Each section is written as soon as it passes its checks, so a rejection in a
                // later section returns after earlier sections were already saved.
                utils.SetValue("tcpIp", tcpIp);
                utils.SetValue("tcpPort", tcpPort);
                // Booleans are stored as strings through ConvertString and read back with
                // ConvertBoolean in LoadData and verification.
                utils.SetValue("tcpToken", ObjectExtensions.ConvertString(tcpToken));
                utils.SetValue("tcpStatus", ObjectExtensions.ConvertString(tcpStatus));
                var WebIp = ObjectExtensions.ConvertString(this.txt_WSKIp.Text);
                var webPort = ObjectExtensions.ConvertString(this.txt_WSKPort.Text);
                var webToken = this.chb_WSKToken.Checked;
                var webStatus = this.rdb_WSKYes.Checked;
                var isWss = chx_IsWss.Checked;
                var pfxPath = txt_PfxPath.Text;
                var pfxPwd = txt_PfxPwd.Text;

                // webWss is stored before the certificate checks, so it is saved even when a check
                // below rejects the input.
                utils.SetValue("webWss", ObjectExtensions.ConvertString(isWss));
                // With Https on, even if WebSocket is disabled, path and password must both be
                // non-empty and the path must name an existing file before either is stored; with
                // it off, stored certificate values are left unchanged.
                if (isWss)
                {
                    if (string.IsNullOrEmpty(pfxPath))
                    {
                        MessageBox.Show("证书目录不能为空！", "警告");
                        return;
                    }
                    if (string.IsNullOrEmpty(pfxPwd))
                    {
                        MessageBox.Show("证书密码不能为空！", "警告");
                        return;
                    }
                    if (File.Exists(pfxPath))
                    {
                        utils.SetValue("webpfxPath", pfxPath);
                        utils.SetValue("webpfxPwd", pfxPwd);
                    }
                    else
                    {
                        MessageBox.Show("请输入正确的证书目录！", "警告");
                        return;
                    }
                }
                if (webStatus && !utils.isCorrectIp(WebIp))
                {
                    MessageBox.Show("WebSocket中输入的ip不合法！", "警告");
                    return;
                }
                if (webStatus && !utils.isCorrectPort(webPort, out p))
                {
                    MessageBox.Show("WebSocket中输入的端口不合法或已被占用！", "警告");
                    return;
                }
                utils.SetValue("webIp", WebIp);
                utils.SetValue("webPort", webPort);
                utils.SetValue("webToken", ObjectExtensions.ConvertString(webToken));
                utils.SetValue("webStatus", ObjectExtensions.ConvertString(webStatus));
                var HttpIp = ObjectExtensions.ConvertString(this.txt_HIp.Text);
                var httpPort = ObjectExtensions.ConvertString(this.txt_HPort.Text);
                var httpToken = this.chb_HToken.Checked;
                var httpStatus = this.rdb_HYes.Checked;
                if (httpStatus && !utils.isCorrectIp(HttpIp))
                {
                    MessageBox.Show("HTTP中输入的ip不合法！", "警告");
                    return;
                }
                if (httpStatus && !utils.isCorrectPort(httpPort, out p))
                {
                    MessageBox.Show("HTTP中输入的端口不合法或已被占用！", "警告");
                    return;
                }
                utils.SetValue("httpIp", HttpIp);
                utils.SetValue("httpPort", httpPort);
                utils.SetValue("httpToken", ObjectExtensions.ConvertString(httpToken));
                utils.SetValue("httpStatus", ObjectExtensions.ConvertString(httpStatus));
                string sqlconfig = ObjectExtensions.ConvertString(this.txt_sqlconfig.Text);
                // An empty box does not clear the stored connection string; the previous value
                // stays.
                if (!string.IsNullOrEmpty(sqlconfig))
                {
                    utils.SetValue("Sys.SQLDAL", sqlconfig, true);
                }
                MessageBox.Show("保存成功！", "提示");
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported, and settings written before the failure
                // remain saved.
                LogHelper.RunLogger("配置保存异常" + ex.Message, ex);
                MessageBox.Show("配置保存失败！", "警告");
            }

        }
        /// <summary>
        /// 定时器获取程序运行状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // When the file is absent, the connection and listener lists are left as they are.
                if (File.Exists(FzAppContext.AppDirectory + "\\process.txt"))
                {
                    try
                    {
                        // Both lists are cleared before parsing, so unreadable or partly written
                        // JSON leaves them empty until a later tick succeeds; the inner catch
                        // swallows that failure.
                        this.listBox2.Items.Clear();
                        this.listBox1.Items.Clear();
                        string json = File.ReadAllText(FzAppContext.AppDirectory + "\\process.txt", Encoding.UTF8);
                        dynamic p = JsonConvert.DeserializeObject(json);
                        // Entries of p2psevlist go to listBox2 and entries of msg to listBox1,
                        // each added as its Value converted to a string.
                        foreach (dynamic item in p.p2psevlist)
                        {
                            listBox2.Items.Add(item.Value.ToString());
                        }
                        foreach (dynamic item in p.msg)
                        {
                            listBox1.Items.Add(item.Value.ToString());
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                # region 判断此服务的服务状态
                if (utils.ServiceIsExisted(ServiceName))
                {
                    ServiceController ctrl = new ServiceController(ServiceName);
                    string str = "服务：" + ctrl.Status;
                    // A line is appended only when it differs from the last one, so listBox3
                    // records status changes: ticks reading Running, Running, Stopped add two
                    // lines.
                    if (listBox3.Items.Count == 0)
                    {
                        listBox3.Items.Add(str);
                    }
                    else
                    {
                        if (!listBox3.Items[listBox3.Items.Count - 1].Equals(str))
                        {
                            listBox3.Items.Add(str);
                        }
                    }
                    #endregion

                    // Settings follow the live status every second, so they unlock once a stop
                    // completes and lock again if the service is started elsewhere.
                    if (ctrl.Status == ServiceControllerStatus.Running || ctrl.Status == ServiceControllerStatus.StartPending)
                    {
                        ISEnabled(false);
                    }
                    else
                    {
                        ISEnabled(true);
                    }
                    // Releases the controller created for this tick.
                    ctrl.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors while querying the service are logged, and the timer keeps ticking.
                LogHelper.RunLogger("timer1_Tick异常" + ex.Message, ex);
            }
        }

        private void txt_port_TextChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (DeBugTask)//执行服务测试
            {
                ChatServiceTask service = ChatServiceTask.GetInstance();
                service.Run();
            }
            else
            {
                // AutoService is saved before installing because the same checkbox decides whether
                // sc create receives start= auto.
                utils.SetValue("AutoService", ObjectExtensions.ConvertString(this.chb_AutoService.Checked));
                this.installService();
            }
        }
        /// <summary>
        /// 安装并启动服务
        /// </summary>
        /// <param name="flag">是否要安装服务</param>
        private void installService(bool flag = true)
        {
            // The timer stays stopped during the install so a tick cannot race the file deletion
            // and button changes; each success path restarts it, the failure path does not.
            timer1.Stop();
            try
            {
                if (File.Exists(FzAppContext.AppDirectory + "\\process.txt"))
                {
                    // Deleting process.txt keeps listener and connection data from an earlier run
                    // out of the lists.
                    File.Delete(FzAppContext.AppDirectory + "\\process.txt");
                }
                this.button1.Enabled = false;

                // An existing service is never recreated; the buttons are simply enabled.
                if (utils.ServiceIsExisted(ServiceName))
                {
                    this.lblStatus.Text = "服务已经安装！";
                    timer1.Start();
                    this.button3.Enabled = true;
                    this.button4.Enabled = true;
                    this.button5.Enabled = true;
                    this.button6.Enabled = true;
                }
                else
                {
                    // Re-enabled here so that a probe with flag false leaves the install button
                    // available when nothing is installed.
                    this.button1.Enabled = true;
                    if (flag)
                    {

                        // The " s" argument is appended to the quoted executable path, so that a
                        // path with spaces stays one, and the service is launched with this exe
                        // plus that argument.
                        string absolutePath = "\\\"" + Process.GetCurrentProcess().MainModule.FileName + "\\\" s";
                        // Quotes are removed from the name because it is wrapped in quotes on the
                        // sc command line. sc requires the space after "binpath=", "displayName="
                        // and "start=". Leaving out "start= auto" gives sc's default manual start.
                        // A non-zero exit code of sc is the Windows error that stopped the create.
                        using (Process sc = Process.Start("sc", string.Format("create \"{0}\" binpath= \"{2}\" displayName= \"{0}\" {1}", ServiceName.Replace("\"", ""), chb_AutoService.Checked ? "start= auto" : "", absolutePath)))
                        {
                            sc.WaitForExit();
                            if (sc.ExitCode != 0) throw new Win32Exception(sc.ExitCode);
                        }
                        // Reached only after sc exits with 0; the status shows the suffixed name
                        // that was registered.
                        this.lblStatus.Text = "服务安装成功！服务名称：" + ServiceName;
                        this.listBox3.Items.Add(ServiceName + "服务安装！");
                        //服务安装成功，启动计时器动态显示数据
                        timer1.Start();
                        this.button1.Enabled = false;
                        this.button3.Enabled = true;
                        this.button4.Enabled = true;
                        this.button5.Enabled = true;
                        this.button6.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a non-zero sc exit code, re-enables install and leaves
                // the timer stopped.
                this.button1.Enabled = true;
                LogHelper.RunLogger("服务安装失败" + ex.Message, ex);
                this.lblStatus.Text = ServiceName + "服务安装失败！";
            }
        }
        /// <summary>
        /// 卸载服务
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                button3.Enabled = false;
                ServiceController ctrl = new ServiceController(ServiceName);
                // Deletion is refused unless the service is Stopped or StopPending, and the button
                // is re-enabled for a retry.
                if (ctrl.Status != ServiceControllerStatus.Stopped && ctrl.Status != ServiceControllerStatus.StopPending)
                {
                    MessageBox.Show("请先停止服务再卸载！", "警告");
                    button3.Enabled = true;
                    return;
                }
                // Quotes are stripped from the name as in installService, so the delete targets
                // the same name that create registered.
                using (Process sc = Process.Start("sc", string.Format("delete \"{0}\"", ServiceName.Replace("\"", ""))))
                {
                    sc.WaitForExit();
                    if (sc.ExitCode != 0) throw new Win32Exception(sc.ExitCode);
                }
                this.lblStatus.Text = ServiceName + "服务卸载成功！";
                this.listBox3.Items.Add(ServiceName + "服务卸载！");
                this.button1.Enabled = true;
                // The timer is stopped before the lists are cleared so no later tick refills them
                // from a leftover process.txt.
                this.timer1.Stop();
                this.listBox2.Items.Clear();
                this.listBox1.Items.Clear();
                this.button4.Enabled = false;
                this.button5.Enabled = false;
                this.button6.Enabled = false;
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("服务卸载失败" + ex.Message, ex);
                this.lblStatus.Text = "服务卸载失败！";
                this.button3.Enabled = true;
            }
        }
        /// <summary>
        /// 验证启动配置是否发生更改
        /// </summary>
        /// <returns></returns>
        int verification()
        {
            // Returns 0 when every TCP, WebSocket and HTTP field equals its stored value, -1 when
            // any differs, and -2 when neither TCP nor WebSocket is enabled; -2 is set last, so it
            // wins over -1.
            int flag = 0;
            var tcpIp = ObjectExtensions.ConvertString(this.txt_TSKIp.Text);
            var tcpPort = ObjectExtensions.ConvertString(this.txt_TSKPort.Text);
            var tcpToken = this.chb_TSKToken.Checked;

            bool tcpIpbool = ObjectExtensions.ConvertString(utils.GetValue("tcpIp"), "-1") == tcpIp;
            bool tcpPortbool = ObjectExtensions.ConvertString(utils.GetValue("tcpPort"), "-1") == tcpPort;
            bool tcpTokenbool = ObjectExtensions.ConvertBoolean(utils.GetValue("tcpToken"), true) == tcpToken;
            bool tcpStatusbool = ObjectExtensions.ConvertBoolean(utils.GetValue("tcpStatus"), false) == rdb_TSkYes.Checked;
            if (!(tcpIpbool && tcpPortbool && tcpTokenbool && tcpStatusbool))
            {
                flag = -1;
            }
            var WebIp = ObjectExtensions.ConvertString(this.txt_WSKIp.Text);
            var webPort = ObjectExtensions.ConvertString(this.txt_WSKPort.Text);
            var webToken = this.chb_WSKToken.Checked;

            bool WebIpbool = ObjectExtensions.ConvertString(utils.GetValue("webIp"), "-1") == WebIp;
            bool webPortbool = ObjectExtensions.ConvertString(utils.GetValue("webPort"), "-1") == webPort;
            bool webTokenbool = ObjectExtensions.ConvertBoolean(utils.GetValue("webToken"), true) == webToken;
            // This fallback is false while LoadData uses true, so when webStatus was never saved
            // the form shows WebSocket enabled, this comparison fails, and a start is refused
            // until the user saves.
            bool webStatusbool = ObjectExtensions.ConvertBoolean(utils.GetValue("webStatus"), false) == rdb_WSKYes.Checked;
            if (!(WebIpbool && webPortbool && webTokenbool && webStatusbool))
            {
                flag = -1;
            }
            var HttpIp = ObjectExtensions.ConvertString(this.txt_HIp.Text);
            var httpPort = ObjectExtensions.ConvertString(this.txt_HPort.Text);
            var httpToken = this.chb_HToken.Checked;

            bool HttpIpbool = ObjectExtensions.ConvertString(utils.GetValue("httpIp"), "-1") == HttpIp;
            bool httpPortbool = ObjectExtensions.ConvertString(utils.GetValue("httpPort"), "-1") == httpPort;
            bool httpTokenbool = ObjectExtensions.ConvertBoolean(utils.GetValue("httpToken"), true) == httpToken;
            bool httpStatusbool = ObjectExtensions.ConvertBoolean(utils.GetValue("httpStatus"), false) == rdb_HYes.Checked;
            if (!(HttpIpbool && httpPortbool && httpTokenbool && httpStatusbool))
            {
                flag = -1;
            }
            // HTTP alone does not satisfy this check: with only HTTP enabled the result is -2.
            if (!this.rdb_TSkYes.Checked && !this.rdb_WSKYes.Checked)
            {
                flag = -2;
            }

            // Https, certificate and database fields are not compared, so changing them without
            // saving does not block a start.
            return flag;
        }
        /// <summary>
        /// 启动服务
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                int flag = verification();
                // Only an unchanged, saved configuration reaches the start, and Start is skipped
                // when the service is already running or starting.
                if (flag == 0)
                {
                    ServiceController ServiceController = new ServiceController(this.ServiceName);
                    if (ServiceController.Status != ServiceControllerStatus.Running && ServiceController.Status != ServiceControllerStatus.StartPending)
                    {
                        ServiceController.Start();
                    }
                    this.lblStatus.Text = ServiceName + "服务已启动！";
                    // Settings lock at once; the timer later confirms or reverts this from the
                    // actual status.
                    ISEnabled(false);
                }
                else if (flag == -2)
                {
                    MessageBox.Show("请至少启动一种方式！", "警告");
                }
                else
                {
                    MessageBox.Show("请先保存配置信息再启动服务！", "警告");
                }
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("服务启动失败" + ex.Message, ex);
                this.lblStatus.Text = "服务启动失败！";
            }
        }
        /// <summary>
        /// 停止服务
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceController controller = new ServiceController(ServiceName);
                // Stop only sends the request, so the lists are cleared and settings unlocked
                // before the stop has finished.
                if (controller.CanStop)
                {
                    controller.Stop();
                    this.lblStatus.Text = ServiceName + "服务已停止";
                    this.listBox2.Items.Clear();
                    this.listBox1.Items.Clear();
                    ISEnabled(true);
                }
                else if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    this.lblStatus.Text = "服务已经停止";
                }
                else
                {
                    this.lblStatus.Text = "服务不能停止";
                }
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("服务停止失败" + ex.Message, ex);
                this.lblStatus.Text = "服务停止失败！";
            }
        }
        /// <summary>
        /// 暂停服务
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceController controller = new ServiceController(ServiceName);
                // Toggles by current status: Running pauses, Paused continues, and any other state
                // only reports a message.
                if (controller.CanPauseAndContinue)
                {
                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        controller.Pause();
                        this.lblStatus.Text = "服务已暂停";
                    }
                    else if (controller.Status == ServiceControllerStatus.Paused)
                    {
                        controller.Continue();
                        this.lblStatus.Text = "服务已继续";
                    }
                    else
                    {
                        this.lblStatus.Text = "服务未处于暂停和启动状态";
                    }

                }
                else
                    this.lblStatus.Text = "服务不能暂停";
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("恢复/暂停服务失败" + ex.Message, ex);
                this.lblStatus.Text = "恢复/暂停服务失败！";
            }
        }
        private void CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the three enable radio buttons and dispatched on the control's Name; it
            // fires on uncheck too, because checking the matching disable button unchecks this
            // one.
            var rdb = (RadioButton)sender;
            switch (rdb.Name)
            {
                case "rdb_TSkYes":
                    this.gpb_TcpSocket.Enabled = rdb.Checked;
                    break;
                case "rdb_WSKYes":
                    this.gpb_WebSocket.Enabled = rdb.Checked;
                    break;
                case "rdb_HYes":
                    this.gpb_Http.Enabled = rdb.Checked;
                    break;
            }
        }

        /// <summary>
        /// True unlocks the radios and enables each group box only if its section is selected;
        /// false locks everything. The certificate inputs sit inside gpb_WebSocket and follow it,
        /// while chx_IsWss lies outside it and is switched here directly.
        /// </summary>
        private void ISEnabled(bool flag)
        {
            this.rdb_TSkYes.Enabled = flag;
            this.rdb_TSkNo.Enabled = flag;
            this.rdb_WSKYes.Enabled = flag;
            this.rdb_WSKNo.Enabled = flag;
            this.rdb_HNo.Enabled = flag;
            this.rdb_HYes.Enabled = flag;
            this.chx_IsWss.Enabled = flag;
            if (flag)
            {
                this.gpb_TcpSocket.Enabled = this.rdb_TSkYes.Checked;
                this.gpb_WebSocket.Enabled = this.rdb_WSKYes.Checked;
                this.gpb_Http.Enabled = this.rdb_HYes.Checked;
            }
            else
            {
                this.gpb_TcpSocket.Enabled = flag;
                this.gpb_WebSocket.Enabled = flag;
                this.gpb_Http.Enabled = flag;
            }
            // The connection string box and save button lock with the rest, so nothing can be
            // saved while the service runs.
            this.txt_sqlconfig.Enabled = flag;
            this.button2.Enabled = flag;
        }

        private void btn_PfxChoice_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "证书文件(*.pfx)|*.pfx|所有文件|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The filter also allows all files, so the extension is checked again; ToLower
                // makes the match case-insensitive, e.g. "cert.PFX" gives ".pfx" and is accepted.
                var s = Path.GetExtension(openFileDialog.FileName).ToLower();
                string[] filters = new string[] { ".pfx" };
                if (!filters.Contains(s))
                {
                    MessageBox.Show("请选择正确的证书文件！");
                    return;
                }
                // Only the path goes into the box; its existence is checked again when saving.
                txt_PfxPath.Text = openFileDialog.FileName;

            }
        }

        private void chx_IsWss_CheckedChanged(object sender, EventArgs e)
        {
            // The certificate path, password and picker follow the Https checkbox together; their
            // values are kept when it is turned off.
            txt_PfxPath.Enabled = chx_IsWss.Checked;
            txt_PfxPwd.Enabled = chx_IsWss.Checked;
            btn_PfxChoice.Enabled = chx_IsWss.Checked;
        }
    }
}
