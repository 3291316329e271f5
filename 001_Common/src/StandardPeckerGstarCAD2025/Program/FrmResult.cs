/*
 * Lists the standard-check results stored for the active drawing, lets the user filter them with
 * the category buttons, and marks the chosen result in the drawing. ShowResult loads the results
 * keyed by the MD5 of the active document's name, keeps the rows that match tagsChoosed, builds
 * each row with additem, then recounts and lays out the buttons with loadTagsEnable. Two pieces of
 * state must stay in step: tagsChoosed and a button's blue BackColor, which marks it as selected.
 * Selecting a row runs HighlightContent, which draws a rectangle on a temporary layer named by the
 * static tempLayerName; closing the form erases that layer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.Geometry;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Serilog;
using DataGridViewColumns = StandardPeckerCADAddIn.DataGridViewColumns;
using Application = Gssoft.Gscad.ApplicationServices.Core.Application;

namespace StandardPeckerGstarCAD2025.Program;

public partial class FrmResult : Form
{
    /// <summary>
    /// Looks up single results by id, both for a row's recommended next entry and for the points of
    /// the selected row.
    /// </summary>
    private IDataService service;

    public FrmResult()
    {
        InitializeComponent();
        service = new DataService();
        dataGridView.EnableHeadersVisualStyles = false;
        dataGridView.DataBindingComplete += HighlightSecondRow;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        // Columns 5 to 7 stay hidden; column 5 carries the result Id that HighlightContent and
        // buttonFixProblem_Click read back.
        dataGridView.Columns[5].Visible = false;
        dataGridView.Columns[6].Visible = false;
        dataGridView.Columns[7].Visible = false;
        // In Fill mode only the visible columns share the width, here in the ratio
        // 30:60:160:160:160 (sum 570). Column 0 therefore gets about 30/570, or 5.3%, of the grid
        // width.
        dataGridView.Columns[0].FillWeight = 30;
        dataGridView.Columns[1].FillWeight = 60;
        dataGridView.Columns[2].FillWeight = 160;
        dataGridView.Columns[3].FillWeight = 160;
        dataGridView.Columns[4].FillWeight = 160;
        dataGridView.ReadOnly = true;
        // A left click raises Click and picks one category alone. A right click does not raise
        // Click on a Button, so MouseDown toggles that category instead.
        foreach (var button in GetButtons())
        {
            button.Click += ButtonMenu_Click;
            button.MouseDown += Button_MouseDown;
        }

        // With an empty list every button count becomes 0, and the buttons are laid out once
        // before any result is loaded.
        loadTagsEnable(new List<StandardInfo>());
    }

    private void FrmResult_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Builds one grid row from a result; i fills the index column, although ShowResult renumbers
    /// every row after filtering.
    /// </summary>
    public void additem(int i, StandardInfo std)
    {
        DataGridViewRow row = new DataGridViewRow();
        foreach (var item in dataGridView.Columns)
        {
            // Each cell comes from its own column's template, so the rich-text column gets its own
            // cell type. The row is then sized to all 8 columns, and cells 6 and 7 stay empty.
            var cell = ((DataGridViewColumn)item).CellTemplate.Clone() as DataGridViewCell;
            row.Cells.Add(cell);
        }
        row.Cells[0].Value = i;
        row.Cells[1].Value = std.Tags;
        row.Cells[2].Value = std.Content;
        {
            // A positive NextId pulls in the linked entry. If Content contains "应修改为", the linked
            // entry's code is appended after " 推荐 ". Otherwise the linked entry's name is shown,
            // followed by " 推荐 " and this result's own code.
            if (std.NextId > 0)
            {
                var next = service.Get((long)std.NextId);
                if (std.Content.IndexOf("应修改为") > -1)
                {
                    row.Cells[2].Value = std.Content + " 推荐 " + next.Code + "[]";
                }
                else
                {
                    row.Cells[2].Value = next.Name + " 推荐 " + std.Code + "[]";
                }
            }
        }
        // The RTF form takes precedence; the plain recommendation is used only when the RTF text
        // is null or blank.
        if (!std.Tuijian_RTF.IsNullOrWhiteSpace())
        {
             row.Cells[3].Value = std.Tuijian_RTF;
        }
        else
        {

            row.Cells[3].Value = std.Tuijian;
        }
        
        row.Cells[4].Value = std.Explain;
        row.Cells[5].Value = std.Id;

        dataGridView.Rows.Add(row);
    }

    public void ClearItems()
    {
        if (dataGridView != null)
        {
            dataGridView.Rows.Clear();
        }
    }

    /// <summary>
    /// Picks a text colour from a row's tag string by testing the branches in order, so the first
    /// matching substring wins. For example, "JGQR" contains "QR", but the QR branch excludes it,
    /// and it falls through to the grey branch. "ZFQR" likewise skips the QR branch and ends up
    /// blue. A null value gives black.
    /// </summary>
    Color Getcolor(object? a)
    {
        if (a == null) return Color.Black;
        if (a.ToString()?.IndexOf("提示规则") > -1)
        {
            return Color.FromArgb(230, 153, 0);
        }
        else if (a.ToString()?.IndexOf("QR") > -1 && a.ToString()?.IndexOf("JGQR") < 0 && a.ToString()?.IndexOf("ZFQR") < 0)
        {
            return Color.Green;
        }
        else if (a.ToString()?.IndexOf("FX") > -1 || a.ToString()?.IndexOf("Strict") > -1)
        {
            return Color.Red;
        }
        else if (a.ToString()?.IndexOf("上传") > -1)
        {
            return Color.FromArgb(153, 0, 153);
        }
        else if (a.ToString()?.IndexOf("中文检测") > -1 || a.ToString()?.IndexOf("额外信息") > -1)
        {
            return Color.FromArgb(255, 0, 255);
        }
        else if (a.ToString()?.IndexOf("KZ") > -1 || a.ToString()?.IndexOf("ZFQR") > -1 || a.ToString()?.IndexOf("Procedure") > -1)
        {
            return Color.Blue;
        }
        else if (a.ToString()?.IndexOf("CL") > -1)
        {
            return Color.FromArgb(179, 59, 0);
        }
        else if (a.ToString()?.IndexOf("JGQR") > -1)
        {
            return Color.FromArgb(179, 179, 179);
        }
        return Color.Black;
    }

    /// <summary>
    /// Rebuilds the grid from scratch each time a category selection changes. Any failure is logged
    /// and reported with a message box rather than thrown.
    /// </summary>
    public void ShowResult()
    {
        try
        {
            dataGridView.Rows.Clear();
            // Results are keyed by the MD5 of the active document's name, so they belong to the
            // drawing open at call time.
            var list = new DataService().GetResult(SecurityUtil.MD5(Application.DocumentManager.MdiActiveDocument.Name));
            int i = 1;
            foreach (var std in list.Where(x => x.Visable))
            {
                // No category chosen means no filter: every visible result is added.
                if (tagsChoosed.Count() < 1)
                {
                    additem(i, std);
                    continue;
                }

                // 检查当前tags数组的第一个元素是否超出
                if (!tagsChoosed.Any((x) => x == "*"))
                {
                    // Only the first tag that is neither empty nor "JGZ" decides the match. For
                    // example, Tags "JGZ/4/JLB4" gives "4", which is shown when the button with
                    // tag list "4,5,6,7,8,9,10" is selected. A Tags value with no such segment
                    // gives null, which the set never contains, so that row is skipped.
                    var firstTag = (std.Tags ?? "").Split('/').FirstOrDefault(x => x != "" && x != "JGZ");
                    if (!tagsChoosed.Contains(firstTag!))
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        additem(i, std);
                        continue;
                    }
                }

                // 除第一个元素外的其他元素，编码标准类型
                var tags = (std.Tags ?? "").Split('/').Where(x => x != "" && x != "0" && x != "JGZ");
                var hasChoosed = false;
                if (tags.Count() > 0)
                {
                    hasChoosed = tagsChoosed.Contains(tags.ElementAt(0));
                }
                // tags = JGZ JLB4这样
                if (std.Tags == "0" || std.Tags == "5" || std.Tags == "11"  || hasChoosed)
                {
                    additem(i, std);
                    continue;
                }

                i++;
            }

            dataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // Button counts are computed from the full unfiltered list, so they do not change with
            // the current filter.
            loadTagsEnable(list);
            // Renumbers the index column 1..n in display order, overriding the i values passed to
            // additem.
            for (int index = 1; index <= dataGridView.Rows.Count; index++)
            {
                dataGridView.Rows[index - 1].Cells[0].Value = index;
            }

            // The total is the whole list, including hidden results and rows removed by the
            // filter.
            lblNum.Text = "共" + list.Count.ToString();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "");
            MessageBox.Show("加载失败");
        }
    }

    /// <summary>
    /// Lays the category buttons out left to right and writes each one's result count into its
    /// text. haveResultIds makes sure each result is counted only once, by the first button in
    /// GetButtons order whose comma-separated Tag shares a segment with the result's '/'-separated
    /// Tags.
    /// </summary>
    private void loadTagsEnable(IList<StandardInfo> results)
    {
        HashSet<long> haveResultIds = new ();
        var x1 = 17;
        foreach (var button in GetButtons())
        {
            button.Left = x1;
            // A "*" Tag counts the results whose Tags is exactly "0", "5" or "11". Every other Tag
            // counts by intersecting the tag lists.
            var matchResult = button.Tag.ToString() == "*" ? results.Where(x => x.Tags == "0" || x.Tags == "5" || x.Tags == "11")
                : results.Where(x => !haveResultIds.Contains(x.Id) && (x.Tags ?? "").Split('/').Intersect(button.Tag.ToString()!.Split(',')).Count() > 0);
            // Everything after the last space is replaced with the count, so each button's text
            // must contain a space. For example, "01 标识类编码 0" with 3 matches becomes "01 标识类编码 3".
            var text = button.Text.Substring(0, button.Text.LastIndexOf(' ')) + " " + matchResult.Count().ToString();
            button.Text = text.Trim();
            button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Both counts are taken before the ids are added, so they see the same set of matches.
            if (matchResult.Count() > 0)
            {
                matchResult.ForEach(x => haveResultIds.Add(x.Id));
            }
            var padding = button.Padding;
            padding.Left = 3;
            padding.Right = 3;
            button.Padding = padding;
            // 获取按钮的文本宽度
            SizeF textSize = TextRenderer.MeasureText(button.Text, button.Font);
            // 计算按钮的宽度，包括文本宽度和Padding，并添加一些额外的空间
            int extraSpace = 30; // 可调整的额外空间
            // For example, a measured width of 120 gives a button 120 + 3 + 3 + 30 = 156 wide. The
            // first button then sits at 17, and the next one starts at 17 + 156 + 3 = 176.
            button.Width = (int)textSize.Width + padding.Left + padding.Right + extraSpace;
            x1 = x1 + button.Width + 3;
        }
        // The total label follows the last button with a 50-pixel gap.
        if (lblNum != null) lblNum.Left = x1 + 50;
    }

    private int GetCategoryType(StandardInfo? info)
    {
        if (info == null)
        {
            return -1;
        }
        if (info.Tags.IndexOf("提示规则") > -1)
        {
            return (int)ShapeCategoryType.标识类编码;
        }
        else if (info.Tags.IndexOf("QR") > -1 && info.Tags.IndexOf("JGQR") < 0 && info.Tags.IndexOf("ZFQR") < 0)
        {
            return (int)ShapeCategoryType.标识类编码;
        }
        else if (info.Tags.IndexOf("FX") > -1 || info.Tags.IndexOf("Strict") > -1)
        {
            return (int)ShapeCategoryType.人类;
        }
        else if (info.Tags.IndexOf("上传") > -1)
        {
            return (int)ShapeCategoryType.存储类编码;
        }
        else if (info.Tags.IndexOf("中文检测") > -1 || info.Tags.IndexOf("额外信息") > -1)
        {
            return (int)ShapeCategoryType.存储类编码;
        }
        else if (info.Tags.IndexOf("KZ") > -1 || info.Tags.IndexOf("ZFQR") > -1 || info.Tags.IndexOf("Procedure") > -1)
        {
            return (int)ShapeCategoryType.存储类编码;
        }
        else if (info.Tags.IndexOf("CL") > -1)
        {
            return (int)ShapeCategoryType.资源类编码;
        }
        else if (info.Tags.IndexOf("JGQR") > -1)
        {
            return (int)ShapeCategoryType.资源类编码;
        }
        else if (info.Tags.IndexOf("0") > -1)
        {
            return (int)ShapeCategoryType.末端编码;
        }
        return -1;
    }

    /// <summary>
    /// 查找包含关键字的文字
    /// </summary>
    /// <param name="key"></param>
    public void SearchText(string key)
    {
        Database db = HostApplicationServices.WorkingDatabase;
        using (var tran = db.TransactionManager.StartTransaction())
        {
            var table = (BlockTable)tran.GetObject(db.BlockTableId, OpenMode.ForRead);
            var space = (BlockTableRecord)tran.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

            foreach (var item in space)
            {
                var ent = tran.GetObject(item, OpenMode.ForWrite);
                if (ent is DBText text && text.TextString.Trim().IndexOf(key) > -1)
                {
                    break;
                }
                if (ent is MText mtext && mtext.Contents.IndexOf(key) > -1)
                {
                    break;
                }
            }

            tran.Commit();
        }
    }
    /// <summary>
    /// 找的范围大，范围小的缩放可能有问题
    /// </summary>
    /// <param name="key"></param>
    public void SearchTextV2(string key)
    {
        // SelectAll yields a null set when the drawing has nothing selectable, and then nothing
        // happens.
        Gssoft.Gscad.EditorInput.SelectionSet? ss = Env.Editor.SelectAll().Value;
        if (ss == null) return;// 图中没有可选实体
        using (var tran = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
        {
            // The document is locked for the whole scan and released after the commit.
            var dl = Application.DocumentManager.MdiActiveDocument.LockDocument();
            foreach (ObjectId item in ss.GetObjectIds())
            {
                var ent = tran.GetObject(item, OpenMode.ForWrite);
                string? ntext = "";
                Extents3d? range;
                // DBText is matched on its trimmed text. MText is matched on Contents, which can
                // include formatting codes, so a key split by formatting will not match.
                if (ent is DBText text && text.TextString.Trim().IndexOf(key) > -1)
                {
                    ntext = text.TextString;
                    range = text.GeometricExtents;
                }
                else if (ent is MText mtext && mtext.Contents.IndexOf(key) > -1)
                {
                    ntext = mtext.Contents;
                    range = mtext.GeometricExtents;
                }
                else
                {
                    range = null;
                }
                // Zooms to the first matching entity's extents and stops; later matches are
                // ignored.
                if (ntext.IsNotNullOrWhiteSpace() && range != null && ntext.IndexOf(key) > -1)
                {
                    Env.Editor.ZoomWindow(range.Value.MinPoint, range.Value.MaxPoint);
                    break;
                }
            }

            tran.Commit();
            dl.Dispose();
        }
    }

    /// <summary>
    /// 找的范围小，范围大的缩放可能有问题
    /// </summary>
    /// <param name="key"></param>
    public void SearchTextV3(string key)
    {
        // Opens a transaction over the current space of the active document and walks its
        // entities, including those nested in block references.
        using (IFoxCAD.Cad.DBTrans tr = new((Gssoft.Gscad.ApplicationServices.Document?)null, true, true))
        {
            var ents = tr.CurrentSpace.Cast<ObjectId>().GetObject<Entity>();
            string? ntext = "";
            List<Point2d>? range = new();
            // Used for entities nested inside a block. mt maps each one's bounding points into
            // world coordinates before they are flattened to 2D.
            void func(Entity ent, Matrix3d mt)
            {
                // Once a match is stored, later nested entities must not overwrite ntext and
                // range.
                if (ntext?.IndexOf(key) > -1) return;// 已找到，不再被后面的实体覆盖
                if (ent is DBText dbText)
                {
                    ntext = dbText.TextString;
                    range = GeometryHelpers.EntityPoints.GetBoundingPoints(dbText).Select(p => p.TransformBy(mt)) // 需要变换回实际世界视图 然后算为全局xy
                        .Select(p => IFoxCAD.Cad.GeometryEx.Point2d(p)).ToList();
                    ntext?.IndexOf(key);
                }
                else if (ent is MText mText)
                {
                    ntext = mText.Contents;
                    range = GeometryHelpers.EntityPoints.GetBoundingPoints(mText).Select(p => p.TransformBy(mt))
                        .Select(p => IFoxCAD.Cad.GeometryEx.Point2d(p)).ToList();
                    ntext?.IndexOf(key);
                }
            }
            foreach (var ent in ents)
            {
                if (ent is BlockReference br)
                {
                    br.NestedForEach(func);
                    if (ntext?.IndexOf(key) > -1) break;
                }
                else if (ent is DBText text)
                {
                    ntext = text.TextString;
                    range = GeometryHelpers.EntityPoints.GetBoundingPoints(text).Select(p => IFoxCAD.Cad.GeometryEx.Point2d(p)).ToList();
                    if (ntext != null && ntext.IndexOf(key) > -1)
                    {
                        break;
                    }
                }
                else if (ent is MText mtext)
                {
                    ntext = mtext.Contents;
                    range = GeometryHelpers.EntityPoints.GetBoundingPoints(mtext).Select(p => IFoxCAD.Cad.GeometryEx.Point2d(p)).ToList();
                    if (ntext != null && ntext.IndexOf(key) > -1)
                    {
                        break;
                    }
                }
            }
            // ntext and range hold the last text examined, so the key is checked again before
            // zooming.
            if (ntext!.IsNotNullOrWhiteSpace() && range != null && ntext.IndexOf(key) > -1)
            {
                var range1 = range.ToPolyline(0, false).GeometricExtents;
                // The third argument is half the distance between the Z20 forms of the extents'
                // corners. For example, extents from (0,0) to (30,40) give 25.
                Env.Editor.ZoomWindow(range1.MinPoint, range1.MaxPoint, range1.MaxPoint.Z20().DistanceTo(range1.MinPoint.Z20()) * 0.5);
            }
            Env.Editor.Regen();
        }
    }

    /// <summary>
    /// 高亮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HighlightContent(object? sender, EventArgs e)
    {
        // Runs on every selection change. The lock is held until the method returns, because the
        // handler edits layers and entities.
        using var dl = Application.DocumentManager.MdiActiveDocument.LockDocument();
        ZalterioModel.Default.List.Clear();
        DataGridViewSelectedRowCollection rows = dataGridView.SelectedRows;
        if (rows.Count > 0)
        {
            // "dataGridViewTextBoxColumn2" is the hidden column 5, where additem stores the result
            // Id.
            var idStr = rows[0].Cells["dataGridViewTextBoxColumn2"]?.Value?.ToString();
            if (string.IsNullOrWhiteSpace(idStr)) return;
            // long.Parse throws on a non-numeric value, and that exception reaches the
            // SelectionChanged caller.
            var id = long.Parse(idStr);
            var result = service.Get(id);
            try
            {
                // Points is a '|'-separated list of "x,y" pairs, for example
                // "0,0|30,0|30,40|0,40", and each pair becomes a Point2d.
                var pts = result?.Points?.Split('|');
                if (pts == null) return;
                var p = pts.Select(x => new Point2d(double.Parse(x.Split(',')[0]), double.Parse(x.Split(',')[1]))).ToList();
                Polyline pline = p.ToPolyline(0, true);
                Extents3d range = pline.GeometricExtents;
                pline.ColorIndex = 1;
                // The static name gets a timestamp suffix the first time only. After that it no
                // longer equals the base name, so every later highlight, in any instance, reuses
                // the same layer.
                if (tempLayerName == "GSTARCIM_检查结果标注层") tempLayerName += DateTime.Now.ToString("MMddHHmmss");
                Database db = HostApplicationServices.WorkingDatabase;

                // Erasing and recreating the layer removes the previous row's marker before the
                // new one is drawn. A non-zero status aborts before anything is added.
                LayerTool.EraseLayer(db, tempLayerName);
                var statuts = LayerTool.AddLayer(db, tempLayerName);
                if (statuts.statuts != 0) return;
                AddEntityTool.LayerName = tempLayerName;
                // Treats points 0 and 2 as opposite corners of the rectangle, so Points needs at
                // least three pairs.
                AddEntityTool.AddRectToModelSpace(db, p[0], p[2]);
                Env.Editor.ZoomWindow(range.MinPoint, range.MaxPoint, range.MaxPoint.Z20().DistanceTo(range.MinPoint.Z20()) * 0.5);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    private void DataGridView_RowPostPaint(object? sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
    {
    }

    private void DataGridView_CellPainting(object? sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
    {
        // Header cells have negative indices and are left alone.
        if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
        {
            try
            {
                // Every cell in a row takes the colour chosen from the row's tag text in column 1.
                // A null value throws here, the exception is swallowed, and the cell keeps its
                // template colour.
                string text1 = dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()!;
                e.CellStyle.ForeColor = Getcolor(text1);
            }
            catch
            {

            }

        }
    }

    /// <summary>
    /// DataGridView单击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dataGridView_CellClick(object? sender, DataGridViewCellEventArgs e)
    {
    }

    private void dataGridView_CellMouseClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
    }

    /// <summary>
    /// Double-clicking column 3 or column 4 lays the hidden text box over that cell, so its text
    /// can be selected and copied.
    /// </summary>
    private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;
        if (e.ColumnIndex == 3)
        {
            Rectangle cellRectangle = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.Value?.ToString()!.IndexOf("提示规则") > -1)
            {
                return;
            }


            // The cell rectangle is relative to the grid, while the text box belongs to the form,
            // so the grid's location is added.
            txtIUnderline.Location = new Point(
                cellRectangle.X + dataGridView.Location.X,
              cellRectangle.Y + dataGridView.Location.Y);

            txtIUnderline.Width = cellRectangle.Width;
            txtIUnderline.Height = cellRectangle.Height;
            txtIUnderline.BackColor = cell.Style.BackColor;
            txtIUnderline.ForeColor = cell.Style.ForeColor;
            // Strips the wrapper around the recommendation. For example, `推荐:<Text Name="ABC" />`
            // shows as ABC.
            txtIUnderline.Text = cell.Value?.ToString()!.Replace("推荐:<Text Name=\"", "").Replace("\" />", "");
            txtIUnderline.Visible = true;
        }
        if (e.ColumnIndex == 4)
        {
            Rectangle cellRectangle = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];


            txtIUnderline.Location = new Point(
                cellRectangle.X + dataGridView.Location.X,
                cellRectangle.Y + dataGridView.Location.Y);

            txtIUnderline.Width = cellRectangle.Width;
            txtIUnderline.Height = cellRectangle.Height;
            txtIUnderline.BackColor = cell.Style.BackColor;
            txtIUnderline.ForeColor = cell.Style.ForeColor;
            txtIUnderline.Text = cell.Value?.ToString();
            txtIUnderline.Visible = true;
        }
        
    }


    private void dataGridView_CellMouseDoubleClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
    }

    private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
    }

    private void DataGridView_MouseDoubleClick(object? sender, MouseEventArgs e)
    {
    }

    private void lbl_Mode_Click(object sender, EventArgs e)
    {
    }

    private void lbl_Mode_detail_Click(object sender, EventArgs e)
    {
    }

    private void dataGridView_Paint(object? sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// This order sets both the left-to-right layout and which button counts a result first in
    /// loadTagsEnable.
    /// </summary>
    List<Button> GetButtons()
    {
        return new List<Button> { button1, button2, button3, button4, button5 };
    }

    void ButtonMenu_Click(object? sender, EventArgs e)
    {
        var button = sender as Button;
        ChangeBackGroundColor(button);
    }
    void Button_MouseDown(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            UnDisplayBgColor(sender as Button);
        }
    }

    /// <summary>
    /// 切换展示规则
    /// </summary>
    /// <param name="button"></param>
    void ChangeBackGroundColor(Button? button)
    {
        foreach (var item in GetButtons())
        {
            if (item.BackColor == Color.Blue)
            {
                if (item.Tag != null)
                foreach (var tag in item.Tag.ToString()!.Split(new string[]{","},StringSplitOptions.None))
                {
                    tagsChoosed.Remove(tag);
                }
                item.BackColor = SystemColors.Control;
                item.ForeColor = SystemColors.ControlText;
            }
        }

        if (button.Tag != null)
        {
            foreach (var tag in button.Tag.ToString()!.Split(new string[] { "," }, StringSplitOptions.None))
            {
                tagsChoosed.Add(tag);
            }
        }
        button.BackColor = Color.Blue;
        button.ForeColor =Color.White;
        ShowResult();
    }

    /// <summary>
    /// 取消选择
    /// </summary>
    /// <param name="button"></param>
    void UnDisplayBgColor(Button? button)
    {
        if (button.BackColor == Color.Blue)
        {
            if (button.Tag != null)
            {
                foreach (var tag in button.Tag.ToString()!.Split(new string[] { "," }, StringSplitOptions.None))
                {
                    tagsChoosed.Remove(tag);
                }
            }
            button.BackColor = SystemColors.Control;
            button.ForeColor = SystemColors.ControlText;

        }
        else
        {
            if (button.Tag != null)
            {
                foreach (var tag in button.Tag.ToString()!.Split(new string[] { "," }, StringSplitOptions.None))
                {
                    tagsChoosed.Add(tag);
                }
            }
            button.BackColor = Color.Blue;
            button.ForeColor = Color.White;
        }

        ShowResult();
    }

    private void buttonFixProblem_Click(object sender, EventArgs e)
    {

        if (dataGridView.SelectedRows.Count > 1)
        {
            MessageBox.Show("修复功能不支持批量操作");
            return;
        }

        for (var i = 0; i < dataGridView.SelectedRows.Count; i++)
        {
            var id = long.Parse(dataGridView.SelectedRows[i].Cells[5].Value.ToString());
            var result = service.Get(id);
            FixProblem(result);          
        }
    }

    private void FixProblem(StandardInfo result, bool bool_05 = false)
    {
        string name = result.Content.GetName();
        string code = result.Content.GetCode();
        string? newContent = result.Content;

        if (name.IsNotNullOrWhiteSpace() && result.Tuijian_Name.IsNotNullOrWhiteSpace())
        {
            newContent = newContent.Replace(name, result.Tuijian_Name ?? "");  
        }
        if (code.IsNotNullOrWhiteSpace() && result.Tuijian_Code.IsNotNullOrWhiteSpace())
        {
            newContent = newContent!.Replace(code, result.Tuijian_Code);
        }
    }
    /// <summary>
    /// After a column sort, the index column is renumbered so it follows the new row order.
    /// </summary>
    private void DataGridView_Sorted(object sender, EventArgs e)
    {
        for (int index = 1; index <= dataGridView.Rows.Count; index++)
        {
            dataGridView.Rows[index - 1].Cells[0].Value = index;
        }
    }

    private void dataGridView_SelectionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Any click on the grid hides the copy box opened by a double-click.
    /// </summary>
    private void dataGridView_MouseClick(object? sender, MouseEventArgs e)
    {
        txtIUnderline.Visible = false;
    }

    private void dataGridView_AutoSizeRowsModeChanged(object sender, DataGridViewAutoSizeModeEventArgs e)
    {
    }

    private void DataGridView_DataBindingComplete(object? sender, DataGridViewBindingCompleteEventArgs e)
    {
    }

    /// <summary>
    /// Handles DataBindingComplete, which is raised only through data binding. Rows added with
    /// Rows.Add do not raise it. Row 1 is the second row.
    /// </summary>
    private void HighlightSecondRow(object? sender, DataGridViewBindingCompleteEventArgs e)
    {
        dataGridView.Rows[1].DefaultCellStyle = new DataGridViewCellStyle
            { ForeColor = Color.Blue, Font = new Font("Microsoft YaHei UI", 11, FontStyle.Bold) };
    }

    /// <summary>
    /// Removes the temporary marker layer, so no highlight rectangle stays in the drawing after the
    /// form closes.
    /// </summary>
    private void FrmResult_FormClosing(object sender, FormClosingEventArgs e)
    {
        var dl = Application.DocumentManager.MdiActiveDocument.LockDocument();
        LayerTool.EraseLayer(HostApplicationServices.WorkingDatabase, tempLayerName);
        dl.Dispose();
    }

    private void button6_Click(object sender, EventArgs e)
    {
        // The button starts hidden. When shown, it opens a fixed page under the configured site
        // address.
        this.GoToSite(LorrazoGlobal.AppSettings.Site + "/client.html");
    }

    private void GoToSite(string url)
    {
        // UseShellExecute lets the shell open the URL with the default handler. Without it,
        // Process.Start would try to run the URL as an executable file.
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true, Verb = "open" });
    }

}
