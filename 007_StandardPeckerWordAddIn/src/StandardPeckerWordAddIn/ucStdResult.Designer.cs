namespace StandardPeckerWordAddIn
{
    partial class ucStdResult
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTuijian = new StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.colExplain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRed = new System.Windows.Forms.Button();
            this.btnPink = new System.Windows.Forms.Button();
            this.btnOrangeTerminologyConsistency = new System.Windows.Forms.Button();
            this.btnGrayText = new System.Windows.Forms.Button();
            this.btnGreen = new System.Windows.Forms.Button();
            this.btn_reference = new System.Windows.Forms.Button();
            this.dataGridViewRichTextBoxColumn1 = new StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.dataGridViewRichTextBoxColumn2 = new StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.dataGridViewRichTextBoxColumn3 = new StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.chkMark = new System.Windows.Forms.CheckBox();
            this.lbl = new System.Windows.Forms.Label();
            this.rtxtContinuePanel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMarkAllKeywordsInMutiTag = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AllowUserToResizeRows = false;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.ColumnHeadersHeight = 30;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNo,
            this.colTags,
            this.colContent,
            this.colTuijian,
            this.colExplain,
            this.colId,
            this.colAddress,
            this.colMark});
            this.dgvResult.Location = new System.Drawing.Point(17, 50);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvResult.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvResult.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            this.dgvResult.RowTemplate.Height = 27;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(1406, 750);
            this.dgvResult.TabIndex = 45;
            this.dgvResult.AutoSizeRowsModeChanged += new System.Windows.Forms.DataGridViewAutoSizeModeEventHandler(this.DgvResult_AutoSizeRowsModeChanged);
            this.dgvResult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellClick);
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick_1);
            this.dgvResult.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResult_CellMouseClick);
            this.dgvResult.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResult_CellMouseDoubleClick);
            this.dgvResult.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvResult_CellPainting);
            this.dgvResult.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.ucStdResult_DataBindingComplete);
            this.dgvResult.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvResult_RowPostPaint);
            this.dgvResult.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvResult_RowPrePaint);
            this.dgvResult.SelectionChanged += new System.EventHandler(this.dgvResult_SelectionChanged);
            this.dgvResult.Sorted += new System.EventHandler(this.dgvResult_Sorted);
            this.dgvResult.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvResult_Paint);
            this.dgvResult.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvResult_MouseClick);
            this.dgvResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvResult_MouseDoubleClick);
            // 
            // colNo
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            this.colNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNo.HeaderText = "序号";
            this.colNo.MinimumWidth = 6;
            this.colNo.Name = "colNo";
            this.colNo.ReadOnly = true;
            this.colNo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colNo.Width = 60;
            // 
            // colTags
            // 
            this.colTags.HeaderText = "标签";
            this.colTags.MinimumWidth = 6;
            this.colTags.Name = "colTags";
            this.colTags.ReadOnly = true;
            this.colTags.Width = 220;
            // 
            // colContent
            // 
            this.colContent.HeaderText = "原文";
            this.colContent.MinimumWidth = 6;
            this.colContent.Name = "colContent";
            this.colContent.ReadOnly = true;
            this.colContent.Width = 260;
            // 
            // colTuijian
            // 
            this.colTuijian.HeaderText = "推荐";
            this.colTuijian.MinimumWidth = 6;
            this.colTuijian.Name = "colTuijian";
            this.colTuijian.ReadOnly = true;
            this.colTuijian.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTuijian.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colTuijian.Width = 260;
            // 
            // colExplain
            // 
            this.colExplain.HeaderText = "说明";
            this.colExplain.MinimumWidth = 6;
            this.colExplain.Name = "colExplain";
            this.colExplain.ReadOnly = true;
            this.colExplain.Width = 260;
            // 
            // colId
            // 
            this.colId.HeaderText = "ID";
            this.colId.MinimumWidth = 6;
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Width = 125;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "地址";
            this.colAddress.MinimumWidth = 6;
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Width = 125;
            // 
            // colMark
            // 
            this.colMark.HeaderText = "标记";
            this.colMark.MinimumWidth = 6;
            this.colMark.Name = "colMark";
            this.colMark.ReadOnly = true;
            this.colMark.Width = 125;
            // 
            // btnRed
            // 
            this.btnRed.FlatAppearance.BorderSize = 0;
            this.btnRed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRed.Image = global::StandardPeckerWordAddIn.Properties.Resources.unknown;
            this.btnRed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRed.Location = new System.Drawing.Point(531, 12);
            this.btnRed.Name = "btnRed";
            this.btnRed.Size = new System.Drawing.Size(102, 31);
            this.btnRed.TabIndex = 51;
            this.btnRed.Tag = "红色";
            this.btnRed.Text = "红色 0";
            this.btnRed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRed.UseVisualStyleBackColor = true;
            // 
            // btnPink
            // 
            this.btnPink.FlatAppearance.BorderSize = 0;
            this.btnPink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPink.Image = global::StandardPeckerWordAddIn.Properties.Resources.right1;
            this.btnPink.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPink.Location = new System.Drawing.Point(417, 12);
            this.btnPink.Name = "btnPink";
            this.btnPink.Size = new System.Drawing.Size(106, 31);
            this.btnPink.TabIndex = 50;
            this.btnPink.Tag = "未核实";
            this.btnPink.Text = "粉色 0";
            this.btnPink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPink.UseVisualStyleBackColor = true;
            // 
            // btnOrangeTerminologyConsistency
            // 
            this.btnOrangeTerminologyConsistency.FlatAppearance.BorderSize = 0;
            this.btnOrangeTerminologyConsistency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrangeTerminologyConsistency.Image = global::StandardPeckerWordAddIn.Properties.Resources.alert;
            this.btnOrangeTerminologyConsistency.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOrangeTerminologyConsistency.Location = new System.Drawing.Point(307, 12);
            this.btnOrangeTerminologyConsistency.Name = "btnOrangeTerminologyConsistency";
            this.btnOrangeTerminologyConsistency.Size = new System.Drawing.Size(104, 31);
            this.btnOrangeTerminologyConsistency.TabIndex = 49;
            this.btnOrangeTerminologyConsistency.Tag = "橙色";
            this.btnOrangeTerminologyConsistency.Text = "橙色 0";
            this.btnOrangeTerminologyConsistency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOrangeTerminologyConsistency.UseVisualStyleBackColor = true;
            // 
            // btnGrayText
            // 
            this.btnGrayText.FlatAppearance.BorderSize = 0;
            this.btnGrayText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrayText.Image = global::StandardPeckerWordAddIn.Properties.Resources.err2;
            this.btnGrayText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrayText.Location = new System.Drawing.Point(155, 12);
            this.btnGrayText.Name = "btnGrayText";
            this.btnGrayText.Size = new System.Drawing.Size(146, 31);
            this.btnGrayText.TabIndex = 48;
            this.btnGrayText.Tag = "灰色";
            this.btnGrayText.Text = "灰色 0";
            this.btnGrayText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrayText.UseVisualStyleBackColor = true;
            // 
            // btnGreen
            // 
            this.btnGreen.FlatAppearance.BorderSize = 0;
            this.btnGreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGreen.Image = global::StandardPeckerWordAddIn.Properties.Resources.err1;
            this.btnGreen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGreen.Location = new System.Drawing.Point(17, 12);
            this.btnGreen.Name = "btnGreen";
            this.btnGreen.Size = new System.Drawing.Size(133, 31);
            this.btnGreen.TabIndex = 47;
            this.btnGreen.Tag = "绿色";
            this.btnGreen.Text = "绿色 0";
            this.btnGreen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGreen.UseVisualStyleBackColor = true;
            // 
            // btn_reference
            // 
            this.btn_reference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reference.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn_reference.FlatAppearance.BorderSize = 0;
            this.btn_reference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_reference.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_reference.ForeColor = System.Drawing.Color.Black;
            this.btn_reference.Location = new System.Drawing.Point(787, 12);
            this.btn_reference.Name = "btn_reference";
            this.btn_reference.Size = new System.Drawing.Size(106, 32);
            this.btn_reference.TabIndex = 54;
            this.btn_reference.Text = "帮助";
            this.btn_reference.UseVisualStyleBackColor = false;
            this.btn_reference.Visible = false;
            this.btn_reference.Click += new System.EventHandler(this.btn_reference_Click);
            // 
            // dataGridViewRichTextBoxColumn1
            // 
            this.dataGridViewRichTextBoxColumn1.HeaderText = "推荐";
            this.dataGridViewRichTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewRichTextBoxColumn1.Name = "dataGridViewRichTextBoxColumn1";
            this.dataGridViewRichTextBoxColumn1.ReadOnly = true;
            this.dataGridViewRichTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRichTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewRichTextBoxColumn1.Width = 260;
            // 
            // dataGridViewRichTextBoxColumn2
            // 
            this.dataGridViewRichTextBoxColumn2.HeaderText = "说明";
            this.dataGridViewRichTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewRichTextBoxColumn2.Name = "dataGridViewRichTextBoxColumn2";
            this.dataGridViewRichTextBoxColumn2.ReadOnly = true;
            this.dataGridViewRichTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRichTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewRichTextBoxColumn2.Width = 260;
            // 
            // dataGridViewRichTextBoxColumn3
            // 
            this.dataGridViewRichTextBoxColumn3.HeaderText = "标记";
            this.dataGridViewRichTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewRichTextBoxColumn3.Name = "dataGridViewRichTextBoxColumn3";
            this.dataGridViewRichTextBoxColumn3.ReadOnly = true;
            this.dataGridViewRichTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRichTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewRichTextBoxColumn3.Width = 125;
            // 
            // chkMark
            // 
            this.chkMark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMark.AutoSize = true;
            this.chkMark.Location = new System.Drawing.Point(910, 17);
            this.chkMark.Name = "chkMark";
            this.chkMark.Size = new System.Drawing.Size(119, 19);
            this.chkMark.TabIndex = 55;
            this.chkMark.Text = "标记查找结果";
            this.chkMark.UseVisualStyleBackColor = true;
            this.chkMark.Visible = false;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(652, 20);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(37, 15);
            this.lbl.TabIndex = 56;
            this.lbl.Text = "总计0";
            // 
            // rtxtContinuePanel
            // 
            this.rtxtContinuePanel.Location = new System.Drawing.Point(629, 806);
            this.rtxtContinuePanel.Multiline = true;
            this.rtxtContinuePanel.Name = "rtxtContinuePanel";
            this.rtxtContinuePanel.Size = new System.Drawing.Size(100, 25);
            this.rtxtContinuePanel.TabIndex = 57;
            this.rtxtContinuePanel.Visible = false;
            this.rtxtContinuePanel.MouseLeave += new System.EventHandler(this.rtxtContinuePanel_MouseLeave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(995, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "双击单元格查看完整内容";
            // 
            // btnMarkAllKeywordsInMutiTag
            // 
            this.btnMarkAllKeywordsInMutiTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarkAllKeywordsInMutiTag.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnMarkAllKeywordsInMutiTag.FlatAppearance.BorderSize = 0;
            this.btnMarkAllKeywordsInMutiTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkAllKeywordsInMutiTag.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMarkAllKeywordsInMutiTag.ForeColor = System.Drawing.Color.Black;
            this.btnMarkAllKeywordsInMutiTag.Location = new System.Drawing.Point(1317, 8);
            this.btnMarkAllKeywordsInMutiTag.Name = "btnMarkAllKeywordsInMutiTag";
            this.btnMarkAllKeywordsInMutiTag.Size = new System.Drawing.Size(106, 32);
            this.btnMarkAllKeywordsInMutiTag.TabIndex = 59;
            this.btnMarkAllKeywordsInMutiTag.Text = "一键替换";
            this.btnMarkAllKeywordsInMutiTag.UseVisualStyleBackColor = false;
            this.btnMarkAllKeywordsInMutiTag.Click += new System.EventHandler(this.btnMarkAllKeywordsInMutiTag_Click);
            // 
            // ucStdResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMarkAllKeywordsInMutiTag);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtxtContinuePanel);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.chkMark);
            this.Controls.Add(this.btn_reference);
            this.Controls.Add(this.btnRed);
            this.Controls.Add(this.btnPink);
            this.Controls.Add(this.btnOrangeTerminologyConsistency);
            this.Controls.Add(this.btnGrayText);
            this.Controls.Add(this.btnGreen);
            this.Controls.Add(this.dgvResult);
            this.Name = "ucStdResult";
            this.Size = new System.Drawing.Size(1443, 847);
            this.Load += new System.EventHandler(this.ucStdResult_Load);
            this.VisibleChanged += new System.EventHandler(this.ucStdResult_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucStdResult_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.Button btnGreen;
        private System.Windows.Forms.Button btnGrayText;
        private System.Windows.Forms.Button btnOrangeTerminologyConsistency;
        private System.Windows.Forms.Button btnPink;
        private System.Windows.Forms.Button btnRed;
        private StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn1;
        private StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn2;
        private StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn3;
        private System.Windows.Forms.Button btn_reference;
        private System.Windows.Forms.CheckBox chkMark;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.TextBox rtxtContinuePanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnMarkAllKeywordsInMutiTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTags;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContent;
        private StandardPeckerWordAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn colTuijian;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMark;
    }
}
