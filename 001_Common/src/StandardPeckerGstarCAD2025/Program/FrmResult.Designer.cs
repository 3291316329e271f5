using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataGridViewColumns = StandardPeckerCADAddIn.DataGridViewColumns;
using StandardPeckerGstarCAD2025.Properties;

namespace StandardPeckerGstarCAD2025.Program;

public partial class FrmResult
{
    private System.ComponentModel.IContainer components;

    private global::System.Windows.Forms.Button button1;

    private global::System.Windows.Forms.Label label1;

    private global::System.Windows.Forms.Button button5;

    private global::System.Windows.Forms.Button button4;

    private global::System.Windows.Forms.Button button3;

    private global::System.Windows.Forms.Button button2;

    private global::System.Windows.Forms.DataGridView dataGridView;

    private global::System.Windows.Forms.TextBox txtIUnderline;

    private global::System.Windows.Forms.Label lblNum;

    private DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn1;

    private DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn2;

    private DataGridViewColumns.DataGridViewRichTextBoxColumn richColumn3;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn colIndex;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn;

    private DataGridViewColumns.DataGridViewRichTextBoxColumn colTuijian;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

    private global::System.Windows.Forms.DataGridViewTextBoxColumn colSpare2;

    private readonly string Id = "";

    private HashSet<string> tagsChoosed = new();

    private System.Windows.Forms.Button button6;

