// Test helpers: the program's folder as the tests see it (the runner is started from the test
// output folder, so Application.StartupPath is that folder), and a UI thread whose timers
// answer the Login dialog and the message boxes that the program opens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fzerpns.CommonService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quabedor.Tests
{
    static class Ui
    {
        public static readonly string Folder = Application.StartupPath;

        /// <summary>The texts of the message boxes shown during the last Run, in order.</summary>
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            FzAppContext.AppDirectory = Folder;
        }

        /// <summary>Replaces sys.config with these settings, as the panel and the service read them.</summary>
        public static void Settings(params string[] keyValues)
        {
            string adds = string.Concat(Enumerable.Range(0, keyValues.Length / 2)
                .Select(i => $"<add key=\"{keyValues[2 * i]}\" value=\"{keyValues[2 * i + 1]}\" />"));
            File.WriteAllText(Path.Combine(Folder, "sys.config"), $"<configuration><appSettings>{adds}</appSettings></configuration>");
        }

        /// <summary>
        /// Runs body on a UI thread. Each Login that opens is given the next of the IDs and OK, or
        /// closed for a null ID; each message box is recorded and closed; any other form is handed
        /// to onForm, by default closed.
        /// </summary>
        public static void Run(Action body, string[] ids = null, Action<Form> onForm = null)
        {
            Messages.Clear();
            var logins = new Queue<string>(ids ?? new[] { "ab12" });
            Exception error = null;
            var thread = new Thread(() =>
            {
                var boxes = new System.Windows.Forms.Timer { Interval = 100 };
                var forms = new System.Windows.Forms.Timer { Interval = 300 };
                boxes.Tick += (s, e) =>
                {
                    foreach (Form box in Visible().Where(f => f.GetType().Name == "MessageBoxForm"))
                    {
                        Messages.Add(Field<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                bool busy = false;
                forms.Tick += (s, e) =>
                {
                    if (busy)
                    {
                        return;
                    }
                    busy = true;
                    Form form = Visible().LastOrDefault(f => f.GetType().Name != "MessageBoxForm");
                    if (form is Login login)
                    {
                        string id = logins.Count > 0 ? logins.Dequeue() : "";
                        if (id == null)
                        {
                            login.Close();
                        }
                        else
                        {
                            login.Cid = id;
                            Call(login, "btn_Logic_Click");
                        }
                    }
                    else if (form != null)
                    {
                        (onForm ?? (f => f.Close()))(form);
                    }
                    busy = false;
                };
                boxes.Start();
                forms.Start();
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                boxes.Dispose();
                forms.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }

        private static IEnumerable<Form> Visible()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Calls a private event handler of a form, as a click would.</summary>
        public static void Call(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>What the program has logged to Log/log.txt so far.</summary>
        public static string Log()
        {
            string file = Path.Combine(Folder, "Log", "log.txt");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitUntil(Func<bool> done, string what)
        {
            for (int i = 0; i < 150 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done(), what);
        }
    }
}
