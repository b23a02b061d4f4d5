/*
 * Takes a file path from the command line, uploads that file's bytes by HTTP POST to a server
 * chosen from a serialized server list, and then shows the page the server answers with in an
 * embedded browser. Server entries come from FXServers.config beside the executable, and the other
 * settings come from appSettings. Sender profiles are read from and written to Profiles.config
 * under the user's application data folder. Both files go through XmlSerializer, and the combo
 * boxes are refilled from them after every save. Login happens either on the login panel or, when
 * Windows authentication is configured, automatically one second after construction through a
 * timer. Fields such as raw, autoclose, username and password are set by the profile and login
 * handlers and read later when the upload request and result URL are built.
 */
using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Web;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;
using System.Globalization;
using System.Security.Principal;
using System.Configuration;
using System.Xml.Serialization;
using WebClient.Security;
using WebPrint;

namespace evnoDor
{
    /// <summary>
    /// Main window with three views that share the client area: the login panel, the edit panel and
    /// the browser. Handlers switch between them by toggling Visible.
    /// </summary>
    public class Form1 : Form
    {
        #region global variabes
        /// <summary>
        /// Credentials placed in the upload query string; only the non-Windows branch of
        /// btnLogin_Click replaces these defaults. raw is "1" or "0" and is sent as the raw
        /// parameter of the result URL. welsarixserver comes from the "server" setting and only
        /// decides which panel shows and what txtServer displays.
        /// </summary>
        private string username = "admin",
            password = "123",
            raw = "0",
            welsarixserver = "localhost";
        /// <summary>
        /// Read from the "port" setting and shown in txtPort; chkSSL_CheckedChanged may overwrite
        /// that text afterwards.
        /// </summary>
        private int port = 80;
        /// <summary>
        /// urlPost is appended to the selected server URL for non-Windows uploads. filepath is the
        /// first command-line argument. ssl is compared with "1" to set chkSSL.
        /// </summary>
        private string urlInterface = string.Empty,
            urlPost = string.Empty,
            servername = string.Empty,
            filepath = string.Empty,
            ssl = "0";
        /// <summary>
        /// Copied from the selected profile; when true, the form closes once the result page has a
        /// non-empty labeling_lblResult element.
        /// </summary>
        private bool autoclose = false;
        /// <summary>
        /// Windows-authentication counterparts of urlInterface and urlPost; FileUpload appends
        /// urlWinsPost to the first server's URL.
        /// </summary>
        private string urlWinsInterface = string.Empty,
             urlWinsPost = string.Empty;
        /// <summary>
        /// Taken from the first server entry when FXServers.config exists, otherwise from the
        /// WinsAuth setting. Selects the server source, the URL path segment and whether default
        /// network credentials are sent.
        /// </summary>
        private bool winsAuth = false;
        /// <summary>
        /// Deserialized profile list; handlers change UserProfile in place and then call
        /// SaveProfiles, which rewrites the file and reloads the combos.
        /// </summary>
        private Profiles profiles = new Profiles();
        /// <summary>
        /// One-shot timer that starts the automatic Windows-authentication login after the
        /// constructor has finished.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Replaced wholesale by LoadConfiguration; it can become null when the file does not
        /// deserialize to FServers, and SaveConfig recreates it in that case.
        /// </summary>
        private FServers servers = new FServers();
        private string locale = "en-US";
        #endregion

        #region public Methods

        /// <summary>
        /// Default constructor of the class Form
        /// </summary>
        public Form1(string[] path)
        {
            // The culture is set before InitializeComponent because ComponentResourceManager picks
            // localized resources by CurrentUICulture at the moment they are applied.
            locale = GetLocale();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(locale);
            this.InitializeComponent();
            panLogin.Visible = true;
            try
            {
                // Only the first argument is used. With no arguments the path is empty and the
                // later File.OpenRead fails inside FileUpload's catch.
                this.filepath = path.Length > 0 ? path[0] : string.Empty;

                // Order matters: LoadConfiguration sets winsAuth and the server combos, then
                // LoadProfiles sets SelectedIndex, whose handler fills raw and autoclose. A
                // configuration failure is rethrown wrapped and lands in the catch below.
                this.LoadConfiguration();
                this.LoadProfiles();
                webBrowser1.Navigate("about:blank");
                this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);
                this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(webBrowser1_Navigated);
                webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);

                // One second, that is 1000 milliseconds.
                timer.Interval = new TimeSpan(0, 0, 1).TotalMilliseconds;
                // Marshals Elapsed onto the form's thread so the handler can touch controls.
                timer.SynchronizingObject = this;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);