    [global::System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        var dataGridViewCellStyle1 = new DataGridViewCellStyle();
        var dataGridViewCellStyle2 = new DataGridViewCellStyle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmResult));
        button6 = new Button();
        label1 = new Label();
        button5 = new Button();
        button4 = new Button();
        button3 = new Button();
        button2 = new Button();
        button1 = new Button();
        dataGridView = new DataGridView();
        colIndex = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        colTuijian = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
        dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
        colSpare2 = new DataGridViewTextBoxColumn();
        txtIUnderline = new TextBox();
        lblNum = new Label();
        richColumn1 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
        richColumn2 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
        richColumn3 = new DataGridViewColumns.DataGridViewRichTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        button6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        button6.BackColor = Color.LightSkyBlue;
        button6.FlatAppearance.BorderSize = 0;
        button6.FlatStyle = FlatStyle.Flat;
        button6.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        button6.ForeColor = Color.Black;
        button6.Location = new Point(1454, 5);
        button6.Name = "button6";
        button6.Size = new Size(104, 32);
        button6.TabIndex = 78;
        button6.Text = "升级插件";
        button6.UseVisualStyleBackColor = false;
        button6.Visible = false;
        button6.Click += button6_Click;
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Font = new Font("Microsoft YaHei UI", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
        label1.ForeColor = SystemColors.ActiveCaptionText;
        label1.Location = new Point(1154, 16);
        label1.Name = "label1";
        label1.Size = new Size(280, 13);
        label1.TabIndex = 77;
        label1.Text = "请选择检查的编码标准,重新点击可取消选择";
        button5.FlatAppearance.BorderSize = 0;
        button5.FlatStyle = FlatStyle.Flat;
        button5.Image = Resources.unknown;
        button5.ImageAlign = ContentAlignment.MiddleLeft;
        button5.Location = new Point(589, 5);
        button5.Name = "button5";
        button5.Size = new Size(158, 31);
        button5.TabIndex = 76;
        button5.Tag = "";
        button5.Text = "12 其他类 0";
        button5.TextAlign = ContentAlignment.MiddleLeft;
        button5.UseVisualStyleBackColor = true;
        button4.FlatAppearance.BorderSize = 0;
        button4.FlatStyle = FlatStyle.Flat;
        button4.Image = Resources.right;
        button4.ImageAlign = ContentAlignment.MiddleLeft;
        button4.Location = new Point(451, 5);
        button4.Name = "button4";
        button4.Size = new Size(116, 31);
        button4.TabIndex = 75;
        button4.Tag = "1,2,3";
        button4.Text = "末端编码 0";
        button4.TextAlign = ContentAlignment.MiddleLeft;
        button4.UseVisualStyleBackColor = true;
        button3.FlatAppearance.BorderSize = 0;
        button3.FlatStyle = FlatStyle.Flat;
        button3.Image = Resources.alert;
        button3.ImageAlign = ContentAlignment.MiddleLeft;
        button3.Location = new Point(313, 5);
        button3.Name = "button3";
        button3.Size = new Size(132, 31);
        button3.TabIndex = 74;
        button3.Tag = "11";
        button3.Text = "系统中断类 0";
        button3.TextAlign = ContentAlignment.MiddleLeft;
        button3.UseVisualStyleBackColor = true;
        button2.FlatAppearance.BorderSize = 0;
        button2.FlatStyle = FlatStyle.Flat;
        button2.Image = Resources.ErrorIconSmallAlt;
        button2.ImageAlign = ContentAlignment.MiddleLeft;
        button2.Location = new Point(155, 5);
        button2.Name = "button2";
        button2.Size = new Size(181, 31);
        button2.TabIndex = 73;
        button2.Tag = "4,5,6,7,8,9,10";
        button2.Text = "数据存储类编码 0";
        button2.TextAlign = ContentAlignment.MiddleLeft;
        button2.UseVisualStyleBackColor = true;
        button1.FlatAppearance.BorderSize = 0;
        button1.FlatStyle = FlatStyle.Flat;
        button1.Image = Resources.ErrorIconLarge;
        button1.ImageAlign = ContentAlignment.MiddleLeft;
        button1.Location = new Point(12, 5);
        button1.Name = "button1";
        button1.Size = new Size(186, 31);
        button1.TabIndex = 72;
        button1.Tag = "0,13,14,15";
        button1.Text = "01 标识类编码 0";
        button1.TextAlign = ContentAlignment.MiddleLeft;
        button1.UseVisualStyleBackColor = true;
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dataGridView.BackgroundColor = Color.White;
        dataGridView.BorderStyle = BorderStyle.None;
        dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle1.BackColor = Color.FromArgb(179, 209, 255);
        dataGridViewCellStyle1.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.GradientInactiveCaption;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dataGridView.ColumnHeadersHeight = 30;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridView.Columns.AddRange(new DataGridViewColumn[] { colIndex, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn, colTuijian,dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn2,dataGridViewTextBoxColumn3,colSpare2 });
        dataGridView.Location = new Point(12, 52);
        dataGridView.Name = "dataGridView";
        dataGridView.ReadOnly = true;
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
        dataGridView.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
        dataGridView.RowTemplate.DefaultCellStyle.ForeColor = Color.Red;
        dataGridView.RowTemplate.Height = 27;
        dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dataGridView.Size = new Size(1546, 552);
        dataGridView.TabIndex = 71;
        dataGridView.AutoSizeRowsModeChanged += dataGridView_AutoSizeRowsModeChanged;
        dataGridView.CellClick += dataGridView_CellClick;
        dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
        dataGridView.CellMouseClick += dataGridView_CellMouseClick;
        dataGridView.CellMouseDoubleClick += dataGridView_CellMouseDoubleClick;
        dataGridView.CellPainting += DataGridView_CellPainting;
        dataGridView.DataBindingComplete += DataGridView_DataBindingComplete;
        dataGridView.RowPostPaint += DataGridView_RowPostPaint;
        dataGridView.RowPrePaint += dataGridView_RowPrePaint;
        dataGridView.SelectionChanged += HighlightContent;
        dataGridView.Sorted += DataGridView_Sorted;
        dataGridView.Paint += dataGridView_Paint;
        dataGridView.MouseClick += dataGridView_MouseClick;
        dataGridView.MouseDoubleClick += DataGridView_MouseDoubleClick;
        // colIndex
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle2.SelectionBackColor = Color.Navy;
        colIndex.DefaultCellStyle = dataGridViewCellStyle2;
        colIndex.HeaderText = "序号";
        colIndex.MinimumWidth = 6;
        colIndex.Name = "colIndex";
        colIndex.ReadOnly = true;
        colIndex.Resizable = DataGridViewTriState.True;
        colIndex.Width = 60;
         // dataGridViewTextBoxColumn1
        dataGridViewTextBoxColumn1.HeaderText = "类别";
        dataGridViewTextBoxColumn1.MinimumWidth = 6;
        dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        dataGridViewTextBoxColumn1.ReadOnly = true;
        dataGridViewTextBoxColumn1.Width = 220;
        // dataGridViewTextBoxColumn
        dataGridViewTextBoxColumn.HeaderText = "模式/规则/功能 类名称";
        dataGridViewTextBoxColumn.MinimumWidth = 6;
        dataGridViewTextBoxColumn.Name = "dataGridViewTextBoxColumn";
        dataGridViewTextBoxColumn.ReadOnly = true;
        dataGridViewTextBoxColumn.Width = 260;
        // colTuijian
        colTuijian.HeaderText = "模式/规则/功能 类名称";
        colTuijian.MinimumWidth = 6;
        colTuijian.Name = "colTuijian";
        colTuijian.ReadOnly = true;
        colTuijian.Resizable = DataGridViewTriState.True;
        colTuijian.SortMode = DataGridViewColumnSortMode.Automatic;
        colTuijian.Width = 260;
        // dataGridViewTextBoxColumn4
        dataGridViewTextBoxColumn4.HeaderText = "详细规则";
        dataGridViewTextBoxColumn4.MinimumWidth = 6;
        dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
        dataGridViewTextBoxColumn4.ReadOnly = true;
        dataGridViewTextBoxColumn4.Width = 260;
        // dataGridViewTextBoxColumn2
        dataGridViewTextBoxColumn2.HeaderText = "详细推荐名称";
        dataGridViewTextBoxColumn2.MinimumWidth = 6;
        dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        dataGridViewTextBoxColumn2.ReadOnly = true;
        dataGridViewTextBoxColumn2.Width = 125;
        // dataGridViewTextBoxColumn3
        dataGridViewTextBoxColumn3.HeaderText = "详细推荐代码";
        dataGridViewTextBoxColumn3.MinimumWidth = 6;
        dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
        dataGridViewTextBoxColumn3.ReadOnly = true;
        dataGridViewTextBoxColumn3.Width = 125;
        // colSpare2
        colSpare2.HeaderText = "详细说明";
        colSpare2.MinimumWidth = 6;
        colSpare2.Name = "colSpare2";
        colSpare2.ReadOnly = true;
        colSpare2.Width = 125;
        //txtIUnderline
        txtIUnderline.Location = new Point(988, 592);
        txtIUnderline.Multiline = true;
        txtIUnderline.Name = "txtIUnderline";
        txtIUnderline.Size = new Size(100, 25);
        txtIUnderline.TabIndex = 79;
        txtIUnderline.Visible = false;
        // 
        // lblNum
        // 
        lblNum.AutoSize = true;
        lblNum.Location = new Point(775, 16);
        lblNum.Name = "lblNum";
        lblNum.Size = new Size(37, 15);
        lblNum.TabIndex = 80;
        lblNum.Text = "共76";
        // richColumn1
        richColumn1.HeaderText = "模式/规则/功能 类名称";
        richColumn1.MinimumWidth = 6;
        richColumn1.Name = "richColumn1";
        richColumn1.ReadOnly = true;
        richColumn1.Resizable = DataGridViewTriState.True;
        richColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
        richColumn1.Width = 260;
        // richColumn2
        richColumn2.HeaderText = "模式/规则/功能 类名称";
        richColumn2.MinimumWidth = 6;
        richColumn2.Name = "richColumn2";
        richColumn2.ReadOnly = true;
        richColumn2.Resizable = DataGridViewTriState.True;
        richColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
        richColumn2.Width = 260;
        // richColumn3
        richColumn3.HeaderText = "";
        richColumn3.MinimumWidth = 6;
        richColumn3.Name = "richColumn3";
        richColumn3.ReadOnly = true;
        richColumn3.Resizable = DataGridViewTriState.True;
        richColumn3.SortMode = DataGridViewColumnSortMode.Automatic;
        richColumn3.Width = 125;

        AutoScaleDimensions = new SizeF(8F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1570, 616);
        Controls.Add(lblNum);
        Controls.Add(txtIUnderline);
        Controls.Add(button6);
        Controls.Add(label1);
        Controls.Add(button5);
        Controls.Add(button4);
        Controls.Add(button3);
        Controls.Add(button2);
        Controls.Add(button1);
        Controls.Add(dataGridView);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "FrmResult";
        Text = "标准检查结果";
        TopMost = true;
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmResult_FormClosing);
        Load += new System.EventHandler(FrmResult_Load);
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    static string tempLayerName = "GSTARCIM_检查结果标注层";
}
