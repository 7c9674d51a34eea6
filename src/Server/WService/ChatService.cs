/*
 * Hosts the chat listeners as a Windows service. OnStart first builds the Unity dependency
 * containers and warms the database cache in load, then hands control to the ChatServiceTask
 * singleton, which opens the configured listeners and starts the status thread. OnStop aborts that
 * thread, removes the status file it writes and ends the process. Exceptions during start are
 * logged as JSON instead of leaving OnStart.
 */
using System;
using System.ServiceProcess;

using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using cloud;
using Fzerpns.CommonService;
using Microsoft.Practices.Unity;
using MyInterface;
using P2P;
using Microsoft.Practices.Unity.Configuration;
using CAS.Core;
using Server.Caches;

namespace Server.WService
{
    partial class ChatService : ServiceBase
    {
        public ChatService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kept so that OnStop can reach the status thread started by Run.
        /// </summary>
        ChatServiceTask ChatServiceTask = null;

        protected override void OnStart(string[] args)
        {
            try
            {
                if (ChatServiceTask == null)
                    ChatServiceTask = ChatServiceTask.GetInstance();
                // load runs first so that FzAppContext.AppDirectory, used for the status file
                // path, and the containers are set before Run; if load throws, Run is skipped.
                load();
                LogHelper.RunLogger("服务OnStart");
                ChatServiceTask.Run();
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger(JsonConvert.SerializeObject(ex));
            }

        }
        /// <summary>
        /// 加载配置文件
        /// </summary>
        public void load()
        {
            //加载配置文件
            System.Environment.CurrentDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            FzAppContext.AppDirectory = Application.StartupPath;
            //初始化应用程序的容器---和界面层有关系的业务（有关互操作性的业务）
            IUnityContainer mainContainer = new UnityContainer();
            // A service starts with the system folder as its working directory, so the current
            // directory is reset to the executable's folder above and this relative name resolves
            // there. A file.unity app setting replaces the default name.
            string fileName = "unity.config";
            if (null != ConfigurationManager.AppSettings["file.unity"])
            {
                fileName = ConfigurationManager.AppSettings["file.unity"].Trim();
            }
            ExeConfigurationFileMap customFile = new ExeConfigurationFileMap();
            customFile.ExeConfigFilename = fileName;
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(customFile, ConfigurationUserLevel.None);
            ConfigurationSection configSection = config.GetSection("unity");
            UnityConfigurationSection container = configSection as UnityConfigurationSection;
            // A missing section or a failing MAIN configuration throws, so that OnStart logs it
            // and does not call Run.
            if (null == configSection) throw new ConfigurationErrorsException(fileName + "中没有unity配置节。");
            try
            {
                container.Configure(mainContainer, "MAIN");
            }
            catch (Exception ex)
            {
                LogHelper.RunLogger(JsonConvert.SerializeObject(ex));
                throw;
            }
            MyAppContext.MainAppContainer = mainContainer;

            //初始化BLL中注入的信息
            IUnityContainer bllContainer = new UnityContainer();
            // MAIN and BLL are two named configurations in the same unity section; a BLL failure
            // is not logged here but still reaches OnStart's handler.
            container.Configure(bllContainer, "BLL");
            CAS.Core.CustomUnityWrapper.BLLContainer = bllContainer;
            MyAppContext.CurAccessMode = NetworkAccessMode.CS;

            //缓存基础设置
            CacheItem_ci_TDefDatabase t = new CacheItem_ci_TDefDatabase();
            CacheHelper.ForceAddCache(t);
        }

        protected override void OnStop()
        {
            try
            {
                // Thread.Abort raises an exception in the status thread to end its endless loop;
                // errors from Abort are ignored so the rest of the cleanup still runs.
                if (ChatServiceTask != null && ChatServiceTask.tprocess != null)
                {
                    try
                    {
                        ChatServiceTask.tprocess.Abort();
                    }
                    catch (Exception)
                    {

                    }
                }
                // Deleting the status file means no listener status is left behind after the
                // service stops.
                if (File.Exists(FzAppContext.AppDirectory + "\\process.txt"))
                {
                    File.Delete(FzAppContext.AppDirectory + "\\process.txt");
                }
                LogHelper.RunLogger("服务OnStop");
            }
            catch (Exception ex)
            {
                File.AppendAllText(Application.StartupPath + "\\Log\\log.txt",JsonConvert.SerializeObject(ex) + DateTime.Now.ToString());
            }
            finally{
                // Runs even after errors and ends the whole process with the current exit code
                // instead of returning to the service host.
                Environment.Exit(Environment.ExitCode);
            }
        }
    }
}
