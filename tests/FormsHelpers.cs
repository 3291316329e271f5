// Test helpers for the forms of every plug-in: pump the UI thread, find a control, raise a protected event handler.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace StandardPecker.Tests
{
    public static class FormsHelpers
    {
        /// <summary>Pumps the UI messages until done() holds (the analysts and DataCom answer through BeginInvoke).</summary>
        public static void PumpUntil(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
            Assert.True(done());
        }

        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }
}
