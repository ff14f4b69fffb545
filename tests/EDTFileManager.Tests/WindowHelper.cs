using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace EDTFileManager.Tests
{
    internal static class WindowHelper
    {
        /// <summary>
        /// A control of a form by its field name, private ones included.
        /// </summary>
        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds or 30 s pass.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed.TotalSeconds < 30)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
