namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Answers the modal forms that the code under test opens, from a timer on the UI thread.
    /// Message boxes are recorded in Shown and answered with their first button (OK).
    /// </summary>
    internal static class Modal
    {
        public static readonly List<string> Shown = new List<string>();

        public static void Run(Action action, Action<Form> answer = null)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Shown.Add((string)text.GetValue(form));
                        form.Controls.OfType<Button>().First().PerformClick();
                    }
                    else if (answer != null)
                    {
                        answer(form);
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Waits, pumping the UI, until the condition holds or the seconds run out.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }
    }
}
