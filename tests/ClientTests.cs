/*
 * NUnit tests that drive the evnoDor print client's main window, Form1, by reaching its private
 * controls through reflection and then checking both the controls and the XML files the client
 * writes. SetUp and TearDown put the servers file, the profiles file and evnoDor.exe.config into a
 * known state, so no test sees another test's leftovers. Each test first writes any server or
 * profile lists it needs, then calls Start, and then clicks menu items or buttons through Click
 * and Press. Each click runs inside Modal.Run, and an optional callback gets the dialog the click
 * opens; Fill builds such callbacks.
 */
namespace Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using evnoDor;
    using NUnit.Framework;
    using WebClient.Security;
    using WebPrint;

    /// <summary>
    /// RequiresSTA is needed because WinForms controls such as WebBrowser must be created on a
    /// single-threaded apartment thread.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class ClientTests
    {
        /// <summary>
        /// The client's config files are expected next to the test binaries, in the application
        /// base directory.
        /// </summary>
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string ServersFile = Path.Combine(Bin, "FXServers.config");
        private static readonly string ConfigFile = Path.Combine(Bin, "evnoDor.exe.config");
        /// <summary>
        /// SetUp deletes this file, so each test starts with no profiles unless it writes some
        /// itself.
        /// </summary>
        private static readonly string ProfilesFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WelsaRix\Printer\Profiles.config";
        /// <summary>
        /// Holds the text of evnoDor.exe.config as read in SetUp; TearDown writes it back, so a
        /// locale change made by a test does not reach the next test.
        /// </summary>
        private string config;
        private string document;
        /// <summary>
        /// TearDown disposes this form unless a test already disposed it.
        /// </summary>
        private Form1 form;

        [SetUp]
        public void SetUp()
        {
            config = File.ReadAllText(ConfigFile);
            File.Delete(ServersFile);
            File.Delete(ProfilesFile);
            // Modal.Shown is cleared so that a test's assertions on it see only the texts
            // collected during that test.
            Modal.Shown.Clear();
            // A seven-byte document in the home folder; the exit tests check whether the client
            // keeps or deletes it.
            document = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "fax.tif");
            File.WriteAllBytes(document, new byte[] { 73, 73, 42, 0, 1, 2, 3 });
        }

        [TearDown]
        public void TearDown()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Dispose();
            }
            File.WriteAllText(ConfigFile, config);
            // Without RefreshSection, ConfigurationManager would go on serving the appSettings it
            // cached before the file was restored.
            ConfigurationManager.RefreshSection("appSettings");
            File.Delete(ServersFile);
        }

        /// <summary>
        /// Serializes the given servers into the file the client reads when Form1 is created, so it
        /// must be called before Start.
        /// </summary>
        internal static void WriteServers(params fServer[] list)
        {
            FServers servers = new FServers();
            servers.WelsaRixServer.AddRange(list);
            using (StreamWriter writer = new StreamWriter(ServersFile))
            {
                new XmlSerializer(typeof(FServers)).Serialize(writer, servers);
            }
        }

        /// <summary>
        /// Builds a profile the way the client stores one. The company and sender are derived from
        /// the name: for example, "Office" gives "Office Ltd" and "Sender Office". The password is
        /// encrypted with FXCEncrypt under the user name, the same form the profile tests read back
        /// with FXCDecrypt.
        /// </summary>
        internal static fProfile Profile(string name, string user, string password, bool save)
        {
            return new fProfile { ProfileName = name, CompanyName = name + " Ltd", SenderName = "Sender " + name, FXUserName = user, FXPass = Secure.FXCEncrypt(password, user), SavePassword = save };
        }

        private static void WriteProfiles(params fProfile[] list)
        {
            // The application-data subfolder may not exist yet, and StreamWriter cannot create
            // missing directories.
            Directory.CreateDirectory(Path.GetDirectoryName(ProfilesFile));
            Profiles profiles = new Profiles();
            profiles.UserProfile.AddRange(list);
            using (StreamWriter writer = new StreamWriter(ProfilesFile))
            {
                new XmlSerializer(typeof(Profiles)).Serialize(writer, profiles);
            }
        }

        /// <summary>
        /// Deserializes a file the client wrote, so tests can check what was actually saved instead
        /// of only what the form shows.
        /// </summary>
        private static T Read<T>(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>Form1 as Main creates it, shown; message boxes are answered.</summary>
        internal static Form1 Start(params string[] args)
        {
            Form1 started = null;
            Modal.Run(() =>
            {
                // Passes args the way Main would, so a path in args plays the role of the document
                // to print.
                started = new Form1(args);
                started.Show();
                // DoEvents lets queued window messages be handled before the caller looks at the
                // controls.
                Application.DoEvents();
            });
            return started;
        }

        internal static T Get<T>(Form1 client, string name)
        {
            // Reads a private instance field by name. A name Form1 lacks makes GetField return
            // null and the call throw NullReferenceException, and a field of another type makes
            // the cast throw InvalidCastException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
        }

        private T Get<T>(string name)
        {
            return Get<T>(form, name);
        }

        /// <summary>
        /// Click serves menu items (ToolStripItem) and Press serves buttons. In both, answer
        /// receives the dialog the click opens.
        /// </summary>
        private void Click(string name, Action<Form> answer = null)
        {
            Modal.Run(() => Get<ToolStripItem>(name).PerformClick(), answer);
        }

        private void Press(string name, Action<Form> answer = null)
        {
            Modal.Run(() => Get<Button>(name).PerformClick(), answer);
        }

        private static Action<Form> Fill(params object[] nameAndValue)
        {
            // Takes name/value pairs. For example, Fill("txtServerName", "Main", "chkWinAuth",
            // true) sets the text box to "Main", ticks the check box and then presses the dialog's
            // AcceptButton. An odd count of arguments makes the last value's index run past the
            // array.
            return dialog =>
            {
                for (int i = 0; i < nameAndValue.Length; i += 2)
                {
                    // Controls[name] searches only the dialog's direct children. A control nested
                    // in a panel, or a wrong name, gives null here.
                    Control control = dialog.Controls[(string)nameAndValue[i]];
                    if (control is CheckBox)
                    {
                        ((CheckBox)control).Checked = (bool)nameAndValue[i + 1];
                    }
                    else
                    {
                        control.Text = (string)nameAndValue[i + 1];
                    }
                }
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        private string[] Names(string combo)
        {
            // Items that are not fServer are cast to fProfile, so for the server list's "Add
            // new..." entry to be named here it must itself be an fServer with that name.
            return Get<ComboBox>(combo).Items.Cast<object>().Select(item => item is fServer ? ((fServer)item).WelsaRixServerName : ((fProfile)item).ProfileName).ToArray();
        }

        [Test]
        public void StartWithDocumentLoadsServersProfilesAndSettings()
        {
            WriteServers(new fServer("Main", "http://127.0.0.1:1", false), new fServer("Backup", "http://127.0.0.1:2", false));
            WriteProfiles(Profile("Office", "anna", "secret", false), Profile("Home", "bert", "pa55", true));
            form = Start(document);
            // With valid server and profile files, starting opens no message box.
            Assert.That(Modal.Shown, Is.Empty);
            Assert.That(Names("cboLoginServer"), Is.EqualTo(new[] { "Main", "Backup" }));
            // The server list has one more entry than the login list: the "Add new..." item at the
            // end.
            Assert.That(Names("cboServerList"), Is.EqualTo(new[] { "Main", "Backup", "Add new..." }));
            Assert.That(Names("comProSel"), Is.EqualTo(new[] { "Office", "Home" }));
            Assert.That(Names("comEditPro"), Is.EqualTo(new[] { "Office", "Home" }));
            Assert.That(Get<TextBox>("txtServer").Text, Is.EqualTo("localhost"));
            Assert.That(Get<TextBox>("txtPort").Text, Is.EqualTo("80"));
            Assert.That(Get<Panel>("panLogin").Visible && !Get<Panel>("panEdit").Visible && !Get<WebBrowser>("webBrowser1").Visible);
            Assert.That(Get<TextBox>("txtLoginUser").Text, Is.EqualTo("anna"));
            // The first profile has SavePassword false, so the password box stays empty even
            // though the file holds an encrypted password.
            Assert.That(Get<TextBox>("txtLoginPwd").Text, Is.Empty);
            // Selecting the profile that saves its password fills in both the user and the
            // decrypted password.
            Get<ComboBox>("comProSel").SelectedIndex = 1;
            Assert.That(Get<TextBox>("txtLoginUser").Text, Is.EqualTo("bert"));
            Assert.That(Get<TextBox>("txtLoginPwd").Text, Is.EqualTo("pa55"));
        }

        [Test]
        public void StartWithoutServersOrDocument()
        {
            form = Start(document);
            // With no servers file, both server lists stay empty, and the "Add new..." entry is
            // not added either.
            Assert.That(Get<ComboBox>("cboLoginServer").Items, Is.Empty);
            Assert.That(Get<ComboBox>("cboServerList").Items, Is.Empty);
            form.Dispose();
            // Starting without a document still shows the form and opens no message.
            form = Start();
            Assert.That(Modal.Shown, Is.Empty);
            Assert.That(form.Visible);
        }

        [Test]
        public void AddEditAndRemoveServers()
        {
            form = Start(document);
            Click("profileToolStripMenuItem");
            // The check box chkWinAuth becomes the saved WindowsaAuthentication flag, as the edit
            // step below reads back.
            Press("btnSaveSvr", Fill("txtServerName", "Main", "txtServerUrl", "http://127.0.0.1:1", "chkWinAuth", true));
            Assert.That(Read<FServers>(ServersFile).WelsaRixServer.Single().WelsaRixServerUrl, Is.EqualTo("http://127.0.0.1:1"));
            Assert.That(Names("cboLoginServer"), Is.EqualTo(new[] { "Main" }));
            Assert.That(Get<Panel>("panLogin").Visible && !Get<Panel>("panEdit").Visible);

            Click("profileToolStripMenuItem");
            Press("btnSaveSvr", dialog =>
            {
                // The edit dialog opens filled with the selected server, including its
                // Windows-authentication flag.
                Assert.That(dialog.Controls["txtServerName"].Text + " " + ((CheckBox)dialog.Controls["chkWinAuth"]).Checked, Is.EqualTo("Main True"));
                Fill("txtServerName", "Renamed", "txtServerUrl", "http://127.0.0.1:3")(dialog);
            });
            fServer saved = Read<FServers>(ServersFile).WelsaRixServer.Single();
            Assert.That(saved.WelsaRixServerName + " " + saved.WelsaRixServerUrl + " " + saved.WindowsaAuthentication, Is.EqualTo("Renamed http://127.0.0.1:3 True"));
            Assert.That(Names("cboServerList"), Is.EqualTo(new[] { "Renamed", "Add new..." }));

            Click("profileToolStripMenuItem");
            // Removing asks for confirmation first, and that question is the only text collected.
            Press("btnRemoveSvr");
            Assert.That(Modal.Shown, Is.EqualTo(new[] { "Remove the selected server?" }));
            Assert.That(Read<FServers>(ServersFile).WelsaRixServer, Is.Empty);
            Assert.That(Get<ComboBox>("cboLoginServer").Items, Is.Empty);

            // Ticking SSL switches the port to 443, and clearing it switches it back to 80.
            Get<CheckBox>("chkSSL").Checked = true;
            Assert.That(Get<TextBox>("txtPort").Text, Is.EqualTo("443"));
            Get<CheckBox>("chkSSL").Checked = false;
            Assert.That(Get<TextBox>("txtPort").Text, Is.EqualTo("80"));
        }

        [Test]
        public void AddEditAndRemoveProfiles()
        {
            form = Start(document);
            Click("profileToolStripMenuItem");
            Press("btnAddNewP", Fill("txtProfile", "Office", "txtCompany", "ACME", "txtSender", "Anna", "txtUser", "anna", "txtPass", "secret", "chkRememberPass", true));
            fProfile added = Read<Profiles>(ProfilesFile).UserProfile.Single();
            Assert.That(added.ProfileName + " " + added.CompanyName + " " + added.FXUserName + " " + added.SavePassword, Is.EqualTo("Office ACME anna True"));
            // The profiles file never holds the typed password; it holds the FXCEncrypt result
            // keyed by the user name.
            Assert.That(added.FXPass, Is.Not.EqualTo("secret"));
            Assert.That(Secure.FXCDecrypt(added.FXPass, "anna"), Is.EqualTo("secret"));
            string asOtherUser = null;
            // Decrypting under another user name may throw CryptographicException or return other
            // text; either outcome passes, as long as the result is not the password.
            try
            {
                asOtherUser = Secure.FXCDecrypt(added.FXPass, "bert");
            }
            catch (CryptographicException)
            {
            }
            Assert.That(asOtherUser, Is.Not.EqualTo("secret"));
            Assert.That(Names("comProSel"), Is.EqualTo(new[] { "Office" }));
            // A new profile with its password remembered is selected and fills the login password
            // box.
            Assert.That(Get<TextBox>("txtLoginPwd").Text, Is.EqualTo("secret"));

            Press("btnEditP", dialog =>
            {
                Assert.That(dialog.Controls["txtPass"].Text, Is.EqualTo("secret"));
                Fill("txtCompany", "Other", "txtPass", "new")(dialog);
            });
            fProfile edited = Read<Profiles>(ProfilesFile).UserProfile.Single();
            Assert.That(edited.ProfileName + " " + edited.CompanyName + " " + edited.FXUserName + " " + edited.SavePassword, Is.EqualTo("Office Other anna True"));
            Assert.That(Secure.FXCDecrypt(edited.FXPass, "anna"), Is.EqualTo("new"));

            Press("btnRemoveP");
            Assert.That(Modal.Shown, Is.EqualTo(new[] { "Remove the selected profile?" }));
            Assert.That(Read<Profiles>(ProfilesFile).UserProfile, Is.Empty);

            Press("btnAddNewP", Fill("txtProfile", "Kiosk", "txtUser", "carl", "txtPass", "typed", "chkRememberPass", false));
            // A profile that does not remember its password is stored with an empty FXPass, and
            // its edit dialog shows an empty password.
            Assert.That(Read<Profiles>(ProfilesFile).UserProfile.Single().FXPass, Is.Empty);
            Press("btnEditP", dialog =>
            {
                Assert.That(dialog.Controls["txtPass"].Text, Is.Empty);
                Fill("txtCompany", "Kiosk Ltd")(dialog);
            });
            // The count of 1 is the remove question only, so adding and editing a profile open no
            // message box.
            Assert.That(Read<Profiles>(ProfilesFile).UserProfile.Single().CompanyName + " " + Modal.Shown.Count, Is.EqualTo("Kiosk Ltd 1"));
        }

        /// <summary>A restart: a new domain reads evnoDor.exe.config afresh and starts Form1 there.</summary>
        public class Restart : MarshalByRefObject
        {
            public string[] Texts()
            {
                Form1 started = Start();
                Modal.Run(() => Get<Button>(started, "btnLogin").PerformClick());
                string[] texts = { started.Text, Get<Button>(started, "btnLogin").Text, Modal.Shown.Single() };
                started.Dispose();
                return texts;
            }
        }

        [Test]
        public void SaveAndExitKeepsDocumentDeleteAndExitRemovesIt()
        {
            form = Start(document);
            Press("btnSaveNExit");
            // The save-and-exit button hides the form and leaves the document in place. WaitFor is
            // given a limit of 5 for the form to disappear.
            Assert.That(Modal.WaitFor(() => !form.Visible, 5));
            Assert.That(File.Exists(document));
            form = Start(document);
            Press("btnDelnExit");
            // The delete-and-exit button also hides the form, but removes the document.
            Assert.That(Modal.WaitFor(() => !form.Visible, 5));
            Assert.That(File.Exists(document), Is.False);
        }

        [Test]
        public void GermanAfterRestartThenEnglish()
        {
            form = Start(document);
            Click("germanGermanyToolStripMenuItem");
            // The language menu writes the Locale key straight into evnoDor.exe.config. The
            // current domain keeps its cached settings, so the effect is checked in a new domain.
            StringAssert.Contains("<add key=\"Locale\" value=\"de-DE\" />", File.ReadAllText(ConfigFile));
            // The domain is not unloaded: its WinForms set the process's X11 error handler.
            AppDomain domain = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
            // The new domain is given this domain's setup, so it loads the same assemblies and the
            // same config file from the same base directory.
            Restart restart = (Restart)domain.CreateInstanceAndUnwrap(typeof(Restart).Assembly.FullName, typeof(Restart).FullName);
            Assert.That(restart.Texts(), Is.EqualTo(new[] { "Fax-Webdruck", "Anmelden", "Bitte geben Sie einen Benutzernamen und ein Kennwort ein." }));
            // Switching back writes en-US. TearDown restores the original config text in any case.
            Click("defaultEnglishToolStripMenuItem");
            StringAssert.Contains("<add key=\"Locale\" value=\"en-US\" />", File.ReadAllText(ConfigFile));
        }

        [Test]
        public void Menus()
        {
            form = Start(document);
            Click("profileToolStripMenuItem");
            Assert.That(Get<Panel>("panEdit").Visible && !Get<Panel>("panLogin").Visible);
            Click("loginToolStripMenuItem");
            Assert.That(Get<Panel>("panLogin").Visible && !Get<Panel>("panEdit").Visible);

            Click("statusBarToolStripMenuItem");
            Assert.That(Get<StatusStrip>("statusStrip1").Visible, Is.False);
            Click("statusBarToolStripMenuItem");
            Assert.That(Get<StatusStrip>("statusStrip1").Visible);

            ToolStripItem exit = Get<ToolStripItem>("exitToolStripMenuItem");
            // OnMouseEnter and OnMouseLeave are protected, so reflection raises them to imitate
            // the pointer moving over and off the Exit item.
            MethodInfo raise = typeof(ToolStripItem).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(exit, new object[] { EventArgs.Empty });
            Assert.That(Get<ToolStripStatusLabel>("tsStatus").Text, Is.EqualTo("Close the program"));
            typeof(ToolStripItem).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(exit, new object[] { EventArgs.Empty });
            Assert.That(Get<ToolStripStatusLabel>("tsStatus").Text, Is.EqualTo("Ready"));

            Click("aboutToolStripMenuItem");
            // The About box is found through Application.OpenForms, and Single makes the test fail
            // if none or more than one is open.
            AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().Single();
            StringAssert.Contains("Version 1.0.0.0", about.Controls["lblVersion"].Text);
            ((Button)about.AcceptButton).PerformClick();
            // Its accept button closes the box, and that also disposes it.
            Assert.That(about.IsDisposed);

            Click("exitToolStripMenuItem");
            // The Exit menu item hides the form, just as the exit buttons do.
            Assert.That(Modal.WaitFor(() => !form.Visible, 5));
        }
    }
}
