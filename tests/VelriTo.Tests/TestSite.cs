using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using VelriTo.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriTo.Tests
{
    /// <summary>
    /// The stand-in site on a free port, Settings.Default.SiteAddress pointed at it, and the
    /// database made from nodes.sql as the program makes it.
    /// </summary>
    public sealed class TestSite : IDisposable
    {
        public readonly int Port;
        // in its own process, as it is run: in the test process, after windows and the clipboard had been used,
        // Mono's HttpListener stopped answering in about half of the runs
        private readonly Process site;

        public TestSite()
        {
            // Port 0 lets the system pick, and the site process is told this number.
            Port = FreePort();
            site = Process.Start(new ProcessStartInfo("mono", "AmazonSite.exe " + Port) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            // Up to 100 refused connects, 100 ms apart, are retried. On the 101st the filter is
            // false, so the SocketException fails the fixture.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    break;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
            Settings.Default["SiteAddress"] = "http://127.0.0.1:" + Port + "/";
            Settings.Default.UseProxies = false;
            // Runs after the site address is set, as when the program starts.
            Program.CreateDatabase();
        }

        /// <summary>
        /// A loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            // Clearing the address stops later code from calling a dead process.
            site.Kill();
            Settings.Default["SiteAddress"] = "";
        }

        /// <summary>
        /// Static, so the whole run uses one UI thread, started when TestSite is first used.
        /// </summary>
        private static readonly Form uiHost = StartUiThread();

        /// <summary>
        /// Windows live on one thread with a message loop, as in the program, whichever
        /// thread xunit runs a test on.
        /// </summary>
        private static Form StartUiThread()
        {
            Form host = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                host = new Form();
                // Reading Handle creates the window on this thread, so Invoke from other threads
                // has a target once ready is set.
                host.Handle.ToString();
                ready.Set();
                // A loop with no main form runs until the process ends. IsBackground stops it from
                // keeping the process alive.
                Application.Run();
            }) { IsBackground = true };
            // The clipboard and Windows Forms need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return host;
        }

        public static void OnUi(Action action)
        {
            Exception error = null;
            // Invoke blocks until the action has run. The exception is caught inside and rethrown
            // here with its original stack, unwrapped.
            uiHost.Invoke((Action)(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// The main window as Program creates it.
        /// </summary>
        public static Main NewMain()
        {
            OnUi(() =>
            {
                // Only one main window stays open. Any reference to an earlier Main now points to
                // a disposed window.
                Globals.Main?.Dispose();
                Globals.Main = new Main();
                Globals.Main.Show();
            });
            return Globals.Main;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // The name must match exactly one control among all descendants.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs action on the UI thread once a window titled title is open, e.g. a MessageBox or a dialog.
        /// </summary>
        public static void WhenOpen(string title, Action<Form> action)
        {
            // A Forms timer ticks on the thread that made it, so WhenOpen must be called on the UI
            // thread. Its ticks still arrive while a modal dialog runs its own loop.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A window with this title is skipped while it is hidden.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == title && x.Visible);
                if (form != null)
                {
                    // Disposed before the action, so the action runs once even if it opens another
                    // window with the same title.
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }
    }
}
