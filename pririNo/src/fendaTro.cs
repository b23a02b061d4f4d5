/*
 * Runs a tray icon whose context menu picks one of two fax destinations and turns holding of print
 * jobs on and off. It keeps that choice and the list of held jobs in the current user's registry
 * and in static fields of ControllerObject. The constructor prepares a temp output folder under
 * the roaming application data folder, records it in the registry, builds the menu and starts a
 * helper executable from the system folder. Releasing the hold either passes a single held file to
 * ControllerObject.ProcessArgument or first merges several files through JoinTiff into one
 * multipage CCITT TIFF, converting each page to 1 bit per pixel. Most handlers find menu items by
 * position, so they depend on the order CreateMenu builds.
 */
namespace pririNo
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ContObject;
    using Microsoft.Win32;

    /// <summary>
    /// Tray form for the fax printer. Its state lives in HKCU\Software\WelsaRixIPPrinterTempValues.
    /// "IswebClient" and "isOnHold" hold the text "True" or "False". "Count" must be a DWORD,
    /// because it is read with an (int) cast. Held documents are stored as values "0".."Count-1",
    /// each with a partner "i0".."i(Count-1)".
    /// </summary>
    public class fendaTro : Form
    {
        private IContainer components;
        /// <summary>
        /// Number of held documents, as last read from the registry Count value or raised by
        /// Hold_Click; SetTooltip and the Hold item text show it.
        /// </summary>
        private int count;
        private ArrayList arraylist = new ArrayList();
        private bool ishold;
        private bool iswebclient;
        /// <summary>
        /// Mirror of the registry isOnHold text. SetTooltip and Hold_Click compare it only with the
        /// exact string "True", so any other text counts as not held there.
        /// </summary>
        private string isHold = "False";
        private string isonhold = "isOnHold";
        private string isWebClient = "False";
        private string iswebprint = "IswebClient";
        private ArrayList iniArrayList = new ArrayList();
        /// <summary>
        /// CCITT Group 3 compression, used for every page JoinTiff writes.
        /// </summary>
        private long _Compression = (long)EncoderValue.CompressionCCITT3;
        /// <summary>
        /// Target resolution passed to ScaleImage when JoinTiff is asked to manipulate pages; 100
        /// by 100 gives the page size traced in ScaleImage.
        /// </summary>
        private long _hRes = 100L;
        private long _vRes = 100L;
        public ContextMenu cntxMenu = new ContextMenu();
        private ContObject.ContObject contObject = new ContObject.ContObject();
        public string fileName = string.Empty;
        public string iniFileName = string.Empty;
        public NotifyIcon notifyicon = new NotifyIcon();
        /// <summary>
        /// Name of the DWORD value that holds how many documents are held.
        /// </summary>
        private string strcount = "Count";
        /// <summary>
        /// Used only to call ProcessArgument. The hold flags and job lists are reached through the
        /// ControllerObject type itself, so they are shared rather than tied to this instance.
        /// </summary>
        private ControllerObject controllerobject = new ControllerObject();

        public fendaTro()
        {
            this.InitializeComponent();
            // CreateDirectory also creates any missing parent folders, so this one call makes both
            // Welsarix and Temp.
            if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix"))
            {
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix\Temp" );
            }
            else if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix\Temp"))
            {
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix\Temp");
            }
            // OutputFolder is stored under a different key from the hold values the rest of this
            // class reads. CreateSubKey opens the key if it already exists, so the value is
            // overwritten on each start.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRix IP Printer");
            key.SetValue("OutputFolder", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix\Temp");
            // The menu must exist before any icon event can fire, because the handlers index its
            // items.
            this.CreateMenu();
            this.notifyicon.Click += new EventHandler(this.notifyicon_Click);
            this.notifyicon.MouseDown += new MouseEventHandler(this.notifyicon_MouseDown);
            // The helper is launched only if it is found in the system folder; otherwise the user
            // sees a message and the form still finishes constructing.
            if (File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + @"\PrintDisp.exe"))
            {

                System.Diagnostics.Process.Start(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + @"\PrintDisp.exe");
            }
            else
            {
                MessageBox.Show("File does not exist: PrintDisp.exe");
            }
        }

        protected void About_Click(object sender, EventArgs e)
        {
            // Shows fixed text together with the running application's product version.
            MessageBox.Show("gartaRix Print Monitor\nCopyright 20010-2011, gartaRix, Inc.\nAll rights reserved.\n\nVersion: " + Application.ProductVersion, "About gartaRix Print Monitor", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Returns a 1-bit-per-pixel copy of any image that is not already 1bpp; a 1bpp input comes
        /// back as the same instance, so the caller must not dispose both. Other inputs are read as
        /// 32bpp ARGB bytes, tested per pixel with bit masks, and packed eight pixels per byte,
        /// with the leftmost pixel in the high bit.
        /// </summary>
        private Bitmap ConvertToBitonal(Bitmap original)
        {
            Bitmap source = null;
            if (original.PixelFormat != PixelFormat.Format1bppIndexed)
            {
                Bitmap bmp32bpp = original;
                // A 32bpp ARGB input is read directly and is not disposed at the end. Any other
                // format is first drawn unscaled into a new 32bpp copy with the same resolution.
                if (original.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    bmp32bpp = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
                    bmp32bpp.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                    using (Graphics gr = Graphics.FromImage(bmp32bpp))
                    {
                        gr.DrawImageUnscaled(original, 0, 0);
                    }
                }

                // Each 32bpp ARGB pixel takes four bytes stored as blue, green, red, alpha. So
                // index, index+1 and index+2 are the colour channels, and the alpha byte is
                // skipped.
                BitmapData data = bmp32bpp.LockBits(new Rectangle(0, 0, bmp32bpp.Width, bmp32bpp.Height),
                                                        ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

                int bytes = data.Stride * data.Height;
                byte[] pixelValues = new byte[bytes];

                Marshal.Copy(data.Scan0, pixelValues, 0, bytes);
                bmp32bpp.UnlockBits(data);

                source = new Bitmap(bmp32bpp.Width, bmp32bpp.Height, PixelFormat.Format1bppIndexed);
                source.SetResolution(bmp32bpp.HorizontalResolution, bmp32bpp.VerticalResolution);
                BitmapData targetData = source.LockBits(new Rectangle(0, 0, source.Width, source.Height),
                                                            ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                // The 1bpp stride is rounded up to a multiple of four bytes, so a 10-pixel row
                // takes 4 bytes even though only 2 hold pixels. This is why rows are located with
                // y * Stride.
                bytes = targetData.Stride * targetData.Height;

                byte[] compressedValues = new byte[bytes];

                int index = 0;
                int compressIndex = 0;
                byte compressByte = 0;
                int generator = 128;
                int height = bmp32bpp.Height;
                int width = bmp32bpp.Width;
                // 224 keeps the top three bits of a channel, so (value & 224) == 224 holds for
                // channel values from 224 to 255.
                byte detectByte = 224;

                // Masks of one, two or three top bits. rndGen.Next(4) yields 0 to 3, so each pixel
                // is tested with 128 or 192, chosen at random.
                byte[] arrDetectByte = new byte[5] { 128, 128, 192, 192, 224 };

                // flip toggles once per row and innerFlip once per pixel, without being reset
                // between rows. patternDetected only counts when at least one of them is true,
                // which on rows where flip is false means every other pixel.
                bool flip = true;
                bool innerFlip = true;
                int rndCnt = 0;
                Random rndGen = new Random();

                for (int y = 0; y < height; y++)
                {
                    index = y * data.Stride;
                    compressIndex = y * targetData.Stride;
                    compressByte = 0;
                    generator = 128;

                    flip = !flip;

                    for (int x = 0; x < width; x++)
                    {

                        innerFlip = !innerFlip;
                        rndCnt = rndGen.Next(4);

                        // A pixel sets its bit when any channel is 224 or more; when green and red
                        // both carry the random mask bits at a pattern position; or when all three
                        // channels carry them.
                        bool blackPixelsDetected = ((pixelValues[index] & detectByte) == detectByte) ||
                               ((pixelValues[index + 1] & detectByte) == detectByte) ||
                               ((pixelValues[index + 2] & detectByte) == detectByte);

                        bool patternDetected = ((pixelValues[index + 1] & pixelValues[index + 2] & arrDetectByte[rndCnt]) == arrDetectByte[rndCnt]);
                        bool shadowDetection = ((pixelValues[index] & pixelValues[index + 1] & pixelValues[index + 2] & arrDetectByte[rndCnt]) == arrDetectByte[rndCnt]);

                        // A set bit selects palette index 1 of the new 1bpp bitmap; bits left
                        // unset stay index 0.
                        if (blackPixelsDetected || (patternDetected && (innerFlip || flip)) || shadowDetection)
                        {
                            compressByte += (byte)generator;
                        }

                        // generator walks 128, 64, down to 1. After the eighth pixel the byte is
                        // stored and a new one starts. Example: eight pixels where only the first
                        // and last qualify give 128 + 1 = 129.
                        if (generator == 0x1)
                        {
                            compressedValues[compressIndex] = compressByte;
                            compressIndex++;

                            compressByte = 0;
                            generator = 128;
                        }
                        else
                        {
                            generator = (generator >> 1);
                        }

                        index = index + 4;
                    }


                    // Write the Color-less byte.
                    if (generator != 128)
                    {
                        compressedValues[compressIndex] = compressByte;
                    }

                }

                // bytes now holds the target's stride times its height, so the whole packed buffer
                // is copied in one call before unlocking.
                Marshal.Copy(compressedValues, 0, targetData.Scan0, bytes);
                source.UnlockBits(targetData);

                // Only the temporary 32bpp copy is freed; a 32bpp ARGB input still belongs to the
                // caller.
                if (bmp32bpp != original)
                {
                    bmp32bpp.Dispose();
                }

                return source;
            }
            return original;
        }

        /// <summary>
        /// Draws any image unscaled into a new 32bpp ARGB bitmap with the same resolution. The
        /// caller owns the result, and the original is left untouched.
        /// </summary>
        private Bitmap ConvertToRGB(Bitmap original)
        {
            Bitmap target = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
            target.SetResolution(original.HorizontalResolution, original.VerticalResolution);
            Graphics gr = Graphics.FromImage(target);
            gr.DrawImageUnscaled(original, 0, 0);
            gr.Dispose();

            return target;
        }

        /// <summary>
        /// Shows the tray icon using an icon from embedded resources, builds the context menu and
        /// applies the saved state. The item order fixes the indices used elsewhere: 0 web client,
        /// 1 the other fax target, 3 Hold, 5 settings, 6 About, 8 Exit, with separators at 2, 4 and
        /// 7.
        /// </summary>
        public void CreateMenu()
        {
            try
            {
                string strweb = "False";
                string strhold = "False";
                int intcount = 0;

                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                ResourceManager rm = new ResourceManager("pririNo.Properties.Resources", assembly);
                // If the resource named printer holds something other than an Icon, the cast
                // throws.
                this.notifyicon.Icon = (Icon)rm.GetObject("printer");
                this.notifyicon.Visible = true;
                this.notifyicon.ContextMenu = this.cntxMenu;
                this.cntxMenu.MenuItems.Add(new MenuItem("Fax to Web Client", new EventHandler(this.Faxwebclient_Click)));
                this.cntxMenu.MenuItems.Add(new MenuItem("Fax to Outlook", new EventHandler(this.Faxoutlook_Click)));
                this.cntxMenu.MenuItems.Add(new MenuItem("-"));
                this.cntxMenu.MenuItems.Add(new MenuItem("Hold", new EventHandler(this.Hold_Click)));
                this.cntxMenu.MenuItems.Add(new MenuItem("-"));
                this.cntxMenu.MenuItems.Add(new MenuItem("gartaRix Settings...", new EventHandler(this.WelsarixSettings_Click)));
                this.cntxMenu.MenuItems.Add(new MenuItem("About...", new EventHandler(this.About_Click)));
                this.cntxMenu.MenuItems.Add(new MenuItem("-"));
                this.cntxMenu.MenuItems.Add(new MenuItem("Exit", new EventHandler(this.Exit_Click)));

                RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
                // Once more than one value exists, IswebClient and isOnHold are expected (a missing
                // one gives null and the call throws); a missing Count reads as 0.
                if (rKey.ValueCount > 1)
                {
                    strweb = rKey.GetValue(this.iswebprint).ToString();
                    strhold = rKey.GetValue(this.isonhold).ToString();
                    intcount = (int)rKey.GetValue(this.strcount, 0);
                    count = intcount;
                    isHold = strhold;

                }

                // With hold on and two saved documents, the Hold item reads "Release 2
                // Document(s)". With hold on and none saved, it keeps the text Hold but is still
                // checked below.
                if (strhold == "True" && intcount >= 1)
                {
                    this.cntxMenu.MenuItems[3].Text = "Release " + intcount.ToString() + " Document(s)";
                }

                if (strhold == "True")
                {
                    this.cntxMenu.MenuItems[3].Checked = true;
                    ishold = true;
                    ControllerObject.ishold = true;
                    ControllerObject.count = intcount;
                    // For a count of 2, paths come from values "0" and "1" and their partners from
                    // "i0" and "i1". The static lists are appended to without being cleared first.
                    for (int i = 0; i < intcount; i++)
                    {
                        ControllerObject.arraylist.Add(rKey.GetValue(i.ToString()));
                        ControllerObject.iniArrayList.Add(rKey.GetValue("i" + i.ToString()));
                    }

                }
                else
                {
                    this.cntxMenu.MenuItems[3].Checked = false;
                    ishold = false;
                    ControllerObject.ishold = false;
                }

                // Any text other than the exact "True" selects the second fax target. This
                // includes the default used when the key has one value or none.
                if (strweb == "True")
                {
                    this.cntxMenu.MenuItems[0].Checked = true;
                    iswebclient = true;
                    ControllerObject.isWebClient = true;
                }
                else
                {
                    this.cntxMenu.MenuItems[1].Checked = true;
                    iswebclient = false;
                    ControllerObject.isWebClient = false;
                }
                //set settings disabled.
                this.cntxMenu.MenuItems[5].Enabled = false;

                // SetTooltip reads the isHold field, which is set above only when the registry has
                // more than one value.
                SetTooltip();




            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When Hold is checked, writes the instance lists back as values "0".. and "i0"... It then
        /// hides and frees the tray icon before ending the application.
        /// </summary>
        protected void Exit_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");

                // Put the value back into the registry
                if (this.cntxMenu.MenuItems[3].Checked)
                {
                    for (int i = 0; i < arraylist.Count; i++)
                    {
                        // Values are written as strings through ToString; Count is not changed
                        // here.
                        rKey.SetValue(i.ToString(), arraylist[i].ToString());
                    }

                    for (int i = 0; i < iniArrayList.Count; i++)
                    {
                        rKey.SetValue("i" + i.ToString(), iniArrayList[i].ToString());
                    }


                }

                this.notifyicon.Visible = false;
                this.notifyicon.Dispose();
                Application.Exit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Its menu item is disabled in CreateMenu, so this handler is not reached from the menu.
        /// </summary>
        protected void WelsarixSettings_Click(object sender, EventArgs e)
        {



        }

        /// <summary>
        /// Checks the second target and stores IswebClient. SetValue with a bool writes its
        /// ToString text, False, as a string value, which matches the True/False text that
        /// CreateMenu and Hold_Click compare.
        /// </summary>
        protected void Faxoutlook_Click(object sender, EventArgs e)
        {
            this.cntxMenu.MenuItems[1].Checked = true;
            this.cntxMenu.MenuItems[0].Checked = false;   
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
            key.SetValue(this.iswebprint, false);
            SetTooltip();
        }

        /// <summary>
        /// Mirror of the previous handler with the choice reversed; the stored text becomes True.
        /// </summary>
        protected void Faxwebclient_Click(object sender, EventArgs e)
        {
            this.cntxMenu.MenuItems[0].Checked = true;
            this.cntxMenu.MenuItems[1].Checked = false;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
            key.SetValue(this.iswebprint, true);
            SetTooltip();
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type is image/tiff, or null when there is
        /// none; JoinTiff passes the result straight to Save.
        /// </summary>
        private ImageCodecInfo GetTiffInfo()
        {
            ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < imageEncoders.Length; i++)
            {
                if (imageEncoders[i].MimeType == "image/tiff")
                {
                    return imageEncoders[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Toggles holding. Turning hold on only marks isOnHold True and raises the in-memory
        /// count. Turning it off reloads the saved state and sets isOnHold False. When the static
        /// path list is not empty, it also clears Count and the indexed values from the registry
        /// and passes the work to ControllerObject.ProcessArgument. Several files are first merged
        /// into one TIFF named by a new GUID in the temp folder; a single file is passed as is.
        /// </summary>
        protected void Hold_Click(object sender, EventArgs e)
        {
            if (this.cntxMenu.MenuItems[3].Checked)
            {
                this.cntxMenu.MenuItems[3].Checked = false;
                ControllerObject.ishold = false;
            }
            else
            {
                this.cntxMenu.MenuItems[3].Checked = true;
                ControllerObject.ishold = true;
            }

            // The GUID gives each merged file a fresh name in the temp folder the constructor
            // creates.
            Guid obj_guid = System.Guid.NewGuid();
            string output = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Welsarix\Temp\" + obj_guid + ".tif";
            if (!this.cntxMenu.MenuItems[3].Checked)
            {
                RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
                // With fewer than two values, the fields keep their earlier contents, so count and
                // isHold may come from the last refresh by an icon handler.
                if (rKey.ValueCount > 1)
                {
                    isWebClient = rKey.GetValue(this.iswebprint).ToString();
                    isHold = rKey.GetValue(this.isonhold).ToString();
                    count = (int)rKey.GetValue(this.strcount, 0);

                    rKey.SetValue(this.isonhold, "False");

                }

                if (isWebClient == "True")
                {
                    ControllerObject.isWebClient = true;
                }
                else
                {
                    ControllerObject.isWebClient = false;
                }

                // Only a saved hold state of True reloads the lists, and they are cleared first so
                // repeated releases do not pile up paths.
                if (isHold == "True")
                {
                    ControllerObject.arraylist.Clear();
                    ControllerObject.iniArrayList.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        ControllerObject.arraylist.Add(rKey.GetValue(i.ToString()));
                        ControllerObject.iniArrayList.Add(rKey.GetValue("i" + i.ToString()));
                    }

                }
                else
                {
                    this.cntxMenu.MenuItems[3].Checked = false;
                    ishold = false;
                    ControllerObject.ishold = false;
                }

                // This tests the static list's size, not count. For example, three held paths take
                // the merge branch, one takes the direct branch, and none skips both.
                if (ControllerObject.arraylist.Count > 1)
                {
                    // Get array with files to combine to single TIFF.
                    string[] files = (string[])ControllerObject.arraylist.ToArray(typeof(string));

                    // Combine TIFFs to single TIFF with same settings. No manipulation is made.
                    this.JoinTiff(files, output, false);

                    // Clear all docs from hold registry.
                    rKey.SetValue(this.strcount, 0, RegistryValueKind.DWord);

                    // DeleteValue without a second argument throws when a value is missing, so
                    // every index below count, and its "i" partner, must exist.
                    for (int i = 0; i < count; i++)
                    {
                        rKey.DeleteValue(i.ToString());
                        rKey.DeleteValue("i" + i.ToString());
                    }                    

                    // Only the merged file is passed with the extra argument 1.
                    this.controllerobject.ProcessArgument(output, 1);

                }
                else if (ControllerObject.arraylist.Count == 1)
                {
                    // Clear all docs from hold registry.
                    rKey.SetValue(this.strcount, 0, RegistryValueKind.DWord);

                    for (int i = 0; i < count; i++)
                    {
                        rKey.DeleteValue(i.ToString());
                        rKey.DeleteValue("i" + i.ToString());
                    }

                    // A single held path is processed in place, without any TIFF conversion.
                    this.controllerobject.ProcessArgument(ControllerObject.arraylist[0].ToString());
                }
                // Set again after both branches, so that a key with one value or none also ends
                // with isOnHold False; the fields are reset to match.
                rKey.SetValue(this.isonhold, "False");
                isHold = "False";
                count = 0;



            }
            else
            {
                // count grows only in memory; the registry Count is not written in this branch.
                this.cntxMenu.MenuItems[3].Checked = true;
                count++;
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
                key.SetValue(this.isonhold, "True");
            }
            SetTooltip();
        }

        /// <summary>
        /// Writes every frame of every input, in order, as pages of one multipage TIFF at output.
        /// The first page is saved with the MultiFrame flag, later pages are appended with
        /// FrameDimensionPage, and a final Flush closes the file, the sequence the GDI+ TIFF
        /// encoder expects. Each page is made 1bpp because CCITT compression only takes bitonal
        /// images. With manipulateTif true, pages are first turned upright and rescaled by
        /// ScaleImage.
        /// </summary>
        public void JoinTiff(string[] inputs, string output, bool manipulateTif)
        {
            try
            {
                // Structure to hold and set parameters for new multipage Tiff.
                EncoderParameters MultiPageParameters = new EncoderParameters(2);

                // Set tiff compression param = 3 == CCITT
                MultiPageParameters.Param[0] = new EncoderParameter(Encoder.Compression, _Compression);

                // Set initial SaveFlag to tiff MultiFrame.
                MultiPageParameters.Param[1] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);

                // Structire to hold parameters for every new object that is added to multipage tiff.
                EncoderParameters SecondPageParameters = new EncoderParameters(2);

                // Set tiff compression param = 3 == CCITT
                SecondPageParameters.Param[0] = new EncoderParameter(Encoder.Compression, _Compression);

                // Set initial SaveFlag to tiff FrameDimensionPage.
                SecondPageParameters.Param[1] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);

                //Set SaveEncoder to Flush.
                EncoderParameters FlushParameters = new EncoderParameters(1);
                FlushParameters.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);

                ImageCodecInfo info = GetTiffInfo();
                Bitmap bmpSaveAs = null;
                Bitmap bmpSource = null;
                Bitmap bmpTarget = null;
                Bitmap img = null;
                Bitmap sanitized = null;

                try
                {

                    for (int i = 0; i < inputs.Length; i++)
                    {

                        if (bmpSource != null)
                        {
                            bmpSource.Dispose();
                        }
                        // Paths are trimmed before loading. Image.FromFile keeps the file open
                        // until bmpSource is disposed, either when the next input loads or in the
                        // outer finally.
                        bmpSource = (Bitmap)Image.FromFile(inputs[i].Trim());
                        // Pages are counted in the image's first frame dimension, then selected by
                        // page index.
                        FrameDimension frameDimensions = new FrameDimension(bmpSource.FrameDimensionsList[0]);
                        int tiffPages = bmpSource.GetFrameCount(frameDimensions);

                        for (int pages = 0; pages < tiffPages; pages++)
                        {
                            try
                            {
                                bmpSource.SelectActiveFrame(FrameDimension.Page, pages);
                                img = bmpSource.Clone() as Bitmap;

                                if (manipulateTif)
                                {
                                    // Pages whose vertical resolution is at least the horizontal
                                    // one, and that are wider than tall, are rotated a quarter
                                    // turn clockwise. A 1bpp page is first drawn into 32bpp by
                                    // ConvertToRGB.
                                    if ((img.VerticalResolution > img.HorizontalResolution) | (img.VerticalResolution == img.HorizontalResolution))
                                    {
                                        if (img.Height < img.Width)
                                        {
                                            if (img.PixelFormat == PixelFormat.Format1bppIndexed)
                                            {
                                                img = ConvertToRGB(img);
                                            }
                                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                        }
                                    }

                                    // ScaleImage returns a new bitmap even when no resize is
                                    // needed, so bmpTarget never refers to the same bitmap as img.
                                    bmpTarget = ScaleImage(img, this._hRes, this._vRes);

                                    if (bmpTarget.PixelFormat != PixelFormat.Format1bppIndexed)
                                    {
                                        // Output of ScaleImage that is not 1bpp, such as its
                                        // resized 32bpp bitmap, goes through ConvertToBitonal.
                                        sanitized = ConvertToBitonal(bmpTarget);
                                    }
                                    else
                                    {
                                        sanitized = bmpTarget.Clone() as Bitmap;
                                    }

                                }
                                else
                                {

                                    if (img.PixelFormat != PixelFormat.Format1bppIndexed)
                                    {
                                        // Without manipulation only the pixel format changes; the
                                        // page keeps the size, orientation and resolution it was
                                        // loaded with.
                                        bmpTarget = this.ConvertToBitonal(img);
                                    }
                                    else
                                    {
                                        bmpTarget = img.Clone() as Bitmap;
                                    }
                                    sanitized = bmpTarget;
                                }

                                // The first page of the first input creates the file. bmpSaveAs
                                // keeps that clone alive because every later SaveAdd and the final
                                // flush go through it.
                                if (pages == 0 && i == 0)
                                {
                                    // Save to file as tiff.
                                    bmpSaveAs = sanitized.Clone() as Bitmap;
                                    bmpSaveAs.Save(output, info, MultiPageParameters);

                                }
                                else
                                {
                                    bmpSaveAs.SaveAdd(sanitized, SecondPageParameters);
                                }


                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                            finally
                            {
                                // The per-page bitmaps are freed after each save; the pages
                                // already written do not depend on them.
                                if (img != null)
                                {
                                    img.Dispose();
                                }

                                if (sanitized != null)
                                {
                                    sanitized.Dispose();
                                }

                                if (bmpTarget != null)
                                {
                                    bmpTarget.Dispose();
                                }


                            }
                        }

                    }

                    // With an empty inputs array no page was saved and bmpSaveAs is still null, so
                    // this call throws.
                    bmpSaveAs.SaveAdd(FlushParameters);




                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Disposing bmpSaveAs releases the output file, and bmpSource keeps the last
                    // input open until this point.
                    if (bmpSaveAs != null)
                    {
                        bmpSaveAs.Dispose();
                    }

                    if (bmpSource != null)
                    {
                        bmpSource.Dispose();
                    }
                }







            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Refreshes the Hold item from the registry so its text is current. If documents are held,
        /// it shows the Release text; if not held, it resets to an unchecked Hold; if held with
        /// none, it keeps Hold checked. Any other isOnHold text leaves the item unchanged.
        /// </summary>
        private void notifyicon_Click(object sender, EventArgs e)
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
            if (rKey.ValueCount > 1)
            {
                isHold = rKey.GetValue(this.isonhold).ToString();
                count = (int)rKey.GetValue(this.strcount, 0);
            }
            rKey.Close();

            if (isHold == "True" && count >= 1)
            {
                this.cntxMenu.MenuItems[3].Text = "Release " + count.ToString() + " Document(s)";
            }
            else if (isHold == "False")
            {
                this.cntxMenu.MenuItems[3].Text = "Hold";
                this.cntxMenu.MenuItems[3].Checked = false;
            }
            else if (isHold == "True" && count < 1)
            {
                this.cntxMenu.MenuItems[3].Text = "Hold";
                this.cntxMenu.MenuItems[3].Checked = true;
            }
            SetTooltip();
        }

        /// <summary>
        /// Repeats the refresh of notifyicon_Click on every mouse press over the icon.
        /// </summary>
        private void notifyicon_MouseDown(object sender, MouseEventArgs e)
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"Software\WelsaRixIPPrinterTempValues");
            if (rKey.ValueCount > 1)
            {
                isHold = rKey.GetValue(this.isonhold).ToString();
                count = (int)rKey.GetValue(this.strcount, 0);
            }
            rKey.Close();

            if (isHold == "True" && count >= 1)
            {
                this.cntxMenu.MenuItems[3].Text = "Release " + count.ToString() + " Document(s)";
            }
            else if (isHold == "False")
            {
                this.cntxMenu.MenuItems[3].Text = "Hold";
                this.cntxMenu.MenuItems[3].Checked = false;
            }
            else if (isHold == "True" && count < 1)
            {
                this.cntxMenu.MenuItems[3].Text = "Hold";
                this.cntxMenu.MenuItems[3].Checked = true;
            }
            SetTooltip();
        }

        /// <summary>
        /// The target size does not depend on img: the fixed 8.3 by 11.7 size is multiplied by the
        /// resolutions, then scaled so the width becomes 1728. At 100 by 100 the page is 830 by
        /// 1170, the ratio 1728 / 830 is about 2.082, and the height becomes 2435. The source is
        /// stretched to fill that size regardless of its aspect ratio.
        /// </summary>
        private Bitmap ScaleImage(Image img, float hRes, float vRes)
        {
            SizeF SourcePageSize = new SizeF(8.3f, 11.7f);
            Size aSize = new Size((int)(SourcePageSize.Width * hRes), (int)(SourcePageSize.Height * vRes));

            int intImageX = aSize.Width;
            int intImageY = aSize.Height;
            double scalingRatio = (double)1728 / intImageX;

            int newWidth = 1728;
            int newHeight = (int)(intImageY * scalingRatio);
            // The image is cloned even when the size already matches, so the caller always owns a
            // separate bitmap.
            Bitmap image = img.Clone() as Bitmap;

            if ((img.Height != newHeight) || (img.Width != newWidth))
            {
                // A Bitmap made with this constructor is 32bpp ARGB, so JoinTiff then passes it
                // through ConvertToBitonal. The white fill shows through any transparent source
                // pixels.
                image = new Bitmap(newWidth, newHeight);
                image.SetResolution(hRes, vRes);
                using (Graphics graph = Graphics.FromImage(image))
                {
                    graph.Clear(Color.White);
                    graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graph.DrawImage(img,
                        new Rectangle(0, 0, newWidth, newHeight),
                        new Rectangle(0, 0, img.Width, img.Height),
                        GraphicsUnit.Pixel);
                }

            }
            return image;
        }

        /// <summary>
        /// Builds the tray tooltip from item 0's check state and the isHold and count fields. For
        /// example, item 0 checked, isHold True and count 2 give "Fax to Web Client Selected, (2
        /// documents ready)"; with count 0 the suffix is ", (Hold)".
        /// </summary>
        private void SetTooltip()
        {

            if (this.cntxMenu.MenuItems[0].Checked)
            {

                notifyicon.Text = "Fax to Web Client Selected";
            }
            else
            {
                notifyicon.Text = "Fax to Outlook Selected";
            }
            if (isHold == "True")
            {
                if (count > 0)
                {
                    notifyicon.Text = notifyicon.Text + ", (" + count + " documents ready)";
                }
                else
                {
                    notifyicon.Text = notifyicon.Text + ", (Hold)";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form to start minimized. It has no controls; the tray icon and menu are set up
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // fendaTro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "fendaTro";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);

        }

    }
}
