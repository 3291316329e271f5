/*
 * Shows the check results for the active Word document in a grid and keeps that grid in step with
 * the document. ShowResult loads results by the MD5 of the document's full path and adds one row
 * per visible item through additem. It filters rows by the tags in HideAllSources, which the five
 * colour buttons fill through ClickHandle and RightClickHandel. RenderButtons puts a count on each
 * button and publishes the totals to Varaint.ErrCount. Selecting a row calls SelectRange to find
 * the same text in Word, and MarkSingle and Replace write the recommended name and code back into
 * the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Office;
using StandardPeckerWordAddIn.Properties;
using Microsoft.Office.Interop.Word;

using Serilog;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;

namespace StandardPeckerWordAddIn
{
    /// <summary>
    /// 检查结果界面
    /// </summary>
    public partial class ucStdResult : UserControl
    {
        /// <summary>
        /// 数据服务
        /// </summary>
        IDataService service;

        /// <summary>
        /// 隐藏所有源
        /// </summary>
        HashSet<string> HideAllSources = new HashSet<string>();

        /// <summary>
        /// Creates its own DataService for per-row lookups. Columns are addressed by index here and
        /// throughout: 0 number, 1 tags, 2 original text, 3 recommendation, 4 explanation, 5 Id, 6
        /// address, 7 mark. Only 0–4 are shown, and Fill mode shares the width 30:60:160:160:160.
        /// HideAllSources starts empty, so the first ShowResult lists every visible item.
        /// </summary>
        public ucStdResult()
        {
            InitializeComponent();
            service = new DataService();
            dgvResult.EnableHeadersVisualStyles = false;
            dgvResult.DataBindingComplete += DgvResult_DataBindingComplete;
            // Fill mode makes the FillWeight values below act as ratios rather than pixel widths.
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResult.Columns[5].Visible = false;//ID
            dgvResult.Columns[6].Visible = false;//地址
            dgvResult.Columns[7].Visible = false;//标记

            dgvResult.Columns[0].FillWeight = 30;
            dgvResult.Columns[1].FillWeight = 60;
            dgvResult.Columns[2].FillWeight = 160;
            dgvResult.Columns[3].FillWeight = 160;
            dgvResult.Columns[4].FillWeight = 160;
            dgvResult.ReadOnly = true;
            // Every colour button gets the same two handlers: a left click selects only that
            // filter, and a right click toggles it so several filters can be combined.
            foreach (var item in GetButtonList())
            {
                item.Click += Item_Click;
                item.MouseDown += Item_MouseDown;
            }
            // Called with an empty list so each button reads "name 0" and the buttons are laid out
            // side by side before any results load.
            RenderButtons(new List<StandardInfo>());
        }

        /// <summary>
        /// Gives only the row at index 1, the second row, a blue, bold, 11 pt style; no other row
        /// is touched.
        /// </summary>
        private void DgvResult_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            int i = 1;

            dgvResult.Rows[i].DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.Blue, Font = new System.Drawing.Font("微软雅黑", 11, FontStyle.Bold) };
        }

        private void ucStdResult_Load(object sender, EventArgs e)
        {

        }

        private void ucStdResult_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                Button b = (Button)sender;
                MessageBox.Show($"{ b.Text }");
            }
        }

        /// <summary>
        /// Builds a row whose cells are clones of each column's CellTemplate, so column 3 gets the
        /// rich-text cell type. Fills columns 0–5 and leaves address and mark empty. The idx value
        /// is later overwritten by ShowResult's renumbering.
        /// </summary>
        public void additem(int idx, StandardInfo std)
        {
            var newrow = new DataGridViewRow();
            foreach (var item in dgvResult.Columns)
            {

                var newcell = (item as DataGridViewColumn).CellTemplate.Clone() as DataGridViewCell;
                newrow.Cells.Add(newcell);
            }
            newrow.Cells[0].Value = idx;


            newrow.Cells[1].Value = std.Tags;
            newrow.Cells[2].Value = std.Content;
            // A null NextId makes this comparison false, so only items linked to a following item
            // take the extra lookup.
            if (std.NextId > 0)
            {
                var nextStd = service.Get(std.NextId.Value);
                // If the text contains "<,", the next item's code is appended after a "<label>"
                // marker. Otherwise the cell is rebuilt from the next item's name and this item's
                // code, and the original Content is dropped.
                if (std.Content.IndexOf("<,") > -1)
                {
                    newrow.Cells[2].Value = std.Content + "<label>\r\n " + nextStd.Code + " \"\"";
                }
                else
                {

                    newrow.Cells[2].Value = nextStd.Name + "<label>" + std.Code + "  \"\"";

                }

            }


            // The RTF form of the recommendation is preferred, and the plain text is used only
            // when the RTF is blank.
            if (!(std.Tuijian_RTF.IsNullOrWhiteSpace()))
            {
                newrow.Cells[3].Value = std.Tuijian_RTF;
            }
            else
            {
                newrow.Cells[3].Value = std.Tuijian;
            }
            newrow.Cells[4].Value = std.Explain;
            // The Id in the hidden column 5 is the only link back to the stored item, used by
            // SelectionChanged, SelectRange and the double-click search.
            newrow.Cells[5].Value = std.Id;
            dgvResult.Rows.Add(newrow);
        }

        /// <summary>
        /// The null check lets this run before InitializeComponent has created the grid.
        /// </summary>
        public void ClearItems()
        {
            if (dgvResult != null)
            {
                dgvResult.Rows.Clear();
            }
        }

        /// <summary>
        /// Maps a tag string to a text colour by looking for marker substrings in a fixed order,
        /// and the first match wins. For example, "#橙色#/#红色#" gives orange because orange is tested
        /// first. A null value or no marker gives black.
        /// </summary>
        private Color GetColor(object v)
        {
            if (v == null)
            {
                return Color.Black;
            }
            if (v.ToString().IndexOf("#橙色#") > -1)
            {
                return Color.FromArgb(230, 153, 0);
            }
            // The orange exclusion here never changes the result, because any string containing
            // "#橙色#" has already returned.
            if (v.ToString().IndexOf("#绿色#") > -1 && v.ToString().IndexOf("#橙色#") < 0)
            {
                return Color.Green;
            }
            if (v.ToString().IndexOf("#红色#") > -1 || v.ToString().IndexOf("#中黑体#") > -1)
            {
                return Color.Red;
            }
            //#黑体#
            if (v.ToString().IndexOf("#黑体#") > -1)
            {
                return Color.FromArgb(153, 0, 153);
            }
            if (v.ToString().IndexOf("#粉色#") > -1 || v.ToString().IndexOf("#大红色#") > -1)
            {
                return Color.FromArgb(255, 0, 255);
            }
            if (v.ToString().IndexOf("#蓝色#") > -1 || v.ToString().IndexOf("#深蓝#") > -1 || v.ToString().IndexOf("#深蓝色#") > -1)
            {
                return Color.Blue;
            }
            if (v.ToString().IndexOf("#棕色#") > -1)
            {
                return Color.FromArgb(179, 59, 0);
            }
            if (v.ToString().IndexOf("#灰色#") > -1)
            {
                return Color.FromArgb(179, 179, 179);
            }
            return Color.Black;
        }
        /// <summary>
        /// Rebuilds the grid from the stored results for the active document. Buttons and the total
        /// always use the full result list, whatever filter is active. Any exception is logged and
        /// reported in a message box, which can leave the grid cleared.
        /// </summary>
        public void ShowResult()
        {
            try
            {
                dgvResult.Rows.Clear();

                // The key is the MD5 of the document's full path, so the same file opened from
                // another path finds no results.
                var lst = new DataService().GetResult(SecurityUtil.MD5(Varaint.wdapp.ActiveDocument.FullName));
                int i = 1;
                // Items with Visable false are never listed, but they still count towards the
                // button totals and the total label below.
                foreach (var item in lst.Where(x => x.Visable))
                {
                    //显示判断，如果是标记选择则显示
                    if (HideAllSources.Count() < 1)
                    {
                        additem(i, item);
                    }
                    else
                    {
                        string checker;
                        // Without the "未核实" filter, a row passes only if its first tag segment,
                        // after dropping "标准检查" and "用户自定义", is one of the selected tags. For
                        // example, "标准检查/红色" passes when "红色" is selected.
                        if (!HideAllSources.Any(x => x == "未核实"))
                        {
                            checker = (item.Tags ?? "").Split('/').Where(x => x != "标准检查" && x != "用户自定义").FirstOrDefault();

                            if (HideAllSources.Contains(checker))
                            {
                                additem(i, item);
                                continue;
                            }
                        }
                        else
                        {
                            // With the "未核实" filter, "三色占" is also skipped when taking the first
                            // segment. A row passes if that segment is selected or its whole Tags
                            // equals one of the three unverified kinds, so other selected colours
                            // still show next to pink.
                            var checkstrs = (item.Tags ?? "").Split('/').Where(x => x != "标准检查" && x != "用户自定义" && x != "三色占");

                            bool ispassCheck = false;
                            if (checkstrs.Count() > 0)
                            {
                                ispassCheck = HideAllSources.Contains(checkstrs.ElementAt(0));
                            }


                            if ((item.Tags == "未明确" ||
                                item.Tags == "术语一致性" ||
                                item.Tags == "标准重复声明" || ispassCheck))
                            {
                                additem(i, item);
                                continue;
                            }
                        }

                        // This counter only moves for rows that are skipped; the loop after the
                        // grid is filled sets the numbers actually shown.
                        i++;
                    }
                }
                // 允许单元格自动换行
                dgvResult.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                // 设置行高自动调整
                dgvResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                // Counts come from the unfiltered list, so the buttons keep their totals while a
                // filter hides rows.
                RenderButtons(lst);
                // Numbers rows 1..N in display order, replacing the idx values given to additem.
                for (int num = 1; num <= dgvResult.Rows.Count; num++)
                {
                    dgvResult.Rows[num - 1].Cells[0].Value = num;
                }
                // Counts every returned item, including those that are not visible, so it can
                // exceed the number of rows.
                lbl.Text = "总计" + lst.Count.ToString();


            }
            catch (Exception ex)
            {
                Log.Logger.Error("ShowResult" + ex.Message);
                MessageBox.Show("显示界面信息失败");
            }
        }

        private void ucStdResult_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets each button's count and width and lays the buttons out left to right from x = 17
        /// with a 3 px gap. Buttons run green, gray, orange, pink, red, and an item counted by an
        /// earlier button is left out of later ones (tracked by Id in has). Totals keyed by the
        /// text before the space are stored in Varaint.ErrCount.
        /// </summary>
        private void RenderButtons(IList<StandardInfo> lst)
        {
            int nextLeft = 17;
            HashSet<long> has = new HashSet<long>();

            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (var item in GetButtonList())
            {
                item.Left = nextLeft;
                IEnumerable<StandardInfo> detail;

                // The pink button ignores has and counts items whose whole Tags equals one of the
                // three unverified kinds, so those items can also appear under an earlier colour.
                // The Ids it adds keep them out of the red count.
                if (item.Tag.ToString() == "未核实")
                {
                    detail = lst.Where(x => x.Tags == "未明确" || x.Tags == "术语一致性" || x.Tags == "标准重复声明");
                }
                else
                {
                    // Other buttons match when any comma-separated part of their Tag equals any
                    // slash-separated part of the item's Tags. A null Tags is treated as empty.
                    detail = lst.Where(x =>
                       !has.Contains(x.Id) &&
                       item.Tag.ToString().Split(',').Intersect((x.Tags ?? "").Split('/')).Count() > 0
                       );
                }

                // Replaces the number after the last space with the new count, for example "红色 0"
                // becomes "红色 5". The split below reads that text back as the key "红色" and the
                // count 5.
                string b = item.Text.Substring(0, item.Text.LastIndexOf(' ')) + " " + detail.Count().ToString();


                string[] tagarry = b.Trim().Split(' ');

                string tag = tagarry[0];

                int cnt = int.Parse(tagarry[1]);
                // Buttons that share a text prefix add their counts into one entry.
                if (dict.ContainsKey(tag))
                {
                    dict[tag] = dict[tag] + cnt;
                }
                else
                {
                    dict.Add(tag, cnt);
                }

                item.Text = b.Trim();
                item.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                item.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                if (detail.Count() > 0)
                {
                    // The Ids are recorded only after this button's count is taken, so they affect
                    // later buttons and not this one.
                    detail.ForEach(x => has.Add(x.Id));
                }
                var padding = item.Padding;
                padding.Left = 3;
                padding.Right = 3;
                item.Padding = padding;
                var measured = TextRenderer.MeasureText(item.Text, item.Font);
                // The extra 30 px beyond the text and padding leaves room for the left-aligned
                // icon.
                item.Width = measured.Width + padding.Left + padding.Right + 30;

                nextLeft += item.Width + 3;
            }

            Varaint.ErrCount = dict;
            // Places the total label 50 px after the last button, so it follows however wide the
            // counts have made the buttons.
            lbl.Left = nextLeft + 50;
        }

        /// <summary>
        /// Hides the task pane that Varaint.GetCustomTaskPane returns for an empty key.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Varaint.GetCustomTaskPane("").Visible = false;
        }
        private void RenderEachRow(ListViewItem item, int column = 4)
        {

        }

        /// <summary>
        /// Returns a category code from marker substrings in Tags, tested in order. It gives 3 for
        /// "#三色占#" or green without orange, 0 for red, 1 for black, pink or blue, 10 for brown or
        /// gray, 4 for orange, and −1 otherwise. SelectRange highlights only when the code is 1 or
        /// less, so it also highlights items with no marker (−1).
        /// </summary>
        private int getType(StandardInfo std)
        {
            if (std == null)
            {
                return -1;
            }
            if (std.Tags.IndexOf("#三色占#") > -1)
            {
                return 3;
            }
            if (std.Tags.IndexOf("#绿色#") > -1 && std.Tags.IndexOf("#橙色#") < 0)
            {
                return 3;
            }
            if (std.Tags.IndexOf("#红色#") > -1 || std.Tags.IndexOf("#中黑体#") > -1)
            {
                return 0;
            }
            //#黑体#
            if (std.Tags.IndexOf("#黑体#") > -1)
            {
                return 1;
            }
            if (std.Tags.IndexOf("#粉色#") > -1 || std.Tags.IndexOf("#大红色#") > -1)
            {
                return 1;
            }
            if (std.Tags.IndexOf("#蓝色#") > -1 || std.Tags.IndexOf("#深蓝#") > -1 || std.Tags.IndexOf("#深蓝色#") > -1)
            {
                return 1;
            }
            if (std.Tags.IndexOf("#棕色#") > -1)
            {
                return 10;
            }
            if (std.Tags.IndexOf("#灰色#") > -1)
            {
                return 10;
            }
            if (std.Tags.IndexOf("#橙色#") > -1)
            {
                return 4;
            }
            return -1;
        }
        /// <summary>
        /// Moves the Word selection to this item's text. When the text appears in several rows, the
        /// nth such row selects the nth occurrence in the document. Pink highlighting is applied
        /// only if chkMark is checked, and that box starts unchecked and hidden. Errors are logged
        /// and shown in a message box.
        /// </summary>
        public void SelectRange(StandardInfo std)
        {
            try
            {
                // 1. 找到 std 在 dgvResult 中的行
                int rowIndex = -1;
                for (int i = 0; i < dgvResult.Rows.Count; i++)
                {
                    var cellValue = dgvResult.Rows[i].Cells[5]?.Value;
                    if (cellValue != null && long.TryParse(cellValue.ToString(), out long idVal) && idVal == std.Id)
                    {
                        rowIndex = i;
                        break;
                    }
                }

                // No grid row carries this Id, so the first occurrence from the start of the
                // document is selected instead.
                if (rowIndex < 0)
                {
                    Selection selection = Varaint.wdapp.Selection;
                    selection.HomeKey(WdUnits.wdStory);
                    selection.Find.ClearFormatting();
                    selection.Find.Text = std.Content;
                    selection.Find.Format = false;
                    // On success Find.Execute moves the selection onto the match, so the highlight
                    // covers the found text.
                    if (selection.Find.Execute() && chkMark.Checked && (getType(std) <= 1))
                    {
                        selection.Range.HighlightColorIndex = WdColorIndex.wdPink;
                    }

                    return;
                }
                // 2. 拿到 std 的文本
                string cellText = std.Content;
                // A blank Content returns without moving the Word selection.
                if (string.IsNullOrWhiteSpace(cellText))
                    return;

                // 3. 统计该文本所有匹配的行索引
                var allMatchedRows = new List<int>();
                // Compares against column 2 as shown, which additem may have rewritten for linked
                // items. If that happens this row is not matched, and matchIndex falls back to the
                // first occurrence.
                for (int i = 0; i < dgvResult.Rows.Count; i++)
                {
                    var checkText = dgvResult.Rows[i].Cells[2].Value?.ToString();
                    if (checkText == cellText)
                    {
                        allMatchedRows.Add(i);
                    }
                }
                // 4. 看当前 std 在这些匹配中排第几个
                //    找到 rowIndex 在 allMatchedRows 里的位置
                int matchIndex = allMatchedRows.IndexOf(rowIndex);
                if (matchIndex < 0)
                {
                    matchIndex = 0;
                }
                // 5. 在 Word 中查找相同文本，执行 matchIndex + 1 次 Find
                Selection seter = Varaint.wdapp.Selection;
                seter.HomeKey(WdUnits.wdStory);

                seter.Find.ClearFormatting();
                seter.Find.Text = cellText;
                seter.Find.Format = false;

                bool ret = false;

                // Each successful Execute moves the selection past the previous match. For
                // example, the third of three rows with the same text runs Find three times
                // (matchIndex 2) and stops on the third occurrence. If a search fails, ret stays
                // false and nothing is highlighted.
                for (int i = 0; i <= matchIndex; i++)
                {
                    ret = seter.Find.Execute();
                    if (!ret)
                    {
                        ret = false; break;
                    }
                    ret = true;
                }
                if (ret && chkMark.Checked && (getType(std) <= 1))
                {
                    seter.Range.HighlightColorIndex = WdColorIndex.wdPink;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error("SelectRange:" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fires on every change in the row selection, including while rows are cleared or added.
        /// It reloads the item by Id from the data service, not from the cell values, before
        /// locating it in Word.
        /// </summary>
        private void dgvResult_SelectionChanged(object sender, EventArgs e)
        {

            DataGridViewSelectedRowCollection selectedRows = dgvResult.SelectedRows;
            if (selectedRows.Count > 0)
            {
                string id = selectedRows[0].Cells[5]?.Value?.ToString();
                // Rows without an Id, or an empty selection, are ignored.
                if (string.IsNullOrWhiteSpace(id))
                {
                    return;
                }
                var sid = long.Parse(id);
                var curItem = service.Get(sid);
                SelectRange(curItem);
            }
        }
        private void dgvResult_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

        }

        /// <summary>
        /// Colours every cell in a row by that row's tag text in column 1. If reading the tag
        /// fails, for example when it is null, the error is logged and the cell keeps its template
        /// colour, which is red.
        /// </summary>
        private void dgvResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                try
                {
                    string strtags = dgvResult.Rows[e.RowIndex].Cells[1].Value.ToString();
                    e.CellStyle.ForeColor = GetColor(strtags);

                }
                catch
                {
                    Log.Logger.Error($"设置颜色时行{ e.RowIndex.ToString() }有问题");
                }
            }
        }

        private void dgvResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvResult_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dgvResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        private void dgvResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Fixed order used for layout, counting priority in RenderButtons and the event hookup in
        /// the constructor.
        /// </summary>
        private IList<Button> GetButtonList()
        {
            return new List<Button>()
            { btnGreen,btnGrayText,btnOrangeTerminologyConsistency,btnPink,btnRed};
        }

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Click(object sender, EventArgs e)
        {
            ClickHandle(sender as Button);
        }
        /// <summary>
        /// Button.Click fires only for the left button, so the right button is handled through
        /// MouseDown.
        /// </summary>
        private void Item_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                RightClickHandel(sender as Button);
            }
        }
        /// <summary>
        /// Makes b the only active filter. The tags of every highlighted button are removed from
        /// HideAllSources and their colours reset, then b's tags are added. Clicking the button
        /// that is already active leaves it active.
        /// </summary>
        private void ClickHandle(Button b)
        {
            foreach (var item in GetButtonList())
            {
                if (item.BackColor == Color.Blue)
                {
                    if (item.Tag != null)
                    {
                        foreach (var subtag in item.Tag.ToString().Split(','))
                        {
                            HideAllSources.Remove(subtag);
                        }
                    }

                    item.BackColor = SystemColors.Control;
                    item.ForeColor = SystemColors.ControlText;
                }

            }
            if (b.Tag != null)
            {
                foreach (var subtag in b.Tag.ToString().Split(','))
                {
                    HideAllSources.Add(subtag);
                }
            }

            b.BackColor = Color.Blue;
            b.ForeColor = Color.White;
            ShowResult();
        }

        /// <summary>
        /// Toggles only b, leaving other active filters in place, so right clicks can combine
        /// colours. Turning off the last filter empties the set and shows all rows again.
        /// </summary>
        private void RightClickHandel(Button b)
        {
            if (b.BackColor == Color.Blue)
            {
                if (b.Tag != null)
                {
                    foreach (var subtag in b.Tag.ToString().Split(','))
                    {
                        HideAllSources.Remove(subtag);
                    }
                }
                b.BackColor = SystemColors.Control;
                b.ForeColor = SystemColors.ControlText;
            }
            else
            {
                if (b.Tag != null)
                {
                    foreach (var subtag in b.Tag.ToString().Split(','))
                    {
                        HideAllSources.Add(subtag);
                    }
                }
                b.BackColor = Color.Blue;
                b.ForeColor = Color.White;


            }
            ShowResult();
        }

        /// <summary>
        /// Replaces the selected row's text inside the current Word selection only. It refuses when
        /// more than one row is selected and does nothing when none is.
        /// </summary>
        private void StandardResult_OperaEt(object sender, EventArgs e)
        {
            if (dgvResult.SelectedRows.Count > 1)
            {
                MessageBox.Show("只能同时修改一条数据");
                return;
            }
            for (int i = 0; i < dgvResult.SelectedRows.Count; i++)
            {
                long id = long.Parse(dgvResult.SelectedRows[i].Cells[5].Value.ToString());

                var curItem = service.Get(id);
                MarkSingle(curItem);
            }
        }

        /// <summary>
        /// Derives the replacement by substituting the recommended name and code into Content. For
        /// example, Content "A-1 X", Code "A-1" and Tuijian_Code "A-2" give "A-2 X". A part is
        /// skipped when either its old or its recommended value is blank.
        /// </summary>
        private void MarkSingle(StandardInfo curItem, bool IterativeSearch = false)
        {
            string oldname = curItem.Name;
            string oldcode = curItem.Code;
            var replacetxt = curItem.Content;
            if (oldname.IsNotNullOrWhiteSpace() && curItem.Tuijian_Name.IsNotNullOrWhiteSpace())
            {
                replacetxt = replacetxt.Replace(oldname, curItem.Tuijian_Name ?? "");
            }
            if (oldcode.IsNotNullOrWhiteSpace() && curItem.Tuijian_Code.IsNotNullOrWhiteSpace())
            {
                replacetxt = replacetxt.Replace(oldcode, curItem.Tuijian_Code);
            }
            // If neither part changed, the search and replacement text are equal and Word rewrites
            // the text with itself.
            Replace(curItem.Content, replacetxt, IterativeSearch);
        }

        /// <summary>
        /// Runs a Word find-and-replace for oldtxt using the options below. In iterative mode it
        /// starts from the top of the document and replaces every match. Otherwise it works on the
        /// current selection with replace-one and refuses an empty selection.
        /// </summary>
        private void Replace(string oldtxt, string newtxt, bool IterativeSearch)
        {
            object missing = System.Reflection.Missing.Value;
            object replace = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
            Selection selection = Varaint.wdapp.Selection;
            object wa = WdUnits.wdStory;
            object mv = System.Reflection.Missing.Value;
            // Moving the selection to the start of the document first, together with
            // wdFindContinue, makes the replace-all cover the whole document.
            if (IterativeSearch)
            {
                selection.HomeKey(ref wa, ref mv);// 全部替换从文首开始；单条替换留在当前选中的文本内
                Selection find_ = Varaint.wdapp.Selection;
                find_.Find.Text = oldtxt;//设入原文字符串
                find_.Find.Format = false;
                find_.Find.ClearFormatting();
                find_.Find.Replacement.ClearFormatting();
                find_.Find.Forward = true;//向下查找
                find_.Find.MatchCase = false;//区分大小写
                find_.Find.Wrap = WdFindWrap.wdFindContinue;//从光标处开始替换.
                find_.Find.MatchWholeWord = false;//是否全字匹配.
                find_.Find.MatchByte = true;//区分半角全角.
                find_.Find.MatchWildcards = false;//支持通配符.
                find_.Find.MatchSoundsLike = false;  //同音选项 
                find_.Find.MatchAllWordForms = false; //查找单词的各种形式  
                find_.Find.Replacement.Text = newtxt;//设入代替原文字符串
                find_.Find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing,
                  ref missing, ref missing, ref missing, ref missing, ref missing, ref replace,
                  ref missing, ref missing, ref missing, ref missing);//执行代替                 
            }
            else
            {
                // Only one match is replaced, searched through the selection's range, so the user
                // must select text first.
                replace = WdReplace.wdReplaceOne;
                Range replace_ = Varaint.wdapp.Selection.Range;
                if (replace_.Text.IsNullOrWhiteSpace())
                {
                    MessageBox.Show("当前未选择文本");
                    return;
                }
                replace_.Find.Text = oldtxt;//设入原文字符串
                replace_.Find.Format = false;
                replace_.Find.ClearFormatting();
                replace_.Find.Replacement.ClearFormatting();
                replace_.Find.Forward = true;//向下查找
                replace_.Find.MatchCase = false;//区分大小写
                replace_.Find.Wrap = WdFindWrap.wdFindContinue;//从光标处开始替换.
                replace_.Find.MatchWholeWord = false;//是否全字匹配.
                replace_.Find.MatchByte = true;//区分半角全角.
                replace_.Find.MatchWildcards = false;//支持通配符.
                replace_.Find.MatchSoundsLike = false;  //同音选项 
                replace_.Find.MatchAllWordForms = false; //查找单词的各种形式 
                replace_.Find.Replacement.Text = newtxt;//设入代替原文字符串
                replace_.Find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing,
                  ref missing, ref missing, ref missing, ref missing, ref missing, ref replace,
                  ref missing, ref missing, ref missing, ref missing);//执行代替

            }
        }


        private void DgvResult_AutoSizeRowsModeChanged(object sender, DataGridViewAutoSizeModeEventArgs e)
        {

        }

        private void ucStdResult_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// Sorting moves the existing numbers with their rows, so column 0 is rewritten as 1..N in
        /// the new order.
        /// </summary>
        private void dgvResult_Sorted(object sender, EventArgs e)
        {
            for (int num = 0; num < dgvResult.Rows.Count; num++)
            {
                dgvResult.Rows[num].Cells[0].Value = num + 1;
            }
        }

        private void dgvResult_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking a recommendation or explanation cell shows its full text in a TextBox
        /// laid exactly over the cell. Header rows (RowIndex −1) are ignored, and a click anywhere
        /// in the grid hides the box again.
        /// </summary>
        private void dgvResult_CellDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 3)
            {
                var cellRectangle = dgvResult.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                DataGridViewCell cell = dgvResult.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // A recommendation containing "year" opens the name-search form for that row's Id
                // instead of the overlay.
                if (cell.Value.ToString().IndexOf("year") > -1)
                {
                    FrmNameSearch frmNameSearch = new FrmNameSearch(dgvResult.Rows[e.RowIndex].Cells[5].Value.ToString());
                    frmNameSearch.ShowResult();
                    return;
                }

                // GetCellDisplayRectangle is relative to the grid, so the grid's own location is
                // added to place the box in this control's coordinates.
                rtxtContinuePanel.Location = new Point(cellRectangle.X + dgvResult.Location.X, cellRectangle.Y + dgvResult.Location.Y);
                rtxtContinuePanel.Width = cellRectangle.Width;
                rtxtContinuePanel.Height = cellRectangle.Height;
                rtxtContinuePanel.BackColor = cell.Style.BackColor;
                rtxtContinuePanel.ForeColor = cell.Style.ForeColor;
                // Removes the "<," marker and the "background:white" style text from the
                // recommendation; the explanation below is shown unchanged.
                rtxtContinuePanel.Text = cell.Value.ToString().Replace("<,", "").Replace("background:white", "");
                rtxtContinuePanel.Visible = true;
            }
            if (e.ColumnIndex == 4)
            {
                var cellRectangle = dgvResult.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                DataGridViewCell cell = dgvResult.Rows[e.RowIndex].Cells[e.ColumnIndex];
                rtxtContinuePanel.Location = new Point(cellRectangle.X + dgvResult.Location.X, cellRectangle.Y + dgvResult.Location.Y);
                rtxtContinuePanel.Width = cellRectangle.Width;
                rtxtContinuePanel.Height = cellRectangle.Height;
                rtxtContinuePanel.BackColor = cell.Style.BackColor;
                rtxtContinuePanel.ForeColor = cell.Style.ForeColor;
                rtxtContinuePanel.Text = cell.Value.ToString();
                rtxtContinuePanel.Visible = true;
            }
        }

        private void rtxtContinuePanel_TextChanged(object sender, EventArgs e)
        {

        }

        private void rtxtContinuePanel_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any click in the grid hides the double-click overlay.
        /// </summary>
        private void dgvResult_MouseClick(object sender, MouseEventArgs e)
        {
            rtxtContinuePanel.Visible = false;
        }

        private void btn_reference_Click(object sender, EventArgs e)
        {
            GoUrl(LorrazoGlobal.AppSettings.Site + "/help");
        }

        /// <summary>
        /// UseShellExecute with the "open" verb lets the shell pick the handler for the URL.
        /// </summary>
        private void GoUrl(string url)
        {
            ProcessStartInfo psi = new ProcessStartInfo(url)
            {
                UseShellExecute = true,
                Verb = "open"
            };
            System.Diagnostics.Process.Start(psi);
        }

        private void dgvResult_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// After a confirmation, applies every stored result to the whole document with
        /// replace-all. Rows that are filtered out or not visible are included too, and items
        /// tagged as Chinese typesetting, compliance checks, or exactly "未明确" or "术语一致性" are
        /// skipped.
        /// </summary>
        private void btnMarkAllKeywordsInMutiTag_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("请在修改前先对当前文件进行复制。完成操作后，选择文件-文件另存为-选择要保存的路径。确定要对当前文件请进行标准化术语校对？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Screen updates are switched off during the bulk replacement, and the finally
                // block turns them back on even if a replacement throws.
                Globals.ThisAddIn.Application.ScreenUpdating = false;

                var lst = service.GetResult(SecurityUtil.MD5(Varaint.wdapp.ActiveDocument.FullName));
                int i = 0;
                try
                {
                    for (int m = 0; m < lst.Count; m++)
                    {
                        StandardInfo item = lst[m];
                        // "标准重复声明" items are not in this exclusion, so they are replaced even
                        // though the pink button groups them with the two excluded kinds.
                        if (
                            item.Tags.IndexOf("中文排版") < 0 &&
                            item.Tags.IndexOf("合规性检验") < 0 &&
                            item.Tags != "未明确" &&
                            item.Tags != "术语一致性"
                            )
                        {
                            MarkSingle(item, true);
                            i++;
                        }
                    }
                }
                finally
                {
                    Globals.ThisAddIn.Application.ScreenUpdating = true;
                }
                // i counts items processed, not the occurrences Word replaced, and an exception
                // skips this message after screen updating is restored.
                MessageBox.Show($"已经在当前文档进行 {i} 次替换");
            }
        }
    }


}
