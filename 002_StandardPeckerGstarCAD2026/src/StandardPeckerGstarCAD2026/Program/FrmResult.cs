/*
 * Shows the check results stored for the active drawing in a grid, lets the category buttons
 * filter them, and ties a selected row to a spot in the drawing. ShowResult fetches the records,
 * filters them through the shared _tag set, adds rows with additem and then recounts the button
 * labels with FillRadioButtonsTEXT. ClickRadioButton and RightClick change _tag and then call
 * ShowResult again. Selecting a row loads that record's Points, draws a rectangle on a temporary
 * layer and zooms to it. That layer is erased before each new rectangle and again when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gssoft.Gscad.ApplicationServices;
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.EditorInput;
using Gssoft.Gscad.Geometry;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Serilog;
using Application = Gssoft.Gscad.ApplicationServices.Core.Application;
using OperationResult = Lorrazo.StandardPecker.Common.OperationResult;

namespace StandardPeckerGstarCAD2026.Program
{
    public partial class FrmResult : Form
    {
        /// <summary>
        /// Used by additem to load the NextId record and by tbl_SelectionChanged to reload a record
        /// by Id; ShowResult creates its own DataService.
        /// </summary>
        private IDataService _dataService;

        /// <summary>
        /// 选了哪些标签。用于筛选出相应的标准
        /// </summary>
        HashSet<string> _tag = new HashSet<string>();

        /// <summary>
        /// Grid columns are addressed by index everywhere below: 0 number, 1 category, 2 preview
        /// text, 3 recommended name, 4 recommended method, 5 Id, 6 and 7 extra.
        /// </summary>
        public FrmResult()
        {
            InitializeComponent();
            
            _dataService = new DataService();
            // With header visual styles off, the header colour set in the designer is actually
            // drawn.
            this.tbl.EnableHeadersVisualStyles = false;
            // Added in addition to the designer's Tbl_DataBindingComplete hook; this one restyles
            // the row at index 1.
            tbl.DataBindingComplete += tbl_DataBindingComplete;
            tbl.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The Id column is hidden but still holds each row's record Id, which
            // tbl_SelectionChanged and gzTxt_Click read by the name "Id".
            tbl.Columns[5].Visible = false;
            tbl.Columns[6].Visible = false;
            tbl.Columns[7].Visible = false;
            // In Fill mode the visible columns share the width by weight 30:60:160:160:160, so the
            // number column gets 30/570 of the width.
            tbl.Columns[0].FillWeight = 30;
            tbl.Columns[1].FillWeight = 60;
            tbl.Columns[2].FillWeight= 160;
            tbl.Columns[3].FillWeight = 160;
            tbl.Columns[4].FillWeight = 160;
            tbl.ReadOnly = true;
            // Left click selects one category exclusively; right click (R1_MouseDown) toggles a
            // category, so several can be selected.
            foreach (Button s in GetRadioButtons())
            {
                s.Click += RadioButton_Click;
                s.MouseDown += R1_MouseDown;
            }
            // An empty list sets every button label to its prefix plus 0 and lays the buttons out
            // once before any data is loaded.
            FillRadioButtonsTEXT(new List<StandardInfo>());
        }

        private void FrmResult_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one grid row from a record; i is only provisional, because ShowResult renumbers
        /// every row after filtering.
        /// </summary>
        public void additem(int i, StandardInfo std)
        {
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            foreach (DataGridViewColumn columnSort in this.tbl.Columns)
            {
                // Cloning each column's own CellTemplate keeps the rich-text cell type for column
                // 3 and plain text cells elsewhere.
                DataGridViewCell cell = columnSort.CellTemplate.Clone() as DataGridViewCell;
                dataGridViewRow.Cells.Add(cell);
            }

            dataGridViewRow.Cells[0].Value = i;
            dataGridViewRow.Cells[1].Value = std.Tags;
            dataGridViewRow.Cells[2].Value = std.Content;
            // A positive NextId links to another record, which is fetched to write a range into
            // the preview cell. If Content already contains ∨, it becomes Content + "~" +
            // next.Code + "∨" (Content "A∨" with next code "B" gives "A∨~B∨"). Otherwise it
            // becomes next.Name + "~" + this record's Code + "∨".
            if (std.NextId > 0)
            {
                var next = _dataService.Get((long)std.NextId);

                if (std.Content.IndexOf("∨") > -1)
                {
                    dataGridViewRow.Cells[2].Value = ( std.Content + "~" + next.Code + "∨");
                }
                else
                {
                    dataGridViewRow.Cells[2].Value = next.Name+"~"+ std.Code + "∨";
                }
            }
            // Column 3 is a rich-text column, so RTF content is preferred and plain Tuijian is
            // used only when no RTF is present.
            if (!string.IsNullOrWhiteSpace(std.Tuijian_RTF))
            {
                dataGridViewRow.Cells[3].Value = (std.Tuijian_RTF);
            }
            else
            {
               dataGridViewRow.Cells[3].Value = std.Tuijian;
            }
            
            dataGridViewRow.Cells[4].Value = std.Explain;
            dataGridViewRow.Cells[5].Value = std.Id;

            tbl.Rows.Add(dataGridViewRow);
        }
        /// <summary>
        /// 清除列表
        /// </summary>
        public void ClearItems()
        {
            // Guards against tbl being null.
            if (tbl != null)
                tbl.Rows.Clear();

        }

        /// <summary>
        /// Picks a text colour from the category string by substring tests, and the first match
        /// wins, so the order matters. "砌体・木结构" turns red before the purple 木结构 test is reached,
        /// and "通用钢结构" skips green and falls through to the later tests. Null or unmatched input
        /// gives black.
        /// </summary>
        private Color GetTagColor(object a)
        {
            if (a ==null)
            {
                return Color.Black;
            }
         
            if (a.ToString().IndexOf("混凝土结构") > -1)
            {
                return Color.FromArgb(230, 153, 0); 
            }

            if (a.ToString().IndexOf("钢结构") > -1 &&  a.ToString().IndexOf("通用钢结构") < 0)
            {
                return Color.Green;
            }

            if (a.ToString().IndexOf("砌体结构") > -1 || a.ToString().IndexOf("砌体・木结构") > -1)
            {
                return Color.Red;
            }

            if (a.ToString().IndexOf("木结构") > -1)
            {
                return Color.FromArgb(153, 0, 153); // 紫色
            }

            if (a.ToString().IndexOf("地基基础") > -1 || a.ToString().IndexOf("地下建筑") > -1)
            {
                return Color.FromArgb(255, 0, 255); // 洋红
            }

            if (a.ToString().IndexOf("测量") > -1  || a.ToString().IndexOf("勘察") > -1 || a.ToString().IndexOf("岩土工程勘察") > -1)
            {
                return Color.Blue;
            }

            if (a.ToString().IndexOf("通用结构") > -1)
            {
                return Color.FromArgb(179, 59, 0); // 橙色
            }

            if (a.ToString().IndexOf("通用建筑") > -1)
            {
                return Color.FromArgb(179, 179, 179);
            }

            return Color.Black;
        }

        /// <summary>
        /// Reloads the grid from storage and applies the category filter held in _tag.
        /// </summary>
        public void ShowResult()
        {
            try
            {
                tbl.Rows.Clear();
                var des = new DataService();
                // Results are keyed by the MD5 of the active document's Name, so each drawing has
                // its own result set; any failure in this block is logged and reported by the
                // catch below.
                var ress = des.GetResult(SecurityUtil.MD5(Application.DocumentManager.MdiActiveDocument.Name));
                var i = 1;
                // Records with Visable not true are never shown, although they still count toward
                // the labels and the total.
                foreach (var r in ress.Where(x => x.Visable == true))
                {
                    // No selected category means every visible record is shown.
                    if (this._tag.Count() < 1)
                    {
                        additem(i, r);
                    }
                    else
                    {
                        //不做上下标的处理
                        if (!this._tag.Any(x => x == "依据"))
                        {
                            // Without the 依据 filter, a record matches when the first tag segment
                            // that is not 标准依据 or 规程依据 is selected. For example, "标准依据/钢结构" yields
                            // "钢结构", which matches btnSteel's tag. Null Tags gives an empty
                            // segment that matches nothing.
                            var t = (r.Tags ?? "").Split('/').Where(x => x != "标准依据" && x!= "规程依据").FirstOrDefault();
                            if (this._tag.Contains(t))
                            {
                                additem(i, r);
                                continue;
                            }
                        }
                        else
                        {
                            // With 依据 selected, 图集依据 is also skipped when looking for the first
                            // category segment.
                            var last = (r.Tags ?? "").Split('/').Where(x => x != "标准依据" && x != "规程依据"  && x!= "图集依据");
                            bool wh = false;
                            if (last.Count() > 0)
                            {
                                wh = this._tag.Contains(last.ElementAt(0));
                            }
                            

                            // A record whose whole Tags is one of the three basis tags is always
                            // shown under this filter; otherwise its first remaining segment must
                            // be selected.
                            if (r.Tags == "规程依据" || r.Tags == "标准依据" || r.Tags == "图集依据" || wh)
                            {
                                additem(i, r);
                                continue;
                            }
                        }
                        i = i + 1;
                    }
                }
                // 设置换行模式
                 tbl.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                 // Rows grow to fit the wrapped text; the header row keeps its fixed height.
                 tbl.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                // Counts come from the full fetched list, not the filtered rows, so each button
                // shows its total whatever is currently selected.
                FillRadioButtonsTEXT(ress);  //先根据原始情况计算当前的多少个内容
                //调整序号
                for (int j = 1; j <= tbl.Rows.Count; j++)
                {
                    // Overwrites the provisional numbers so the # column runs 1..n in grid order.
                    tbl.Rows[j - 1].Cells[0].Value = j;
                }
                // Counts every fetched record, including ones hidden by Visable or by the filter.
                lblUnverifiedCount.Text = "未验证内容：" + ress.Count().ToString();
            }
            catch (System.Exception ex)
            {
                Log.Error(ex, "ShowResult");
                MessageBox.Show("获取数据出错。");
            }
          

        }



        /// <summary>
        /// 根据标准 填充右侧的按钮文字
        /// </summary>
        /// <param name="stds"></param>
        private void FillRadioButtonsTEXT(IList<StandardInfo> stds)
        {
            // Lays the buttons out left to right from x = 17 in GetRadioButtons order and writes a
            // count into each label. The ids set makes each record count for at most one button,
            // the first one in that order that matches it.
            int left = 17;
            HashSet<long> ids = new HashSet<long>();
            foreach (Button r in GetRadioButtons())
            {
                r.Left = left;
                IEnumerable<StandardInfo> someStds;
                //按钮中包含 依据，则为每一个规范进行统计的
                if (r.Tag.ToString() == "依据")
                {
                     // A button tagged exactly 依据 counts records whose whole Tags is one of the
                     // three basis tags.
                     someStds = stds.Where(x => x.Tags == "规程依据" || x.Tags == "标准依据" || x.Tags == "图集依据");
                }
                else
                {
                     // A record matches when its slash-split tags share a segment with the
                     // button's slash-split Tag. btnSurvey's Tag "测量勘察岩土工程勘察" has no slash, so
                     // only a record with that exact segment matches it.
                     someStds = stds.Where(x => ids.Contains(x.Id) == false && (x.Tags ??"").Split('/').Intersect((r.Tag.ToString()??"").Split('/')).Count() > 0);

                }
                // Keeps the label text up to its last space and appends the count, so "钢结构 1"
                // becomes "钢结构 5"; the label must contain a space for Substring to work.
                var str = r.Text.Substring(0, r.Text.LastIndexOf(' ')) + " " + someStds.Count().ToString();
                r.Text = str.Trim();
                //图片显示在左边
                r.TextAlign = ContentAlignment.MiddleRight;
                r.ImageAlign = ContentAlignment.MiddleLeft;
                
                if (someStds.Count()>0)
                {
                    // Marks these records as counted so that later buttons skip them.
                    someStds.ForEach(x => ids.Add(x.Id));
                }
                var pad= r.Padding;

                pad.Left = 3;
                pad.Right = 3;
                r.Padding = pad;
                // Width is the measured text plus the 3 + 3 padding plus 30 for the image; for
                // example, text 80 wide gives 116, and the next button starts 3 pixels later.
                var t = TextRenderer.MeasureText(r.Text, r.Font);
                r.Width =  t.Width + pad.Left + pad.Right+30;
                left = left + r.Width + 3;
            }
            // Places the total label 50 pixels after the last button.
            lblUnverifiedCount.Left = left + 50;
        }

        /// <summary>
        /// Maps a record's tags to an integer using the same ordered substring tests as
        /// GetTagColor, and the first match wins. 混凝土结构 and non-通用 钢结构 give 3; masonry gives 0;
        /// wood, foundation and survey give 1; 通用结构 and 通用建筑 give 10; any other tag containing 依据
        /// gives 4; anything else, or null, gives -1.
        /// </summary>
        private int GetClosedTag(StandardInfo a)
        {
            if (a == null)
            {
                return -1;
            }

            if (a.Tags.IndexOf("混凝土结构") > -1)
            {
                return 3;
            }

            if (a.Tags.IndexOf("钢结构") > -1 && a.Tags.IndexOf("通用钢结构") < 0)
            {
                return 3;
            }

            if (a.Tags.ToString().IndexOf("砌体结构") > -1 || a.Tags.ToString().IndexOf("砌体・木结构") > -1)
            {
                return 0;
            }

            if (a.Tags.IndexOf("木结构") > -1)
            {
                return 1;
            }

            if (a.Tags.IndexOf("地基基础") > -1 || a.Tags.IndexOf("地下建筑") > -1)
            {
                return 1;
            }

            if (a.Tags.IndexOf("测量") > -1 || a.Tags.IndexOf("勘察") > -1 || a.Tags.IndexOf("岩土工程勘察") > -1)
            {
                return 1;
            }

            if (a.Tags.IndexOf("通用结构") > -1)
            {
                return 10;
            }

            if (a.Tags.IndexOf("通用建筑") > -1)
            {
                return 10;
            }
            if (a.Tags.IndexOf("依据") > -1)
            {
                return 4;
            }

            return -1;
        }
        /// <summary>
        /// Walks model space inside a transaction and ends the walk at the first single-line text
        /// (after trimming) or multiline text whose string contains key; the transaction is
        /// committed either way.
        /// </summary>
        public void SearchText(string key)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tran = db.TransactionManager.StartTransaction()) // 启动事务
            {
                //取符号表
                BlockTable bt = (BlockTable)tran.GetObject(db.BlockTableId, OpenMode.ForRead);
                //取块表记录
                var btr = (BlockTableRecord)tran.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                foreach (ObjectId objId in btr)
                {
                    DBObject dbObj = tran.GetObject(objId, OpenMode.ForWrite);
                    if (dbObj is DBText)
                    {
                        if ((dbObj as DBText)!.TextString.Trim().IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                    else if (dbObj is MText)
                    {
                        if ((dbObj as MText)!.Contents.IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                }
                tran.Commit();
            }
        }



        public void SearchTextV2(string key)
        {
            // Selects every selectable entity in the editor; a null set means there is nothing to
            // search.
            SelectionSet b = IFoxCAD.Cad.Env.Editor.SelectAll().Value;
            if (b == null) return;// 图中没有可选实体
            Database db = HostApplicationServices.WorkingDatabase;
            using (var tran = db.TransactionManager.StartTransaction()) // 启动事务
            {
                // Locks the active document while objects are opened for write; the lock is
                // released after the commit.
                var lock1 = Application.DocumentManager.MdiActiveDocument.LockDocument();
                foreach (ObjectId objId in b.GetObjectIds())
                {
                    DBObject dbObj = tran.GetObject(objId, OpenMode.ForWrite);
                    string text = "";
                    Extents3d? ext = null;
                    if (dbObj is DBText)
                    {
                        text = (dbObj as DBText)?.TextString;
                         ext = (dbObj as DBText)?.GeometricExtents;
                    }
                    else if (dbObj is MText)
                    {
                        text = (dbObj as MText)?.Contents;
                         ext = (dbObj as MText)?.GeometricExtents;
                    }
                    // Entities that are neither text type leave text empty and are skipped.
                    if (text.IsNotNullOrWhiteSpace()&& ext.HasValue)
                    {
                        if (text.IndexOf(key) > -1)
                        {
                            // Zooms to every match in turn, so the view ends on the last one. The
                            // third argument is half the distance between the corners; extents
                            // (0,0)-(30,40) give 25.
                            IFoxCAD.Cad.Env.Editor.ZoomWindow(ext.Value.MinPoint, ext.Value.MaxPoint, ext.Value.MaxPoint.Z20().DistanceTo(ext.Value.MinPoint.Z20()) * 0.5);
                        }

                    }

                }
                tran.Commit();
                lock1.Dispose();
            }



        }

        /// <summary>
        /// Searches the current space, including text nested inside block references, stops at the
        /// first entity containing key, zooms to it, and then regenerates the display.
        /// </summary>
        public void SearchTextV3(string key)
        {

            using var trans = new DBTrans((Document)null, true, true);
            var ents = trans.CurrentSpace
                .Cast<ObjectId>()
                .GetObject<Entity>(OpenMode.ForRead);
            List<Point2d> pts = new List<Point2d>();
            string text="";
            foreach (var ent in ents)
            {
                if (ent is BlockReference blkRef)
                {
                    // The nested walk supplies each inner entity with its transform mt, so
                    // bounding points are moved into the outer space before zooming.
                    blkRef.NestedForEach((nestedEnt, mt) =>
                    {
                        // Once a match is held, later nested entities return early so they cannot
                        // overwrite text and pts.
                        if (text?.IndexOf(key) > -1) return;// 已找到，不再被后面的实体覆盖
                        if (nestedEnt is DBText t)
                        {

                            text = t?.TextString;
                            pts = t.GetBoundingPoints().Select(x => x.TransformBy(mt)).Select(x => x.Point2d()).ToList();
                        }


                        else if (nestedEnt is MText t1)
                        {

                            text = t1.Contents;
                            pts = t1.GetBoundingPoints().Select(x => x.TransformBy(mt)).Select(x => x.Point2d()).ToList();
                        }


                    });
                    // A match inside the block ends the outer loop too.
                    if (text?.IndexOf(key) > -1) break;
                }
                else if (ent is DBText t)
                {

                    text = t?.TextString;
                    pts = t.GetBoundingPoints().Select(x => x.Point2d()).ToList();
                    if (text != null && text.IndexOf(key) > -1)
                    {
                        break ;
                    }
                }
                else if (ent is MText t1)
                {

                    text = t1.Contents;
                    pts = t1.GetBoundingPoints().Select(x => x.Point2d()).ToList();
                    if (text != null && text.IndexOf(key) > -1)
                    {
                        break ;
                    }
                }
            }
            // After the loop, text and pts hold the last entity examined, so the key test confirms
            // that it really matched before zooming.
            if (text.IsNotNullOrWhiteSpace() && pts != null && text.IndexOf(key) > -1)
            {
                // An open polyline through the bounding points is built only to read its combined
                // extents.
                var extent = pts.ToPolyline(0, false).GeometricExtents;
                IFoxCAD.Cad.Env.Editor.ZoomWindow(extent.MinPoint, extent.MaxPoint, extent.MaxPoint.Z20().DistanceTo(extent.MinPoint.Z20()) * 0.5);

            }
            IFoxCAD.Cad.Env.Editor.Regen();
        }

        /// <summary>
        /// Base name of the highlight layer. The first selection appends a yyyyMMddHHmm stamp once,
        /// and because the field is static, that stamped name is reused from then on.
        /// </summary>
        private static string _tempLayerName = "StandardPeckerTEmp";

        /// <summary>
        /// Highlights the selected record's location: the Points of the row's record are parsed,
        /// any previous highlight layer is erased, and a rectangle is drawn and zoomed to.
        /// </summary>
        private void tbl_SelectionChanged(object sender, EventArgs e)
        {
            using var lock1 = Application.DocumentManager.MdiActiveDocument.LockDocument();
            ZalterioModel.Default.List.Clear();
            var ls = tbl.SelectedRows;
            if (ls.Count > 0)
            {

                // The value comes from the hidden Id column; a blank value leaves the drawing
                // unchanged.
                string IdStr = ls[0].Cells["Id"]?.Value?.ToString();
                if (string.IsNullOrWhiteSpace(IdStr))
                {
                    return;
                }

                // A non-numeric Id makes long.Parse throw.
                long Id = long.Parse(IdStr);
                var std = _dataService.Get(Id);
                try
                {
                    var ptstr = std?.Points?.Split('|');
                    if (ptstr == null)
                    {
                        return;
                    }
                    // Points is "x,y|x,y|...". For example, "0,0|10,0|10,5|0,5" gives four points,
                    // and pts[0]=(0,0) and pts[2]=(10,5) are opposite corners.
                    var pts = ptstr.Select(x => new Point2d(double.Parse(x.Split(',')[0]), double.Parse(x.Split(',')[1]))).ToList();
                    var l = pts.ToPolyline(0, true);
                    var ext = l.GeometricExtents;
                    l.ColorIndex = 1;
                    //删掉之前的
                    if (_tempLayerName == "StandardPeckerTEmp")
                    {
                        _tempLayerName = _tempLayerName + DateTime.Now.ToString("yyyyMMddHHmm");
                    }
                    var DB = HostApplicationServices.WorkingDatabase;
                    // Erasing and then re-adding the layer keeps only one highlight rectangle in
                    // the drawing at a time.
                    LayerTool.EraseLayer(DB, _tempLayerName);
                    var res = LayerTool.AddLayer(DB, _tempLayerName);
   

                    // If the layer cannot be created, nothing is drawn or zoomed.
                    if (res.statuts != OperationResult.Success)
                    {
                        return;
                    }
                    AddEntityTool.LayerName = _tempLayerName;
                    // The rectangle spans pts[0] to pts[2], so at least three points are required.
                    AddEntityTool.AddRectToModelSpace(DB, pts[0], pts[2]);
                    IFoxCAD.Cad.Env.Editor.ZoomWindow(ext.MinPoint, ext.MaxPoint, ext.MaxPoint.Z20().DistanceTo(ext.MinPoint.Z20()) * 0.5);

                }
                catch (System.Exception )
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Colours every data cell of a row from that row's category cell through GetTagColor,
        /// overriding the red template colour. Header cells are skipped by the index check, and a
        /// null category just leaves the style unchanged because the exception is swallowed.
        /// </summary>
        private void tbl_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                try
                {
                    var val = tbl.Rows[e.RowIndex].Cells[1].Value.ToString();
                    e.CellStyle.ForeColor = GetTagColor(val);
                }
                catch (System.Exception )
                {

                }
            }
        }

        private void tbl_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tbl_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

        }

        private void tbl_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        private void tbl_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void RadioButton5_Click(object sender, EventArgs e)
        {

        }

        private void tbl_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void tbl_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// 获取选项按钮区域
        /// </summary>
        /// <returns></returns>
        private IList<Button> GetRadioButtons()
        {
            // This order sets the on-screen layout and the counting priority in
            // FillRadioButtonsTEXT, so survey records are claimed first.
            return new List<Button> { btnSurvey, btnGeneralStructure, btnSteel, btnMasonry, btnConcrete };

        }

        private void RadioButton_Click(object sender, EventArgs e)
        {
            // Left click makes the button the only selected category.
            ClickRadioButton(sender as Button);
        }


        private void R1_MouseDown(object sender, MouseEventArgs e)
        {
            // Right click toggles the button without clearing the others.
            if (e.Button == MouseButtons.Right)
            {
                RightClick(sender as Button);
            }
        }




        /// <summary>
        /// A blue background marks a selected button. Every selected button is cleared and its tag
        /// segments removed from _tag, then r1's segments are added and r1 is marked. Clicking an
        /// already selected button therefore leaves it selected.
        /// </summary>
        private void ClickRadioButton(Button r1)
        {
            foreach (Button r in GetRadioButtons())
            {

                if (r.BackColor == Color.Blue)
                {
                    if (r.Tag != null)
                    {
                        foreach (var t in r.Tag.ToString().Split('/'))
                        {
                            _tag.Remove(t);
                        }
                    }
                    r.BackColor = SystemColors.Control;
                    r.ForeColor = SystemColors.ControlText;
                }
            }
            if (r1.Tag != null)
            {
                foreach (var t in r1.Tag.ToString().Split('/'))
                {
                    _tag.Add(t);
                }
            }
            r1.BackColor = Color.Blue;
            r1.ForeColor = Color.White;

            // Reloads the grid with the new filter.
            ShowResult();

        }

        /// <summary>
        /// Toggles r1 alone: a selected (blue) button drops its segments from _tag, and an
        /// unselected one adds them, so several categories can be combined.
        /// </summary>
        private void RightClick(Button r1)

        {
            if (r1.BackColor == Color.Blue)//如果是选则状态的
            {
                if (r1.Tag != null)
                {
                    foreach (var t in r1.Tag.ToString().Split('/'))
                    {
                        _tag.Remove(t);
                    }
                }
                r1.BackColor = SystemColors.Control;
                r1.ForeColor = SystemColors.ControlText;
            }
            else   //未选择状态的
            {
                if (r1.Tag != null)
                {
                    foreach (var t in r1.Tag.ToString().Split('/'))
                    {
                        _tag.Add(t);
                    }
                }
                r1.BackColor = Color.Blue;
                r1.ForeColor = Color.White;
            }


            ShowResult();
        }

        private void gzTxt_Click(object sender, EventArgs e)
        {
            // Acts on exactly one selected row; more than one is refused with a message.
            if (tbl.SelectedRows.Count > 1)
            {
                MessageBox.Show("仅支持单项替换");
                return;
            }
            for (int i = 0; i < tbl.SelectedRows.Count; i++)
            {
                // The hidden Id cell identifies the record to load.
                long id = long.Parse(tbl.SelectedRows[i].Cells["Id"].Value.ToString());
          
                var std = _dataService.Get(id);
                Modify(std);
            }
        }
        /// <summary>
        /// 按照规则修改当前项
        /// </summary>
        /// <param name="std"></param>
        /// <param name="b"></param>
        private void Modify(StandardInfo std, bool b = false)
        {


            // Extracts the name and code parts of Content. Each is replaced in a copy of Content
            // by the recommended value, but only when both the extracted part and the recommended
            // value are non-blank.
            var name = std.Content.GetName();
            var codestr =std.Content.GetCode();

            string content = std.Content;
            //替换名称
            if (name.IsNotNullOrWhiteSpace() && std.Tuijian_Name.IsNotNullOrWhiteSpace())
            {
                content = content.Replace(name, std.Tuijian_Name ?? "");
            }

            //替换编号
            if (codestr.IsNotNullOrWhiteSpace() && std.Tuijian_Code.IsNotNullOrWhiteSpace())
            {
                content = content.Replace(codestr, std.Tuijian_Code);
            }

        }

        private void tbl_ColumnAutoSizeModeChanged(object sender, DataGridViewAutoSizeModeEventArgs e)
        {

        }

        private void Tbl_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// Wired to the grid's Sorted event, so after a column sort the # column is rewritten to
        /// follow the new display order.
        /// </summary>
        private void zdpx_Click(object sender, EventArgs e)
        {
            //排序
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                tbl.Rows[i].Cells[0].Value = i + 1;
            }
        }

        /// <summary>
        /// Shows the hidden txtMod box over the double-clicked cell with that cell's text; only
        /// columns 3 and 4 respond, and header rows are ignored.
        /// </summary>
        private void tbl_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 获取双击的单元格
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 3)
            {
                Rectangle cellBounds = tbl.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                DataGridViewCell currentCell = tbl.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Column 3 cells containing 依据 do not open the box.
                if (currentCell.Value?.ToString().IndexOf("依据") > -1)
                {
                    return;

                }
                // The cell rectangle is relative to the grid and txtMod belongs to the form, so
                // the grid's location is added.
                txtMod.Location = new Point(cellBounds.X + tbl.Location.X, cellBounds.Y + tbl.Location.Y);
                txtMod.Width = cellBounds.Width;
                txtMod.Height = cellBounds.Height;
                txtMod.BackColor = currentCell.Style.BackColor;
                txtMod.ForeColor = currentCell.Style.ForeColor;
                // The 【 and 】 brackets are stripped from the text shown.
                txtMod.Text = currentCell.Value?.ToString().Replace("【", "").Replace("】", "");
                txtMod.Visible = true;
            }
            if (e.ColumnIndex == 4)
            {
                Rectangle cellBounds1 = tbl.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                DataGridViewCell currentCell1 = tbl.Rows[e.RowIndex].Cells[e.ColumnIndex];
                txtMod.Location = new Point(cellBounds1.X + tbl.Location.X, cellBounds1.Y + tbl.Location.Y);
                txtMod.Width = cellBounds1.Width;
                txtMod.Height = cellBounds1.Height;
                txtMod.BackColor = currentCell1.Style.BackColor;
                txtMod.ForeColor = currentCell1.Style.ForeColor;
                txtMod.Text = currentCell1.Value?.ToString();
                txtMod.Visible = true;
            }
        }
        private void tbl_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void tbl_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the grid surface hides the overlay box again.
            txtMod.Visible = false;
        }

        private void lblDowloadPDF_Click(object sender, EventArgs e)
        {
            //手动评审界面
            OpenUrl(LorrazoGlobal.AppSettings.Site + "/zxssg/audit");
        }


        private void OpenUrl(string url)
        {
            // UseShellExecute makes the shell open the URL with the default browser rather than
            // treating it as an executable.
            ProcessStartInfo psi = new ProcessStartInfo(url)
            {
                UseShellExecute = true,
                Verb = "open"
            };
            Process.Start(psi);
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbl_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var rowId = 1;
            // Styles the row at index 1, the second row, in blue bold 11-point 宋体.
            tbl.Rows[rowId].DefaultCellStyle = new DataGridViewCellStyle
            {
                ForeColor = Color.Blue,
                Font = new Font("宋体", 11, FontStyle.Bold)
            };
        }

        private void FrmResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the highlight layer under a document lock so the rectangle does not outlive
            // the form.
            var lock1 = Application.DocumentManager.MdiActiveDocument.LockDocument();
            LayerTool.EraseLayer(HostApplicationServices.WorkingDatabase, _tempLayerName);
            lock1.Dispose();
        }

    }

}
