namespace StandardPeckerGstarCAD2025.Program
{
    partial class frmStandardStart
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStandardStart));
            lblStatus = new System.Windows.Forms.Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            startButton = new System.Windows.Forms.Button();
            groupBoxOption = new System.Windows.Forms.GroupBox();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            label1 = new System.Windows.Forms.Label();
            radioPreviousWeek = new System.Windows.Forms.RadioButton();
            radioClearHistory = new System.Windows.Forms.RadioButton();
            timerComplier = new System.Windows.Forms.Timer(components);
            timerComplier.Tick += new System.EventHandler(Timer_Analysis_Tick);
            labelTip2 = new System.Windows.Forms.Label();
            labelTip1 = new System.Windows.Forms.Label();
            groupBoxTips = new System.Windows.Forms.GroupBox();
            labelTip5 = new System.Windows.Forms.Label();
            labelTip4 = new System.Windows.Forms.Label();
            labelTip3 = new System.Windows.Forms.Label();
            groupBoxOption.SuspendLayout();
            groupBoxTips.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblStatus.AutoSize = true;
            lblStatus.BackColor = System.Drawing.Color.Transparent;
            lblStatus.Location = new System.Drawing.Point(21, 422);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(91, 15);
            lblStatus.TabIndex = 20;
            lblStatus.Text = "开始校验图纸中……";
            // 
            // progressBar
            // 
            progressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBar.Location = new System.Drawing.Point(24, 459);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(637, 35);
            progressBar.TabIndex = 19;
            // 
            // startButton
            // 
            startButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            startButton.BackColor = System.Drawing.Color.DodgerBlue;
            startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            startButton.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            startButton.ForeColor = System.Drawing.SystemColors.ButtonFace;
            startButton.Location = new System.Drawing.Point(171, 514);
            startButton.Name = "startButton";
            startButton.Size = new System.Drawing.Size(296, 47);
            startButton.TabIndex = 18;
            startButton.Text = "开始";
            startButton.UseVisualStyleBackColor = false;
            startButton.Click += new System.EventHandler(StartButtonOnClick);
            // 
            // groupBoxOption
            // 
            groupBoxOption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxOption.Controls.Add(dateTimePicker1);
            groupBoxOption.Controls.Add(label1);
            groupBoxOption.Controls.Add(radioPreviousWeek);
            groupBoxOption.Controls.Add(radioClearHistory);
            groupBoxOption.Location = new System.Drawing.Point(24, 31);
            groupBoxOption.Name = "groupBoxOption";
            groupBoxOption.Size = new System.Drawing.Size(637, 162);
            groupBoxOption.TabIndex = 16;
            groupBoxOption.TabStop = false;
            groupBoxOption.Text = "校验范围";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dateTimePicker1.Location = new System.Drawing.Point(27, 81);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(584, 25);
            dateTimePicker1.TabIndex = 3;
            dateTimePicker1.Visible = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.ControlText;
            label1.Location = new System.Drawing.Point(24, 88);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(337, 15);
            label1.TabIndex = 2;
            label1.Text = "说明";
            // 
            // radioPreviousWeek
            // 
            radioPreviousWeek.AutoSize = true;
            radioPreviousWeek.Location = new System.Drawing.Point(164, 42);
            radioPreviousWeek.Name = "radioPreviousWeek";
            radioPreviousWeek.Size = new System.Drawing.Size(88, 19);
            radioPreviousWeek.TabIndex = 1;
            radioPreviousWeek.Text = "指定日期";
            radioPreviousWeek.UseVisualStyleBackColor = true;
            radioPreviousWeek.CheckedChanged += new System.EventHandler(radioClearHistory_Clicked);
            // 
            // radioClearHistory
            // 
            radioClearHistory.AutoSize = true;
            radioClearHistory.Checked = true;
            radioClearHistory.Location = new System.Drawing.Point(27, 42);
            radioClearHistory.Name = "radioClearHistory";
            radioClearHistory.Size = new System.Drawing.Size(88, 19);
            radioClearHistory.TabIndex = 0;
            radioClearHistory.TabStop = true;
            radioClearHistory.Text = "全部";
            radioClearHistory.UseVisualStyleBackColor = true;
            // 
            // labelTip2
            // 
            labelTip2.AutoSize = true;
            labelTip2.Location = new System.Drawing.Point(27, 72);
            labelTip2.Name = "labelTip2";
            labelTip2.Size = new System.Drawing.Size(270, 15);
            labelTip2.TabIndex = 1;
            labelTip2.Text = "提示二";
            // 
            // labelTip1
            // 
            labelTip1.AutoSize = true;
            labelTip1.Location = new System.Drawing.Point(27, 35);
            labelTip1.Name = "labelTip1";
            labelTip1.Size = new System.Drawing.Size(165, 15);
            labelTip1.TabIndex = 0;
            labelTip1.Text = "提示一";
            // 
            // groupBoxTips
            // 
            groupBoxTips.Controls.Add(labelTip5);
            groupBoxTips.Controls.Add(labelTip4);
            groupBoxTips.Controls.Add(labelTip3);
            groupBoxTips.Controls.Add(labelTip2);
            groupBoxTips.Controls.Add(labelTip1);
            groupBoxTips.Location = new System.Drawing.Point(24, 208);
            groupBoxTips.Name = "groupBoxTips";
            groupBoxTips.Size = new System.Drawing.Size(637, 196);
            groupBoxTips.TabIndex = 22;
            groupBoxTips.TabStop = false;
            groupBoxTips.Text = "提示";
            // 
            // labelTip5
            // 
            labelTip5.AutoSize = true;
            labelTip5.Location = new System.Drawing.Point(51, 163);
            labelTip5.Name = "labelTip5";
            labelTip5.Size = new System.Drawing.Size(354, 15);
            labelTip5.TabIndex = 7;
            labelTip5.Text = "提示五";
            // 
            // labelTip4
            // 
            labelTip4.AutoSize = true;
            labelTip4.Location = new System.Drawing.Point(27, 136);
            labelTip4.Name = "labelTip4";
            labelTip4.Size = new System.Drawing.Size(255, 15);
            labelTip4.TabIndex = 6;
            labelTip4.Text = "提示四";
            // 
            // labelTip3
            // 
            labelTip3.AutoSize = true;
            labelTip3.Location = new System.Drawing.Point(27, 104);
            labelTip3.Name = "labelTip3";
            labelTip3.Size = new System.Drawing.Size(315, 15);
            labelTip3.TabIndex = 5;
            labelTip3.Text = "提示三";
            // 
            // frmStandardStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(673, 584);
            this.Controls.Add(groupBoxTips);
            this.Controls.Add(lblStatus);
            this.Controls.Add(progressBar);
            this.Controls.Add(startButton);
            this.Controls.Add(groupBoxOption);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmStandardStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标准校验";
            this.Load += new System.EventHandler(frmStandardStart_Load);
            groupBoxOption.ResumeLayout(false);
            groupBoxOption.PerformLayout();
            groupBoxTips.ResumeLayout(false);
            groupBoxTips.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.GroupBox groupBoxOption;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioPreviousWeek;
        private System.Windows.Forms.RadioButton radioClearHistory;
        private System.Windows.Forms.Timer timerComplier;
        private System.Windows.Forms.Label labelTip2;
        private System.Windows.Forms.Label labelTip1;
        private System.Windows.Forms.GroupBox groupBoxTips;
        private System.Windows.Forms.Label labelTip5;
        private System.Windows.Forms.Label labelTip4;
        private System.Windows.Forms.Label labelTip3;
    }
}
