/*
 * Runs a two-stage standard check on the active Word document from this dialog, where the user
 * picks the check scope and the check date. WordAnalyst.AnalysisDocument runs first on a
 * background thread and reports progress through UpdateProgress. When it finishes it calls
 * StartApiAnalyWordDocument. On success that callback fetches the stored results and starts
 * DataCom.AnalysisDataByAPI on a second thread, while a timer advances the progress bar. DataCom
 * then calls fAnalysisData, which shows the results pane and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Lorrazo.StandardPecker.Common;
using Serilog;
using Lorrazo.StandardPecker.DataServices;
using Microsoft.Office.Tools;
using Lorrazo.StandardPecker.DataServices.Entity;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 标准检查对话框（开始检查）；企业标准检查为其子类FrmPrivateStart，DataCom与WordAnalyst按类型区分两种模式
    /// </summary>
    public class FormStart : StandardFormBase
    {
        private IContainer components;
        private Label LoadingMsgLabel;
        private ProgressBar pBar;
        private Button btnStart;
        private GroupBox grpArea;
        private RadioButton rbnAreaTime;
        private RadioButton rbnAll;
        private GroupBox grpDate;
        private DateTimePicker vThumb;
        private Label LblCommunityInfo;
        private RadioButton rdbSecet;
        private RadioButton rdbNow;
        private System.Windows.Forms.Timer timer1;

        public FormStart()
        {
            InitializeComponent();
            // The timer stays off until the data stage starts, so the progress bar only creeps
            // forward while DataCom is working.
            timer1.Enabled = false;
        }

        /// <summary>
        /// The button's text doubles as the run state: any text other than the stop label starts a
        /// run, and the stop label asks for confirmation before cancelling.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnStart.Text != "停止分析")
                {
                    var token = LorrazoGlobal.GetToken();
                    // A missing or expired token starts no run and hands control to StartApp(null)
                    // so the user can sign in again.
                    if (token==null || token.Profile.ExpiresAt< DateTime.Now)
                    {
                        MessageBox.Show("验证身份信息,请重新登录。");
                        StartApp(null);
                        return;
                    }
                    Varaint.StartData_STD = DateTime.Now;
                    // The picker's value is used only when the specified-date option has made it
                    // visible; otherwise the check date is today at midnight.
                    startDate = vThumb.Visible ? vThumb.Value : DateTime.Now.Date;
                    LoadingMsgLabel.Visible = true;
                    pBar.Visible = true;
                    btnStart.Text = "停止分析";
                    btnStart.BackColor = Color.DarkRed;
                    pBar.Visible = true;

                    // WordAnalyst gets this form and two callbacks. The background flag keeps the
                    // thread from holding the process open on exit.
                    var wda = new WordAnalyst(this, UpdateProgress, StartApiAnalyWordDocument);
                    mThread = new Thread(wda.AnalysisDocument);
                    mThread.IsBackground = true;
                    mThread.Start();
                }
                else
                {
                    if (MessageBox.Show("请明确是否停止检查？", "确认", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    LoadingMsgLabel.Visible = false;
                    pBar.Visible = false;
                    LoadingMsgLabel.Text = "请稍等，正在准备数据.";
                    btnStart.Text = "开始扫描";
                    btnStart.BackColor = Color.DodgerBlue;
                    // Both worker threads are aborted and the timer is stopped, so progress stops
                    // advancing after a cancel.
                    mThread?.Abort();
                    mThread_data?.Abort();
                    timer1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("扫描文档:" + ex.Message);
                MessageBox.Show("扫描文档:" + ex.Message);
            }
        }

        private string StartApiAnalyWordDocument(bool retVal, string retMessage)
        {
            try
            {
                if (!retVal && !string.IsNullOrWhiteSpace(retMessage))
                {
                    MessageBox.Show(retMessage);
                }
                if (retVal)
                {
                    // Results are looked up by the MD5 of the active document's full name, so the
                    // key follows the file path.
                    var _data = dataService.GetResult(Lorrazo.StandardPecker.Common.SecurityUtil.MD5(Varaint.wdapp.ActiveDocument.FullName));
                    // The final argument is true only when this instance is the FrmPrivateStart
                    // subclass.
                    var dcom = new DataCom(this, _data, fAnalysisData, this is FrmPrivateStart);
                    _queryItmsCount = _data.Count;
                    mThread_data = new Thread(dcom.AnalysisDataByAPI);
                    mThread_data.IsBackground = true;
                    mThread_data.Start();
                    timer1.Enabled = true;
                    // Integer math gives roughly 90 ticks over count×500 ms. For 45 items the
                    // interval is 250 ms, and 90 ticks take 22.5 s. For 10 items it is 55 ms, and
                    // for 0 items it is 0 ms; both are raised to 100 ms.
                    var times = _queryItmsCount * 500 / 90;
                    timer1.Interval = times < 100 ? 100 : times;
                }
                else
                {
                    LoadingMsgLabel.Text = "请稍等，正在准备数据.";
                    pBar.Value = 0;
                    btnStart.Text = "开始扫描";
                    btnStart.BackColor = Color.DodgerBlue;
                    Close();
                    Globals.ThisAddIn.Application.ScreenUpdating = true;
                }
                return "";
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                MessageBox.Show("系统检查处理结果出现错误" + ex.Message);
                Close();
                return "";
            }
        }

        public void UpdateProgress(object state)

        {
            // State is read dynamically, so it must expose Message and Progress members. Progress
            // must lie within the bar's default 0–100 range or setting Value throws. DoEvents
            // repaints the form before returning.
            LoadingMsgLabel.Text = ((dynamic)state).Message;
            pBar.Value = ((dynamic)state).Progress;
            Application.DoEvents(); // 强制界面及时更新
        }

        public void CallMainFormUI()
        {

        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Ticks stop adding at 100, so the bar never passes its maximum even if DataCom is
            // slow.
            if (pBar.Value < 100)
            {
                pBar.Value++;
                LoadingMsgLabel.Text = $"准备数据.{pBar.Value}%";
            }
        }

        private string fAnalysisData(bool retVal, string retMessage)
        {
            try
            {
                // Whatever the outcome, the timer is stopped and the bar is pinned at 100. The
                // one-second sleep keeps that finished state on screen before the form closes.
                timer1.Enabled = false;
                if (!retVal) MessageBox.Show("[保存检查结果发生错误],[" + retMessage + "]");
                pBar.Value = 100;
                LoadingMsgLabel.Text = "完成．";
                Thread.Sleep(1000);
                if (retVal)
                {
                    ucStdResult _customControl;
                    // An existing pane is reused and only refreshed. The first run creates a
                    // ucStdResult control and registers the new pane with Varaint.
                    CustomTaskPane _customTaskPane = Varaint.GetCustomTaskPane("");
                    if (_customTaskPane == null)
                    {
                        _customControl = new ucStdResult();
                        _customTaskPane = Varaint.SetCustomTaskPane(Globals.ThisAddIn.CustomTaskPanes.Add(_customControl, GlobalSetting.CustomerPane), "");
                    }
                    else _customControl = (ucStdResult)_customTaskPane.Control;
                    _customControl.ShowResult();//加载数据
                    if (!_customTaskPane.Visible) _customTaskPane.Visible = true;
                    _customTaskPane.Height = 380;

                }
                // The controls are reset to their initial state before Close, in both the success
                // and failure paths.
                LoadingMsgLabel.Text = "请稍等，正在准备数据.";
                pBar.Value = 0;
                btnStart.Text = "开始扫描";
                btnStart.BackColor = Color.DodgerBlue;
                Close();
                Globals.ThisAddIn.Application.ScreenUpdating = true;
                return "";
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                MessageBox.Show("执行系统检查处理过程中发生错误");
                Close();
                return "";
            }
        }

        private void rbnAreaTime_CheckedChanged(object sender, EventArgs e)
        {
            // Only the selected-area option needs a handler, because rbnAll shares its group and
            // unchecks it automatically.
            isArea = rbnAreaTime.Checked;
        }

        private void rdbSecet_CheckedChanged(object sender, EventArgs e)
        {
            // The handler fires on both check and uncheck. Because rdbSecet starts unchecked, each
            // 30-pixel move down is matched by a move back up.
            if (rdbSecet.Checked)
            {
                vThumb.Value = DateTime.Now;
                vThumb.Visible = true;
                LblCommunityInfo.Location = new Point(LblCommunityInfo.Location.X, LblCommunityInfo.Location.Y + 30);
            }
            else
            {
                vThumb.Value = DateTime.Now;
                vThumb.Visible = false;
                LblCommunityInfo.Location = new Point(LblCommunityInfo.Location.X, LblCommunityInfo.Location.Y - 30);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The icon is loaded from the resources of FrmPrivateStart, and the radio buttons in each
        /// group start on their first option.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPrivateStart));
            LoadingMsgLabel = new Label();
            pBar = new ProgressBar();
            btnStart = new Button();
            grpArea = new GroupBox();
            rbnAreaTime = new RadioButton();
            rbnAll = new RadioButton();
            grpDate = new GroupBox();
            vThumb = new DateTimePicker();
            LblCommunityInfo = new Label();
            rdbSecet = new RadioButton();
            rdbNow = new RadioButton();
            timer1 = new System.Windows.Forms.Timer(components);
            grpArea.SuspendLayout();
            grpDate.SuspendLayout();
            SuspendLayout();
            // 
            // LoadingMsgLabel
            // 
            LoadingMsgLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LoadingMsgLabel.AutoSize = true;
            LoadingMsgLabel.BackColor = Color.Transparent;
            LoadingMsgLabel.Location = new Point(23, 343);
            LoadingMsgLabel.Name = "LoadingMsgLabel";
            LoadingMsgLabel.Size = new Size(91, 15);
            LoadingMsgLabel.TabIndex = 20;
            LoadingMsgLabel.Text = "请稍等，正在准备数据.";
            // 
            // pBar
            // 
            pBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pBar.Location = new Point(26, 378);
            pBar.Name = "pBar";
            pBar.Size = new Size(605, 35);
            pBar.TabIndex = 19;
            // 
            // btnStart
            // 
            btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnStart.BackColor = Color.DodgerBlue;
            btnStart.FlatStyle = FlatStyle.Flat;
            btnStart.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            btnStart.ForeColor = SystemColors.ButtonFace;
            btnStart.Location = new Point(203, 432);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(232, 53);
            btnStart.TabIndex = 18;
            btnStart.Text = "开始扫描";
            btnStart.UseVisualStyleBackColor = false;
            btnStart.Click += btnStart_Click;
            // 
            // grpArea
            // 
            grpArea.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpArea.Controls.Add(rbnAreaTime);
            grpArea.Controls.Add(rbnAll);
            grpArea.Location = new Point(23, 25);
            grpArea.Name = "grpArea";
            grpArea.Size = new Size(605, 106);
            grpArea.TabIndex = 17;
            grpArea.TabStop = false;
            grpArea.Text = "检查范围";
            // 
            // rbnAreaTime
            // 
            rbnAreaTime.AutoSize = true;
            rbnAreaTime.Location = new Point(164, 43);
            rbnAreaTime.Name = "rbnAreaTime";
            rbnAreaTime.Size = new Size(118, 19);
            rbnAreaTime.TabIndex = 4;
            rbnAreaTime.Text = "选定区域检查";
            rbnAreaTime.UseVisualStyleBackColor = true;
            rbnAreaTime.CheckedChanged += rbnAreaTime_CheckedChanged;
            // 
            // rbnAll
            // 
            rbnAll.AutoSize = true;
            rbnAll.Checked = true;
            rbnAll.Location = new Point(27, 43);
            rbnAll.Name = "rbnAll";
            rbnAll.Size = new Size(88, 19);
            rbnAll.TabIndex = 3;
            rbnAll.TabStop = true;
            rbnAll.Text = "全文检查";
            rbnAll.UseVisualStyleBackColor = true;
            // 
            // grpDate
            // 
            grpDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpDate.Controls.Add(vThumb);
            grpDate.Controls.Add(LblCommunityInfo);
            grpDate.Controls.Add(rdbSecet);
            grpDate.Controls.Add(rdbNow);
            grpDate.Location = new Point(23, 149);
            grpDate.Name = "grpDate";
            grpDate.Size = new Size(605, 165);
            grpDate.TabIndex = 16;
            grpDate.TabStop = false;
            grpDate.Text = "检查日期";
            // 
            // vThumb
            // 
            vThumb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vThumb.Location = new Point(27, 81);
            vThumb.Name = "vThumb";
            vThumb.Size = new Size(552, 25);
            vThumb.TabIndex = 3;
            vThumb.Visible = false;
            // 
            // LblCommunityInfo
            // 
            LblCommunityInfo.AutoSize = true;
            LblCommunityInfo.ForeColor = SystemColors.ControlText;
            LblCommunityInfo.Location = new Point(24, 88);
            LblCommunityInfo.Name = "LblCommunityInfo";
            LblCommunityInfo.Size = new Size(337, 15);
            LblCommunityInfo.TabIndex = 2;
            LblCommunityInfo.Text = "按所选日期判断标准的有效状态。";
            // 
            // rdbSecet
            // 
            rdbSecet.AutoSize = true;
            rdbSecet.Location = new Point(164, 42);
            rdbSecet.Name = "rdbSecet";
            rdbSecet.Size = new Size(88, 19);
            rdbSecet.TabIndex = 1;
            rdbSecet.Text = "指定日期";
            rdbSecet.UseVisualStyleBackColor = true;
            rdbSecet.CheckedChanged += rdbSecet_CheckedChanged;
            // 
            // rdbNow
            // 
            rdbNow.AutoSize = true;
            rdbNow.Checked = true;
            rdbNow.Location = new Point(27, 42);
            rdbNow.Name = "rdbNow";
            rdbNow.Size = new Size(88, 19);
            rdbNow.TabIndex = 0;
            rdbNow.TabStop = true;
            rdbNow.Text = "当前日期";
            rdbNow.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            timer1.Tick += Timer1_Tick;
            // 
            // FrmPrivateStart
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(652, 510);
            Controls.Add(LoadingMsgLabel);
            Controls.Add(pBar);
            Controls.Add(btnStart);
            Controls.Add(grpArea);
            Controls.Add(grpDate);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmPrivateStart";
            Text = "标准检查";
            grpArea.ResumeLayout(false);
            grpArea.PerformLayout();
            grpDate.ResumeLayout(false);
            grpDate.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// 企业标准检查对话框
    /// </summary>
    public class FrmPrivateStart : FormStart
    {
    }
}
