/*
 * Runs a drawing scan from a WinForms start form in two stages and reports progress while it
 * works. Clicking the start button checks the stored token, fixes the scan date and hands this
 * form plus the UpdateProgress and Analysising callbacks to a DocumentAnalyst. When that analysis
 * succeeds, Analysising loads results keyed by the active document and runs DataCom on a
 * background thread. It also starts a timer that creeps the progress bar forward. DataComparison
 * then stops the timer, shows FrmResult on success, and resets and closes the form. The button's
 * text doubles as the running flag that these methods share.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Lorrazo.StandardPecker.Common;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace StandardPeckerCADAddIn.Program
{
    public partial class frmStandardStart : Form
    {
        private Thread th;
        /// <summary>
        /// Holds the number of loaded results; Analysising uses it only to pace the timer.
        /// </summary>
        private int progressMaximum;
        // 数据对比线程
        private Thread thread;


        // 数据服务
        private readonly IDataService dataService;

        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const uint WM_SYSCOMMAND2 = 0x112;
        //激活窗口所用到的命令(此为最大化)
        public const uint SC_MAXIMIZE2 = 0xF030;

        /// <summary>
        /// Set on each start to the picked date or to today's date at midnight.
        /// </summary>
        public DateTime? startDate;

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("User32.dll ", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindowA(string lpClassName, string lpWindowName);


        [DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern int SendMessage(IntPtr hwnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// The IntPtr overload is the one RunMainForm uses to send the maximize command.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
        IntPtr hWnd, // handle to destination window
        uint Msg, // message
        IntPtr wParam, // first message parameter
        IntPtr lParam // second message parameter
        );

        [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        //打开窗体
        public frmStandardStart()
        {
            InitializeComponent();

            dataService = new DataService();

            // Stays off until Analysising starts the comparison thread, so the bar does not move
            // during the first analysis.
            this.timer.Enabled = false;
        }


        /// <summary>
        /// 启动主窗体
        /// </summary>
        /// <param name="strparameter"></param>
        private void RunMainForm(string strparameter = null)
        {
            try
            {
                // The name has no extension, so any running StandardPecker process counts, and the
                // first one found is the one brought forward.
                Process[] processRunning = Process.GetProcessesByName("StandardPecker");

                //已运行  
                if (processRunning.Length > 0)
                {
                    // Passing "silent" skips maximizing and switching to the window.
                    if (strparameter != "silent")
                    {
                        //通知系统激活窗口
                        IntPtr handle = processRunning[0].MainWindowHandle;

                        SendMessage(handle, WM_SYSCOMMAND2, new IntPtr(SC_MAXIMIZE2), IntPtr.Zero);

                        //用最顶层窗口显示当前的窗口
                        SwitchToThisWindow(handle, true);
                    }

                    // Returns whether or not the window was raised, so a second instance is never
                    // launched.
                    return;
                }

                //创建启动对象  
                ProcessStartInfo start = new ProcessStartInfo();
                //设置运行文件
                start.FileName = System.IO.Path.Combine(LorrazoGlobal.AppCurrentPath, "StandardPecker.exe");
                //设置启动参数
                start.Arguments = strparameter;
                //设置启动动作,确保以管理员身份运行  
                start.UseShellExecute = true;
                // The runas verb asks for elevation and works only with UseShellExecute set to
                // true.
                start.Verb = "runas";
                //启动
                Process.Start(start);
            }
            catch (Exception ex)
            {
                // Any failure to start the process, including the user declining elevation, only
                // shows its message here.
                MessageBox.Show(ex.Message);
            }
        }

        private void StartAddin(object sender, EventArgs e)
        {
            // The text must match exactly the strings set below and in Analysising, because it is
            // the only record of whether a scan is running.
            if (btnStartAddin.Text != "停止扫描器")
            {
                var obj = LorrazoGlobal.GetToken();
                // When obj is null the lifted comparison is false, so the explicit null check is
                // what sends a missing token to login.
                if (obj?.Profile.ExpiresAt < DateTime.Now || null == obj)
                {
                    MessageBox.Show("无效的用户授权。");
                    //登录
                    RunMainForm(null);
                    return;
                }

                // The picker is visible only in specified-date mode; otherwise the scan uses today
                // at 00:00.
                startDate = checkedIsSingleDate.Visible ? checkedIsSingleDate.Value : DateTime.Now.Date;

                labelProgress.Visible = true;
                progress.Visible = true;

                btnStartAddin.Text = "停止扫描器";
                btnStartAddin.BackColor = Color.DarkRed;
                progress.Visible = true;

                // DocumentAnalyst calls back into Analysising when it finishes, and calls
                // UpdateProgress along the way.
                DocumentAnalyst documentAnalyst = new DocumentAnalyst(this, UpdateProgress, Analysising);
                documentAnalyst.AnalysisDocument();
            }
            else
            {
                if (MessageBox.Show("确定要停止扫描器吗？", "温馨提示",
                    System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    labelProgress.Visible = false;
                    progress.Visible = false;
                    labelProgress.Text = "";

                    btnStartAddin.Text = "启动扫描器";
                    btnStartAddin.BackColor = System.Drawing.Color.DodgerBlue;
                    timer.Enabled = false;
                    progress.Value = 0;

                    if (thread != null)
                    {
                        // If a user stops the scan before the analysis ends, this thread is still
                        // null, and Analysising later sees the reset button text and returns
                        // early.
                        thread.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// 分析文档——结束后回调
        /// </summary>
        /// <param name="value"></param>
        /// <param name="message"></param>
        private string Analysising(bool value, string message)
        {
            try
            {
                // A failure with a blank message skips the box and goes straight to the reset
                // below.
                if (!value && !string.IsNullOrWhiteSpace(message))
                {
                    MessageBox.Show(message);
                }

                if (value)
                {
                    if (btnStartAddin.Text != "停止扫描器") return "";// 分析期间已停止，不再启动核查
                    // Results are looked up by the MD5 of the active document's name.
                    var listResult = dataService.GetResult(SecurityUtil.MD5(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name));

                    var dataComparison = new DataCom(this, listResult, DataComparison);

                    progressMaximum = listResult.Count;

                    thread = new Thread(dataComparison.AnalysisDataByAPI);

                    // A background thread does not keep the process alive after the form closes.
                    thread.IsBackground = true;
                    thread.Start();

                    //启动定时器进度条计时器
                    timer.Enabled = true;

                    //调整计时器时间
                    int interval = progressMaximum * 500 / 90;
                    // Each tick adds 1 to a bar whose Maximum is the default 100, so 90 ticks take
                    // about 500 ms per result. For example, 180 results give 180*500/90 = 1000 ms
                    // per tick, while 9 results give 50, which is raised to the 100 ms floor.
                    timer.Interval = interval < 100 ? 100 : interval;
                }
                else
                {
                    labelProgress.Text = "";
                    progress.Value = 0;

                    btnStartAddin.Text = "启动扫描器";
                    btnStartAddin.BackColor = System.Drawing.Color.DodgerBlue;

                    this.Close();
                }
                return "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据对比线程异常：" + ex.Message);
                this.Close();
                return "";
            }
        }

        /// <summary>
        /// 线程结束后的回调
        /// </summary>
        /// <param name="value"></param>
        /// <param name="message"></param>
        private string DataComparison(bool value, string message)
        {
            try
            {
                //停止定时器
                timer.Enabled = false;

                // The bar is still filled and the form still closes when the comparison reports a
                // failure.
                if (!value)
                {
                    MessageBox.Show("结果分析异常：" + message);
                }

                //进度条直接到100
                progress.Value = progress.Maximum;
                labelProgress.Text = "数据对比已完成";

                //延迟一秒，方便用户观察是否执行完毕
                Thread.Sleep(1000);

                //调回主窗体并展示结果
                if (value)
                {
                    // The result form opens only on success.
                    FrmResult formResult = new FrmResult();
                    formResult.ShowResult();
                    formResult.Show();
                }

                //重置主窗体的状态
                labelProgress.Text = "";
                progress.Value = 0;

                btnStartAddin.Text = "启动扫描器";
                btnStartAddin.BackColor = System.Drawing.Color.DodgerBlue;

                // The form closes on both outcomes, so the next scan starts from a fresh form.
                this.Close();
                return "";
            }
            catch (Exception)
            {
                MessageBox.Show("结果展示异常。");

                this.Close();
                return "";
            }
        }

        /// <summary>
        /// 更新进度条（后台线程触发）
        /// </summary>
        /// <param name="state"></param>
        public void UpdateProgress(object state)
        {
            // The state is read late-bound, so it must expose Message and an int Progress within 0
            // to Maximum, or the Value setter throws.
            dynamic progressState = state;
            labelProgress.Text = progressState.Message;
            progress.Value = progressState.Progress;

            // Pumps pending messages so the label and bar repaint while the caller keeps working.
            System.Windows.Forms.Application.DoEvents();
        }

        public void CallMainFormUI()
        {
        }

        /// <summary>
        /// 定时器执行——为进度条美化做准备
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // The timer stops advancing at Maximum; DataComparison sets the final value itself.
            if (progress.Value < progress.Maximum)
            {
                progress.Value++;
                labelProgress.Text = string.Format("深度数据检索中...{0}%", progress.Value);
            }
        }

        /// <summary>
        /// Fires both when this button is checked and when choosing the other button unchecks it.
        /// The 30-pixel shifts in each direction cancel out, so the label sits below the picker
        /// only while the picker is shown.
        /// </summary>
        private void rbSingleTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSingleTime.Checked)
            {
                checkedIsSingleDate.Value = DateTime.Now;
                checkedIsSingleDate.Visible = true;
                //调整位置
                labelRepeat.Location = new Point(labelRepeat.Location.X, labelRepeat.Location.Y + 30);
            }
            else
            {
                checkedIsSingleDate.Value = DateTime.Now;
                checkedIsSingleDate.Visible = false;
                //调整位置
                labelRepeat.Location = new Point(labelRepeat.Location.X, labelRepeat.Location.Y - 30);
            }
        }

        private void frmStandardStart_Load(object sender, EventArgs e)
        {

        }

        private void RepeatPanel_Paint(object sender, EventArgs e)
        {

        }
    }
}
