using DataGridViewColumns = StandardPeckerCADAddIn.DataGridViewColumns;
namespace StandardPeckerGstarCAD2026.Program
{
    partial class FrmResult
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmResult));
            dwz = new System.Windows.Forms.Button();
            lblTip = new System.Windows.Forms.Label();
            btnConcrete = new System.Windows.Forms.Button();
            btnMasonry = new System.Windows.Forms.Button();
            btnSteel = new System.Windows.Forms.Button();
            btnGeneralStructure = new System.Windows.Forms.Button();
            btnSurvey = new System.Windows.Forms.Button();
            tbl = new System.Windows.Forms.DataGridView();
            序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            标签 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            标准名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column1 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
            推荐做法 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            txtMod = new System.Windows.Forms.TextBox();
            lblUnverifiedCount = new System.Windows.Forms.Label();
            dataGridViewRichTextBoxColumn1 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
            dataGridViewRichTextBoxColumn2 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
            dataGridViewRichTextBoxColumn3 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)tbl).BeginInit();
            SuspendLayout();
            // 
            // dwz
            // 
            dwz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dwz.BackColor = System.Drawing.Color.LightSkyBlue;
            dwz.FlatAppearance.BorderSize = 0;
            dwz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            dwz.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dwz.ForeColor = System.Drawing.Color.Black;
            dwz.Location = new System.Drawing.Point(1454, 5);
            dwz.Name = "dwz";
            dwz.Size = new System.Drawing.Size(104, 32);
            dwz.TabIndex = 78;
            dwz.Text = "自动排序";
            dwz.UseVisualStyleBackColor = false;
            dwz.Visible = false;
            // 
            // lblTip
            // 
            lblTip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTip.AutoSize = true;
            lblTip.Font = new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            lblTip.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lblTip.Location = new System.Drawing.Point(1154, 16);
            lblTip.Name = "lblTip";
            lblTip.Size = new System.Drawing.Size(280, 13);
            lblTip.TabIndex = 77;
            lblTip.Text = "";
            // 
            // btnConcrete
            // 
            btnConcrete.FlatAppearance.BorderSize = 0;
            btnConcrete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnConcrete.Image = Properties.Resources.unknown;
            btnConcrete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnConcrete.Location = new System.Drawing.Point(589, 5);
            btnConcrete.Name = "btnConcrete";
            btnConcrete.Size = new System.Drawing.Size(158, 31);
            btnConcrete.TabIndex = 76;
            btnConcrete.Tag = "混凝土结构";
            btnConcrete.Text = "混凝土结构 1";
            btnConcrete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnConcrete.UseVisualStyleBackColor = true;
            // 
            // btnMasonry
            // 
            btnMasonry.FlatAppearance.BorderSize = 0;
            btnMasonry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMasonry.Image = Properties.Resources.right;
            btnMasonry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMasonry.Location = new System.Drawing.Point(451, 5);
            btnMasonry.Name = "btnMasonry";
            btnMasonry.Size = new System.Drawing.Size(116, 31);
            btnMasonry.TabIndex = 75;
            btnMasonry.Tag = "砌体结构";
            btnMasonry.Text = "砌体 1";
            btnMasonry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMasonry.UseVisualStyleBackColor = true;
            // 
            // btnSteel
            // 
            btnSteel.FlatAppearance.BorderSize = 0;
            btnSteel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSteel.Image = Properties.Resources.alert;
            btnSteel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSteel.Location = new System.Drawing.Point(313, 5);
            btnSteel.Name = "btnSteel";
            btnSteel.Size = new System.Drawing.Size(132, 31);
            btnSteel.TabIndex = 74;
            btnSteel.Tag = "钢结构";
            btnSteel.Text = "钢结构 1";
            btnSteel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSteel.UseVisualStyleBackColor = true;
            // 
            // btnGeneralStructure
            // 
            btnGeneralStructure.FlatAppearance.BorderSize = 0;
            btnGeneralStructure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnGeneralStructure.Image = Properties.Resources.err21;
            btnGeneralStructure.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnGeneralStructure.Location = new System.Drawing.Point(155, 5);
            btnGeneralStructure.Name = "btnGeneralStructure";
            btnGeneralStructure.Size = new System.Drawing.Size(181, 31);
            btnGeneralStructure.TabIndex = 73;
            btnGeneralStructure.Tag = "通用结构";
            btnGeneralStructure.Text = "通用结构 1";
            btnGeneralStructure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnGeneralStructure.UseVisualStyleBackColor = true;
            // 
            // btnSurvey
            // 
            btnSurvey.FlatAppearance.BorderSize = 0;
            btnSurvey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSurvey.Image = Properties.Resources.err3;
            btnSurvey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSurvey.Location = new System.Drawing.Point(12, 5);
            btnSurvey.Name = "btnSurvey";
            btnSurvey.Size = new System.Drawing.Size(186, 31);
            btnSurvey.TabIndex = 72;
            btnSurvey.Tag = "测量勘察岩土工程勘察";
            btnSurvey.Text = "测量勘察岩土 1";
            btnSurvey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSurvey.UseVisualStyleBackColor = true;
            // 
            // tbl
            // 
            tbl.AllowUserToAddRows = false;
            tbl.AllowUserToDeleteRows = false;
            tbl.AllowUserToResizeRows = false;
            tbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbl.BackgroundColor = System.Drawing.Color.White;
            tbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tbl.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(179, 209, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tbl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            tbl.ColumnHeadersHeight = 30;
            tbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tbl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { 序号, 标签, 标准名称, Column1, 推荐做法, Column21, Column31, Column41 });
            tbl.Location = new System.Drawing.Point(12, 52);
            tbl.Name = "tbl";
            tbl.ReadOnly = true;
            tbl.RowHeadersVisible = false;
            tbl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            tbl.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            tbl.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            tbl.RowTemplate.Height = 27;
            tbl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            tbl.Size = new System.Drawing.Size(1546, 552);
            tbl.TabIndex = 71;
            tbl.AutoSizeRowsModeChanged += tbl_ColumnAutoSizeModeChanged;
            tbl.CellClick += tbl_CellClick;
            tbl.CellDoubleClick += tbl_CellDoubleClick;
            tbl.CellMouseClick += tbl_CellMouseClick;
            tbl.CellMouseDoubleClick += tbl_CellMouseDoubleClick;
            tbl.CellPainting += tbl_CellPainting;
            tbl.DataBindingComplete += Tbl_DataBindingComplete;
            tbl.RowPostPaint += tbl_RowPostPaint;
            tbl.RowPrePaint += tbl_RowPrePaint;
            tbl.SelectionChanged += tbl_SelectionChanged;
            tbl.Sorted += zdpx_Click;
            tbl.Paint += tbl_Paint;
            tbl.MouseClick += tbl_MouseClick;
            tbl.MouseDoubleClick += tbl_MouseDoubleClick;
            // 
            // 序号
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            序号.DefaultCellStyle = dataGridViewCellStyle2;
            序号.HeaderText = "#";
            序号.MinimumWidth = 6;
            序号.Name = "序号";
            序号.ReadOnly = true;
            序号.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            序号.Width = 60;
            // 
            // 标签
            // 
            标签.HeaderText = "类别";
            标签.MinimumWidth = 6;
            标签.Name = "标签";
            标签.ReadOnly = true;
            标签.Width = 220;
            // 
            // 标准名称
            // 
            标准名称.HeaderText = "预览词条";
            标准名称.MinimumWidth = 6;
            标准名称.Name = "标准名称";
            标准名称.ReadOnly = true;
            标准名称.Width = 260;
            // 
            // Column1
            // 
            Column1.HeaderText = "推荐名称";
            Column1.MinimumWidth = 6;
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column1.Width = 260;
            // 
            // 推荐做法
            // 
            推荐做法.HeaderText = "推荐做法";
            推荐做法.MinimumWidth = 6;
            推荐做法.Name = "推荐做法";
            推荐做法.ReadOnly = true;
            推荐做法.Width = 260;
            // 
            // Column21
            // 
            Column21.HeaderText = "Id";
            Column21.MinimumWidth = 6;
            Column21.Name = "Id";
            Column21.ReadOnly = true;
            Column21.Width = 125;
            // 
            // Column31
            // 
            Column31.HeaderText = "推荐做法RTF";
            Column31.MinimumWidth = 6;
            Column31.Name = "Column31";
            Column31.ReadOnly = true;
            Column31.Width = 125;
            // 
            // Column41
            // 
            Column41.HeaderText = "Column4";
            Column41.MinimumWidth = 6;
            Column41.Name = "Column41";
            Column41.ReadOnly = true;
            Column41.Width = 125;
            // 
            // txtMod
            // 
            txtMod.Location = new System.Drawing.Point(988, 592);
            txtMod.Multiline = true;
            txtMod.Name = "txtMod";
            txtMod.Size = new System.Drawing.Size(100, 25);
            txtMod.TabIndex = 79;
            txtMod.Visible = false;
            // 
            // lblUnverifiedCount
            // 
            lblUnverifiedCount.AutoSize = true;
            lblUnverifiedCount.Location = new System.Drawing.Point(775, 16);
            lblUnverifiedCount.Name = "lblUnverifiedCount";
            lblUnverifiedCount.Size = new System.Drawing.Size(37, 15);
            lblUnverifiedCount.TabIndex = 80;
            lblUnverifiedCount.Text = "0条";
            // 
            // dataGridViewRichTextBoxColumn1
            // 
            dataGridViewRichTextBoxColumn1.HeaderText = "推荐名称";
            dataGridViewRichTextBoxColumn1.MinimumWidth = 6;
            dataGridViewRichTextBoxColumn1.Name = "dataGridViewRichTextBoxColumn1";
            dataGridViewRichTextBoxColumn1.ReadOnly = true;
            dataGridViewRichTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewRichTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewRichTextBoxColumn1.Width = 260;
            // 
            // dataGridViewRichTextBoxColumn2
            // 
            dataGridViewRichTextBoxColumn2.HeaderText = "推荐名称";
            dataGridViewRichTextBoxColumn2.MinimumWidth = 6;
            dataGridViewRichTextBoxColumn2.Name = "dataGridViewRichTextBoxColumn2";
            dataGridViewRichTextBoxColumn2.ReadOnly = true;
            dataGridViewRichTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewRichTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewRichTextBoxColumn2.Width = 260;
            // 
            // dataGridViewRichTextBoxColumn3
            // 
            dataGridViewRichTextBoxColumn3.HeaderText = "解读";
            dataGridViewRichTextBoxColumn3.MinimumWidth = 6;
            dataGridViewRichTextBoxColumn3.Name = "dataGridViewRichTextBoxColumn3";
            dataGridViewRichTextBoxColumn3.ReadOnly = true;
            dataGridViewRichTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewRichTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewRichTextBoxColumn3.Width = 125;
            // 
            // FrmResult
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1570, 616);
            Controls.Add(lblUnverifiedCount);
            Controls.Add(txtMod);
            Controls.Add(dwz);
            Controls.Add(lblTip);
            Controls.Add(btnConcrete);
            Controls.Add(btnMasonry);
            Controls.Add(btnSteel);
            Controls.Add(btnGeneralStructure);
            Controls.Add(btnSurvey);
            Controls.Add(tbl);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FrmResult";
            Text = "工程标准宝典 示例公司 示例用户";
            TopMost = true;
            FormClosing += FrmResult_FormClosing;
            Load += FrmResult_Load;
            ((System.ComponentModel.ISupportInitialize)tbl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView tbl;
        private System.Windows.Forms.TextBox txtMod;
        private System.Windows.Forms.Label lblUnverifiedCount;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Button dwz;
        private System.Windows.Forms.Button btnConcrete;
        private System.Windows.Forms.Button btnMasonry;
        private System.Windows.Forms.Button btnSteel;
        private System.Windows.Forms.Button btnGeneralStructure;
        private System.Windows.Forms.Button btnSurvey;
        private DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn1;
        private DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn2;
        private DataGridViewColumns.DataGridViewRichTextBoxColumn dataGridViewRichTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 标签;
        private System.Windows.Forms.DataGridViewTextBoxColumn 标准名称;
        private DataGridViewColumns.DataGridViewRichTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 推荐做法;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column41;
    }
}
