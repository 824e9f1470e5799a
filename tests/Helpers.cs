/*
 * Shared steps for the window tests. Each test runs Form1 in its own folder, so the key, database
 * and host files it writes stay apart. Buttons and dialogs are driven by control name, and the
 * message loop is pumped with Application.DoEvents after each step so handlers finish before the
 * next assertion. WhenShown answers modal dialogs from a timer, because ShowDialog blocks the test
 * thread until they close. Sign builds signed DNS-name records, and StartSyncServer runs the sync
 * server's loop on a background thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using UCIS.NaCl.v2;
using Xunit;

// Form1 keeps its files in the current folder, which the tests change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ARClient.Tests
{
    static class Helpers
    {
        /// <summary>
        /// Fixed seeds give keys that stay the same across runs and differ from the random key the
        /// program writes to key.dat.
        /// </summary>
        public static readonly ed25519keypair OtherKey = new ed25519keypair(Enumerable.Repeat((byte)7, 32).ToArray());
        public static readonly ed25519keypair ThirdKey = new ed25519keypair(Enumerable.Repeat((byte)9, 32).ToArray());

        /// <summary>
        /// Current time in Unix seconds, cut to uint; tests use it as a serial, so a later call
        /// gives the same or a higher one.
        /// </summary>
        public static uint Now { get { return (uint)MARCUpdate.DateTimeToUnix(DateTime.UtcNow); } }

        /// <summary>
        /// Makes an empty folder and starts the program there, as a user would.
        /// </summary>
        public static Form1 StartIn(string folder = null)
        {
            // With no folder, a new uniquely named one is made under the temp path. Passing a
            // folder instead restarts the program on the files an earlier Form1 left there.
            if (folder == null)
            {
                folder = Path.Combine(Path.GetTempPath(), "arclient-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
            }
            // Form1 opens key.dat, database.dat and hosts.txt by relative path, so the current
            // directory decides which files it uses.
            Environment.CurrentDirectory = folder;
            Form1 main = new Form1();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static void Quit(Form1 main)
        {
            // The flag is set first so FormClosing does not ask about unsaved changes, which would
            // block the test in a message box.
            main.DatabaseSaved = true;
            main.Close();
            main.Dispose();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Control form, string name)
        {
            // PerformClick runs the handler at once. If the handler opens a modal dialog, this
            // returns only after the dialog closes, so such dialogs need WhenShown set up before
            // the click.
            Find<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        public static frmEditResource OpenEditor(Form1 main)
        {
            frmEditResource editor = new frmEditResource();
            editor.MainForm = main;
            // Shown modeless, unlike the btnNew path, so the test thread keeps control while the
            // editor stays open.
            editor.Show(main);
            Application.DoEvents();
            return editor;
        }

        public static void ShowTab(frmEditResource editor, int index)
        {
            Find<TabControl>(editor, "tabControl1").SelectedIndex = index;
            Application.DoEvents();
        }

        /// <summary>
        /// Runs one step each time a form of type T is shown in a modal loop, in order.
        /// </summary>
        public static void WhenShown<T>(params Action<T>[] steps) where T : Form
        {
            Queue<Action<T>> queue = new Queue<Action<T>>(steps);
            HashSet<T> seen = new HashSet<T>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                // Only a visible modal form that is still unanswered counts, so a dialog that the
                // previous step answered is not handled again while it closes.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None);
                if (form == null) return;
                // Mono keeps the last DialogResult when a dialog is shown again; a new showing
                // starts unanswered.
                if (seen.Add(form))
                    form.VisibleChanged += delegate { if (form.Visible) form.DialogResult = DialogResult.None; };
                // Each tick handles at most one dialog. The timer is disposed after the last step,
                // so dialogs after that are left to the test.
                queue.Dequeue()(form);
                if (queue.Count == 0) timer.Dispose();
            };
            // A Windows Forms timer ticks on the UI thread, so its steps run inside the modal loop
            // that ShowDialog starts.
            timer.Start();
        }

        public static Action<frmTextInput> Answer(string text)
        {
            // Setting DialogResult on a modal form closes it, so ShowDialog returns OK with the
            // text in Value.
            return f => { f.Value = text; f.DialogResult = DialogResult.OK; };
        }

        public static MARCUpdate Sign(ed25519keypair key, string domain, uint serial, uint? expiration = null, byte[] transfer = null)
        {
            // The DNSName type byte, then the domain's UTF-8 bytes; for example, "a.ano" gives 4
            // and then five bytes. The record is signed with a null value.
            byte[] label = new byte[] { (byte)ResourceType.DNSName }.Concat(System.Text.Encoding.UTF8.GetBytes(domain)).ToArray();
            return MARCUpdate.Create(key, serial, label, null, expiration, transfer);
        }

        /// <summary>
        /// Starts the sync server stand-in on a free port; returns its address.
        /// </summary>
        public static string StartSyncServer()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            // Main never returns from its listen loop, so it runs on a background thread that ends
            // with the test process.
            Thread server = new Thread(() => SyncServer.Program.Main(new[] { url }));
            server.IsBackground = true;
            server.Start();
            // Gives the listener time to start before the first request.
            Thread.Sleep(500);
            return url;
        }

        public static int FreePort()
        {
            // Binding port 0 makes the system pick a free port, which is read back and released
            // for the caller.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
