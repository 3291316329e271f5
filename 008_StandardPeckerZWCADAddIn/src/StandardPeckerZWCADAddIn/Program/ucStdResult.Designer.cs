using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StandardPeckerZWCADAddIn.Program
{
    partial class ucStdResult
    {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button btnClause;
        private global::System.Windows.Forms.Label lblClauseContent;
        private global::System.Windows.Forms.Label lblClausePath;
        private global::System.Windows.Forms.Button btnClear;
        private global::System.Windows.Forms.Button btnIgnore;
        private global::System.Windows.Forms.Button btnWarning;
        private global::System.Windows.Forms.Button btnErr;
        private global::System.Windows.Forms.Button btnErrAll;
        private global::System.Windows.Forms.DataGridView dgvResult;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colReason;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colFilePath;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colLink;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colLayer;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colHandlName;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colHandle;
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
            this.btnClause = new System.Windows.Forms.Button();
            this.lblClauseContent = new System.Windows.Forms.Label();
            this.lblClausePath = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnWarning = new System.Windows.Forms.Button();
            this.btnErr = new System.Windows.Forms.Button();
            this.btnErrAll = new System.Windows.Forms.Button();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLayer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHandlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHandle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClause
            // 
            this.btnClause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClause.BackColor = global::System.Drawing.Color.LightSkyBlue;
            this.btnClause.FlatAppearance.BorderSize = 0;
            this.btnClause.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnClause.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClause.ForeColor = global::System.Drawing.Color.Black;
            this.btnClause.Location = new global::System.Drawing.Point(1398, 14);
            this.btnClause.Name = "btnClause";
            this.btnClause.Size = new global::System.Drawing.Size(106, 32);
            this.btnClause.TabIndex = 70;
            this.btnClause.Text = "\u6D4F\u89C8\u89C4\u8303";
            this.btnClause.UseVisualStyleBackColor = false;
            // 
            // lblClauseContent
            // 
            this.lblClauseContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClauseContent.AutoSize = true;
            this.lblClauseContent.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClauseContent.ForeColor = global::System.Drawing.SystemColors.ActiveCaptionText;
            this.lblClauseContent.Location = new global::System.Drawing.Point(1102, 25);
            this.lblClauseContent.Name = "lblClauseContent";
            this.lblClauseContent.Size = new global::System.Drawing.Size(280, 13);
            this.lblClauseContent.TabIndex = 69;
            this.lblClauseContent.Text = "\u6839\u636E\u300AAutoCAD\u8BBE\u8BA1\u56FE\u5F62\u5E93\u89C4\u8303\u300B30.9.4";
            // 
            // lblClausePath
            // 
            this.lblClausePath.AutoSize = true;
            this.lblClausePath.Location = new global::System.Drawing.Point(650, 25);
            this.lblClausePath.Name = "lblClausePath";
            this.lblClausePath.Size = new global::System.Drawing.Size(37, 15);
            this.lblClausePath.TabIndex = 68;
            this.lblClausePath.Text = "label6";
            // 
            // btnClear
            // 
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.unknown;
            this.btnClear.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new global::System.Drawing.Point(529, 17);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new global::System.Drawing.Size(102, 31);
            this.btnClear.TabIndex = 65;
            this.btnClear.Tag = "4221";
            this.btnClear.Text = "\u6E05\u9664";
            this.btnClear.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnIgnore
            // 
            this.btnIgnore.FlatAppearance.BorderSize = 0;
            this.btnIgnore.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnIgnore.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.right;
            this.btnIgnore.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIgnore.Location = new global::System.Drawing.Point(415, 17);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new global::System.Drawing.Size(106, 31);
            this.btnIgnore.TabIndex = 64;
            this.btnIgnore.Tag = "4221";
            this.btnIgnore.Text = "\u5FFD\u7565";
            this.btnIgnore.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIgnore.UseVisualStyleBackColor = true;
            // 
            // btnWarning
            // 
            this.btnWarning.FlatAppearance.BorderSize = 0;
            this.btnWarning.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnWarning.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.alert;
            this.btnWarning.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWarning.Location = new global::System.Drawing.Point(305, 17);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new global::System.Drawing.Size(104, 31);
            this.btnWarning.TabIndex = 63;
            this.btnWarning.Tag = "4221";
            this.btnWarning.Text = "\u8B66\u544A";
            this.btnWarning.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWarning.UseVisualStyleBackColor = true;
            // 
            // btnErr
            // 
            this.btnErr.FlatAppearance.BorderSize = 0;
            this.btnErr.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnErr.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.err2;
            this.btnErr.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnErr.Location = new global::System.Drawing.Point(153, 17);
            this.btnErr.Name = "btnErr";
            this.btnErr.Size = new global::System.Drawing.Size(146, 31);
            this.btnErr.TabIndex = 62;
            this.btnErr.Tag = "4221";
            this.btnErr.Text = "\u5F53\u524D\u5DE5\u4E1A\u9519\u8BEF";
            this.btnErr.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnErr.UseVisualStyleBackColor = true;
            // 
            // btnErrAll
            // 
            this.btnErrAll.FlatAppearance.BorderSize = 0;
            this.btnErrAll.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnErrAll.Image = global::StandardPeckerZWCADAddIn.Properties.Resources.err;
            this.btnErrAll.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnErrAll.Location = new global::System.Drawing.Point(15, 17);
            this.btnErrAll.Name = "btnErrAll";
            this.btnErrAll.Size = new global::System.Drawing.Size(133, 31);
            this.btnErrAll.TabIndex = 61;
            this.btnErrAll.Tag = "4221";
            this.btnErrAll.Text = "\u5168\u90E8\u5DE5\u4E1A\u9519\u8BEF";
            this.btnErrAll.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnErrAll.UseVisualStyleBackColor = true;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AllowUserToResizeRows = false;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResult.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvResult.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.ColumnHeadersHeight = 30;
            this.dgvResult.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResult.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colReason,
            this.colFilePath,
            this.colLink,
            this.colLayer,
            this.colHandlName,
            this.colHandle});
            this.dgvResult.Location = new global::System.Drawing.Point(15, 55);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvResult.RowTemplate.DefaultCellStyle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvResult.RowTemplate.DefaultCellStyle.ForeColor = global::System.Drawing.Color.Red;
            this.dgvResult.RowTemplate.Height = 27;
            this.dgvResult.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new global::System.Drawing.Size(1489, 750);
            this.dgvResult.TabIndex = 60;
            // 
            // colNumber
            // 
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.Color.Navy;
            this.colNumber.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNumber.HeaderText = "\u5E8F\u53F7";
            this.colNumber.MinimumWidth = 6;
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.colNumber.Width = 60;
            // 
            // colReason
            // 
            this.colReason.HeaderText = "\u539F\u56E0/\u5EFA\u8BAE";
            this.colReason.MinimumWidth = 6;
            this.colReason.Name = "colReason";
            this.colReason.ReadOnly = true;
            this.colReason.Width = 220;
            // 
            // colFilePath
            // 
            this.colFilePath.HeaderText = "\u4F4D\u7F6E";
            this.colFilePath.MinimumWidth = 6;
            this.colFilePath.Name = "colFilePath";
            this.colFilePath.ReadOnly = true;
            this.colFilePath.Width = 260;
            // 
            // colLink
            // 
            this.colLink.HeaderText = "\u76F8\u5173\u94FE\u63A5";
            this.colLink.MinimumWidth = 6;
            this.colLink.Name = "colLink";
            this.colLink.ReadOnly = true;
            this.colLink.Width = 260;
            // 
            // colLayer
            // 
            this.colLayer.HeaderText = "\u56FE\u5C42";
            this.colLayer.MinimumWidth = 6;
            this.colLayer.Name = "colLayer";
            this.colLayer.ReadOnly = true;
            this.colLayer.Width = 125;
            // 
            // colHandlName
            // 
            this.colHandlName.HeaderText = "\u7C7B\u578B";
            this.colHandlName.MinimumWidth = 6;
            this.colHandlName.Name = "colHandlName";
            this.colHandlName.ReadOnly = true;
            this.colHandlName.Width = 125;
            // 
            // colHandle
            // 
            this.colHandle.HeaderText = "\u53E5\u67C4";
            this.colHandle.MinimumWidth = 6;
            this.colHandle.Name = "colHandle";
            this.colHandle.ReadOnly = true;
            this.colHandle.Width = 125;
            // 
            // ucStdResult
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClause);
            this.Controls.Add(this.lblClauseContent);
            this.Controls.Add(this.lblClausePath);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnWarning);
            this.Controls.Add(this.btnErr);
            this.Controls.Add(this.btnErrAll);
            this.Controls.Add(this.dgvResult);
            this.Name = "ucStdResult";
            this.Size = new global::System.Drawing.Size(1521, 854);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
