using ZalterioDll.Globle;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 核查结果窗体
    /// </summary>
    public partial class FrmResult : Form
    {
        private static string tempLayerName = "ACAD-TEMP";

        private IDataService _service;

        private HashSet<string> select_tags = new HashSet<string>();

        public FrmResult()
        {
            InitializeComponent();

            _service = new DataService();
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.Columns[5].Visible = false;
            dataGridView1.Columns[6].Visible = false;
            dataGridView1.Columns[7].Visible = false;
            dataGridView1.Columns[0].FillWeight = 30;
            dataGridView1.Columns[1].FillWeight = 60;
            dataGridView1.Columns[2].FillWeight = 160;
            dataGridView1.Columns[3].FillWeight = 160;
            dataGridView1.Columns[4].FillWeight = 160;
            dataGridView1.ReadOnly = true;

            foreach (var btn in GetAllButtons())
            {
                btn.Click += Btn_Click;
                btn.MouseDown += Btn_MouseDown;
            }
            loadAllBtnToGui(new List<StandardInfo>());
        }

        public void additem(int i, StandardInfo std)
        {
            DataGridViewRow dr = new DataGridViewRow();
            foreach (DataGridViewColumn item in dataGridView1.Columns)
            {
                dr.Cells.Add(item.CellTemplate.Clone() as DataGridViewCell);
            }
            dr.Cells[0].Value = i;
            dr.Cells[1].Value = std.Tags;
            dr.Cells[2].Value = std.Content;
            if (std.NextId > 0)
            {
                var next = _service.Get(std.NextId.Value);
                if (std.Content.IndexOf("☆") > -1)
                {
                    dr.Cells[2].Value = std.Content + "（废止时间：" + next.Code + "）";
                }
                else
                {
                    dr.Cells[2].Value = next.Name + "（被替代时间：" + std.Code + "）";
                }
            }

            if (!String.IsNullOrWhiteSpace(std.Tuijian_RTF))
            {
                dr.Cells[3].Value = std.Tuijian_RTF;
            }
            else
            {
                dr.Cells[3].Value = std.Tuijian;
            }

            dr.Cells[4].Value = std.Explain;
            dr.Cells[5].Value = std.Id;

            this.dataGridView1.Rows.Add(dr);
        }

        private Color GetTagColor(object tags)
        {
            if (tags == null)
            {
                return System.Drawing.Color.Black;
            }
            if (tags.ToString().IndexOf("安规") > -1)
            {
                return System.Drawing.Color.FromArgb(230, 153, 0);
            }
            if (tags.ToString().IndexOf("国标") > -1 && tags.ToString().IndexOf("行标") < 0)
            {
                return System.Drawing.Color.Green;
            }
            else if (tags.ToString().IndexOf("CIGRE") > -1 || tags.ToString().IndexOf("IEC") > -1)
            {
                return System.Drawing.Color.Red;
            }
            else if (tags.ToString().IndexOf("DL") > -1)
            {
                return System.Drawing.Color.FromArgb(153, 0, 153);
            }
            else if (tags.ToString().IndexOf("ANSI") > -1 || tags.ToString().IndexOf("IEEE") > -1)
            {
                return System.Drawing.Color.FromArgb(255, 0, 255);
            }
            else if (tags.ToString().IndexOf("GB") > -1
                || tags.ToString().IndexOf("JB") > -1
                || tags.ToString().IndexOf("GBT") > -1
                )
            {
                return System.Drawing.Color.Blue;
            }
            else if (tags.ToString().IndexOf("GOST") > -1)
            {
                return System.Drawing.Color.FromArgb(179, 59, 0);
            }
            else if (tags.ToString().IndexOf("美标") > -1)
            {
                return System.Drawing.Color.FromArgb(179, 179, 179);
            }
            return System.Drawing.Color.Black;
        }

        public void ShowResult()
        {
            try
            {
                dataGridView1.Rows.Clear();

                IDataService entry = new DataService();
                var result = entry.GetResult(SecurityUtil.MD5(Application.DocumentManager.MdiActiveDocument.Name));
                var i = 1;
                foreach (var item in result.Where(x => x.Visable == true))
                {
                    if (select_tags.Count() < 1)
                    {
                        additem(i, item);
                        continue;
                    }

                    string filterTag;
                    if (!select_tags.Any(x => x == "其他"))
                    {
                        filterTag = (item.Tags ?? "").Split('/').Where(x => x != "其他" && x != "常用未分类").FirstOrDefault();
                        if (select_tags.Contains(filterTag))
                        {
                            additem(i, item);
                            continue;
                        }
                    }
                    else
                    {
                        var find = (item.Tags ?? "").Split('/').Where(x => x != "其他" && x != "常用未分类" && x != "未知");
                        var isContain = false;
                        if (find.Count() > 0)
                        {
                            isContain = select_tags.Contains(find.ElementAt(0));
                        }

                        if (item.Tags == "其他" || item.Tags == "废止" || item.Tags == "非废止" || isContain)
                        {
                            additem(i, item);
                            continue;
                        }
                    }
                    i++;
                }

                dataGridView1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
                loadAllBtnToGui(result);
                for (int row_id = 1; row_id <= dataGridView1.Rows.Count; row_id++)
                {
                    dataGridView1.Rows[row_id - 1].Cells[0].Value = row_id;
                }
                lblTotalCount.Text = "核查总数：" + result.Count.ToString();
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "当前文件为：");
                MessageBox.Show("先保存文件 才可以标记和搜索区域");
            }
        }

        /// <summary>
        /// 刷新按钮面板
        /// </summary>
        private void loadAllBtnToGui(IList<StandardInfo> result)
        {
            //重新计算个数
            int left = 17;
            var selectedStdId = new HashSet<long>();
            foreach (var button in GetAllButtons())
            {
                button.Left = left;
                IEnumerable<StandardInfo> curStd;
                if (button.Tag.ToString() == "其他")
                {
                    curStd = result.Where(c => c.Tags == "其他" || c.Tags == "废止" || c.Tags == "非废止");
                }
                else
                {
                    curStd = result.Where(c => !selectedStdId.Contains(c.Id) && (c.Tags ?? "").Split('/').Intersect(button.Tag.ToString().Split(',')).Count() > 0);
                }
                string text = button.Text.Substring(0, button.Text.LastIndexOf(" ")) + " " + curStd.Count().ToString();
                button.Text = text.Trim();
                button.TextAlign = ContentAlignment.MiddleRight;
                button.ImageAlign = ContentAlignment.MiddleLeft;
                if (curStd.Count() > 0)
                {
                    curStd.ToList().ForEach(x => selectedStdId.Add(x.Id));
                }
                var padding = button.Padding;
                padding.Left = 3;
                padding.Right = 3;
                button.Padding = padding;
                var size = TextRenderer.MeasureText(button.Text, button.Font);
                button.Width = size.Width + padding.Left + padding.Right + 30;
                left += button.Width + 3;
            }
            lblTotalCount.Left = left + 50;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            DocumentLock docLk = Application.DocumentManager.MdiActiveDocument.LockDocument();
            ZalterioModel.Default.List.Clear();
            var selectRows = dataGridView1.SelectedRows;
            if (selectRows.Count > 0)
            {
                var stdId = selectRows[0].Cells["Column3"]?.Value?.ToString();
                if (string.IsNullOrWhiteSpace(stdId))
                {
                    docLk.Dispose();
                    return;
                }
                long stdInfoId = long.Parse(stdId);
                var stdInfo = _service.Get(stdInfoId);
                var points = stdInfo?.Points?.Split('|');
                if (points == null)
                {
                    docLk.Dispose();
                    return;
                }
                var pp = points.Select(x => new Point2d(double.Parse(x.Split(',')[0]), double.Parse(x.Split(',')[1]))).ToList();
                var curRectangle = pp.ToPolyLine2d(0d, true);
                var aabb = curRectangle.GeometricExtents;
                curRectangle.ColorIndex = 1;
                if (tempLayerName == "ACAD-TEMP")
                {
                    tempLayerName += DateTime.Now.ToString("_HHmmss");
                }

                Database db = HostApplicationServices.WorkingDatabase;
                LayerTool.EraseLayer(db, tempLayerName);
                var r = LayerTool.AddLayer(db, tempLayerName);
                if (r.statuts != OperationResult.Success)
                {
                    docLk.Dispose();
                    return;
                }
                AddEntityTool.LayerName = tempLayerName;
                AddEntityTool.AddRectToModelSpace(db, pp[0], pp[2]);

                IFoxCAD.Cad.EditorEx.ZoomWindow(IFoxCAD.Cad.Env.Editor
                    , aabb.MinPoint, aabb.MaxPoint, aabb.MaxPoint.Point2d().DistanceTo(aabb.MinPoint.Point2d()) * .5);
            }
            docLk.Dispose();
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                try
                {
                    var c = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
                    e.CellStyle.ForeColor = GetTagColor(c);
                }
                catch { }
            }
        }

        private IList<Button> GetAllButtons()
        {
            return new List<Button>() { btnTags2, btnTags1, btnTags3, btnTags4, btnTags5 };
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            Click_Batns(sender as Button);
        }

        private void Btn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                RightClick_btn(sender as Button);
            }
        }

        private void Click_Batns(Button button)
        {
            //取消上次查询
            foreach (var btn in GetAllButtons())
            {
                if (btn.BackColor == Color.Blue)
                {
                    if (btn.Tag != null)
                    {
                        foreach (var item in btn.Tag.ToString().Split(','))
                        {
                            select_tags.Remove(item);
                        }
                    }
                    btn.BackColor = SystemColors.Control;
                    btn.ForeColor = SystemColors.ControlText;
                }
            }
            //重设当前查询
            if (button.Tag != null)
            {
                foreach (var item in button.Tag.ToString().Split(','))
                {
                    select_tags.Add(item);
                }
            }

            button.BackColor = Color.Blue;
            button.ForeColor = Color.White;

            ShowResult();
        }

        private void RightClick_btn(Button button)
        {
            if (button.BackColor == Color.Blue)
            {
                if (button.Tag != null)
                {
                    foreach (var item in button.Tag.ToString().Split(','))
                    {
                        select_tags.Remove(item);
                    }
                }
                button.BackColor = SystemColors.Control;
                button.ForeColor = SystemColors.ControlText;
            }
            else
            {
                if (button.Tag != null)
                {
                    foreach (var item in button.Tag.ToString().Split(','))
                    {
                        select_tags.Add(item);
                    }
                }
                button.BackColor = Color.Blue;
                button.ForeColor = Color.White;
            }

            ShowResult();
        }

        private void FrmResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            DocumentLock docLk = Application.DocumentManager.MdiActiveDocument.LockDocument();
            LayerTool.EraseLayer(HostApplicationServices.WorkingDatabase, tempLayerName);
            docLk.Dispose();
        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            txbContent.Visible = false;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 3)
            {
                Rectangle rect = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                var curCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (curCell.Value?.ToString().IndexOf("适用条文") > -1)
                {
                    return;
                }
                txbContent.Location = new Point(rect.X + dataGridView1.Location.X, rect.Y + dataGridView1.Location.Y);
                txbContent.Width = rect.Width;
                txbContent.Height = rect.Height;
                txbContent.BackColor = curCell.Style.BackColor;
                txbContent.ForeColor = curCell.Style.ForeColor;
                txbContent.Text = curCell.Value?.ToString().Replace("适用条文：", "").Replace("适用条款：", "");
                txbContent.Visible = true;
            }
            if (e.ColumnIndex == 4)
            {
                Rectangle rect = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                var curCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                txbContent.Location = new Point(rect.X + dataGridView1.Location.X, rect.Y + dataGridView1.Location.Y);
                txbContent.Width = rect.Width;
                txbContent.Height = rect.Height;
                txbContent.BackColor = curCell.Style.BackColor;
                txbContent.ForeColor = curCell.Style.ForeColor;
                txbContent.Text = curCell.Value?.ToString();
                txbContent.Visible = true;
            }
        }

        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[0].Value = i + 1;
            }
        }
    }
}
