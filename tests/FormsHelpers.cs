// Test helpers for the forms of every plug-in: pump the UI thread, find a control, raise a protected event handler,
// cancel a start dialog, a check after its dialog closed, the 推荐 column of a row checked under a wrong title, a row
// whose record is gone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorrazo.StandardPecker.DataServices;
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

        /// <summary>
        /// Cancel in a start dialog while its check runs (the question answered Yes) stops the progress timer, and an
        /// analysis that ends after Cancel starts no check thread.
        /// </summary>
        public static void AssertCancelStopsTheCheck(Form frm, string button, string running, string timer, string afterAnalysis, string thread)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            var start = Find<Button>(frm, button);
            var progress = (System.Windows.Forms.Timer)frm.GetType().GetField(timer, Private).GetValue(frm);
            frm.Show();
            start.Text = running;                 // what Start shows behind the log-in check
            progress.Enabled = true;              // and what the end of the analysis starts
            using (var yes = new System.Windows.Forms.Timer { Interval = 100 })
            {
                yes.Tick += (s, e) =>
                {
                    var answer = Application.OpenForms.Cast<Form>().Where(f => f != frm && f.Visible)
                        .SelectMany(f => f.Controls.OfType<Button>()).FirstOrDefault(b => b.Text.Contains("Yes"));
                    if (answer == null) return;
                    yes.Stop();
                    answer.BeginInvoke(new Action(answer.PerformClick));    // outside the tick: Mono's timers don't nest
                };
                yes.Start();
                start.PerformClick();
            }
            Assert.False(progress.Enabled);
            frm.GetType().GetMethod(afterAnalysis, Private).Invoke(frm, new object[] { true, "" });
            Assert.Null(frm.GetType().GetField(thread, Private).GetValue(frm));
            Assert.False(progress.Enabled);
        }

        /// <summary>
        /// The user closed the start dialog while check (DataCom on its thread) ran: it calls nothing back to the closed
        /// dialog, and the verdicts are stored all the same.
        /// </summary>
        public static void AssertCheckAfterTheDialogClosedKeepsTheVerdicts(Form frm, Action<Func<bool, string, string>> check, Func<IList<StandardInfo>> stored)
        {
            frm.Dispose();
            check((f, m) => throw new InvalidOperationException("no call back to a closed dialog"));
            Assert.All(stored(), r => Assert.False(string.IsNullOrEmpty(r.Tags)));
        }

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
    
        /// <summary>Selects a row other than target whose record a new check of the drawing removed (its id in idColumn).</summary>
        public static void SelectARowWhoseRecordIsGone(DataGridView grid, DataGridViewRow target, string idColumn)
        {
            var removed = grid.Rows.Cast<DataGridViewRow>().Last(r => r != target);
            var removedId = (long)removed.Cells[idColumn].Value;
            DataProvider.fsql.Select<StandardInfo>().Where(x => x.Id == removedId).ToDelete().ExecuteAffrows();
            grid.ClearSelection();
            removed.Selected = true;
        }
    }
}
