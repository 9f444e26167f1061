using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace public_updater.Tests
{
    /// <summary>
    /// What a test needs to run the updater's own code as the program does: a fresh working folder
    /// (config.xml, lang.xml, en.resx and fr.resx, as the exe's folder has them), a SourceMod folder
    /// in the registry, the chosen language loaded, and a user who answers the dialogs: it reads and
    /// closes each message with its Ok button, and picks a mirror slot (0: closes the mirror window
    /// with its X). The update server stand-in serves the data folder named by STUB_DATA.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        public static readonly string Data = Environment.GetEnvironmentVariable("STUB_DATA");
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
        public readonly string SourceMods;
        public int MirrorSlot = 1;
        private readonly List<string> messages = new List<string>();
        private readonly Thread user;
        private volatile bool running = true;

        public Bench(string lang = "en", int version = 0, int updater = 1)
        {
            SourceMods = Path.Combine(Dir, "sourcemods");
            Directory.CreateDirectory(SourceMods);
            Environment.CurrentDirectory = Dir;
            Registry.CurrentUser.CreateSubKey("Software\\Valve\\Steam").SetValue("SourceModInstallPath", SourceMods);
            File.WriteAllText("config.xml", "<config><version>" + version + "</version><updater>" + updater + "</updater></config>");
            File.WriteAllText("lang.xml", "<lang><language>" + lang + "</language></lang>");
            langue.ecrire_langue();
            Public.langue = lang;
            Public.idict = new System.Resources.ResXResourceReader(lang + ".resx").GetEnumerator();
            Public.estAnnule = false;
            Public.estEntrainQuitter = false;
            user = new Thread(Answer) { IsBackground = true };
            user.Start();
        }

        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        /// <summary>The server's answer, through the program's own request.</summary>
        public static string Server(string action)
        {
            return Public.envoiInfoServeur(action);
        }

        public static string ModFile(int update, string path)
        {
            return Path.Combine(Data, "mod", update.ToString(), path);
        }

        public string Installed(string path)
        {
            return Path.Combine(SourceMods, path);
        }

        /// <summary>Runs the body on a thread of its own, as the program runs each of its threads.</summary>
        public static void OnThread(ThreadStart body)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(60000), "timed out");
            if (error != null)
                throw new Exception("on thread", error);
        }

        /// <summary>The main window once its start (Public_Paint) has checked the server.</summary>
        public static Public Started()
        {
            Public main = new Public();
            WaitFor(() => Text(main, "labPing1") != "");
            Call(main, "debutApplication");
            return main;
        }

        /// <summary>Shows a dialog over a main window, which must be usable again once the dialog ends.</summary>
        public static void Modal(ThreadStart show)
        {
            OnThread(() =>
            {
                Form main = new Form();
                main.Show();
                show();
                Assert.True(main.Enabled, "the main window stays disabled");
                main.Dispose();
            });
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(condition(), "timed out");
        }

        public static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>The text of a form's control.</summary>
        public static string Text(object form, string control)
        {
            return ((Control)Get(form, control)).Text;
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Calls a form's event handler as a click does.</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        private void Answer()
        {
            while (running)
            {
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form f in forms)
                {
                    try
                    {
                        if (!f.Visible || f.IsDisposed)
                            continue;
                        if (f is Dialogue)
                        {
                            lock (messages)
                                messages.Add(((Label)Get(f, "labMessage")).Text);
                            f.Invoke((MethodInvoker)(() => ((Button)Get(f, "butOk")).PerformClick()));
                        }
                        else if (f is DialogMirr && MirrorSlot == 0)
                        {
                            f.Invoke((MethodInvoker)(() => Click(f, "label10_Click")));
                        }
                        else if (f is DialogMirr && ((Button)Get(f, "butOk" + MirrorSlot)).Enabled)
                        {
                            f.Invoke((MethodInvoker)(() => ((Button)Get(f, "butOk" + MirrorSlot)).PerformClick()));
                        }
                    }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                }
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            running = false;
            user.Join();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }
    }
}
