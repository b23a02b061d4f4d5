namespace pririNo.ContObject
{
    using System.Collections;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Created by the tray form; it holds no state of its own.
    /// </summary>
    public class ContObject
    {
    }

    /// <summary>
    /// Shared state of the tray (target, hold flag, held documents) and the hand-off of a
    /// document to the target the menu chose.
    /// </summary>
    public class ControllerObject
    {
        public static bool ishold;
        public static bool isWebClient;
        public static int count;
        public static ArrayList arraylist = new ArrayList();
        public static ArrayList iniArrayList = new ArrayList();

        public void ProcessArgument(string file)
        {
            this.ProcessArgument(file, 1);
        }

        /// <summary>
        /// Web Client: starts evnoDor.exe from this assembly's folder with the document.
        /// Outlook: starts outlook.exe on a new message with the document attached.
        /// </summary>
        public void ProcessArgument(string file, int n)
        {
            if (isWebClient)
            {
                string folder = Path.GetDirectoryName(typeof(ControllerObject).Assembly.Location);
                Process.Start(Path.Combine(folder, "evnoDor.exe"), "\"" + file + "\"");
            }
            else
            {
                Process.Start("outlook.exe", "/a \"" + file + "\"");
            }
        }
    }
}
