/*
 * Chooses between running as the Windows service and running the desktop panel. With a first
 * argument of "s", the process hands ChatService to the service host. Otherwise a named mutex
 * limits the panel to one instance, the Unity containers and database cache are set up as in
 * ChatService.load, and Form1 runs. Any exception that escapes either path is logged and Main
 * returns.
 */
using System;
using System.Windows.Forms;
using Server.WService;
using Server;
using System.ServiceProcess;
using System.Configuration;
using System.Threading;
using Fzerpns.CommonService;

namespace quabedor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region 服务模式
         
            try
            {
                // Only the exact argument "s" selects service mode; any other first argument, or
                // none, opens the panel.
                if (args.Length > 0 && args[0] == "s")
                {
                    ServiceBase[] ServicesToRun = new ServiceBase[] { new ChatService() };
                    ServiceBase.Run(ServicesToRun);
                }
                else
                {
                    #region 单机模式
                    bool createdNew;
                    // The mutex is not owned; createdNew alone tells whether another process
                    // already created "OnlyOne". Without a Global\ prefix the name is scoped to
                    // the current session, so only instances in the same session are detected.
                    Mutex mutex = new Mutex(false, "OnlyOne", out createdNew);
                    if (createdNew)
                    {

                        //加载配置文件
                        System.Environment.CurrentDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                        FzAppContext.AppDirectory = Application.StartupPath;
                        //初始化应用程序的容器---和界面层有关系的业务（有关互操作性的业务）
                        Microsoft.Practices.Unity.IUnityContainer mainContainer = new Microsoft.Practices.Unity.UnityContainer();
                        string fileName = "unity.config";
                        if (null != ConfigurationManager.AppSettings["file.unity"])
                        {
                            fileName = ConfigurationManager.AppSettings["file.unity"].Trim();
                        }
                        ExeConfigurationFileMap customFile = new ExeConfigurationFileMap();
                        customFile.ExeConfigFilename = fileName;
                        System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(customFile, ConfigurationUserLevel.None);
                        ConfigurationSection configSection = config.GetSection("unity");
                        Microsoft.Practices.Unity.Configuration.UnityConfigurationSection container = configSection as Microsoft.Practices.Unity.Configuration.UnityConfigurationSection;
                        // Unlike ChatService.load, a missing unity section or a MAIN failure ends
                        // Main quietly; the missing section leaves no log entry at all.
                        if (null == configSection) return;
                        try
                        {
                            container.Configure(mainContainer, "MAIN");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.RunLogger("Program.Main异常" + ex.Message, ex);
                            return;

                        }
                        MyAppContext.MainAppContainer = mainContainer;


                        //初始化BLL中注入的信息
                        Microsoft.Practices.Unity.IUnityContainer bllContainer = new Microsoft.Practices.Unity.UnityContainer();
                        // A BLL failure is not caught here and goes to the outer handler.
                        container.Configure(bllContainer, "BLL");
                        CAS.Core.CustomUnityWrapper.BLLContainer = bllContainer;
                        MyAppContext.CurAccessMode = NetworkAccessMode.CS;

                        //缓存基础设置
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Server.Caches.CacheItem_ci_TDefDatabase t = new Server.Caches.CacheItem_ci_TDefDatabase();
                        CacheHelper.ForceAddCache(t);
                        Application.Run(new Form1());

                        // Keeps the mutex reachable until the form closes, so its handle is not
                        // collected while the panel runs and a second launch still finds it.
                        GC.KeepAlive(mutex);
                    }
                    else
                    {
                        MessageBox.Show("当前已经运行本应用程序了，无须再次运行");
                        Application.Exit();
                    }
                    #endregion
                }
            } catch(Exception ex)
            {
                LogHelper.RunLogger("Program.Main异常" + ex.Message, ex);
            }
            #endregion
        }

    }
}
