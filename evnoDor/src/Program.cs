using System;
using System.Windows.Forms;

namespace evnoDor
{
    internal static class Program
    {
        /// <summary>
        /// args[0] is the document to send.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1(args));
        }
    }
}
