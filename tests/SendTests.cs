/*
 * End-to-end upload tests. For the whole fixture, FaxServer.exe runs under mono on a free loopback
 * port, and every line it prints is collected in printed. Each test writes a server list and
 * starts the client form or the tray with a 3000-byte document. Logins and menu clicks run inside
 * Modal.Run, so every message box is recorded in Modal.Shown. The test then checks the files the
 * server stored under Jobs, in one folder per user. SetUp empties Jobs and rewrites the document,
 * and TearDown disposes the form and deletes the server config, so each test starts from the same
 * state.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using evnoDor;
    using Microsoft.Win32;
    using NUnit.Framework;
    using pririNo;
    using WebPrint;

    /// <summary>Uploads to the fax server stand-in of stubs/, started as its README says.</summary>
    [TestFixture, RequiresSTA]
    public class SendTests
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The server is given this folder as its third argument. Stored reads the per-user
        /// subfolders under it.
        /// </summary>
        private static readonly string Jobs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "jobs");
        /// <summary>
        /// Filled from the server's output threads, so every access locks the list itself.
        /// </summary>
        private readonly List<string> printed = new List<string>();
        private Process server;
        private string url;
        private string document;
        private Form1 form;

        [TestFixtureSetUp]
        public void StartServer()
        {
            // Binding to port 0 lets the OS choose a free port. The listener is stopped right away
            // so the server process can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            url = "http://127.0.0.1:" + port;
            // The arguments are the server executable from the test binary folder, the port, the
            // users file one folder above, and the jobs folder. The two paths are quoted because
            // they may contain spaces.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}FaxServer.exe\" {1} \"{0}../stubs/users.txt\" \"{2}\"", Bin, port, Jobs));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            server = Process.Start(start);
            // These handlers run on other threads, hence the lock. Both stdout and stderr go into
            // the same list, in arrival order.
            server.OutputDataReceived += (s, e) => { lock (printed) { printed.Add(e.Data); } };
            server.ErrorDataReceived += (s, e) => { lock (printed) { printed.Add(e.Data); } };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // The first printed line serves as the sign that the server is up. Without it, the
            // first test could connect before the server listens.
            Assert.That(Modal.WaitFor(() => Printed.Any()), "the fax server stand-in did not start");
        }

        [TestFixtureTearDown]
        public void StopServer()
        {
            server.Kill();
        }

        [SetUp]
        public void SetUp()
        {
            // Removing Jobs means Stored counts only this test's uploads.
            // EmptyOrWrongPasswordSendsNothing relies on the folder being absent.
            if (Directory.Exists(Jobs))
            {
                Directory.Delete(Jobs, true);
            }
            Modal.Shown.Clear();
            document = Path.Combine(Environment.GetEnvironmentVariable("HOME"), TestContext.CurrentContext.Test.Name + ".tif");
            // Casting i to byte wraps, so the content repeats 0 to 255 across 3000 bytes. That
            // size appears in the log line LoginAndSend expects.
            File.WriteAllBytes(document, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
        }

        [TearDown]
        public void TearDown()
        {
            // Resets the flag that WindowsAuthenticationUploadsByItself sets to true, so later
            // tests are not affected by it.
            Control.CheckForIllegalCrossThreadCalls = false;
            if (form != null)
            {
                form.Dispose();
            }
            // Deleting FXServers.config from the binary folder keeps one test's server settings
            // from reaching the next test.
            File.Delete(Path.Combine(Bin, "FXServers.config"));
        }

        private string[] Printed
        {
            // Returns a copy taken under the lock, so callers can enumerate it while output keeps
            // arriving.
            get { lock (printed) { return printed.ToArray(); } }
        }

        /// <summary>The documents the stand-in stored for the user.</summary>
        private static string[] Stored(string user)
        {
            string folder = Path.Combine(Jobs, user);
            // Returns an empty array while nothing has been stored, so callers can test Length
            // without checking for the folder.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        private void AssertStoredOnce(string user)
        {
            // Waits until exactly one file exists, then compares it byte for byte with the
            // document SetUp wrote.
            Assert.That(Modal.WaitFor(() => Stored(user).Length == 1), "nothing stored for " + user);
            Assert.That(File.ReadAllBytes(Stored(user)[0]), Is.EqualTo(File.ReadAllBytes(document)));
        }

        private void Login(string user, string password)
        {
            ClientTests.Get<TextBox>(form, "txtLoginUser").Text = user;
            ClientTests.Get<TextBox>(form, "txtLoginPwd").Text = password;
            // The click runs inside Modal.Run, so a validation or error box is recorded and
            // answered, not left blocking the test.
            Modal.Run(() => ClientTests.Get<Button>(form, "btnLogin").PerformClick());
        }

        [Test]
        public void LoginAndSend()
        {
            // The third argument is false here, so the client shows its login panel.
            // WindowsAuthenticationUploadsByItself passes true, and there the client uploads
            // without one.
            ClientTests.WriteServers(new fServer("Fax", url, false));
            form = ClientTests.Start(document);
            Login("anna", "secret");
            Assert.That(Modal.Shown, Is.Empty);
            AssertStoredOnce("anna");
            Assert.That(ClientTests.Get<Panel>(form, "panLogin").Visible, Is.False);
            // The server numbers jobs from 1 per run and names the file fax-1.tif. The expected
            // size matches the 3000 bytes from SetUp.
            Assert.That(Modal.WaitFor(() => Printed.Any(line => line.StartsWith("job 1 stored: user anna, fax-1.tif, 3000 bytes"))));
        }

        [Test]
        public void EmptyOrWrongPasswordSendsNothing()
        {
            ClientTests.WriteServers(new fServer("Fax", url, false));
            form = ClientTests.Start(document);
            // A whitespace-only password gives the local validation box and nothing is sent. The
            // next login then reaches the server and gets a 401 back, reported in the second box.
            Login("anna", " ");
            Assert.That(Modal.Shown, Is.EqualTo(new[] { "Please enter a user name and a password." }));
            Login("anna", "wrong");
            StringAssert.StartsWith("The document could not be uploaded: ", Modal.Shown[1]);
            StringAssert.Contains("401", Modal.Shown[1]);
            // SetUp deleted Jobs, so the folder still being absent proves that neither attempt
            // stored anything.
            Assert.That(Directory.Exists(Jobs), Is.False);
            Assert.That(ClientTests.Get<Panel>(form, "panLogin").Visible);
        }

        [Test]
        public void WindowsAuthenticationUploadsByItself()
        {
            ClientTests.WriteServers(new fServer("Fax", url, true));
            // The timer's upload must run on the UI thread: a control touched from another throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            form = ClientTests.Start(document);
            Assert.That(ClientTests.Get<Panel>(form, "panLogin").Visible, Is.False);
            AssertStoredOnce("admin");
            // Clicking the login menu item uploads the document again. The count is asserted
            // without waiting, so the second upload is finished once the click returns.
            Modal.Run(() => ClientTests.Get<ToolStripItem>(form, "loginToolStripMenuItem").PerformClick());
            Assert.That(Stored("admin").Length, Is.EqualTo(2));
        }

        [Test]
        public void TrayHandsOnToWebClient()
        {
            ClientTests.WriteServers(new fServer("Fax", url, true));
            // Clearing the values key first means State writes a fresh web-client hold with one
            // held document.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\WelsaRixIPPrinterTempValues", false);
            TrayTests.State("True", "True", 1, document);
            fendaTro tray = TrayTests.StartTray();
            try
            {
                // Item 3 is the hold/release entry. Releasing while the web client is chosen
                // starts evnoDor.exe with the document, and the upload then comes from that
                // process.
                tray.cntxMenu.MenuItems[3].PerformClick();
                AssertStoredOnce("admin");
            }
            finally
            {
                tray.notifyicon.Dispose();
                tray.Dispose();
                // Runs in finally so the web client process is ended even when the upload
                // assertion fails.
                EndClient();
            }
        }

        /// <summary>Ends the web client that the tray started with the document.</summary>
        private void EndClient()
        {
            int ended = 0;
            // Uses the Linux /proc tree: every numeric folder is a process, and its cmdline file
            // holds the arguments separated by NUL characters.
            foreach (string folder in Directory.GetDirectories("/proc"))
            {
                int pid;
                string cmdline = Path.Combine(folder, "cmdline");
                if (int.TryParse(Path.GetFileName(folder), out pid) && File.Exists(cmdline))
                {
                    string[] argv = File.ReadAllText(cmdline).Split('\0');
                    // A match needs both the web client executable and this test's document path,
                    // so other evnoDor processes are left alone.
                    if (argv.Any(arg => arg.EndsWith("evnoDor.exe")) && argv.Contains(document))
                    {
                        Process.GetProcessById(pid).Kill();
                        ended++;
                    }
                }
            }
            // Exactly one match is expected. Zero means the tray never launched the client with
            // this document.
            Assert.That(ended, Is.EqualTo(1), "the web client was not started with the document");
        }
    }
}
