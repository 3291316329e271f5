namespace StandardPeckerZWCADAddIn.Program
{
    partial class FrmResult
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmResult));
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnTags5 = new System.Windows.Forms.Button();
            this.btnTags4 = new System.Windows.Forms.Button();
            this.btnTags3 = new System.Windows.Forms.Button();
            this.btnTags1 = new System.Windows.Forms.Button();
            this.btnTags2 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTuijian = new StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.colExplain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpare1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpare2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbContent = new System.Windows.Forms.TextBox();
            this.lblTotalCount = new System.Windows.Forms.Label();
            this.richColumn1 = new StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.richColumn2 = new StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            this.richColumn3 = new StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWrite.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnWrite.FlatAppearance.BorderSize = 0;
            this.btnWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWrite.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWrite.ForeColor = System.Drawing.Color.Black;
            this.btnWrite.Location = new System.Drawing.Point(1454, 5);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(104, 32);
            this.btnWrite.TabIndex = 78;
            this.btnWrite.Text = "写入";
            this.btnWrite.UseVisualStyleBackColor = false;
            this.btnWrite.Visible = false;
            // 
            // lblTip
            // 
            this.lblTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("SimSun", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTip.Location = new System.Drawing.Point(1154, 16);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(280, 13);
            this.lblTip.TabIndex = 77;
            this.lblTip.Text = "双击单元格可查看完整内容";
            // 
            // btnTags5
            // 
            this.btnTags5.FlatAppearance.BorderSize = 0;
            this.btnTags5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTags5.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.unknown;
            this.btnTags5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags5.Location = new System.Drawing.Point(589, 5);
            this.btnTags5.Name = "btnTags5";
            this.btnTags5.Size = new System.Drawing.Size(158, 31);
            this.btnTags5.TabIndex = 76;
            this.btnTags5.Tag = "未知";
            this.btnTags5.Text = "未识别 0";
            this.btnTags5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags5.UseVisualStyleBackColor = true;
            // 
            // btnTags4
            // 
            this.btnTags4.FlatAppearance.BorderSize = 0;
            this.btnTags4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTags4.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.right;
            this.btnTags4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags4.Location = new System.Drawing.Point(451, 5);
            this.btnTags4.Name = "btnTags4";
            this.btnTags4.Size = new System.Drawing.Size(116, 31);
            this.btnTags4.TabIndex = 75;
            this.btnTags4.Tag = "其他";
            this.btnTags4.Text = "其他 0";
            this.btnTags4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags4.UseVisualStyleBackColor = true;
            // 
            // btnTags3
            // 
            this.btnTags3.FlatAppearance.BorderSize = 0;
            this.btnTags3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTags3.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.alert;
            this.btnTags3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags3.Location = new System.Drawing.Point(313, 5);
            this.btnTags3.Name = "btnTags3";
            this.btnTags3.Size = new System.Drawing.Size(132, 31);
            this.btnTags3.TabIndex = 74;
            this.btnTags3.Tag = "行标";
            this.btnTags3.Text = "行业标准 0";
            this.btnTags3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags3.UseVisualStyleBackColor = true;
            // 
            // btnTags1
            // 
            this.btnTags1.FlatAppearance.BorderSize = 0;
            this.btnTags1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTags1.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.err21;
            this.btnTags1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags1.Location = new System.Drawing.Point(155, 5);
            this.btnTags1.Name = "btnTags1";
            this.btnTags1.Size = new System.Drawing.Size(181, 31);
            this.btnTags1.TabIndex = 73;
            this.btnTags1.Tag = "国标";
            this.btnTags1.Text = "国家标准 0";
            this.btnTags1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags1.UseVisualStyleBackColor = true;
            // 
            // btnTags2
            // 
            this.btnTags2.FlatAppearance.BorderSize = 0;
            this.btnTags2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTags2.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.err3;
            this.btnTags2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags2.Location = new System.Drawing.Point(12, 5);
            this.btnTags2.Name = "btnTags2";
            this.btnTags2.Size = new System.Drawing.Size(186, 31);
            this.btnTags2.TabIndex = 72;
            this.btnTags2.Tag = "CIGRE";
            this.btnTags2.Text = "国际标准 0";
            this.btnTags2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTags2.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colTags,
            this.colContent,
            this.colTuijian,
            this.colExplain,
            this.colId,
            this.colSpare1,
            this.colSpare2});
            this.dataGridView1.Location = new System.Drawing.Point(12, 52);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1546, 552);
            this.dataGridView1.TabIndex = 71;
            this.dataGridView1.AutoSizeRowsModeChanged += new System.Windows.Forms.DataGridViewAutoSizeModeEventHandler(this.dataGridView1_AutoSizeRowsModeChanged);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView1_RowPrePaint);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // colIndex
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            this.colIndex.DefaultCellStyle = dataGridViewCellStyle2;
            this.colIndex.HeaderText = "序号";
            this.colIndex.MinimumWidth = 6;
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIndex.Width = 60;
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
            this.colContent.HeaderText = "图纸内容";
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
            this.colId.HeaderText = "Id";
            this.colId.MinimumWidth = 6;
            this.colId.Name = "Column3";
            this.colId.ReadOnly = true;
            this.colId.Width = 125;
            // 
            // colSpare1
            // 
            this.colSpare1.HeaderText = "备用1";
            this.colSpare1.MinimumWidth = 6;
            this.colSpare1.Name = "colSpare1";
            this.colSpare1.ReadOnly = true;
            this.colSpare1.Width = 125;
            // 
            // colSpare2
            // 
            this.colSpare2.HeaderText = "备用2";
            this.colSpare2.MinimumWidth = 6;
            this.colSpare2.Name = "colSpare2";
            this.colSpare2.ReadOnly = true;
            this.colSpare2.Width = 125;
            // 
            // txbContent
            // 
            this.txbContent.Location = new System.Drawing.Point(988, 592);
            this.txbContent.Multiline = true;
            this.txbContent.Name = "txbContent";
            this.txbContent.Size = new System.Drawing.Size(100, 25);
            this.txbContent.TabIndex = 79;
            this.txbContent.Visible = false;
            // 
            // lblTotalCount
            // 
            this.lblTotalCount.AutoSize = true;
            this.lblTotalCount.Location = new System.Drawing.Point(775, 16);
            this.lblTotalCount.Name = "lblTotalCount";
            this.lblTotalCount.Size = new System.Drawing.Size(37, 15);
            this.lblTotalCount.TabIndex = 80;
            this.lblTotalCount.Text = "核查总数";
            // 
            // richColumn1
            // 
            this.richColumn1.HeaderText = "推荐条文";
            this.richColumn1.MinimumWidth = 6;
            this.richColumn1.Name = "richColumn1";
            this.richColumn1.ReadOnly = true;
            this.richColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.richColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.richColumn1.Width = 260;
            // 
            // richColumn2
            // 
            this.richColumn2.HeaderText = "推荐内容";
            this.richColumn2.MinimumWidth = 6;
            this.richColumn2.Name = "richColumn2";
            this.richColumn2.ReadOnly = true;
            this.richColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.richColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.richColumn2.Width = 260;
            // 
            // richColumn3
            // 
            this.richColumn3.HeaderText = "备注";
            this.richColumn3.MinimumWidth = 6;
            this.richColumn3.Name = "richColumn3";
            this.richColumn3.ReadOnly = true;
            this.richColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.richColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.richColumn3.Width = 125;
            // 
            // FrmResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1570, 616);
            this.Controls.Add(this.lblTotalCount);
            this.Controls.Add(this.txbContent);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnTags5);
            this.Controls.Add(this.btnTags4);
            this.Controls.Add(this.btnTags3);
            this.Controls.Add(this.btnTags1);
            this.Controls.Add(this.btnTags2);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmResult";
            this.Text = "核查结果";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmResult_FormClosing);
            this.Load += new System.EventHandler(this.FrmResult_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Button btnTags5;
        private System.Windows.Forms.Button btnTags4;
        private System.Windows.Forms.Button btnTags3;
        private System.Windows.Forms.Button btnTags1;
        private System.Windows.Forms.Button btnTags2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txbContent;
        private System.Windows.Forms.Label lblTotalCount;
        private StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn1;
        private StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn2;
        private StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTags;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContent;
        private StandardPeckerZWCADAddIn.DataGridViewColumns.DataGridViewRichTextBoxColumn colTuijian;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExplain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpare1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpare2;
    }
}
