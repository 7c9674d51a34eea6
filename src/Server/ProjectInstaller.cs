/*
 * Registers the executable as a Windows service and supplies static helpers used by both the
 * service and the desktop panel. The installer side runs the designer-built installers, which
 * register a service named ChatService under the LocalSystem account. The helpers look up and kill
 * processes, check that an IP string and a TCP port are usable before a listener is opened, and
 * test whether a service is installed. They also read and write appSettings entries in an XML
 * config file. GetValue and SetValue pick the same file for the same flag, so a value written by
 * one is read back by the other.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Fzerpns.CommonService;
using Server;

namespace Server
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// Installer tooling creates this class because of RunInstaller(true); InitializeComponent
        /// adds the process and service installers that it then runs.
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
    public class utils
    {
        /// <summary>
        /// 根据进程名获取进程ID
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static int GetPidByProcessName(string processName)
        {
            // Returns the Id of the first process with that name, in the order GetProcessesByName
            // returns them, or 0 when none is running; any further matches are ignored.
            Process[] ps = Process.GetProcessesByName(processName);
            foreach (Process p in ps)
            {
                return p.Id;
            }
            return 0;
        }

        /// <summary>
        /// 关闭项目所有进程
        /// </summary>
        public static void KillProcessExists()
        {
            // Only processes named Server whose main module path equals Server.exe in this
            // application's own startup folder are killed, so copies started from other folders
            // keep running.
            Process[] ps = Process.GetProcessesByName("Server");
            foreach (Process p in ps)
            {
                if (Path.Combine(System.Windows.Forms.Application.StartupPath, "Server.exe") == p.MainModule.FileName)
                {
                    p.Kill();
                    p.Close();
                }
            }
        }

        /// <summary>
        /// 判断端口是否被占用
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool PortInUse(int port)
        {
            bool inUse = false;
            // Only active TCP listeners are checked; a port held by an outgoing connection or by
            // UDP counts as free here.
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] ipEndPoints = ipProperties.GetActiveTcpListeners();
            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }
            return inUse;
        }

        /// <summary>
        /// 判断端口是否正确
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool isCorrectPort(string port, out int portNum)
        {
            bool isTrue = int.TryParse(port, out portNum);
            // Fails for empty text, non-numbers, values outside 0 to 65535, or a port that already
            // has a listener. For example, "8080" with nothing listening passes and sets portNum
            // to 8080, while "70000" fails the range check. portNum keeps the parsed value, or 0
            // when parsing fails, even when false is returned.
            if (string.IsNullOrEmpty(port) || !isTrue || portNum < IPEndPoint.MinPort || portNum > IPEndPoint.MaxPort || PortInUse(portNum))
            {
                return false;
            }

            return true;
        }

        public static bool isCorrectIp(string Ip)
        {
            if (!Regex.IsMatch(Ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断服务是否安装
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool ServiceIsExisted(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController sc in services)
            {
                // Compares against the service's short name, exactly and case-sensitively, not its
                // display name.
                if (sc.ServiceName == serviceName)
                {
                    return true;
                }
            }
            return false;
        }


        #region config配置文件读写
        /// <summary>
        /// 根据Appkey读取配置文件键值
        /// </summary>
        /// <param name="AppKey"></param>
        /// <returns></returns>
        public static string GetValue(string AppKey, bool flag = false)
        {
            // Returns an empty string when the key is absent and also when the file cannot be
            // loaded or has no appSettings node; in that case the error is only logged.
            string RSTR = String.Empty;
            string arppath = string.Empty;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                // flag true means the executable's own .config. flag false, the default, means
                // sys.config in the startup folder, where the panel and the service share settings.
                if (flag)
                {
                    arppath = Application.ExecutablePath + ".config"; //本地WEB调式配置文件
                }
                else
                {
                    arppath = Application.StartupPath + "//sys.config"; //本地WEB调式配置文件
                }



                xDoc.Load(arppath);
                XmlNode xNode = xDoc.SelectSingleNode("//appSettings");
                // The XPath starts from the document root, so the first add element with that key
                // anywhere in the file is used.
                XmlElement xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
                if (xElem1 != null)
                {
                    RSTR = xElem1.GetAttribute("value");
                }
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("读配置文件错误" + ex.Message,ex);
            }
            return RSTR;
        }

        /// <summary>
        /// 根据AppKey写入配置文件键值
        /// </summary>
        /// <param name="AppKey"></param>
        /// <param name="AppValue"></param>
        public static void SetValue(string AppKey, string AppValue, bool flag = false)
        {
            // Updates the value of an existing key, or appends a new add element under
            // appSettings, then rewrites the whole file. On any failure, including a file without
            // appSettings, the error is logged and nothing is saved.
            string arppath = string.Empty;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;

                if (flag)
                {
                    arppath = Application.ExecutablePath + ".config"; //本地WEB调式配置文件
                }
                else
                {
                    arppath = Application.StartupPath + "//sys.config"; //本地WEB调式配置文件
                }
                xDoc.Load(arppath);
                XmlNode xNode = xDoc.SelectSingleNode("//appSettings");

                XmlElement xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
                if (xElem1 != null)
                {
                    xElem1.SetAttribute("value", AppValue);
                }
                else
                {
                    XmlElement xElem2 = xDoc.CreateElement("add");
                    xElem2.SetAttribute("key", AppKey);
                    xElem2.SetAttribute("value", AppValue);
                    xNode.AppendChild(xElem2);
                }
                xDoc.Save(arppath);
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("写配置文件错误" + ex.Message,ex);
            }


        }
        #endregion
    }
}
