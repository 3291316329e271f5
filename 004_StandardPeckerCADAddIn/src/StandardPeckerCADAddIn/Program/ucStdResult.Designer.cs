using System;
using System.Windows.Forms;

namespace StandardPeckerCADAddIn.Program
{
    partial class ucStdResult
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butChange;
        private System.Windows.Forms.Button butSimualarSuccess;
        private System.Windows.Forms.Button butSimualarError;
        private System.Windows.Forms.Button butErrorDetected;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.butEmptyresult = new System.Windows.Forms.Button();
            this.butChange = new System.Windows.Forms.Button();
            this.butSimualarSuccess = new System.Windows.Forms.Button();
            this.butSimualarError = new System.Windows.Forms.Button();
            this.butErrorDetected = new System.Windows.Forms.Button();
            this.dgvCheckError = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckError)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font(StringTable.Get(85192705 ^ 85189217), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(1398, 14);
            this.button1.Name = StringTable.Get(46707228 ^ 46702708);
            this.button1.Size = new System.Drawing.Size(106, 32);
            this.button1.TabIndex = 70;
            this.button1.Text = StringTable.Get(85192705 ^ 85189243);
            this.button1.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(StringTable.Get(~1390281589 ^ -1390285078), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(1102, 25);
            this.label2.Name = StringTable.Get(-868170406 ^ -868165668);
            this.label2.Size = new System.Drawing.Size(280, 13);
            this.label2.TabIndex = 69;
            this.label2.Text = StringTable.Get(763525140 ^ 763521666);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(650, 25);
            this.label1.Name = StringTable.Get(unchecked(1281155518 - -1755328932) ^ -1258485832);
            this.label1.Size = new System.Drawing.Size(37, 15);
            this.label1.TabIndex = 68;
            this.label1.Text = StringTable.Get(1796474790 ^ 1796477768);
            // 
            // butEmptyresult
            // 
            this.butEmptyresult.FlatAppearance.BorderSize = 0;
            this.butEmptyresult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butEmptyresult.Image = global::StandardPeckerCADAddIn.Properties.Resources.unknown;
            this.butEmptyresult.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butEmptyresult.Location = new System.Drawing.Point(529, 17);
            this.butEmptyresult.Name = StringTable.Get(1958373422 << 4 ^ 1269207076);
            this.butEmptyresult.Size = new System.Drawing.Size(102, 31);
            this.butEmptyresult.TabIndex = 65;
            this.butEmptyresult.Tag = StringTable.Get(~2021200740 ^ -2021196211);
            this.butEmptyresult.Text = StringTable.Get(-551788029 ^ -551784211);
            this.butEmptyresult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butEmptyresult.UseVisualStyleBackColor = true;
            // 
            // butChange
            // 
            this.butChange.FlatAppearance.BorderSize = 0;
            this.butChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butChange.Image = global::StandardPeckerCADAddIn.Properties.Resources.right;
            this.butChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butChange.Location = new System.Drawing.Point(415, 17);
            this.butChange.Name = StringTable.Get(2027373235 ^ 2027377079);
            this.butChange.Size = new System.Drawing.Size(106, 31);
            this.butChange.TabIndex = 64;
            this.butChange.Tag = StringTable.Get(unchecked(535559707 - -18116265) ^ 553680258);
            this.butChange.Text = StringTable.Get(-1224315433 ^ -1224311103);
            this.butChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butChange.UseVisualStyleBackColor = true;
            // 
            // butSimualarSuccess
            // 
            this.butSimualarSuccess.FlatAppearance.BorderSize = 0;
            this.butSimualarSuccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSimualarSuccess.Image = global::StandardPeckerCADAddIn.Properties.Resources.alert;
            this.butSimualarSuccess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSimualarSuccess.Location = new System.Drawing.Point(305, 17);
            this.butSimualarSuccess.Name = StringTable.Get(1133316663 ^ 1133320477);
            this.butSimualarSuccess.Size = new System.Drawing.Size(104, 31);
            this.butSimualarSuccess.TabIndex = 63;
            this.butSimualarSuccess.Tag = StringTable.Get(-1264525970 ^ -1264529838);
            this.butSimualarSuccess.Text = StringTable.Get(1237847370 ^ -1524122888 ^ -319839018);
            this.butSimualarSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSimualarSuccess.UseVisualStyleBackColor = true;
            // 
            // butSimualarError
            // 
            this.butSimualarError.FlatAppearance.BorderSize = 0;
            this.butSimualarError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSimualarError.Image = global::StandardPeckerCADAddIn.Properties.Resources.err2;
            this.butSimualarError.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSimualarError.Location = new System.Drawing.Point(153, 17);
            this.butSimualarError.Name = StringTable.Get(476738405 >> 3 ^ 59596054);
            this.butSimualarError.Size = new System.Drawing.Size(146, 31);
            this.butSimualarError.TabIndex = 62;
            this.butSimualarError.Tag = StringTable.Get(~-1704855296 ^ 1704858991);
            this.butSimualarError.Text = StringTable.Get(-817240744 ^ -817236326);
            this.butSimualarError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSimualarError.UseVisualStyleBackColor = true;
            // 
            // butErrorDetected
            // 
            this.butErrorDetected.FlatAppearance.BorderSize = 0;
            this.butErrorDetected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butErrorDetected.Image = global::StandardPeckerCADAddIn.Properties.Resources.err;
            this.butErrorDetected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butErrorDetected.Location = new System.Drawing.Point(15, 17);
            this.butErrorDetected.Name = StringTable.Get(-313191396 << 1 ^ -626377754);
            this.butErrorDetected.Size = new System.Drawing.Size(133, 31);
            this.butErrorDetected.TabIndex = 61;
            this.butErrorDetected.Tag = StringTable.Get(1660061869 ^ 1660065889);
            this.butErrorDetected.Text = StringTable.Get(-1804390385 >> 3 ^ -225544715);
            this.butErrorDetected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butErrorDetected.UseVisualStyleBackColor = true;
            // 
            // dgvCheckError
            // 
            this.dgvCheckError.AllowUserToAddRows = false;
            this.dgvCheckError.AllowUserToDeleteRows = false;
            this.dgvCheckError.AllowUserToResizeRows = false;
            this.dgvCheckError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCheckError.BackgroundColor = System.Drawing.Color.White;
            this.dgvCheckError.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCheckError.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font(StringTable.Get(-1338093120 ^ -1338096736), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCheckError.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCheckError.ColumnHeadersHeight = 30;
            this.dgvCheckError.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCheckError.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7});
            this.dgvCheckError.Location = new System.Drawing.Point(15, 55);
            this.dgvCheckError.Name = StringTable.Get(-1471568781 ^ -1471565699);
            this.dgvCheckError.ReadOnly = true;
            this.dgvCheckError.RowHeadersVisible = false;
            this.dgvCheckError.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvCheckError.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font(StringTable.Get(~1390281589 ^ -1390285078), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvCheckError.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            this.dgvCheckError.RowTemplate.Height = 27;
            this.dgvCheckError.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCheckError.Size = new System.Drawing.Size(1489, 750);
            this.dgvCheckError.TabIndex = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.HeaderText = StringTable.Get(1133316663 ^ 1133321753);
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = StringTable.Get(498144592 >> 3 ^ 62273180);
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = StringTable.Get(46707228 ^ 46704162);
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = StringTable.Get(-542121852 << 5 ^ -168033082);
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 220;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = StringTable.Get(1507942788 ^ 1507947978);
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = StringTable.Get(2003958116 ^ 2003955006);
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 260;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = StringTable.Get(-868170406 ^ -868167380);
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = StringTable.Get(920583411 ^ 920578189);
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 260;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = StringTable.Get(unchecked(-921558603 + -2110392488) ^ 1263011989);
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = StringTable.Get(476738405 >> 3 ^ 59596788);
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 125;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = StringTable.Get(1681990740 ^ 1681993938);
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = StringTable.Get(~1704903469 ^ -1704908736);
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 125;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = StringTable.Get(-2063748944 >> 5 ^ -64489183);
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = StringTable.Get(~-1727797843 ^ 1727794914);
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 125;
            // 
            // ucStdResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butEmptyresult);
            this.Controls.Add(this.butChange);
            this.Controls.Add(this.butSimualarSuccess);
            this.Controls.Add(this.butSimualarError);
            this.Controls.Add(this.butErrorDetected);
            this.Controls.Add(this.dgvCheckError);
            this.Name = StringTable.Get(unchecked(-921558603 + -2110392488) ^ 1263010565);
            this.Size = new System.Drawing.Size(1521, 854);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button butEmptyresult;
        private DataGridView dgvCheckError;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
    }
}
