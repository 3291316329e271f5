/*
 * Base form for derived forms: it creates one data service per instance in its constructor, holds
 * thread and query fields for subclasses, and passes an optional window state to the launcher.
 */
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using System;
using System.Threading;
using System.Windows.Forms;

namespace StandardPeckerWordAddIn
{
    public class StandardFormBase : Form
    {
        protected Thread mThread;
        protected int _queryItmsCount;
        protected Thread mThread_data;

        public DateTime? startDate;
        public bool isArea;
        /// <summary>
        /// Being readonly, it can be assigned only in the constructor, so subclasses share this one
        /// instance for the form's lifetime.
        /// </summary>
        protected readonly IDataService dataService;

        public StandardFormBase()
        {
            dataService = new DataService();
        }

        protected void StartApp(string winState = null)
        {
            StandardPeckerDeskLauncher.StartOrActivate(winState, null);
        }
    }
}
