/*
 * Starts up to three network listeners, for JSON, WebSocket and HTTP, from settings in sys.config,
 * and then publishes their status once a second. Run reads each group's IP, port, token and status
 * settings and calls Task for each enabled group. Task validates the address, passes it to the
 * shared TCPcloud instance, builds a ServerPort through RequestType, adds it to listsp and hands
 * the list to TCPcloud. After all groups are handled, Run starts the process thread, which writes
 * each TCPcloud server's connection count and the opened port labels to process.txt. GetInstance
 * shares one instance, so t and listsp last for the whole service.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using cloud;
using Fzerpns.CommonService;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using P2P;
using Newtonsoft.Json;
using Server;
using CAS.Core;

namespace Server.WService
{
    public class ChatServiceTask
    {
        private static ChatServiceTask uniqueInstance;

        /// <summary>
        /// Set by Run; OnStop aborts it to stop the status loop.
        /// </summary>
        public Thread tprocess = null;


        /// <summary>
        /// A single TCPcloud that every listener opened by Task shares and that the status loop
        /// reads.
        /// </summary>
        TCPcloud t = new TCPcloud();

        /// <summary>
        /// Collects one ServerPort per opened listener; the whole list is passed to AddProt after
        /// each addition.
        /// </summary>
        List<ServerPort> listsp = new List<ServerPort>();

        //声明构造方法为私有防止外部创建对象
        private ChatServiceTask() { }
        //创建单例对象
        public static ChatServiceTask GetInstance()
        {
            // Created on the first call; later calls return the same object.
            if (uniqueInstance == null)
            {
                uniqueInstance = new ChatServiceTask();
            }
            return uniqueInstance;
        }

        private void process()
        {
            // Port labels are built once, when the thread starts. Run starts the thread only after
            // all Task calls, so every listener opened in Run is included.
            List<string> ports = new List<string>();
            foreach (ServerPort sp in listsp)
            {
                switch (sp.PortType)
                {
                    case portType.Json:
                        ports.Add("json端口" + sp.Port.ConvertString());
                        break;
                    case portType.Web:
                        ports.Add("WEB端口" + sp.Port.ConvertString());
                        break;
                    case portType.Http:
                        ports.Add("HTTP端口" + sp.Port.ConvertString());
                        break;

                }
            }
            // Loops until the thread is aborted. Each pass rewrites process.txt with UTF-8 JSON of
            // the per-server lines and the port labels, then waits one second; errors are logged
            // and the loop carries on.
            while (true)
            {
                try
                {
                    List<string> ls = new List<string>();
                    foreach (ITcpBasehelper itc in t.p2psevlist)
                    {
                        // Each line is the server's port followed by its connection count, for
                        // example port 9000 with 3 connections.
                        ls.Add("端口：" + itc.Port + "  连接人数：" + itc.getNum());
                    }
                    b<List<string>, List<string>> status = new b<List<string>, List<string>>(ls, ports);
                    string jsonStr = JsonConvert.SerializeObject(status);
                    System.IO.File.WriteAllText(FzAppContext.AppDirectory + "\\process.txt", jsonStr, Encoding.UTF8);
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    LogHelper.RunLogger("process文件读写异常" + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// 开启socket服务
        /// </summary>
        public void Run()
        {
            try
            {

                //开启TCPCloud
                String tcpIp = utils.GetValue("tcpIp", false).ConvertString();
                String tcpPort = utils.GetValue("tcpPort", false).ConvertString();
                // Only a status setting that converts to true calls Task. The groups are handled
                // in the order JSON (type 1), WebSocket (type 2) and HTTP (type 3), and the type
                // number selects the port kind in RequestType.
                Boolean tcpToken = utils.GetValue("tcpToken", false).ConvertBoolean(true);
                Boolean tcpStatus = utils.GetValue("tcpStatus", false).ConvertBoolean(false);
                if (tcpStatus)
                {
                    Task(tcpIp, tcpPort, tcpToken, 1);
                }
                //开启WEBSocket
                String webIp = utils.GetValue("webIp", false).ConvertString();
                String webPort = utils.GetValue("webPort", false).ConvertString();
                Boolean webToken = utils.GetValue("webToken", false).ConvertBoolean(true);
                Boolean webStatus = utils.GetValue("webStatus", false).ConvertBoolean(false);
                if (webStatus)
                {
                    Task(webIp, webPort, webToken, 2);
                }

                //开启Http
                String httpIp = utils.GetValue("httpIp", false).ConvertString();
                String httpPort = utils.GetValue("httpPort", false).ConvertString();
                Boolean httpToken = utils.GetValue("httpToken", false).ConvertBoolean(true);
                Boolean httpStatus = utils.GetValue("httpStatus", false).ConvertBoolean(false);
                if (httpStatus)
                {
                    Task(httpIp, httpPort, httpToken, 3);
                }

                // Started after all three groups, even if none was enabled, in which case the
                // status file lists no ports; an exception earlier in Run skips it.
                tprocess = new Thread(process);
                tprocess.Start();
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger("服务任务异常" + ex.Message, ex);
            }
        }

        private void Task(string Ip, string Port, bool IsToken, int type)
        {
            // An empty IP or port skips the group without a log entry; a malformed address or a
            // busy or invalid port is logged.
            if (!string.IsNullOrEmpty(Ip) && !string.IsNullOrEmpty(Port))
            {
                if (utils.isCorrectIp(Ip) && utils.isCorrectPort(Port, out int portNum))//验证Ip、port
                {
                    string startString = "|||" + Ip + "|" + Port;
                    if (type == 2)
                    {
                        startString += "|web";
                    }
                    else
                    {
                        startString += "|";
                    }
                    startString += "|";
                    MyInterface.MyInterface myInterface = new MyInterface.MyInterface();
                    myInterface.Parameter = startString.Split('|');
                    // The ServerPort is registered only if TCPcloud accepts the parameters;
                    // otherwise nothing is logged.
                    if (t.Run(myInterface))
                    {
                        // If a TCP listener holds the port after t.Run, the method logs that the
                        // service is already started and returns without adding to listsp or
                        // calling AddProt.
                        bool isUsed = utils.PortInUse(portNum);
                        if (isUsed)
                        {
                            LogHelper.RunLogger(Port + "端口服务已经启动!");
                            return;
                        }
                        //开启wss
                        bool isOpeningWSS = utils.GetValue("webWss", false).ConvertBoolean(false);
                        string webpfxPath = utils.GetValue("webpfxPath", false).ConvertString();
                        string webpfxPwd = utils.GetValue("webpfxPwd", false).ConvertString();
                        if (isOpeningWSS)
                        {
                            //开启wss
                            var cert = new X509Certificate2(webpfxPath, webpfxPwd);
                            // The port is added to listsp only once it is validated and about to be
                            // opened, so only such a listener gets a label in process.txt.
                            RequestType(portNum, type: type, IsToken: IsToken, listsp: listsp, Certificate: cert);
                        }
                        else
                        {
                            //不开启wss
                            RequestType(portNum, type: type, IsToken: IsToken, listsp: listsp);
                        }
                        // AddProt receives the entire accumulated list, including ports added by
                        // earlier calls.
                        t.AddProt(listsp);
                        LogHelper.RunLogger("启动成功");
                    }
                }
                else
                {
                    LogHelper.RunLogger(Port + ":" + Ip + "请检查IP地址或端口号的格式");
                }
            }
        }

        /// <summary>
        /// Builds the ServerPort and appends it to the list passed in; Istoken is only ever set to
        /// true here. A type other than 1 to 3 leaves PortType unset and returns an empty label.
        /// The label uses the same prefixes as process, so type 3 with port 8080 gives
        /// "HTTP端口8080".
        /// </summary>
        private string RequestType(int Port, int type, bool IsToken, List<ServerPort> listsp, X509Certificate2 Certificate = null)
        {
            string str = string.Empty;
            ServerPort sp = new ServerPort();
            if (IsToken)
            {
                sp.Istoken = true;
            }
            sp.Port = Port;
            if (Certificate != null)
                sp.Certificate = Certificate;
            switch (type)
            {
                case 1:
                    sp.PortType = portType.Json;
                    str = "json端口" + Port;
                    break;
                case 2:
                    sp.PortType = portType.Web;
                    str = "WEB端口" + Port;
                    break;
                case 3:
                    sp.PortType = portType.Http;
                    str = "HTTP端口" + Port;
                    break;
            }
            listsp.Add(sp);

            return str;
        }
    }
}
