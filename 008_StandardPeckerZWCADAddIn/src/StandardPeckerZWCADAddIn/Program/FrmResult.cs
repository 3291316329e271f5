/*
 * Shows the stored check results for the active drawing in a grid, lets the user filter them with
 * tag buttons, and zooms the drawing to the region linked to a selected row. ShowResult loads
 * results keyed by the MD5 of the active document's name, keeps visible items, filters them
 * through the select_tags set that Click_Batns and RightClick_btn maintain, and adds rows through
 * additem. It then recounts the per-button totals with loadAllBtnToGui and renumbers the first
 * column. Selecting a row reads the hidden Id column, draws a rectangle on a temporary layer and
 * zooms to it; closing the form erases that layer. Text colour comes from the tags column at paint
 * time, and double-clicking the recommendation or explanation column overlays a text box with the
 * cell's text.
 */
using ZalterioDll.Globle;
using CadUtilities;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Serilog;
using StandardPeckerZWCADAddIn;
using StandardPeckerZWCADAddIn.DataGridViewColumns;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace StandardPeckerZWCADAddIn.Program
{

    public partial class FrmResult : Form
    {

        /// <summary>
        /// The first row selection appends a "_HHmmss" suffix once, because the check only matches
        /// the bare base name. Since the field is static, that suffixed name is shared by later
        /// selections, by FormClosing and by any other instance in the process.
        /// </summary>
        private static string tempLayerName = "ZWCAD-TEMP";

        /// <summary>
        /// Used for single-record lookups by id in additem, the selection handler and btn_ys_Click;
        /// ShowResult creates its own DataService for the result list.
        /// </summary>
        private IDataService _service;

        private string currentFileName = string.Empty;

        /// <summary>
        /// Holds individual tag strings taken from button Tag values split on ','. When it is
        /// empty, ShowResult applies no filter and adds every visible result.
        /// </summary>
        private HashSet<string> select_tags = new HashSet<string>();

        public FrmResult()
        {
            InitializeComponent();

            // Columns are addressed by index from here on, so their order must match the designer:
            // 0 index, 1 tags, 2 content, 3 recommendation, 4 explanation, 5 Id, 6 and 7 spare.
            _service = new DataService();
            dataGridView1.EnableHeadersVisualStyles = false;
            // This handler is added on top of the designer's own DataBindingComplete handler, so
            // both run.
            dataGridView1.DataBindingComplete += DataGridView1_DataBindingComplete;
            dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // Columns 5 to 7 stay in the grid to carry data, but they are hidden from the user.
            dataGridView1.Columns[5].Visible = false;
            dataGridView1.Columns[6].Visible = false;
            dataGridView1.Columns[7].Visible = false;
            // With Fill mode these weights are relative shares of the width, not pixels; for
            // example, the index column gets 30 of 570 parts.
            dataGridView1.Columns[0].FillWeight = 30;
            dataGridView1.Columns[1].FillWeight = 60;
            dataGridView1.Columns[2].FillWeight = 160;
            dataGridView1.Columns[3].FillWeight = 160;
            dataGridView1.Columns[4].FillWeight = 160;
            dataGridView1.ReadOnly = true;

            // Left-click (Click) replaces the filter with a single button's tags, while
            // right-click (MouseDown) toggles one button's tags, which allows several buttons to
            // be active at once.
            foreach (var btn in GetAllButtons())
            {
                btn.Click += Btn_Click;
                btn.MouseDown += Btn_MouseDown;
            }
            // Lays the buttons out once with an empty list, so each label shows a count of 0 and
            // widths are computed before any results exist.
            loadAllBtnToGui(new List<StandardInfo>());
        }


        private void FrmResult_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds a row from clones of each column's CellTemplate, so the rich-text column gets its
        /// own cell type rather than a plain text cell. Values are placed by column index, and the
        /// Id in cell 5 is what the selection handler later reads back.
        /// </summary>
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
            // NextId is nullable; a null value compares false here, so only items with a positive
            // successor id get the rewritten content.
            if (std.NextId > 0)
            {
                var next = _service.Get(std.NextId.Value);
                // If the content contains "☆", the successor's Code is appended to it. Otherwise
                // the cell shows the successor's Name followed by this item's own Code.
                if(std.Content.IndexOf("☆")> -1)
                {
                    dr.Cells[2].Value = std.Content + "（废止时间：" + next.Code + "）";
                }
                else
                {
                    dr.Cells[2].Value =  next.Name + "（被替代时间：" + std.Code + "）";
                }
                
            }


            // Prefers the rich-text form of the recommendation when it is not blank, and falls
            // back to the plain text otherwise.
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

        public void ClearItems()
        {
            if (dataGridView1 != null)
            {
                dataGridView1.Rows.Clear();
            }
        }

        /// <summary>
        /// Tests the tag text in a fixed order, and the first match wins. For example, "GB/T 1234"
        /// fails every earlier test and then matches "GB", giving Blue, while "国标/行标" is excluded
        /// from Green by the 行标 test. A null value gives Black.
        /// </summary>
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
                // Results are stored under the MD5 of the active document's Name. If this or
                // anything after it throws, the catch below logs the error and asks the user to
                // save the file first.
                var result = entry.GetResult(SecurityUtil.MD5(Application.DocumentManager.MdiActiveDocument.Name));
                var i = 1;
                // Only items marked Visable are listed, but the total label and the button counts
                // below use the full result list.
                foreach (var item in result.Where(x => x.Visable == true))
                {
                    if (select_tags.Count() < 1)
                    {
                        additem(i, item);
                        continue;
                    }

                    string? filterTag;
                    // When "其他" is not selected, an item matches only if its first tag, after
                    // dropping "其他" and "常用未分类", is selected. For example, "其他/国标" tests "国标".
                    // Null Tags become "", which yields an empty first tag.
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
                        // When "其他" is selected, the first tag remaining after also dropping "未知"
                        // is tested. Items whose whole Tags string equals "其他", "废止" or "非废止" are
                        // always included as well.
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
                    // This line is reached only for items that were skipped. The numbers passed to
                    // additem are overwritten by the renumbering loop below anyway.
                    i++;
                }

                // Wrapping combined with AllCells row sizing lets rows grow in height to show long
                // text.
                dataGridView1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
                // Counts come from the full result list, so a button's total does not change when
                // a filter is applied.
                loadAllBtnToGui(result);
                // Renumbers the visible rows from 1 to Rows.Count in display order.
                for (int row_id = 1; row_id <= dataGridView1.Rows.Count; row_id++)
                {
                    dataGridView1.Rows[row_id - 1].Cells[0].Value = row_id;
                }
                lblTotalCount.Text = "核查总数：" + result.Count.ToString();
            }
            catch (Exception ex)
            {
                // Catches any failure in loading or filling the grid, including a missing active
                // document.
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
            // Ensures each result is counted under at most one button. Buttons are processed in
            // GetAllButtons order, and a result already counted is skipped by later buttons. For
            // example, "CIGRE/国标" counts under btnTags2 and not btnTags1. The "其他" button does not
            // consult this set.
            var selectedStdId = new HashSet<long>();
            foreach (var button in GetAllButtons())
            {
                button.Left = left;
                IEnumerable<StandardInfo> curStd;
                // The "其他" button counts only items whose whole Tags string equals one of three
                // literals, rather than intersecting tags.
                if (button.Tag.ToString() == "其他")
                {
                    curStd = result.Where(c => c.Tags == "其他" || c.Tags == "废止" || c.Tags == "非废止");
                }
                else
                {
                    // An item matches when any of its '/'-separated tags equals any of the
                    // button's ','-separated Tag values.
                    curStd = result.Where(c => !selectedStdId.Contains(c.Id) && (c.Tags ?? "").Split('/').Intersect(button.Tag.ToString().Split(',')).Count() > 0);
                }
                // Keeps the label up to its last space and replaces the count, so "国家标准 0" becomes
                // "国家标准 12". The label must contain a space, or LastIndexOf returns -1 and
                // Substring throws.
                string text = button.Text.Substring(0, button.Text.LastIndexOf(" ")) + " " + curStd.Count().ToString();
                button.Text = text.Trim();
                button.TextAlign = ContentAlignment.MiddleRight;
                button.ImageAlign = ContentAlignment.MiddleLeft;
                if (curStd.Count() > 0)
                {
                    // Records the ids counted here so that buttons further along the list skip
                    // them.
                    curStd.ForEach(x => selectedStdId.Add(x.Id));
                }
                var padding = button.Padding;
                padding.Left = 3;
                padding.Right = 3;
                button.Padding = padding;
                // Sets the width to the measured text plus 6 px of padding plus 30 px for the
                // icon. Buttons then follow each other left to right from x=17, with 3 px gaps.
                var size = TextRenderer.MeasureText(button.Text, button.Font);
                button.Width = size.Width + padding.Left + padding.Right + 30;
                left += button.Width + 3;
            }
            // Places the total label 50 px after the right edge of the last button.
            lblTotalCount.Left = left + 50;
        }

        /// <summary>
        /// Maps tag text to an integer using the same first-match-wins ordering as GetTagColor, but
        /// with different groupings. A null item gives -1; Tags must not be null.
        /// </summary>
        private int ImageIndex(StandardInfo a)
        {
            if (a == null)
                return -1;
            if (a.Tags.IndexOf("国标") > -1)
            {
                return 3;
            }
            else if (a.Tags.IndexOf("行标") > -1 && a.Tags.IndexOf("美标") < 0)
            {
                return 3;
            }
            else if (a.Tags.IndexOf("CIGRE") > -1 || a.Tags.IndexOf("IEC") > -1)
            {
                return 0;
            }
            else if (a.Tags.IndexOf("DL") > -1)
            {
                return 1;
            }
            else if (a.Tags.IndexOf("ANSI") > -1 || a.Tags.IndexOf("IEEE") > -1)
            {
                return 1;
            }
            else if (a.Tags.IndexOf("GB") > -1 || a.Tags.IndexOf("JB") > -1 || a.Tags.IndexOf("GBT") > -1)
            {
                return 1;
            }
            else if (a.Tags.IndexOf("GOST") > -1)
            {
                return 10;
            }
            else if (a.Tags.IndexOf("美标") > -1)
            {
                return 10;
            }
            else if (a.Tags.IndexOf("法兰西") > -1)
            {
                return 4;
            }
            return -1;
        }
        /// <summary>
        /// 查找指定文本位置
        /// </summary>
        public void SearchText(string key)
        {
            // Walks model space and stops at the first DBText or MText whose text contains the
            // key, then commits the transaction. Every object is opened for write.
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable table = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord btr = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                foreach (var id in btr)
                {
                    var dbObj = trans.GetObject(id, OpenMode.ForWrite);
                    if (dbObj is DBText)
                    {
                        if ((dbObj as DBText).TextString.Trim().IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                    else if (dbObj is MText)
                    {
                        if ((dbObj as MText).Contents.IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                }
                trans.Commit();
            }
        }

        public void SearchTextV2(string key)
        {
            // Returns null when the drawing has nothing selectable; in that case there is nothing
            // to search.
            var selection = IFoxCAD.Cad.Env.Editor.SelectAll().Value;
            if (selection == null) return;// 图中没有可选实体

            using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // Locks the active document for the scan. The lock is released only after the
                // commit, at the end of the using block.
                DocumentLock docLk = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument();
                foreach (var id in selection.GetObjectIds())
                {
                    var dbObj = trans.GetObject(id, OpenMode.ForWrite);
                    string content = "";
                    Extents3d? geometric_extents3d;

                    if (dbObj is DBText)
                    {
                        content = (dbObj as DBText)?.TextString;
                        geometric_extents3d = (dbObj as DBText)?.GeometricExtents;
                    }
                    else if (dbObj is MText)
                    {
                        content = (dbObj as MText)?.Contents;
                        geometric_extents3d = (dbObj as MText)?.GeometricExtents;
                    }
                    else
                    {
                        geometric_extents3d = null;
                    }
                    // Zooms to the first text entity that contains the key. The margin is half of
                    // the extents' 2D diagonal; for extents from (0,0) to (30,40) that is 25.
                    if (content.IsNotNullOrWhiteSpace() && geometric_extents3d is not null && content.IndexOf(key) > -1)
                    {
                        IFoxCAD.Cad.EditorEx.ZoomWindow(IFoxCAD.Cad.Env.Editor, geometric_extents3d.Value.MinPoint, geometric_extents3d.Value.MaxPoint, geometric_extents3d.Value.MaxPoint.Point2d().DistanceTo(geometric_extents3d.Value.MinPoint.Point2d()) * .5);
                        break;
                    }
                }
                trans.Commit();
                docLk.Dispose();
            }
        }

        /// <summary>
        /// 查找指定文本位置
        /// </summary>
        public void SearchTextV3(string key)
        {

            using (var tr = new IFoxCAD.Cad.DBTrans())
            {
                // Scans the entities of the current space, descending into block references so
                // that text nested in blocks is found too.
                var ents = tr.CurrentSpace.Cast<ObjectId>().GetObject<Entity>();
                List<Point2d> p2d = new List<Point2d>();
                string entContent = "";
                foreach (Entity ent in ents)
                {
                    if (ent is BlockReference blkRef)
                    {
                        // NestedForEach visits each nested entity together with its accumulated
                        // transform mt. Bounding points are transformed by mt so that the zoom
                        // uses world coordinates.
                        blkRef.NestedForEach((ent, mt) =>
                        {
                            // Once a match has been found, later nested entities must not
                            // overwrite entContent and p2d, because the callback cannot stop the
                            // walk itself.
                            if (entContent?.IndexOf(key) > -1) return;// 已找到，不再被后面的实体覆盖
                            if (ent is DBText entText)
                            {
                                entContent = entText?.TextString;
                                p2d = entText.GetBoundingPoints().Select(t => t.TransformBy(mt)).Select(t => t.Point2d()).ToList();
                                if (entContent?.IndexOf(key) > -1)
                                {
                                    return;
                                }
                            }
                            else if (ent is MText entMText)
                            {
                                entContent = entMText?.Contents;
                                p2d = entMText.GetBoundingPoints().Select(t => t.TransformBy(mt)).Select(t => t.Point2d()).ToList();

                                if (entContent?.IndexOf(key) > -1)
                                {
                                    return;
                                }
                            }
                        });
                        // Leaves the outer loop when the nested walk found a match.
                        if (entContent?.IndexOf(key) > -1) break;
                    }
                    else if (ent is DBText entText)
                    {
                        entContent = entText?.TextString;
                        p2d = entText.GetBoundingPoints().Select(t => t.Point2d()).ToList();

                        if (entContent?.IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                    else if (ent is MText entMText)
                    {
                        entContent = entMText?.Contents;
                        p2d = entMText.GetBoundingPoints().Select(t => t.Point2d()).ToList();

                        if (entContent?.IndexOf(key) > -1)
                        {
                            break;
                        }
                    }
                }

                // If no text matched, entContent and p2d still hold the last text seen, so the key
                // is tested again before zooming.
                if (entContent.IsNotNullOrWhiteSpace() && p2d is not null && entContent.IndexOf(key) > -1)
                {

                    // Builds a polyline from the bounding points only to obtain their extents. The
                    // zoom then uses the same half-diagonal margin as SearchTextV2.
                    var geometry_extents = CadCommands.ToPolyline(p2d, 0d, false).GeometricExtents;
                    IFoxCAD.Cad.EditorEx.ZoomWindow(IFoxCAD.Cad.Env.Editor, geometry_extents.MinPoint, geometry_extents.MaxPoint, geometry_extents.MaxPoint.Point2d().DistanceTo(geometry_extents.MinPoint.Point2d()) * .5);

                }
                IFoxCAD.Cad.Env.Editor.Regen();
            }
        }
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Takes a document lock before changing layers and entities. Each early return below
            // disposes the lock itself.
            DocumentLock docLk = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument();
            // Clears the shared model list on every selection change, before the selection is
            // examined.
            ZalterioModel.Default.List.Clear();
            var selectRows = dataGridView1.SelectedRows;
            if (selectRows.Count > 0)
            {
                // The hidden Id column is looked up by its Name, "Column3", which the designer
                // assigns to colId.
                var stdId = selectRows[0].Cells["Column3"]?.Value?.ToString();
                if (string.IsNullOrWhiteSpace(stdId))
                {
                    docLk.Dispose();
                    return;
                }
                // Throws if the Id cell holds non-numeric text.
                long stdInfoId = long.Parse(stdId);
                var stdInfo = _service.Get(stdInfoId);
                try
                {
                    // Points are stored as "x,y" pairs joined by '|'. For example,
                    // "0,0|10,0|10,5|0,5" gives four corners, where pp[0] and pp[2] are opposite
                    // corners.
                    var points = stdInfo?.Points?.Split('|');
                    if (points == null)
                    {
                        docLk.Dispose();
                        return;
                    }
                    var pp = points.Select(x => new Point2d(double.Parse(x.Split(',')[0]), double.Parse(x.Split(',')[1]))).ToList();
                    // The closed polyline supplies the extents for the zoom; the rectangle that is
                    // drawn comes from AddRectToModelSpace below.
                    var curRectangle = CadCommands.ToPolyline(pp, 0d, true);
                    var aabb = curRectangle.GeometricExtents;
                    curRectangle.ColorIndex = 1;
                    if (tempLayerName == "ZWCAD-TEMP")
                    {
                        tempLayerName += DateTime.Now.ToString("_HHmmss");
                    }

                    Database db = HostApplicationServices.WorkingDatabase;
                    // Erasing and then recreating the temporary layer leaves only the current
                    // row's rectangle visible. If the layer cannot be created, nothing is drawn.
                    LayerTool.EraseLayer(db, tempLayerName);
                    var r = LayerTool.AddLayer(db, tempLayerName);
                    if (r.statuts != OperationResult.Success)
                    {
                        docLk.Dispose();
                        return;
                    }
                    // LayerName is static on the tool and is set before each add, so the rectangle
                    // lands on the temporary layer.
                    AddEntityTool.LayerName = tempLayerName;
                    // Needs at least three points, because pp[2] is used as the corner opposite
                    // pp[0].
                    AddEntityTool.AddRectToModelSpace(db, pp[0], pp[2]);

                    // Zooms to the region with a margin of half its diagonal.
                    IFoxCAD.Cad.EditorEx.ZoomWindow(IFoxCAD.Cad.Env.Editor
                        , aabb.MinPoint, aabb.MaxPoint, aabb.MaxPoint.Point2d().DistanceTo(aabb.MinPoint.Point2d()) * .5);
                }
                catch (Exception)
                {
                    throw;
                }



            }
            docLk.Dispose();
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

        }

        /// <summary>
        /// Colours every data cell by its row's tags column value. If that value is null, the empty
        /// catch leaves the default colour.
        /// </summary>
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

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void btnWrite_Click(object sender, EventArgs e)
        {

        }


        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The order of this list sets both the left-to-right layout and which button claims a
        /// shared result in loadAllBtnToGui.
        /// </summary>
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
        /// <summary>
        /// The blue background marks a button as active. A left-click clears the tags of every
        /// active button, then activates this one, so only one left-click filter is in effect at a
        /// time.
        /// </summary>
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

        /// <summary>
        /// Toggles a single button without touching the others, so right-clicks can combine several
        /// tag filters.
        /// </summary>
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

        /// <summary>
        /// Allows at most one selected row; that row's stored record is looked up by the hidden Id
        /// and passed to APPLY_REPLACE.
        /// </summary>
        private void btn_ys_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 1)
            {
                MessageBox.Show("只能提供一行数据进行修改");
                return;
            }

            for (int i = 0; i < dataGridView1.SelectedRows.Count; i++)
            {
                long stdInfoId = long.Parse(dataGridView1.SelectedRows[i].Cells["Column3"].Value.ToString());
                var stdInfo = _service.Get(stdInfoId);
                APPLY_REPLACE(stdInfo, false);
            }
        }

        /// <summary>
        /// Builds new content by replacing the old name with Tuijian_Name and then the old code
        /// with Tuijian_Code. Each replacement runs only when both its old and new parts are
        /// non-blank, and String.Replace changes every occurrence.
        /// </summary>
        private void APPLY_REPLACE(StandardInfo data, bool onlyname_replace = false)
        {

            var _oldName = data.Content.GetName();
            var _oldCode = data.Content.GetCode();

            var _newContent = data.Content;

            if (_oldName.IsNotNullOrWhiteSpace() && data.Tuijian_Name.IsNotNullOrWhiteSpace())
            {
                _newContent = _newContent.Replace(_oldName, data.Tuijian_Name ?? "");
            }
            if (_oldCode.IsNotNullOrWhiteSpace() && data.Tuijian_Code.IsNotNullOrWhiteSpace())
            {
                _newContent = _newContent.Replace(_oldCode, data.Tuijian_Code);
            }
        }

        private void dataGridView1_AutoSizeRowsModeChanged(object sender, DataGridViewAutoSizeModeEventArgs e)
        {

        }

        /// <summary>
        /// Removes the temporary highlight layer under a document lock when the form closes.
        /// </summary>
        private void FrmResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            DocumentLock docLk = doc.LockDocument();
            LayerTool.EraseLayer(HostApplicationServices.WorkingDatabase, tempLayerName);
            docLk.Dispose();
        }

        /// <summary>
        /// The loop runs once, for i=1, so only the second row gets the blue bold style. The grid
        /// must therefore have at least two rows when this handler runs.
        /// </summary>
        private void DataGridView1_DataBindingComplete(object? sender, DataGridViewBindingCompleteEventArgs e)
        {
            var i = 1;
            while (i < 2)
            {
                dataGridView1.Rows[i].DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.Blue, Font = new Font("Microsoft YaHei UI", 11, FontStyle.Bold) };
                i++;
            }
        }

        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click in the grid hides the overlay text box opened by a double-click.
            txbContent.Visible = false;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row give RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 3)
            {
                Rectangle rect = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                var curCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Cells whose text contains "适用条文" get no overlay.
                if (curCell.Value?.ToString().IndexOf("适用条文") > -1)
                {
                    return;
                }
                // The cell rectangle is relative to the grid, so the grid's location is added to
                // place the text box in form coordinates over the cell.
                txbContent.Location = new Point(rect.X + dataGridView1.Location.X, rect.Y + dataGridView1.Location.Y);
                txbContent.Width = rect.Width;
                txbContent.Height = rect.Height;
                txbContent.BackColor = curCell.Style.BackColor;
                txbContent.ForeColor = curCell.Style.ForeColor;
                // Strips the "适用条文：" and "适用条款：" prefixes before showing the text.
                txbContent.Text = curCell.Value?.ToString().Replace("适用条文：", "").Replace("适用条款：", "");
                txbContent.Visible = true;
            }
            // The explanation column opens the same overlay, with its text shown unchanged.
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

        private void sksk(object sender, EventArgs e)
        {

        }

        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so the index column is rewritten to run 1..n in the new
            // order.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[0].Value = i + 1;
            }
        }

        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            // Opens the admin index page under the configured site address.
            openbrowser(LorrazoGlobal.AppSettings.Site + "/admin/index");
        }

        private void openbrowser(string url)
        {
            // UseShellExecute must be true for a URL to open in the default browser; on .NET Core
            // and later it defaults to false.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true, Verb = "open" });
        }

        private void dataGridView1_BindingContextChanged(object sender, EventArgs e)
        {

        }
    }
}
