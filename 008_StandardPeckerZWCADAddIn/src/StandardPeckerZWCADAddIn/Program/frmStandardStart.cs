using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Serilog;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace StandardPeckerZWCADAddIn.Program
{
    public partial class frmStandardStart : System.Windows.Forms.Form
    {
        private Thread _analystDocument;
        private int _maxReadCount = 0;
        private Thread _analystData;
        private readonly IDataService _dataService;
        public DateTime? startDate;
        public frmStandardStart()
        {
            InitializeComponent();
            _dataService = new DataService();
            timerComplier.Enabled = false;
        }
        private void StartButtonOnClick(object sender, EventArgs e)
        {
            if (startButton.Text != "取消")
            {
                Log.Information("开始");
                var token = LorrazoGlobal.GetToken();
                if (token == null || token.Profile.ExpiresAt < DateTime.Now)
                {
                    System.Windows.Forms.MessageBox.Show("请先登录，然后再进行该操作。");
                    StandardPeckerDeskLauncher.StartOrActivate(null, null);
                    return;
                }
                startDate = dateTimePicker1.Visible ? dateTimePicker1.Value : DateTime.Now.Date;

                lblStatus.Visible = true;
                progressBar.Visible = true;
                
                startButton.Text = "取消";
                startButton.BackColor = Color.DarkRed;
                progressBar.Visible = true;


                var analyst = new DocumentAnalyst(this, UpdateProgress,ResultForAnalysisDocument);

                analyst.AnalysisDocument();


            }
            else
            {
                var res = System.Windows.Forms.MessageBox.Show("你确定要取消吗?", "确认", MessageBoxButtons.YesNo);
                if (res != DialogResult.Yes)
                {
                    return;
                }
                lblStatus.Visible = false;
                progressBar.Visible = false;
                lblStatus.Text = "开始校验图纸中……";
                startButton.Text = "开始";
                startButton.BackColor = Color.DodgerBlue;
                timerComplier.Enabled = false;
                progressBar.Value = 0;

                if (_analystData != null)
                {
                    _analystData.Abort();
                    return;
                }
            }



        }


        private string ResultForAnalysisDocument(bool flag, string msg)
        {
            try
            {

                if (!flag && !string.IsNullOrWhiteSpace(msg))
                {
                    System.Windows.Forms.MessageBox.Show(msg);
                }
                if (flag)
                {
                    if (startButton.Text != "取消") return "";// 分析期间已取消，不再启动核查
                    var data = _dataService.GetResult(Lorrazo.StandardPecker.Common.SecurityUtil.MD5(Application.DocumentManager.MdiActiveDocument.Name));
                    var dataCom = new DataCom(this,data,ResultForAnalystData); 
                    this._maxReadCount = data.Count;
                    _analystData = new Thread(dataCom.AnalysisDataByAPI);
                    _analystData.IsBackground = true;
                    _analystData.Start();
                    timerComplier.Enabled = true;
                    int interval = this._maxReadCount * 500 / 90;
                    timerComplier.Interval = interval < 100 ? 100 : interval;
                }
                else
                {
                    lblStatus.Text = "开始校验图纸中……";
                    progressBar.Value = 0;
                    startButton.Text = "开始";
                    startButton.BackColor = Color.DodgerBlue;
                    Close();
                }
                return "";
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("发生错误：" + ex.Message);
                Close();
                return "";
            }
        }
        private string ResultForAnalystData(bool flag, string msg)
        {
            try
            {
                this.timerComplier.Enabled = false;
                if (!flag)
                {
                    System.Windows.Forms.MessageBox.Show("发生错误：" + msg);
                }
                else
                {
                    this.progressBar.Value = 100;
                    this.lblStatus.Text = "成功命中图纸数据。";
                }
                System.Threading.Thread.Sleep(1000);
                if (flag)
                {
                    var f = new FrmResult();
                    f.ShowResult();
                    f.Show();
                }
                lblStatus.Text = "开始校验图纸中……";
                progressBar.Value = 0;
                startButton.Text = "开始";
                startButton.BackColor = Color.DodgerBlue;
                base.Close();
                return "";
            }
            catch (Exception ex)
            {
                Log.Error("发生错误：" + ex.Message + "\r\n" + ex.StackTrace);
                System.Windows.Forms.MessageBox.Show("发生错误");
                Close();
                return "";
            }
        }

        public void UpdateProgress(object state)
        {
            lblStatus.Text = (string)((dynamic)state).Text;
            progressBar.Value = (int)((dynamic)state).Value;
            System.Windows.Forms.Application.DoEvents();
        }

        public void CallMainFormUI()
        {
        }

        private void Timer_Analysis_Tick(object sender, EventArgs e)
        {
            if (progressBar.Value < 100)
            {
                progressBar.Value += 1;
                lblStatus.Text = $"校验完成{progressBar.Value}%";
            }
        }

        private void radioClearHistory_Clicked(object sender, EventArgs e)
        {
            if (radioPreviousWeek.Checked)
            {
                dateTimePicker1.Value = DateTime.Now;
                dateTimePicker1.Visible = true;
                label1.Location = new Point(label1.Location.X, label1.Location.Y + 30);

            }
            else
            {
                dateTimePicker1.Value = DateTime.Now;
                dateTimePicker1.Visible = false;
                label1.Location = new Point(label1.Location.X, label1.Location.Y - 30);
            }
        }

        private void radioClearHistory_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void frmStandardStart_Load(object sender, EventArgs e)
        {

        }
    }
}
