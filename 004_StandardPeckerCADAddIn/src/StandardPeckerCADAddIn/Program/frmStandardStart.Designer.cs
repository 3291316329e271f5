namespace StandardPeckerCADAddIn.Program
{
    partial class frmStandardStart
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStandardStart));
            this.labelProgress = new System.Windows.Forms.Label();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.btnStartAddin = new System.Windows.Forms.Button();
            this.groupBoxSetting = new System.Windows.Forms.GroupBox();
            this.checkedIsSingleDate = new System.Windows.Forms.DateTimePicker();
            this.labelRepeat = new System.Windows.Forms.Label();
            this.rbSingleTime = new System.Windows.Forms.RadioButton();
            this.rbRepeatTime = new System.Windows.Forms.RadioButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.labelTip2 = new System.Windows.Forms.Label();
            this.labelTip1 = new System.Windows.Forms.Label();
            this.groupBoxTip = new System.Windows.Forms.GroupBox();
            this.groupBoxSetting.SuspendLayout();
            this.groupBoxTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelProgress.AutoSize = true;
            this.labelProgress.BackColor = System.Drawing.Color.Transparent;
            this.labelProgress.Location = new System.Drawing.Point(21, 345);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(91, 15);
            this.labelProgress.TabIndex = 20;
            this.labelProgress.Text = "扫描进度";
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progress.Location = new System.Drawing.Point(24, 378);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(637, 35);
            this.progress.TabIndex = 19;
            // 
            // btnStartAddin
            // 
            this.btnStartAddin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartAddin.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnStartAddin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartAddin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartAddin.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnStartAddin.Location = new System.Drawing.Point(171, 443);
            this.btnStartAddin.Name = "btnStartAddin";
            this.btnStartAddin.Size = new System.Drawing.Size(296, 56);
            this.btnStartAddin.TabIndex = 18;
            this.btnStartAddin.Text = "启动扫描器";
            this.btnStartAddin.UseVisualStyleBackColor = false;
            this.btnStartAddin.Click += new System.EventHandler(this.StartAddin);
            // 
            // groupBoxSetting
            // 
            this.groupBoxSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSetting.Controls.Add(this.checkedIsSingleDate);
            this.groupBoxSetting.Controls.Add(this.labelRepeat);
            this.groupBoxSetting.Controls.Add(this.rbSingleTime);
            this.groupBoxSetting.Controls.Add(this.rbRepeatTime);
            this.groupBoxSetting.Location = new System.Drawing.Point(24, 31);
            this.groupBoxSetting.Name = "groupBoxSetting";
            this.groupBoxSetting.Size = new System.Drawing.Size(637, 162);
            this.groupBoxSetting.TabIndex = 16;
            this.groupBoxSetting.TabStop = false;
            this.groupBoxSetting.Text = "扫描设置";
            // 
            // checkedIsSingleDate
            // 
            this.checkedIsSingleDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedIsSingleDate.Location = new System.Drawing.Point(27, 81);
            this.checkedIsSingleDate.Name = "checkedIsSingleDate";
            this.checkedIsSingleDate.Size = new System.Drawing.Size(584, 25);
            this.checkedIsSingleDate.TabIndex = 3;
            this.checkedIsSingleDate.Visible = false;
            // 
            // labelRepeat
            // 
            this.labelRepeat.AutoSize = true;
            this.labelRepeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRepeat.Location = new System.Drawing.Point(24, 88);
            this.labelRepeat.Name = "labelRepeat";
            this.labelRepeat.Size = new System.Drawing.Size(337, 15);
            this.labelRepeat.TabIndex = 2;
            this.labelRepeat.Text = "扫描说明";
            // 
            // rbSingleTime
            // 
            this.rbSingleTime.AutoSize = true;
            this.rbSingleTime.Location = new System.Drawing.Point(164, 42);
            this.rbSingleTime.Name = "rbSingleTime";
            this.rbSingleTime.Size = new System.Drawing.Size(88, 19);
            this.rbSingleTime.TabIndex = 1;
            this.rbSingleTime.Text = "指定日期";
            this.rbSingleTime.UseVisualStyleBackColor = true;
            this.rbSingleTime.CheckedChanged += new System.EventHandler(this.rbSingleTime_CheckedChanged);
            // 
            // rbRepeatTime
            // 
            this.rbRepeatTime.AutoSize = true;
            this.rbRepeatTime.Checked = true;
            this.rbRepeatTime.Location = new System.Drawing.Point(27, 42);
            this.rbRepeatTime.Name = "rbRepeatTime";
            this.rbRepeatTime.Size = new System.Drawing.Size(88, 19);
            this.rbRepeatTime.TabIndex = 0;
            this.rbRepeatTime.TabStop = true;
            this.rbRepeatTime.Text = "当前日期";
            this.rbRepeatTime.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // labelTip2
            // 
            this.labelTip2.AutoSize = true;
            this.labelTip2.Location = new System.Drawing.Point(27, 72);
            this.labelTip2.Name = "labelTip2";
            this.labelTip2.Size = new System.Drawing.Size(270, 15);
            this.labelTip2.TabIndex = 1;
            this.labelTip2.Text = "提示二";
            // 
            // labelTip1
            // 
            this.labelTip1.AutoSize = true;
            this.labelTip1.Location = new System.Drawing.Point(27, 35);
            this.labelTip1.Name = "labelTip1";
            this.labelTip1.Size = new System.Drawing.Size(165, 15);
            this.labelTip1.TabIndex = 0;
            this.labelTip1.Text = "提示一";
            // 
            // groupBoxTip
            // 
            this.groupBoxTip.Controls.Add(this.labelTip2);
            this.groupBoxTip.Controls.Add(this.labelTip1);
            this.groupBoxTip.Location = new System.Drawing.Point(24, 208);
            this.groupBoxTip.Name = "groupBoxTip";
            this.groupBoxTip.Size = new System.Drawing.Size(637, 111);
            this.groupBoxTip.TabIndex = 22;
            this.groupBoxTip.TabStop = false;
            this.groupBoxTip.Text = "温馨提示";
            // 
            // frmStandardStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(673, 522);
            this.Controls.Add(this.groupBoxTip);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.btnStartAddin);
            this.Controls.Add(this.groupBoxSetting);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStandardStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标准扫描器";
            this.Load += new System.EventHandler(this.frmStandardStart_Load);
            this.groupBoxSetting.ResumeLayout(false);
            this.groupBoxSetting.PerformLayout();
            this.groupBoxTip.ResumeLayout(false);
            this.groupBoxTip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Button btnStartAddin;
        private System.Windows.Forms.GroupBox groupBoxSetting;
        private System.Windows.Forms.DateTimePicker checkedIsSingleDate;
        private System.Windows.Forms.Label labelRepeat;
        private System.Windows.Forms.RadioButton rbSingleTime;
        private System.Windows.Forms.RadioButton rbRepeatTime;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label labelTip2;
        private System.Windows.Forms.Label labelTip1;
        private System.Windows.Forms.GroupBox groupBoxTip;
    }
}
