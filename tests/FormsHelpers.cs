// Test helpers for the forms of every plug-in: pump the UI thread, find a control, raise a protected event handler,
// the 推荐 column of a row checked under a wrong title.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorrazo.StandardPecker.DataServices.Entity;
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

        /// <summary>Cites GB 50016-2014 under a wrong title, so its recommendation carries CompareStr's colour marks.</summary>
        public static IList<StandardInfo> WithWrongTitle(IList<StandardInfo> rows)
        {
            rows.Single(x => x.Code == "GB 50016-2014").Name = "建筑设计防火标准";
            return rows;
        }

        /// <summary>The 推荐 cell (column 3) of that row shows the plain title and code: no "'#colour'>c</font>" fragment.</summary>
        public static void AssertRecommendationShownPlain(DataGridView grid)
        {
            var shown = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3]).Single(c => $"{c.Value}".Contains("'#ff0000'>")).FormattedValue.ToString();
            Assert.StartsWith("建筑设计防火规范GB 50016-2014", shown);
            Assert.DoesNotContain("'#", shown);
        }
    }
}
