// Stand-in for the Windows service control manager, built when not building on Windows:
// System.ServiceProcess.ServiceController throws NotImplementedException under Mono. The
// services are the records that stubs/sc writes, one folder each under $SC_SERVICES_DIR
// (default /tmp/sc-services) holding "binpath", the quoted program and its arguments; a service
// runs under Mono's mono-service.exe, whose lock file "lock" in that folder keeps its pid. Types of
// this name in the namespaces Server and quabedor take precedence over the using directive of
// System.ServiceProcess there.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Threading;

namespace Server
{
    public class ServiceController
    {
        private static string Records => Environment.GetEnvironmentVariable("SC_SERVICES_DIR") ?? "/tmp/sc-services";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        private string Folder => Path.Combine(Records, ServiceName);

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(Records))
            {
                return new ServiceController[0];
            }
            return Directory.GetDirectories(Records).Select(d => new ServiceController(Path.GetFileName(d))).ToArray();
        }

        /// <summary>Running while the process named by the lock file lives, else Stopped.</summary>
        public ServiceControllerStatus Status => Pid() > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public bool CanStop => Status == ServiceControllerStatus.Running;

        // ChatService accepts no pause.
        public bool CanPauseAndContinue => false;

        /// <summary>
        /// Runs the recorded command under mono-service. Where the recorded program is the Mono
        /// runtime, the assembly that calls Start is run with the recorded arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            string[] command = File.ReadAllText(Path.Combine(RecordFolder(), "binpath")).Trim().Split('"');
            string program = command[1];
            if (Path.GetFileName(program).StartsWith("mono"))
            {
                program = Assembly.GetCallingAssembly().Location;
            }
            // The service's Application.StartupPath is the folder of the host's own path (under
            // Windows, the program's): a link to mono-service.exe beside the program makes it so.
            string folder = Path.GetDirectoryName(program);
            string host = Path.Combine(folder, "mono-service.exe");
            string lockFile = Path.Combine(Folder, "lock");
            Run("ln", string.Format("-sf /usr/lib/mono/4.5/mono-service.exe \"{0}\"", host));
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" -l:\"{1}\" -d:\"{2}\" \"{3}\" {4}",
                host, lockFile, folder, program, command[2].Trim()))
            { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // mono-service refuses to start while its lock file exists, and a stopped service leaves it.
            if (Pid() == 0)
            {
                File.Delete(lockFile);
            }
            Process.Start(start);
            WaitUntil(() => Pid() > 0);
        }

        /// <summary>Sends SIGTERM, which calls OnStop, and waits for the process to end.</summary>
        public void Stop()
        {
            Signal("TERM");
            WaitUntil(() => Pid() == 0);
        }

        public void Pause()
        {
            Signal("USR1");
        }

        public void Continue()
        {
            Signal("USR2");
        }

        /// <summary>Holds no handle to release.</summary>
        public void Close()
        {
        }

        private string RecordFolder()
        {
            if (!Directory.Exists(Folder))
            {
                throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            }
            return Folder;
        }

        private int Pid()
        {
            string lockFile = Path.Combine(RecordFolder(), "lock");
            int pid;
            if (File.Exists(lockFile) && int.TryParse(File.ReadAllText(lockFile).Trim(), out pid) && Directory.Exists("/proc/" + pid))
            {
                return pid;
            }
            return 0;
        }

        private void Signal(string name)
        {
            int pid = Pid();
            if (pid > 0)
            {
                Run("kill", "-" + name + " " + pid);
            }
        }

        private static void Run(string program, string arguments)
        {
            Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }).WaitForExit();
        }

        private static void WaitUntil(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
        }
    }
}

namespace quabedor
{
    public class ServiceController : Server.ServiceController
    {
        public ServiceController(string name) : base(name)
        {
        }
    }
}