                // With Windows authentication the login panel is skipped and the timer fires once,
                // one second later, to upload and navigate.
                if (winsAuth)
                {
                    panLogin.Visible = false;
                    timer.Enabled = true;

                }

            }
            catch (Exception ex)
            {
                // The form is still created and shown after this message, in whatever state it
                // reached.
                MessageBox.Show(evnoDor.Properties.Resources.ErrApplicationError + " " + ex.Message);
            }
        }

        
        #region events
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabled first so the upload runs exactly once.
            timer.Enabled = false;

            LaunchWinPrintDriver();
        }

        /// <summary>
        /// Same steps as the Windows branch of btnLogin_Click: reapply the selected profile's
        /// flags, upload, then navigate to the result page.
        /// </summary>
        private void LaunchWinPrintDriver()
        {
            this.Cursor = Cursors.WaitCursor;
            // LoadProfiles selects index 0 whenever it adds items, so a non-empty list has a
            // selected profile here.
            if (comProSel.Items.Count > 0)
            {
                fProfile pro = (fProfile)comProSel.SelectedItem;
                autoclose = pro.AutoClose;
                if (pro.ManualRawFax)
                {
                    raw = "1";
                }
                else
                {
                    raw = "0";
                }
                this.ConnectToServer(pro.CompanyName, pro.SenderName);
            }
            else
            {
                // Without profiles the company and sender parameters are sent empty.
                this.ConnectToServer("", "");
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs for each completed document. The form closes only when the element exists, its
        /// inner HTML is non-empty and autoclose is set.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument d = webBrowser1.Document;

            if (d.GetElementById("labeling_lblResult") != null)
            {
                if (!string.IsNullOrEmpty(d.GetElementById("labeling_lblResult").InnerHtml) && autoclose)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Fires when the webBrowser1 finished loading.
        /// </summary>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Navigated fires when loading begins to complete, so the status returns to ready.
            tsStatus.Text = evnoDor.Properties.Resources.StatReady;
        }

        /// <summary>
        /// Fires when the webBrowser1 start loading.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            tsStatus.Text = evnoDor.Properties.Resources.StatConnection;
        }

        /// <summary>
        /// Uploads a given file 
        /// </summary>
        private string FileUpload(string path)
        {
            // Stays empty on any failure, and ConnectToServer treats an empty result as "do
            // nothing".
            string result = string.Empty;

            // The login status text stays in place until a navigation event replaces it.
            tsStatus.Text = evnoDor.Properties.Resources.StatLogin;
            try
            {
                // The whole file is read into memory. Its length is cast to int, so the file must
                // fit in one array.
                BinaryReader breader = new BinaryReader(File.OpenRead(filepath));
                byte[] bdata = breader.ReadBytes((int)breader.BaseStream.Length);
                breader.Close();
                UriBuilder b;
                // The Windows branch always uses the first server entry; the other uses the login
                // combo's selection. With no selection, the cast yields null, the property access
                // throws, and the catch below shows it.
                if (winsAuth)
                {
                    b = new UriBuilder(servers.WelsaRixServer[0].WelsaRixServerUrl + urlWinsPost + "?xuser=" + username + "&xpass=" + password);
                }
                else
                {
                    b = new UriBuilder((cboLoginServer.SelectedItem as fServer).WelsaRixServerUrl + urlPost + "?xuser=" + username + "&xpass=" + password);
                }

                // Process-wide setting that sends the body at once instead of first waiting for an
                // HTTP 100 Continue reply.
                System.Net.ServicePointManager.Expect100Continue = false;
                HttpWebRequest hrequest = (HttpWebRequest)WebRequest.Create(b.Uri);
                // Fixed header values; xPID repeats the password value already sent as xpass.
                hrequest.Headers.Add("xFileName", "fax-1.tif");
                hrequest.Headers.Add("xPID", password);
                hrequest.Headers.Add("xSender", "");
                hrequest.Headers.Add("xCompany", "");
                hrequest.Method = "POST";
                // Must equal the number of bytes written below, or the request fails.
                hrequest.ContentLength = bdata.Length;
                //for win auth
                if (winsAuth)
                {
                    // Sends the current Windows user's credentials and allows the server to
                    // impersonate them.
                    hrequest.ImpersonationLevel = TokenImpersonationLevel.Impersonation;
                    hrequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
                Stream dataStream = hrequest.GetRequestStream();
                //Attach the data with the Request Stream
                dataStream.Write(bdata, 0, bdata.Length);
                // The request stream is closed before GetResponse so the request body is complete.
                dataStream.Close();

                using (HttpWebResponse wresponse = (HttpWebResponse)hrequest.GetResponse())
                using (StreamReader sr = new StreamReader(wresponse.GetResponseStream()))
                {
                    // The whole response body is returned; ConnectToServer uses only its first
                    // line.
                    result = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(evnoDor.Properties.Resources.ErrFilePost + " " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Connect to server
        /// </summary>
        /// <param name="companyname"></param>
        /// <param name="sendername"></param>
        private void ConnectToServer(string companyname, string sendername)
        {
            // Uploads first; the result page can only be built from the server's reply.
            string strResult = FileUpload(filepath);
            string sUrl = string.Empty;
            // On an empty reply the view stays as it was.
            if (!string.IsNullOrEmpty(strResult))
            {
                Uri uri;
                if (winsAuth)
                {
                    // Takes the reply up to the first CRLF and appends parameters that start with
                    // "&", so that first line must already hold a path with a query. For example,
                    // reply "job?id=5\r\n..." gives
                    // ".../printdriverwin/job?id=5&raw=0&company=...&lang=en-US". A company name
                    // "A & B" is encoded as "A+%26+B".
                    sUrl = servers.WelsaRixServer[0].WelsaRixServerUrl + "/printdriverwin/" + strResult.Substring(0, strResult.IndexOf("\r\n")) + "&raw=" + raw + "&company=" + System.Web.HttpUtility.UrlEncode(companyname, Encoding.UTF8) + "&sender=" + System.Web.HttpUtility.UrlEncode(sendername, Encoding.UTF8) + "&lang=" + locale;
                }
                else
                {
                    sUrl = (cboLoginServer.SelectedItem as fServer).WelsaRixServerUrl + "/printdriver/" + strResult.Substring(0, strResult.IndexOf("\r\n")) + "&raw=" + raw + "&company=" + System.Web.HttpUtility.UrlEncode(companyname, Encoding.UTF8) + "&sender=" + System.Web.HttpUtility.UrlEncode(sendername, Encoding.UTF8) + "&lang=" + locale;
                }

                // Each backslash is doubled before parsing, so "a\b" becomes "a\\b".
                sUrl = sUrl.Replace(@"\", @"\\");
                uri = new Uri(sUrl);
                // Switches from the login view to the browser view.
                panLogin.Visible = false;
                webBrowser1.Visible = true;
                if (winsAuth)
                {
                    webBrowser1.AllowNavigation = true;
                }
                // Navigation is asynchronous; the status and auto-close handlers run as the page
                // loads.
                webBrowser1.Navigate(uri);

            }
        }
        /// <summary>
        /// Load configuration file XML
        /// </summary>
        private void LoadConfiguration()
        {
            // Both server combos are cleared so repeated reloads after saves do not duplicate
            // entries.
            cboServerList.Items.Clear();
            cboLoginServer.Items.Clear();

            try
            {
                // BaseDirectory normally ends with a separator, so this path and the one
                // SaveConfig writes refer to the same file.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/FXServers.config"))
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(AppDomain.CurrentDomain.BaseDirectory + "/FXServers.config", FileMode.Open, FileAccess.Read))
                    {
                        XmlReader xmlDoc = new XmlTextReader(fs);
                        XmlSerializer xmlSerial = new XmlSerializer(typeof(FServers));
                        // The "as" cast yields null if the root does not deserialize to FServers,
                        // and the null check below skips filling the combos.
                        servers = xmlSerial.Deserialize(xmlDoc) as FServers;
                        xmlDoc.Close();
                    }

                    if (servers != null)
                    {
                        // The same fServer instances go into both combos and into servers, so the
                        // reference-based Remove calls elsewhere find them.
                        for (int x = 0; x < servers.WelsaRixServer.Count; x++)
                        {
                            cboLoginServer.Items.Add(servers.WelsaRixServer[x]);
                            cboServerList.Items.Add(servers.WelsaRixServer[x]);
                        }

                        // With at least one server, the first entry is selected in both combos and
                        // decides winsAuth. Editing a server moves it to the end of the list,
                        // which can change this value.
                        if (servers.WelsaRixServer.Count > 0)
                        {
                            cboLoginServer.SelectedIndex = 0;
                            cboServerList.SelectedIndex = 0;

                            // The placeholder is itself an fServer and exists only in the edit
                            // list. Choosing it leaves SelectedItem non-null, so SaveConfig takes
                            // its edit branch.
                            cboServerList.Items.Add(new fServer(evnoDor.Properties.Resources.cboAddNew, "Add new...", false));
                            winsAuth = servers.WelsaRixServer[0].WindowsaAuthentication;
                        }
                    }
                    // A missing key makes ToString throw, and the catch below wraps it. This
                    // branch does not read WinsAuth, isRaw or https, so raw and ssl keep their
                    // current values.
                    urlInterface = ConfigurationManager.AppSettings["urlMsgInterface"].ToString();
                    urlPost = ConfigurationManager.AppSettings["urlMsgPost"].ToString();
                    welsarixserver = ConfigurationManager.AppSettings["server"].ToString();
                    // Throws FormatException on non-numeric text.
                    port = int.Parse(ConfigurationManager.AppSettings["port"].ToString());
                    urlWinsInterface = ConfigurationManager.AppSettings["urlWinMsgInterface"].ToString();
                    urlWinsPost = ConfigurationManager.AppSettings["urlWinMsgPost"].ToString();
                }
                else
                {

                    urlInterface = ConfigurationManager.AppSettings["urlMsgInterface"].ToString();
                    urlPost = ConfigurationManager.AppSettings["urlMsgPost"].ToString();
                    welsarixserver = ConfigurationManager.AppSettings["server"].ToString();
                    port = int.Parse(ConfigurationManager.AppSettings["port"].ToString());
                    urlWinsInterface = ConfigurationManager.AppSettings["urlWinMsgInterface"].ToString();
                    urlWinsPost = ConfigurationManager.AppSettings["urlWinMsgPost"].ToString();
                    // Any non-zero number counts as true: "0" gives false, while "1" or "2" give
                    // true.
                    winsAuth = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["WinsAuth"].ToString()));
                    raw = ConfigurationManager.AppSettings["isRaw"].ToString();
                    ssl = ConfigurationManager.AppSettings["https"].ToString();
                }

                // Without a server setting the user is sent to the edit panel.
                if (!string.IsNullOrEmpty(welsarixserver))
                {
                    txtPort.Text = port.ToString();
                    txtServer.Text = welsarixserver;
                    if (raw.Equals("1"))
                    {
                        chkisRaw.Checked = true;
                    }
                    else
                    {
                        chkisRaw.Checked = false;
                    }
                    // During construction autoclose is still false here, because profiles are
                    // loaded afterwards.
                    if (autoclose)
                    {
                        chkAutoClose.Checked = true;
                    }
                    else
                    {
                        chkAutoClose.Checked = false;
                    }
                    // Setting chkSSL fires chkSSL_CheckedChanged when the state changes, so for
                    // ssl "1" the port text just set becomes "443".
                    if (ssl.Equals("1"))
                    {
                        chkSSL.Checked = true;
                    }
                    else
                    {
                        chkSSL.Checked = false;
                    }
                }
                else
                {
                    panLogin.Visible = false;
                    panEdit.Visible = true;
                }

            }
            catch (Exception ex)
            {
                // Rethrown with the full exception text, so the caller decides how to report it;
                // in the constructor that caller shows a message box.
                throw new Exception(evnoDor.Properties.Resources.ErrConfigLoad + " " + ex.ToString());
            }
        }

        /// <summary>
        /// Load profiles file XML
        /// </summary>
        private void LoadProfiles()
        {
            // The edit fields are cleared first; setting comEditPro's index below refills them
            // through comEditPro_SelectedIndexChanged.
            txtSenderName.Text = string.Empty;
            txtPass.Text = string.Empty;
            txtUser.Text = string.Empty;
            txtCompName.Text = string.Empty;
            // If the file is missing, only the folder is created, so a later SaveProfiles call can
            // write the file.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WelsaRix\Printer\" + "Profiles.config"))
            {
                try
                {
                    FileStream readfs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WelsaRix\Printer\" + "Profiles.config", FileMode.Open);
                    try
                    {
                        XmlSerializer readser = new XmlSerializer(typeof(Profiles));
                        profiles = (Profiles)readser.Deserialize(readfs);
                        comProSel.Items.Clear();
                        comEditPro.Items.Clear();
                        // The same fProfile instances are shared by both combos and
                        // profiles.UserProfile, which the reference-based Remove in the edit and
                        // remove handlers depends on.
                        foreach (fProfile pro in profiles.UserProfile)
                        {
                            comProSel.Items.Add(pro);
                            comEditPro.Items.Add(pro);
                        }
                        if (comProSel.Items.Count > 0)
                        {
                            // Setting SelectedIndex raises both SelectedIndexChanged handlers,
                            // filling the login user, password, raw and autoclose as well as the
                            // edit fields.
                            comProSel.SelectedIndex = 0;
                            comEditPro.SelectedIndex = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrown with a localized prefix, passing the inner exception of the
                        // failure; the outer catch shows it, and finally still closes the stream.
                        throw new Exception(evnoDor.Properties.Resources.ErrDeserialize + " " + ex.Message, ex.InnerException);
                    }
                    finally
                    {
                        readfs.Close();
                    }
                }
                catch (Exception ex) {
                    MessageBox.Show(evnoDor.Properties.Resources.ErrProfileLoad + " " + ex.Message);
                }
            }
            else
            {
                // Creates the full folder chain, and does nothing if it already exists.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WelsaRix\Printer");
            }
        }

        /// <summary>
        /// Save profiles object to XML file
        /// </summary>
        /// <param name="data"></param>
        private void SaveProfiles(Profiles data)
        {
            try
            {
                XmlSerializer writeser = new XmlSerializer(typeof(Profiles));
                // Overwrites the file rather than appending.
                using (StreamWriter writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WelsaRix\Printer\" + "Profiles.config", false))
                {
                    writeser.Serialize(writer, data);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(evnoDor.Properties.Resources.ErrProfileSave + " " + ex.Message);
            }
            // Reloads even after a failed save, so the combos show what the file actually holds.
            this.LoadProfiles();
        }

        /// <summary>
        /// Save login setting
        /// </summary>
        /// <param name="type"></param>
        private void SaveConfig(string type)
        {
            // Only "PROFILE" has a case, matched without regard to case; any other value goes
            // straight to the reload.
            switch (type.ToUpper())
            {
                case "PROFILE":
                    // A null selection means the edit list is empty, because the "Add new..." item
                    // exists whenever there is at least one server.
                    if (cboServerList.SelectedItem == null)
                    {
                        try
                        {
                            gartaRixWebPrint.SvrFrm svrFrm = new gartaRixWebPrint.SvrFrm(null, this.servers);
                            svrFrm.Text = evnoDor.Properties.Resources.frmNewServer;
                            if (svrFrm.ShowDialog(this) == DialogResult.OK)
                            {
                                fServer fsvr = new fServer();
                                // Dialog values are read from controls looked up by name in the
                                // dialog's Controls collection.
                                fsvr.WelsaRixServerName = (svrFrm.Controls["txtServerName"] as TextBox).Text;
                                fsvr.WelsaRixServerUrl = (svrFrm.Controls["txtServerUrl"] as TextBox).Text;

                                CheckBox check = (CheckBox)svrFrm.Controls["chkWinAuth"];

                                fsvr.WindowsaAuthentication = check.Checked;
                                // servers is null when the configuration file did not deserialize,
                                // so a fresh list is started.
                                if (servers == null)
                                {
                                    servers = new FServers();
                                }
                                servers.WelsaRixServer.Add(fsvr);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("530: " + ex.ToString());
                        }
                    }
                    else
                    {
                        // This branch has no try, so its exceptions reach btnSaveProfile_Click,
                        // which catches only UnauthorizedAccessException.
                        gartaRixWebPrint.SvrFrm svrFrm = new gartaRixWebPrint.SvrFrm(cboServerList.SelectedItem as fServer, null);
                        svrFrm.Text = evnoDor.Properties.Resources.frmEditServer;
                        if (svrFrm.ShowDialog(this) == DialogResult.OK)
                        {
                            fServer fsvr = new fServer();
                            fsvr.WelsaRixServerName = (svrFrm.Controls["txtServerName"] as TextBox).Text;
                            fsvr.WelsaRixServerUrl = (svrFrm.Controls["txtServerUrl"] as TextBox).Text;
                            CheckBox check = (CheckBox)svrFrm.Controls["chkWinAuth"];
                            fsvr.WindowsaAuthentication = check.Checked;
                            // Replacing means Remove then Add, so the edited server moves to the
                            // end of the list. If it was first, another entry becomes index 0
                            // after the reload.
                            servers.WelsaRixServer.Remove(cboServerList.SelectedItem as fServer);
                            servers.WelsaRixServer.Add(fsvr);
                        }
                    }
                    // Written even when the dialog was cancelled, in which case the unchanged list
                    // is saved again.
                    XmlSerializer writeser = new XmlSerializer(typeof(FServers));
                    using (StreamWriter writer = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "FXServers.config"))
                    {
                        writeser.Serialize(writer, servers);
                    }
                    break;
            }
            // Rebuilds both combos, reselects the first entries and recomputes winsAuth from the
            // saved list.
            LoadConfiguration();
        }

        /// <summary>
        /// Does nothing when the file does not exist, including when the path is empty.
        /// </summary>
        private void DeleteOutput(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
        private string GetLocale()
        {
            string _locale = string.Empty;
            try
            {
                // Get returns null for a missing key, and the check below turns null or empty into
                // "en-US".
                _locale = ConfigurationManager.AppSettings.Get("Locale");
            }
            catch (Exception ex)
            {
                MessageBox.Show(evnoDor.Properties.Resources.ErrLoadLang + " " + ex.Message);
                _locale = "en-US";
            }
            if (string.IsNullOrEmpty(_locale))
            {
                _locale = "en-US";
            }
            return _locale;
        }

        /// <summary>
        /// Writes the culture into the executable's configuration file. The running UI culture is
        /// not changed, which is why the menu handlers ask for a restart.
        /// </summary>
        private void UpdateLocale(string culture)
        {
            try
            {
                var _config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Removing before adding leaves exactly one Locale entry.
                _config.AppSettings.Settings.Remove("Locale");
                _config.AppSettings.Settings.Add("Locale", culture);
                _config.Save(ConfigurationSaveMode.Modified);
                // Without the refresh, later AppSettings reads would still return the cached old
                // value.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                MessageBox.Show(evnoDor.Properties.Resources.ErrSaveLang + " " + ex.Message);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Exits without touching the uploaded file, unlike btnDelnExit_Click.
        /// </summary>
        private void btnSaveNExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnDelnExit_Click(object sender, EventArgs e)
        {
            // Deletes the command-line file before exiting.
            DeleteOutput(filepath);
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 comp = new AboutBox1();
            // Modeless and owned by this form, so it does not block the main window.
            comp.Show(this);
        }

        private void btnSaveProfile_Click(object sender, EventArgs e)
        {
            tsStatus.Text = evnoDor.Properties.Resources.StatSave;
            try
            {
                // Exceptions other than UnauthorizedAccessException propagate out of this handler.
                this.SaveConfig("PROFILE");
            }
            catch (UnauthorizedAccessException ioe)
            {
                MessageBox.Show(this, "You have no permission to change this file.\r\n " + ioe.Message, "Access Denied",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            // The view returns to the login panel even when saving failed.
            panEdit.Visible = false;
            panLogin.Visible = true;
            tsStatus.Text = evnoDor.Properties.Resources.StatSaved;
        }

        private void profileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (webBrowser1.Visible) { webBrowser1.Visible = false; }
            if (!panEdit.Visible) { panEdit.Visible = true; }
            panLogin.Visible = false;

        }

        /// <summary>
        /// With Windows authentication this uploads and navigates straight away, using the raw and
        /// autoclose values last set by the profile selection. Otherwise it only brings back the
        /// login panel.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (winsAuth)
            {
                this.Cursor = Cursors.WaitCursor;
                if (comProSel.Items.Count > 0)
                {
                    fProfile pro = (fProfile)comProSel.SelectedItem;
                    this.ConnectToServer(pro.CompanyName, pro.SenderName);
                }
                else
                {
                    this.ConnectToServer("", "");
                }

                this.Cursor = Cursors.Default;
            }
            else
            {
                if (webBrowser1.Visible) { webBrowser1.Visible = false; }
                if (!panLogin.Visible) { panLogin.Visible = true; }
                panEdit.Visible = false;
            }

        }

        private void aboutToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = aboutToolStripMenuItem.ToolTipText;
        }

        private void aboutToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            tsStatus.Text = evnoDor.Properties.Resources.StatReady;
        }

        private void exitToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = exitToolStripMenuItem.ToolTipText;
        }

        private void exitToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            tsStatus.Text = evnoDor.Properties.Resources.StatReady;
        }

        private void profileToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = profileToolStripMenuItem.ToolTipText;
        }

        private void profileToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            tsStatus.Text = evnoDor.Properties.Resources.StatReady;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, Checked already holds the toggled state when Click is raised.
            if (statusBarToolStripMenuItem.Checked)
            {
                statusStrip1.Visible = true;
            }
            else
            {
                statusStrip1.Visible = false;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The Windows branch uses no typed credentials and leaves username and password
            // unchanged.
            if (winsAuth)
            {
                this.Cursor = Cursors.WaitCursor;
                if (comProSel.Items.Count > 0)
                {
                    fProfile pro = (fProfile)comProSel.SelectedItem;
                    autoclose = pro.AutoClose;
                    if (pro.ManualRawFax)
                    {
                        raw = "1";
                    }
                    else
                    {
                        raw = "0";
                    }
                    this.ConnectToServer(pro.CompanyName, pro.SenderName);
                }
                else
                {
                    this.ConnectToServer("", "");
                }

                this.Cursor = Cursors.Default;
            }
            else
            {
                // Both fields must be non-blank after trimming.
                if (!string.IsNullOrEmpty(txtLoginUser.Text.Trim()) && !string.IsNullOrEmpty(txtLoginPwd.Text.Trim()))
                {
                    this.Cursor = Cursors.WaitCursor;
                    username = txtLoginUser.Text.Trim();
                    // The value sent as xpass and xPID is Secure.FXCEncrypt's output, with the
                    // user name as its second argument.
                    password = Secure.FXCEncrypt(txtLoginPwd.Text.Trim(), username);

                    if (comProSel.Items.Count > 0)
                    {
                        fProfile pro = (fProfile)comProSel.SelectedItem;
                        autoclose = pro.AutoClose;
                        if (pro.ManualRawFax)
                        {
                            raw = "1";
                        }
                        else
                        {
                            raw = "0";
                        }
                        this.ConnectToServer(pro.CompanyName, pro.SenderName);
                    }
                    else
                    {
                        this.ConnectToServer("", "");
                    }

                    this.Cursor = Cursors.Default;
                }
                else
                {
                    MessageBox.Show(evnoDor.Properties.Resources.MsgAuthEmtpy);
                }
            }

        }

        /// <summary>
        /// Mirrors the chosen profile into the login fields and the shared raw and autoclose flags.
        /// The password box is filled only for profiles that save the password; otherwise its
        /// previous text stays.
        /// </summary>
        private void comProSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            fProfile pro = comProSel.SelectedItem as fProfile;
            txtLoginUser.Text = pro.FXUserName;
            autoclose = pro.AutoClose;
            if (pro.ManualRawFax)
            {
                raw = "1";
            }
            else
            {
                raw = "0";
            }
            if (pro.SavePassword)
            {
                txtLoginPwd.Text = Secure.FXCDecrypt(pro.FXPass, pro.FXUserName);
            }
        }

        /// <summary>
        /// txtPass receives FXPass as stored, which is the encrypted value or empty, not decrypted
        /// text.
        /// </summary>
        private void comEditPro_SelectedIndexChanged(object sender, EventArgs e)
        {
            fProfile pro = comEditPro.SelectedItem as fProfile;
            txtCompName.Text = pro.CompanyName;
            txtPass.Text = pro.FXPass;
            txtSenderName.Text = pro.SenderName;
            txtUser.Text = pro.FXUserName;
            chkSavePass.Checked = pro.SavePassword;
            chkAutoClose.Checked = pro.AutoClose;
            chkisRaw.Checked = pro.ManualRawFax;
        }

        /// <summary>
        /// Copies the dialog values into the edit fields, builds a profile from the trimmed fields,
        /// saves, and reloads so the first profile is selected again.
        /// </summary>
        private void btnAddNewP_Click(object sender, EventArgs e)
        {
            try
            {
                gartaRixWebPrint.EditFrm editFrm = new gartaRixWebPrint.EditFrm(true, null);
                editFrm.Text = evnoDor.Properties.Resources.frmNewProfile;
                if (editFrm.ShowDialog(this) == DialogResult.OK)
                {
                    txtCompName.Text = (editFrm.Controls["txtCompany"] as TextBox).Text;
                    txtPass.Text = (editFrm.Controls["txtPass"] as TextBox).Text;
                    txtSenderName.Text = (editFrm.Controls["txtSender"] as TextBox).Text;
                    txtUser.Text = (editFrm.Controls["txtUser"] as TextBox).Text;
                    string profile = (editFrm.Controls["txtProfile"] as TextBox).Text;
                    CheckBox rememberPass = editFrm.Controls["chkRememberPass"] as CheckBox;
                    bool remPass = rememberPass.Checked;
                    CheckBox autoClose = editFrm.Controls["chkAutoClose"] as CheckBox;
                    bool _autoclose = autoClose.Checked;
                    CheckBox rawFax = editFrm.Controls["chkRawFax"] as CheckBox;
                    bool _rawFax = rawFax.Checked;
                    fProfile newProf = new fProfile();
                    newProf.CompanyName = this.txtCompName.Text.Trim();
                    newProf.FXUserName = this.txtUser.Text.Trim();
                    newProf.ProfileName = profile;
                    newProf.SenderName = this.txtSenderName.Text.Trim();
                    newProf.SavePassword = remPass;
                    newProf.AutoClose = _autoclose;
                    newProf.ManualRawFax = _rawFax;
                    // The password is stored only when "remember" is checked, encrypted with the
                    // trimmed user name; otherwise FXPass is empty.
                    newProf.FXPass = remPass ? Secure.FXCEncrypt(this.txtPass.Text.Trim(), this.txtUser.Text.Trim()) : string.Empty;
                    profiles.UserProfile.Add(newProf);
                    this.SaveProfiles(profiles);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Launch Add Error: " + ex.Message);
            }
        }

        private void btnRemoveP_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(evnoDor.Properties.Resources.MsgRemoveProfileConf, "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                try
                {
                    // Removes by reference. If nothing is selected, nothing is removed and the
                    // file is rewritten unchanged.
                    profiles.UserProfile.Remove(comEditPro.SelectedItem as fProfile);
                    this.SaveProfiles(profiles);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(evnoDor.Properties.Resources.ErrProfileDel + " " + ex.Message);
                }
            }
        }

        private void btnEditP_Click(object sender, EventArgs e)
        {
            try
            {
                gartaRixWebPrint.EditFrm editFrm = new gartaRixWebPrint.EditFrm(false, comEditPro.SelectedItem as fProfile);
                editFrm.Text = evnoDor.Properties.Resources.frmEditServer;

                if (editFrm.ShowDialog(this) == DialogResult.OK)
                {
                    txtCompName.Text = (editFrm.Controls["txtCompany"] as TextBox).Text;
                    txtPass.Text = (editFrm.Controls["txtPass"] as TextBox).Text;
                    txtSenderName.Text = (editFrm.Controls["txtSender"] as TextBox).Text;
                    txtUser.Text = (editFrm.Controls["txtUser"] as TextBox).Text;
                    string profile = (editFrm.Controls["txtProfile"] as TextBox).Text;
                    CheckBox rememberPass = (CheckBox)editFrm.Controls["chkRememberPass"];
                    bool remPass = rememberPass.Checked;
                    CheckBox autoClose = (CheckBox)editFrm.Controls["chkAutoClose"];
                    bool _autoClose = autoClose.Checked;
                    CheckBox rawFax = (CheckBox)editFrm.Controls["chkRawFax"];
                    bool _rawFax = rawFax.Checked;
                    fProfile updProf = new fProfile();
                    updProf.CompanyName = this.txtCompName.Text.Trim();
                    updProf.FXUserName = this.txtUser.Text.Trim();
                    updProf.ProfileName = profile;
                    updProf.SenderName = this.txtSenderName.Text.Trim();
                    updProf.SavePassword = remPass;
                    updProf.ManualRawFax = _rawFax;
                    updProf.AutoClose = _autoClose;
                    updProf.FXPass = remPass ? Secure.FXCEncrypt(this.txtPass.Text.Trim(), this.txtUser.Text.Trim()) : string.Empty;
                    // Replacing means Remove then Add, so the edited profile moves to the end of
                    // the list and of both combos.
                    profiles.UserProfile.Remove(comEditPro.SelectedItem as fProfile);
                    profiles.UserProfile.Add(updProf);
                    this.SaveProfiles(profiles);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error launch edit: " + ex.Message);
            }
        }

        private void chkSSL_CheckedChanged(object sender, EventArgs e)
        {
            // Only the port text follows the checkbox: checked gives "443", unchecked gives "80".
            if (chkSSL.Checked) { txtPort.Text = "443"; }
            else
            { txtPort.Text = "80"; }
        }

        private void btnRemoveSvr_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(evnoDor.Properties.Resources.RemoveServer, "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                try
                {
                    // Removes by reference; the "Add new..." placeholder is not in servers, so
                    // selecting it removes nothing.
                    servers.WelsaRixServer.Remove(cboServerList.SelectedItem as fServer);
                    XmlSerializer writeser = new XmlSerializer(typeof(FServers));
                    using (StreamWriter writer = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "FXServers.config"))
                    {
                        writeser.Serialize(writer, servers);
                    }
                }
                catch (UnauthorizedAccessException ioe)
                {
                    MessageBox.Show(this, "You have no permission to change this file.\r\n " + ioe.Message, "Access Denied",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(evnoDor.Properties.Resources.ErrProfileDel + " " + ex.Message);
                }
                finally
                {
                    // Runs on success and on failure, so the combos always match what is on disk.
                    LoadConfiguration();                   
                }
            }
        }
        #endregion

        #region locale

        private void defaultEnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The config file is updated first. The field changes at once, so the next result
            // URL's lang parameter uses the new value even before a restart.
            UpdateLocale("en-US");
            locale = "en-US";
            MessageBox.Show("Language updated to Default (English). Restart application to apply changes.", "Language Changed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void germanGermanyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateLocale("de-DE");
            locale = "de-DE";
            MessageBox.Show("Language updated to German. Restart application to apply changes.", "Language Changed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #endregion

        #region CodeMach code

        #region iformContainerm implementation

        #region private members

        /// <summary>
        /// stores the component container
        /// </summary>
        private IContainer components;

        #endregion

        #region protected method

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">true if resource is disposing else false</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        
        #region private method

        /// <summary>
        /// Initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultEnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanGermanyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.freToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czechCzechRepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hungarianHungaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.norwegianNorwayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slovakSlovakiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishSpainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turkeyTurkeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseHKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseTaiwanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseJapanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.koreanKoreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.malayMalaysiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panEdit = new System.Windows.Forms.Panel();
            this.btnRemoveSvr = new System.Windows.Forms.Button();
            this.cboServerList = new System.Windows.Forms.ComboBox();
            this.chkSSL = new System.Windows.Forms.CheckBox();
            this.chkSavePass = new System.Windows.Forms.CheckBox();
            this.btnEditP = new System.Windows.Forms.Button();
            this.btnAddNewP = new System.Windows.Forms.Button();
            this.btnRemoveP = new System.Windows.Forms.Button();
            this.txtCompName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSenderName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comEditPro = new System.Windows.Forms.ComboBox();
            this.chkisRaw = new System.Windows.Forms.CheckBox();
            this.btnSaveSvr = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.chkAutoClose = new System.Windows.Forms.CheckBox();
            this.panLogin = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.cboLoginServer = new System.Windows.Forms.ComboBox();
            this.comProSel = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnSaveNExit = new System.Windows.Forms.Button();
            this.btnDelnExit = new System.Windows.Forms.Button();
            this.txtLoginPwd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLoginUser = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panEdit.SuspendLayout();
            this.panLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.AccessibleDescription = null;
            this.webBrowser1.AccessibleName = null;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.CausesValidation = false;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.toolTip1.SetToolTip(this.webBrowser1, resources.GetString("webBrowser1.ToolTip"));
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AccessibleDescription = null;
            this.statusStrip1.AccessibleName = null;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackgroundImage = null;
            this.statusStrip1.Font = null;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus});
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // tsStatus
            // 
            this.tsStatus.AccessibleDescription = null;
            this.tsStatus.AccessibleName = null;
            resources.ApplyResources(this.tsStatus, "tsStatus");
            this.tsStatus.BackgroundImage = null;
            this.tsStatus.Name = "tsStatus";
            // 
            // menuStrip1
            // 
            this.menuStrip1.AccessibleDescription = null;
            this.menuStrip1.AccessibleName = null;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackgroundImage = null;
            this.menuStrip1.Font = null;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.toolTip1.SetToolTip(this.menuStrip1, resources.GetString("menuStrip1.ToolTip"));
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.AccessibleDescription = null;
            this.fileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.BackgroundImage = null;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.AccessibleDescription = null;
            this.exitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.BackgroundImage = null;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exitToolStripMenuItem.MouseLeave += new System.EventHandler(this.exitToolStripMenuItem_MouseLeave);
            this.exitToolStripMenuItem.MouseEnter += new System.EventHandler(this.exitToolStripMenuItem_MouseEnter);
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.AccessibleDescription = null;
            this.editToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.BackgroundImage = null;
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.profileToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.toolStripSeparator1,
            this.languageToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // profileToolStripMenuItem
            // 
            this.profileToolStripMenuItem.AccessibleDescription = null;
            this.profileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.profileToolStripMenuItem, "profileToolStripMenuItem");
            this.profileToolStripMenuItem.BackgroundImage = null;
            this.profileToolStripMenuItem.Name = "profileToolStripMenuItem";
            this.profileToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.profileToolStripMenuItem.MouseLeave += new System.EventHandler(this.profileToolStripMenuItem_MouseLeave);
            this.profileToolStripMenuItem.MouseEnter += new System.EventHandler(this.profileToolStripMenuItem_MouseEnter);
            this.profileToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.AccessibleDescription = null;
            this.loginToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.loginToolStripMenuItem, "loginToolStripMenuItem");
            this.loginToolStripMenuItem.BackgroundImage = null;
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.AccessibleDescription = null;
            this.languageToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.BackgroundImage = null;
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultEnglishToolStripMenuItem,
            this.germanGermanyToolStripMenuItem,
            this.freToolStripMenuItem,
            this.czechCzechRepToolStripMenuItem,
            this.hungarianHungaryToolStripMenuItem,
            this.norwegianNorwayToolStripMenuItem,
            this.slovakSlovakiaToolStripMenuItem,
            this.spanishSpainToolStripMenuItem,
            this.turkeyTurkeToolStripMenuItem,
            this.chineseHKToolStripMenuItem,
            this.chineseTaiwanToolStripMenuItem,
            this.japaneseJapanToolStripMenuItem,
            this.koreanKoreaToolStripMenuItem,
            this.malayMalaysiaToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // defaultEnglishToolStripMenuItem
            // 
            this.defaultEnglishToolStripMenuItem.AccessibleDescription = null;
            this.defaultEnglishToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.defaultEnglishToolStripMenuItem, "defaultEnglishToolStripMenuItem");
            this.defaultEnglishToolStripMenuItem.BackgroundImage = null;
            this.defaultEnglishToolStripMenuItem.Name = "defaultEnglishToolStripMenuItem";
            this.defaultEnglishToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.defaultEnglishToolStripMenuItem.Tag = "en-US";
            this.defaultEnglishToolStripMenuItem.Click += new System.EventHandler(this.defaultEnglishToolStripMenuItem_Click);
            // 
            // germanGermanyToolStripMenuItem
            // 
            this.germanGermanyToolStripMenuItem.AccessibleDescription = null;
            this.germanGermanyToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.germanGermanyToolStripMenuItem, "germanGermanyToolStripMenuItem");
            this.germanGermanyToolStripMenuItem.BackgroundImage = null;
            this.germanGermanyToolStripMenuItem.Name = "germanGermanyToolStripMenuItem";
            this.germanGermanyToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.germanGermanyToolStripMenuItem.Tag = "de-DE";
            this.germanGermanyToolStripMenuItem.Click += new System.EventHandler(this.germanGermanyToolStripMenuItem_Click);
            // 
            // freToolStripMenuItem
            // 
            this.freToolStripMenuItem.AccessibleDescription = null;
            this.freToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.freToolStripMenuItem, "freToolStripMenuItem");
            this.freToolStripMenuItem.BackgroundImage = null;
            this.freToolStripMenuItem.Name = "freToolStripMenuItem";
            this.freToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.freToolStripMenuItem.Tag = "fr-FR";
            // 
            // czechCzechRepToolStripMenuItem
            // 
            this.czechCzechRepToolStripMenuItem.AccessibleDescription = null;
            this.czechCzechRepToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.czechCzechRepToolStripMenuItem, "czechCzechRepToolStripMenuItem");
            this.czechCzechRepToolStripMenuItem.BackgroundImage = null;
            this.czechCzechRepToolStripMenuItem.Name = "czechCzechRepToolStripMenuItem";
            this.czechCzechRepToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.czechCzechRepToolStripMenuItem.Tag = "cz-CZ";
            // 
            // hungarianHungaryToolStripMenuItem
            // 
            this.hungarianHungaryToolStripMenuItem.AccessibleDescription = null;
            this.hungarianHungaryToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.hungarianHungaryToolStripMenuItem, "hungarianHungaryToolStripMenuItem");
            this.hungarianHungaryToolStripMenuItem.BackgroundImage = null;
            this.hungarianHungaryToolStripMenuItem.Name = "hungarianHungaryToolStripMenuItem";
            this.hungarianHungaryToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.hungarianHungaryToolStripMenuItem.Tag = "hu-HU";
            // 
            // norwegianNorwayToolStripMenuItem
            // 
            this.norwegianNorwayToolStripMenuItem.AccessibleDescription = null;
            this.norwegianNorwayToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.norwegianNorwayToolStripMenuItem, "norwegianNorwayToolStripMenuItem");
            this.norwegianNorwayToolStripMenuItem.BackgroundImage = null;
            this.norwegianNorwayToolStripMenuItem.Name = "norwegianNorwayToolStripMenuItem";
            this.norwegianNorwayToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.norwegianNorwayToolStripMenuItem.Tag = "nb-NO";
            // 
            // slovakSlovakiaToolStripMenuItem
            // 
            this.slovakSlovakiaToolStripMenuItem.AccessibleDescription = null;
            this.slovakSlovakiaToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.slovakSlovakiaToolStripMenuItem, "slovakSlovakiaToolStripMenuItem");
            this.slovakSlovakiaToolStripMenuItem.BackgroundImage = null;
            this.slovakSlovakiaToolStripMenuItem.Name = "slovakSlovakiaToolStripMenuItem";
            this.slovakSlovakiaToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.slovakSlovakiaToolStripMenuItem.Tag = "sk-SK";
            // 
            // spanishSpainToolStripMenuItem
            // 
            this.spanishSpainToolStripMenuItem.AccessibleDescription = null;
            this.spanishSpainToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.spanishSpainToolStripMenuItem, "spanishSpainToolStripMenuItem");
            this.spanishSpainToolStripMenuItem.BackgroundImage = null;
            this.spanishSpainToolStripMenuItem.Name = "spanishSpainToolStripMenuItem";
            this.spanishSpainToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.spanishSpainToolStripMenuItem.Tag = "es-ES";
            // 
            // turkeyTurkeToolStripMenuItem
            // 
            this.turkeyTurkeToolStripMenuItem.AccessibleDescription = null;
            this.turkeyTurkeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.turkeyTurkeToolStripMenuItem, "turkeyTurkeToolStripMenuItem");
            this.turkeyTurkeToolStripMenuItem.BackgroundImage = null;
            this.turkeyTurkeToolStripMenuItem.Name = "turkeyTurkeToolStripMenuItem";
            this.turkeyTurkeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.turkeyTurkeToolStripMenuItem.Tag = "tr-TR";
            // 
            // chineseHKToolStripMenuItem
            // 
            this.chineseHKToolStripMenuItem.AccessibleDescription = null;
            this.chineseHKToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.chineseHKToolStripMenuItem, "chineseHKToolStripMenuItem");
            this.chineseHKToolStripMenuItem.BackgroundImage = null;
            this.chineseHKToolStripMenuItem.Name = "chineseHKToolStripMenuItem";
            this.chineseHKToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.chineseHKToolStripMenuItem.Tag = "zh-HK";
            // 
            // chineseTaiwanToolStripMenuItem
            // 
            this.chineseTaiwanToolStripMenuItem.AccessibleDescription = null;
            this.chineseTaiwanToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.chineseTaiwanToolStripMenuItem, "chineseTaiwanToolStripMenuItem");
            this.chineseTaiwanToolStripMenuItem.BackgroundImage = null;
            this.chineseTaiwanToolStripMenuItem.Name = "chineseTaiwanToolStripMenuItem";
            this.chineseTaiwanToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.chineseTaiwanToolStripMenuItem.Tag = "zh-TW";
            // 
            // japaneseJapanToolStripMenuItem
            // 
            this.japaneseJapanToolStripMenuItem.AccessibleDescription = null;
            this.japaneseJapanToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.japaneseJapanToolStripMenuItem, "japaneseJapanToolStripMenuItem");
            this.japaneseJapanToolStripMenuItem.BackgroundImage = null;
            this.japaneseJapanToolStripMenuItem.Name = "japaneseJapanToolStripMenuItem";
            this.japaneseJapanToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.japaneseJapanToolStripMenuItem.Tag = "ja-JP";
            // 
            // koreanKoreaToolStripMenuItem
            // 
            this.koreanKoreaToolStripMenuItem.AccessibleDescription = null;
            this.koreanKoreaToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.koreanKoreaToolStripMenuItem, "koreanKoreaToolStripMenuItem");
            this.koreanKoreaToolStripMenuItem.BackgroundImage = null;
            this.koreanKoreaToolStripMenuItem.Name = "koreanKoreaToolStripMenuItem";
            this.koreanKoreaToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.koreanKoreaToolStripMenuItem.Tag = "ko-KR";
            // 
            // malayMalaysiaToolStripMenuItem
            // 
            this.malayMalaysiaToolStripMenuItem.AccessibleDescription = null;
            this.malayMalaysiaToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.malayMalaysiaToolStripMenuItem, "malayMalaysiaToolStripMenuItem");
            this.malayMalaysiaToolStripMenuItem.BackgroundImage = null;
            this.malayMalaysiaToolStripMenuItem.Name = "malayMalaysiaToolStripMenuItem";
            this.malayMalaysiaToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.malayMalaysiaToolStripMenuItem.Tag = "ms-MY";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.AccessibleDescription = null;
            this.viewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.BackgroundImage = null;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.AccessibleDescription = null;
            this.statusBarToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.BackgroundImage = null;
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.AccessibleDescription = null;
            this.helpToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.BackgroundImage = null;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.AccessibleDescription = null;
            this.aboutToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.BackgroundImage = null;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.aboutToolStripMenuItem.MouseLeave += new System.EventHandler(this.aboutToolStripMenuItem_MouseLeave);
            this.aboutToolStripMenuItem.MouseEnter += new System.EventHandler(this.aboutToolStripMenuItem_MouseEnter);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // panEdit
            // 
            this.panEdit.AccessibleDescription = null;
            this.panEdit.AccessibleName = null;
            resources.ApplyResources(this.panEdit, "panEdit");
            this.panEdit.BackColor = System.Drawing.Color.White;
            this.panEdit.BackgroundImage = null;
            this.panEdit.Controls.Add(this.btnRemoveSvr);
            this.panEdit.Controls.Add(this.cboServerList);
            this.panEdit.Controls.Add(this.chkSSL);
            this.panEdit.Controls.Add(this.chkSavePass);
            this.panEdit.Controls.Add(this.btnEditP);
            this.panEdit.Controls.Add(this.btnAddNewP);
            this.panEdit.Controls.Add(this.btnRemoveP);
            this.panEdit.Controls.Add(this.txtCompName);
            this.panEdit.Controls.Add(this.label12);
            this.panEdit.Controls.Add(this.txtSenderName);
            this.panEdit.Controls.Add(this.label11);
            this.panEdit.Controls.Add(this.label10);
            this.panEdit.Controls.Add(this.comEditPro);
            this.panEdit.Controls.Add(this.chkisRaw);
            this.panEdit.Controls.Add(this.btnSaveSvr);
            this.panEdit.Controls.Add(this.label4);
            this.panEdit.Controls.Add(this.label5);
            this.panEdit.Controls.Add(this.txtPass);
            this.panEdit.Controls.Add(this.txtUser);
            this.panEdit.Controls.Add(this.label3);
            this.panEdit.Controls.Add(this.label2);
            this.panEdit.Controls.Add(this.label1);
            this.panEdit.Controls.Add(this.txtPort);
            this.panEdit.Controls.Add(this.txtServer);
            this.panEdit.Controls.Add(this.chkAutoClose);
            this.panEdit.Font = null;
            this.panEdit.Name = "panEdit";
            this.toolTip1.SetToolTip(this.panEdit, resources.GetString("panEdit.ToolTip"));
            // 
            // btnRemoveSvr
            // 
            this.btnRemoveSvr.AccessibleDescription = null;
            this.btnRemoveSvr.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveSvr, "btnRemoveSvr");
            this.btnRemoveSvr.BackgroundImage = null;
            this.btnRemoveSvr.Name = "btnRemoveSvr";
            this.toolTip1.SetToolTip(this.btnRemoveSvr, resources.GetString("btnRemoveSvr.ToolTip"));
            this.btnRemoveSvr.UseVisualStyleBackColor = true;
            this.btnRemoveSvr.Click += new System.EventHandler(this.btnRemoveSvr_Click);
            // 
            // cboServerList
            // 
            this.cboServerList.AccessibleDescription = null;
            this.cboServerList.AccessibleName = null;
            resources.ApplyResources(this.cboServerList, "cboServerList");
            this.cboServerList.BackgroundImage = null;
            this.cboServerList.DisplayMember = "WelsaRixServerName";
            this.cboServerList.Font = null;
            this.cboServerList.FormattingEnabled = true;
            this.cboServerList.Name = "cboServerList";
            this.toolTip1.SetToolTip(this.cboServerList, resources.GetString("cboServerList.ToolTip"));
            this.cboServerList.ValueMember = "WelsaRixServerUrl";
            // 
            // chkSSL
            // 
            this.chkSSL.AccessibleDescription = null;
            this.chkSSL.AccessibleName = null;
            resources.ApplyResources(this.chkSSL, "chkSSL");
            this.chkSSL.BackgroundImage = null;
            this.chkSSL.Font = null;
            this.chkSSL.Name = "chkSSL";
            this.toolTip1.SetToolTip(this.chkSSL, resources.GetString("chkSSL.ToolTip"));
            this.chkSSL.UseVisualStyleBackColor = true;
            this.chkSSL.CheckedChanged += new System.EventHandler(this.chkSSL_CheckedChanged);
            // 
            // chkSavePass
            // 
            this.chkSavePass.AccessibleDescription = null;
            this.chkSavePass.AccessibleName = null;
            resources.ApplyResources(this.chkSavePass, "chkSavePass");
            this.chkSavePass.BackgroundImage = null;
            this.chkSavePass.Font = null;
            this.chkSavePass.Name = "chkSavePass";
            this.toolTip1.SetToolTip(this.chkSavePass, resources.GetString("chkSavePass.ToolTip"));
            this.chkSavePass.UseVisualStyleBackColor = true;
            // 
            // btnEditP
            // 
            this.btnEditP.AccessibleDescription = null;
            this.btnEditP.AccessibleName = null;
            resources.ApplyResources(this.btnEditP, "btnEditP");
            this.btnEditP.BackgroundImage = null;
            this.btnEditP.Font = null;
            this.btnEditP.Name = "btnEditP";
            this.toolTip1.SetToolTip(this.btnEditP, resources.GetString("btnEditP.ToolTip"));
            this.btnEditP.UseVisualStyleBackColor = true;
            this.btnEditP.Click += new System.EventHandler(this.btnEditP_Click);
            // 
            // btnAddNewP
            // 
            this.btnAddNewP.AccessibleDescription = null;
            this.btnAddNewP.AccessibleName = null;
            resources.ApplyResources(this.btnAddNewP, "btnAddNewP");
            this.btnAddNewP.BackgroundImage = null;
            this.btnAddNewP.Font = null;
            this.btnAddNewP.Name = "btnAddNewP";
            this.toolTip1.SetToolTip(this.btnAddNewP, resources.GetString("btnAddNewP.ToolTip"));
            this.btnAddNewP.UseVisualStyleBackColor = true;
            this.btnAddNewP.Click += new System.EventHandler(this.btnAddNewP_Click);
            // 
            // btnRemoveP
            // 
            this.btnRemoveP.AccessibleDescription = null;
            this.btnRemoveP.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveP, "btnRemoveP");
            this.btnRemoveP.BackgroundImage = null;
            this.btnRemoveP.Font = null;
            this.btnRemoveP.Name = "btnRemoveP";
            this.toolTip1.SetToolTip(this.btnRemoveP, resources.GetString("btnRemoveP.ToolTip"));
            this.btnRemoveP.UseVisualStyleBackColor = true;
            this.btnRemoveP.Click += new System.EventHandler(this.btnRemoveP_Click);
            // 
            // txtCompName
            // 
            this.txtCompName.AccessibleDescription = null;
            this.txtCompName.AccessibleName = null;
            resources.ApplyResources(this.txtCompName, "txtCompName");
            this.txtCompName.BackgroundImage = null;
            this.txtCompName.Font = null;
            this.txtCompName.Name = "txtCompName";
            this.toolTip1.SetToolTip(this.txtCompName, resources.GetString("txtCompName.ToolTip"));
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // txtSenderName
            // 
            this.txtSenderName.AccessibleDescription = null;
            this.txtSenderName.AccessibleName = null;
            resources.ApplyResources(this.txtSenderName, "txtSenderName");
            this.txtSenderName.BackgroundImage = null;
            this.txtSenderName.Font = null;
            this.txtSenderName.Name = "txtSenderName";
            this.toolTip1.SetToolTip(this.txtSenderName, resources.GetString("txtSenderName.ToolTip"));
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // comEditPro
            // 
            this.comEditPro.AccessibleDescription = null;
            this.comEditPro.AccessibleName = null;
            resources.ApplyResources(this.comEditPro, "comEditPro");
            this.comEditPro.BackgroundImage = null;
            this.comEditPro.DisplayMember = "ProfileName";
            this.comEditPro.Font = null;
            this.comEditPro.FormattingEnabled = true;
            this.comEditPro.Name = "comEditPro";
            this.toolTip1.SetToolTip(this.comEditPro, resources.GetString("comEditPro.ToolTip"));
            this.comEditPro.SelectedIndexChanged += new System.EventHandler(this.comEditPro_SelectedIndexChanged);
            // 
            // chkisRaw
            // 
            this.chkisRaw.AccessibleDescription = null;
            this.chkisRaw.AccessibleName = null;
            resources.ApplyResources(this.chkisRaw, "chkisRaw");
            this.chkisRaw.BackgroundImage = null;
            this.chkisRaw.Font = null;
            this.chkisRaw.Name = "chkisRaw";
            this.toolTip1.SetToolTip(this.chkisRaw, resources.GetString("chkisRaw.ToolTip"));
            this.chkisRaw.UseVisualStyleBackColor = true;
            // 
            // btnSaveSvr
            // 
            this.btnSaveSvr.AccessibleDescription = null;
            this.btnSaveSvr.AccessibleName = null;
            resources.ApplyResources(this.btnSaveSvr, "btnSaveSvr");
            this.btnSaveSvr.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveSvr.BackgroundImage = null;
            this.btnSaveSvr.Name = "btnSaveSvr";
            this.toolTip1.SetToolTip(this.btnSaveSvr, resources.GetString("btnSaveSvr.ToolTip"));
            this.btnSaveSvr.UseVisualStyleBackColor = false;
            this.btnSaveSvr.Click += new System.EventHandler(this.btnSaveProfile_Click);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // txtPass
            // 
            this.txtPass.AccessibleDescription = null;
            this.txtPass.AccessibleName = null;
            resources.ApplyResources(this.txtPass, "txtPass");
            this.txtPass.BackgroundImage = null;
            this.txtPass.Font = null;
            this.txtPass.Name = "txtPass";
            this.toolTip1.SetToolTip(this.txtPass, resources.GetString("txtPass.ToolTip"));
            // 
            // txtUser
            // 
            this.txtUser.AccessibleDescription = null;
            this.txtUser.AccessibleName = null;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.BackgroundImage = null;
            this.txtUser.Font = null;
            this.txtUser.Name = "txtUser";
            this.toolTip1.SetToolTip(this.txtUser, resources.GetString("txtUser.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtPort
            // 
            this.txtPort.AccessibleDescription = null;
            this.txtPort.AccessibleName = null;
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.BackgroundImage = null;
            this.txtPort.Font = null;
            this.txtPort.Name = "txtPort";
            this.toolTip1.SetToolTip(this.txtPort, resources.GetString("txtPort.ToolTip"));
            // 
            // txtServer
            // 
            this.txtServer.AccessibleDescription = null;
            this.txtServer.AccessibleName = null;
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.BackgroundImage = null;
            this.txtServer.Font = null;
            this.txtServer.Name = "txtServer";
            this.toolTip1.SetToolTip(this.txtServer, resources.GetString("txtServer.ToolTip"));
            // 
            // chkAutoClose
            // 
            this.chkAutoClose.AccessibleDescription = null;
            this.chkAutoClose.AccessibleName = null;
            resources.ApplyResources(this.chkAutoClose, "chkAutoClose");
            this.chkAutoClose.BackgroundImage = null;
            this.chkAutoClose.Font = null;
            this.chkAutoClose.Name = "chkAutoClose";
            this.toolTip1.SetToolTip(this.chkAutoClose, resources.GetString("chkAutoClose.ToolTip"));
            this.chkAutoClose.UseVisualStyleBackColor = true;
            // 
            // panLogin
            // 
            this.panLogin.AccessibleDescription = null;
            this.panLogin.AccessibleName = null;
            resources.ApplyResources(this.panLogin, "panLogin");
            this.panLogin.BackColor = System.Drawing.Color.White;
            this.panLogin.BackgroundImage = null;
            this.panLogin.Controls.Add(this.label13);
            this.panLogin.Controls.Add(this.cboLoginServer);
            this.panLogin.Controls.Add(this.comProSel);
            this.panLogin.Controls.Add(this.label9);
            this.panLogin.Controls.Add(this.btnSaveNExit);
            this.panLogin.Controls.Add(this.btnDelnExit);
            this.panLogin.Controls.Add(this.txtLoginPwd);
            this.panLogin.Controls.Add(this.label7);
            this.panLogin.Controls.Add(this.txtLoginUser);
            this.panLogin.Controls.Add(this.btnLogin);
            this.panLogin.Controls.Add(this.label6);
            this.panLogin.Controls.Add(this.label8);
            this.panLogin.Cursor = System.Windows.Forms.Cursors.Default;
            this.panLogin.Font = null;
            this.panLogin.Name = "panLogin";
            this.toolTip1.SetToolTip(this.panLogin, resources.GetString("panLogin.ToolTip"));
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // cboLoginServer
            // 
            this.cboLoginServer.AccessibleDescription = null;
            this.cboLoginServer.AccessibleName = null;
            resources.ApplyResources(this.cboLoginServer, "cboLoginServer");
            this.cboLoginServer.BackgroundImage = null;
            this.cboLoginServer.DisplayMember = "WelsaRixServerName";
            this.cboLoginServer.Font = null;
            this.cboLoginServer.FormattingEnabled = true;
            this.cboLoginServer.Name = "cboLoginServer";
            this.toolTip1.SetToolTip(this.cboLoginServer, resources.GetString("cboLoginServer.ToolTip"));
            this.cboLoginServer.ValueMember = "WelsaRixServerUrl";
            // 
            // comProSel
            // 
            this.comProSel.AccessibleDescription = null;
            this.comProSel.AccessibleName = null;
            resources.ApplyResources(this.comProSel, "comProSel");
            this.comProSel.BackColor = System.Drawing.SystemColors.Window;
            this.comProSel.BackgroundImage = null;
            this.comProSel.DisplayMember = "ProfileName";
            this.comProSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comProSel.Font = null;
            this.comProSel.FormattingEnabled = true;
            this.comProSel.Name = "comProSel";
            this.toolTip1.SetToolTip(this.comProSel, resources.GetString("comProSel.ToolTip"));
            this.comProSel.SelectedIndexChanged += new System.EventHandler(this.comProSel_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // btnSaveNExit
            // 
            this.btnSaveNExit.AccessibleDescription = null;
            this.btnSaveNExit.AccessibleName = null;
            resources.ApplyResources(this.btnSaveNExit, "btnSaveNExit");
            this.btnSaveNExit.BackgroundImage = null;
            this.btnSaveNExit.Font = null;
            this.btnSaveNExit.Name = "btnSaveNExit";
            this.toolTip1.SetToolTip(this.btnSaveNExit, resources.GetString("btnSaveNExit.ToolTip"));
            this.btnSaveNExit.UseVisualStyleBackColor = true;
            this.btnSaveNExit.Click += new System.EventHandler(this.btnSaveNExit_Click);
            // 
            // btnDelnExit
            // 
            this.btnDelnExit.AccessibleDescription = null;
            this.btnDelnExit.AccessibleName = null;
            resources.ApplyResources(this.btnDelnExit, "btnDelnExit");
            this.btnDelnExit.BackgroundImage = null;
            this.btnDelnExit.Font = null;
            this.btnDelnExit.Name = "btnDelnExit";
            this.toolTip1.SetToolTip(this.btnDelnExit, resources.GetString("btnDelnExit.ToolTip"));
            this.btnDelnExit.UseVisualStyleBackColor = true;
            this.btnDelnExit.Click += new System.EventHandler(this.btnDelnExit_Click);
            // 
            // txtLoginPwd
            // 
            this.txtLoginPwd.AccessibleDescription = null;
            this.txtLoginPwd.AccessibleName = null;
            resources.ApplyResources(this.txtLoginPwd, "txtLoginPwd");
            this.txtLoginPwd.BackgroundImage = null;
            this.txtLoginPwd.Font = null;
            this.txtLoginPwd.Name = "txtLoginPwd";
            this.toolTip1.SetToolTip(this.txtLoginPwd, resources.GetString("txtLoginPwd.ToolTip"));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // txtLoginUser
            // 
            this.txtLoginUser.AccessibleDescription = null;
            this.txtLoginUser.AccessibleName = null;
            resources.ApplyResources(this.txtLoginUser, "txtLoginUser");
            this.txtLoginUser.BackgroundImage = null;
            this.txtLoginUser.Font = null;
            this.txtLoginUser.Name = "txtLoginUser";
            this.toolTip1.SetToolTip(this.txtLoginUser, resources.GetString("txtLoginUser.ToolTip"));
            // 
            // btnLogin
            // 
            this.btnLogin.AccessibleDescription = null;
            this.btnLogin.AccessibleName = null;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.BackgroundImage = null;
            this.btnLogin.Font = null;
            this.btnLogin.Name = "btnLogin";
            this.toolTip1.SetToolTip(this.btnLogin, resources.GetString("btnLogin.ToolTip"));
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Silver;
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // Form1
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panEdit);
            this.Controls.Add(this.panLogin);
            this.Controls.Add(this.webBrowser1);
            this.Font = null;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panEdit.ResumeLayout(false);
            this.panEdit.PerformLayout();
            this.panLogin.ResumeLayout(false);
            this.panLogin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shows the page the server answers with after an upload; ConnectToServer makes it
        /// visible.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem profileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Edit view holding profile and server settings; shown from the menu, or at startup when
        /// no server setting exists.
        /// </summary>
        private System.Windows.Forms.Panel panEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.TextBox txtUser;
        /// <summary>
        /// Its Click is wired to btnSaveProfile_Click, which saves the server list.
        /// </summary>
        private System.Windows.Forms.Button btnSaveSvr;
        /// <summary>
        /// Login view shown at startup unless Windows authentication skips it.
        /// </summary>
        private System.Windows.Forms.Panel panLogin;
        private System.Windows.Forms.TextBox txtLoginPwd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtLoginUser;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Exits while keeping the uploaded file, unlike btnDelnExit.
        /// </summary>
        private Button btnSaveNExit;
        private Button btnDelnExit;
        private Label label8;
        private CheckBox chkisRaw;
        private CheckBox chkAutoClose;
        private Label label9;
        /// <summary>
        /// Profile selector on the login panel; its selection supplies company, sender, raw and
        /// autoclose for the upload.
        /// </summary>
        private ComboBox comProSel;
        private TextBox txtCompName;
        private Label label12;
        private TextBox txtSenderName;
        private Label label11;
        private Label label10;
        /// <summary>
        /// Profile selector on the edit panel; the edit and remove buttons act on its SelectedItem.
        /// </summary>
        private ComboBox comEditPro;
        private Button btnEditP;
        private Button btnAddNewP;
        private Button btnRemoveP;
        private CheckBox chkSavePass;
        private ToolStripMenuItem loginToolStripMenuItem;
        #endregion

        #endregion
        #endregion
        private ToolTip toolTip1;
        private CheckBox chkSSL;
        /// <summary>
        /// Edit-panel server list; it ends with the "Add new..." placeholder whenever at least one
        /// server exists.
        /// </summary>
        private ComboBox cboServerList;
        private Label label13;
        /// <summary>
        /// Login-panel server list; its selection gives the URL for non-Windows uploads and result
        /// pages.
        /// </summary>
        private ComboBox cboLoginServer;
        private Button btnRemoveSvr;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem languageToolStripMenuItem;
        /// <summary>
        /// Its Tag holds the culture name, but the click handlers pass literal culture strings
        /// rather than reading Tag.
        /// </summary>
        private ToolStripMenuItem defaultEnglishToolStripMenuItem;
        private ToolStripMenuItem germanGermanyToolStripMenuItem;
        private ToolStripMenuItem freToolStripMenuItem;
        private ToolStripMenuItem czechCzechRepToolStripMenuItem;
        private ToolStripMenuItem hungarianHungaryToolStripMenuItem;
        private ToolStripMenuItem norwegianNorwayToolStripMenuItem;
        private ToolStripMenuItem slovakSlovakiaToolStripMenuItem;
        private ToolStripMenuItem spanishSpainToolStripMenuItem;
        private ToolStripMenuItem turkeyTurkeToolStripMenuItem;
        private ToolStripMenuItem chineseHKToolStripMenuItem;
        private ToolStripMenuItem chineseTaiwanToolStripMenuItem;
        private ToolStripMenuItem japaneseJapanToolStripMenuItem;
        private ToolStripMenuItem koreanKoreaToolStripMenuItem;
        private ToolStripMenuItem malayMalaysiaToolStripMenuItem;
    }
}
