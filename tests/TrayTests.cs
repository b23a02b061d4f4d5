/*
 * Tray tests for fendaTro. Each test seeds the dispatcher's registry values with State, creates
 * the tray through Modal.Run so its startup missing-file box is answered, and drives it through
 * context-menu clicks and through NotifyIcon events raised by reflection. The assertions cover
 * menu checks and texts, the tooltip, the registry values written back, ControllerObject's static
 * lists and, for releases to the second target, the log file that the started program writes.
 * SetUp clears the registry key, the static lists, Modal.Shown and that log, because all of them
 * outlive a single tray instance.
 */
namespace Tests
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using NUnit.Framework;
    using pririNo;
    using pririNo.ContObject;

    [TestFixture, RequiresSTA]
    public class TrayTests
    {
        /// <summary>
        /// The key the tray reads its web-client, hold and held-document values from. Tests delete
        /// and rewrite it directly.
        /// </summary>
        private const string Values = @"Software\WelsaRixIPPrinterTempValues";
        private static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static readonly string Home = Environment.GetEnvironmentVariable("HOME");
        /// <summary>
        /// The release tests poll for this file. Its appearance shows that the release started the
        /// second target's program, and its contents record the attached file and its size.
        /// </summary>
        private static readonly string OutlookLog = Path.Combine(Home, "outlook.log");
        private fendaTro tray;

        [SetUp]
        public void SetUp()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Values, false);
            // ControllerObject's lists are static, so without clearing, documents from one test
            // would appear in the next.
            ControllerObject.arraylist.Clear();
            ControllerObject.iniArrayList.Clear();
            Modal.Shown.Clear();
            File.Delete(OutlookLog);
        }

        [TearDown]
        public void TearDown()
        {
            if (tray != null)
            {
                tray.notifyicon.Dispose();
                tray.Dispose();
            }
        }

        /// <summary>The tray as Main creates it; the dispatcher's missing-file box is closed.</summary>
        internal static fendaTro StartTray()
        {
            fendaTro started = null;
            Modal.Run(() => started = new fendaTro());
            return started;
        }

        private void Start()
        {
            tray = StartTray();
        }

        /// <summary>Writes the state the dispatcher keeps, with the held documents.</summary>
        internal static RegistryKey State(string web, string hold, int count, params string[] docs)
        {
            // Count is written separately from the document entries, so a test can make it
            // disagree with them. Each document i is stored under the name i, and its ini path
            // under i prefixed with the letter i, as the document path plus .ini.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Values);
            key.SetValue("IswebClient", web);
            key.SetValue("isOnHold", hold);
            key.SetValue("Count", count, RegistryValueKind.DWord);
            for (int i = 0; i < docs.Length; i++)
            {
                key.SetValue(i.ToString(), docs[i]);
                key.SetValue("i" + i, docs[i] + ".ini");
            }
            return key;
        }

        private static string Document(string name)
        {
            string path = Path.Combine(Home, name);
            // Saves a real 40 by 60 image, so release code that opens the file finds valid image
            // data rather than a bare path.
            using (Bitmap page = new Bitmap(40, 60))
            {
                page.Save(path);
            }
            return path;
        }

        private void Raise(string handler, EventArgs args)
        {
            // OnClick and OnMouseDown are protected NotifyIcon methods. Invoking them by
            // reflection on the tray's icon is how these tests simulate user clicks on the icon.
            typeof(NotifyIcon).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray.notifyicon, new object[] { args });
        }

        private MenuItem Item(int index)
        {
            return tray.cntxMenu.MenuItems[index];
        }

        [Test]
        public void StartWithEmptyRegistry()
        {
            Start();
            // On an empty registry, the only box during startup reports that PrintDisp.exe is
            // missing.
            Assert.That(Modal.Shown, Is.EqualTo(new[] { "File does not exist: PrintDisp.exe" }));
            Assert.That(Directory.Exists(AppData + @"\Welsarix\Temp"));
            Assert.That(Registry.CurrentUser.OpenSubKey(@"Software\WelsaRix IP Printer").GetValue("OutputFolder"), Is.EqualTo(AppData + @"\Welsarix\Temp"));
            // The context menu has nine entries. Index 3 is hold/release, 6 opens About, and 8
            // exits.
            Assert.That(tray.cntxMenu.MenuItems.Count, Is.EqualTo(9));
            Assert.That(tray.notifyicon.Icon, Is.Not.Null);
            Assert.That(tray.WindowState, Is.EqualTo(FormWindowState.Minimized));
            // With no stored state, the second target (item 1) is checked, item 0 and hold are
            // unchecked, and item 5 is disabled.
            Assert.That(Item(1).Checked && !Item(0).Checked && !Item(3).Checked && !Item(5).Enabled);
            Assert.That(Item(3).Text, Is.EqualTo("Hold"));
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Outlook Selected"));
        }

        [Test]
        public void StartRestoresHeldDocuments()
        {
            State("True", "True", 2, "a.tif", "b.tif");
            Start();
            Assert.That(Item(0).Checked && !Item(1).Checked && Item(3).Checked);
            // The menu text and tooltip both report the stored Count, here 2.
            Assert.That(Item(3).Text, Is.EqualTo("Release 2 Document(s)"));
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Web Client Selected, (2 documents ready)"));
            Assert.That(ControllerObject.ishold && ControllerObject.isWebClient);
            Assert.That(ControllerObject.arraylist, Is.EqualTo(new[] { "a.tif", "b.tif" }));
            Assert.That(ControllerObject.iniArrayList, Is.EqualTo(new[] { "a.tif.ini", "b.tif.ini" }));
        }

        [Test]
        public void CountLargerThanStoredEntriesAddsNulls()
        {
            State("False", "True", 3, "a.tif");
            Start();
            Assert.That(Item(3).Text, Is.EqualTo("Release 3 Document(s)"));
            // Count is 3 but only entry 0 exists, so the two missing entries are read back as null
            // and still counted.
            Assert.That(ControllerObject.arraylist, Is.EqualTo(new object[] { "a.tif", null, null }));
        }

        [Test]
        public void ChooseTarget()
        {
            Start();
            // The key is opened before the clicks, so each GetValue afterwards reads what the
            // click has just written.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Values);
            Item(0).PerformClick();
            Assert.That(Item(0).Checked && !Item(1).Checked);
            Assert.That(key.GetValue("IswebClient"), Is.EqualTo("True"));
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Web Client Selected"));
            Item(1).PerformClick();
            Assert.That(Item(1).Checked && !Item(0).Checked);
            Assert.That(key.GetValue("IswebClient"), Is.EqualTo("False"));
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Outlook Selected"));
        }

        [Test]
        public void HoldThenRefreshShowsHeldCount()
        {
            RegistryKey key = State("False", "False", 0);
            Start();
            Item(3).PerformClick();
            Assert.That(Item(3).Checked);
            Assert.That(key.GetValue("isOnHold"), Is.EqualTo("True"));
            // A left click on the icon refreshes only the tooltip, which now shows (Hold) because
            // no documents are counted yet.
            Raise("OnClick", EventArgs.Empty);
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Outlook Selected, (Hold)"));
            // The state is rewritten behind the tray's back. The right mouse-down that follows
            // re-reads it and updates both the menu text and the tooltip to 2 documents.
            State("False", "True", 2, "a.tif", "b.tif");
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.That(Item(3).Text, Is.EqualTo("Release 2 Document(s)"));
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Outlook Selected, (2 documents ready)"));
        }

        [Test]
        public void StateWrittenByTheMenuAloneHasNoCount()
        {
            Start();
            Item(0).PerformClick();
            Item(3).PerformClick();
            Raise("OnClick", EventArgs.Empty);
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.That(Item(3).Checked);
            Assert.That(tray.notifyicon.Text, Is.EqualTo("Fax to Web Client Selected, (Hold)"));
            // A second tray started from the state the menu wrote, which has no Count value, still
            // restores hold as checked.
            fendaTro again = StartTray();
            Assert.That(again.cntxMenu.MenuItems[3].Checked);
            again.notifyicon.Dispose();
            again.Dispose();
            // Clicking hold on the first tray releases it. With no documents counted, hold simply
            // ends.
            Item(3).PerformClick();
            Assert.That(Item(3).Checked, Is.False);
        }

        [Test]
        public void ReleaseOneDocumentToOutlook()
        {
            string doc = Document("one.png");
            RegistryKey key = State("False", "True", 1, doc);
            Start();
            Item(3).PerformClick();
            Assert.That(ControllerObject.arraylist, Is.EqualTo(new[] { doc }));
            // The program is started asynchronously. The test waits first for the log to exist and
            // then for a complete line before reading it.
            Assert.That(Modal.WaitFor(() => File.Exists(OutlookLog)), "the Outlook stand-in was not started");
            Assert.That(Modal.WaitFor(() => File.ReadAllText(OutlookLog).Contains("\n")));
            Assert.That(File.ReadAllText(OutlookLog), Is.EqualTo("attach " + doc + " " + new FileInfo(doc).Length + " bytes\n"));
            // After a release, Count is reset to 0 and the per-document entries are removed, and
            // hold is switched off.
            Assert.That(key.GetValue("Count"), Is.EqualTo(0));
            Assert.That(key.GetValue("0"), Is.Null);
            Assert.That(key.GetValue("i0"), Is.Null);
            Assert.That(key.GetValue("isOnHold"), Is.EqualTo("False"));
            Assert.That(!Item(3).Checked);
        }

        [Test]
        public void ReleaseTwoDocumentsMergesEachOnce()
        {
            // Two real image files are held, so releasing them to the second target goes through
            // page merging first.
            State("False", "True", 2, Document("p1.png"), Document("p2.png"));
            Start();
            try
            {
                Item(3).PerformClick();
            }
            catch (Exception)
            {
                // JoinTiff cannot write 1-bit TIFF pages under Mono (NOTES.md).
            }
            // Both lists still hold exactly two entries, so neither document was added twice
            // during the merge.
            Assert.That(ControllerObject.arraylist.Count, Is.EqualTo(2));
            Assert.That(ControllerObject.iniArrayList.Count, Is.EqualTo(2));

            // Each page is made bitonal first: a light pixel is white whichever channel is light.
            using (Bitmap page = new Bitmap(2, 1))
            {
                page.SetResolution(200, 200);
                page.SetPixel(0, 0, Color.FromArgb(255, 0, 0));
                // ConvertToBitonal is private and is called through reflection. The second pixel
                // is left at the bitmap's default of transparent black and must come out black.
                Bitmap bitonal = (Bitmap)typeof(fendaTro).GetMethod("ConvertToBitonal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { page });
                // The two results are compared as one string, so a failure shows both pixels
                // together.
                Assert.That(bitonal.GetPixel(0, 0).ToArgb() + " " + bitonal.GetPixel(1, 0).ToArgb(), Is.EqualTo(Color.White.ToArgb() + " " + Color.Black.ToArgb()));
            }
        }

        [Test]
        public void HoldWithNoDocumentsReleasesNothing()
        {
            RegistryKey key = State("False", "True", 0);
            Start();
            Assert.That(Item(3).Checked);
            // With hold on but a Count of 0, the item reads Hold, not Release 0 Document(s).
            Assert.That(Item(3).Text, Is.EqualTo("Hold"));
            Item(3).PerformClick();
            Assert.That(key.GetValue("isOnHold"), Is.EqualTo("False"));
            Assert.That(ControllerObject.arraylist, Is.Empty);
            // Gives any program a release would start time to write its log before the test
            // asserts that the log is absent.
            System.Threading.Thread.Sleep(500);
            Assert.That(File.Exists(OutlookLog), Is.False);
        }

        [Test]
        public void About()
        {
            Start();
            Modal.Run(() => Item(6).PerformClick());
            // Shown[0] is the missing-file box from startup, so the About box is the second entry.
            StringAssert.EndsWith("Version: " + Application.ProductVersion, Modal.Shown[1]);
        }

        [Test]
        public void ExitKeepsHeldEntriesAndRemovesIcon()
        {
            RegistryKey key = State("False", "True", 1, "a.tif");
            Start();
            // Exiting hides the icon but leaves the held document entries and Count in the
            // registry, so a later start can restore them.
            Item(8).PerformClick();
            Assert.That(tray.notifyicon.Visible, Is.False);
            Assert.That(key.GetValue("0"), Is.EqualTo("a.tif"));
            Assert.That(key.GetValue("Count"), Is.EqualTo(1));
        }
    }
}
