/*
 * Defines the plugin's CAD commands and two data models. Most commands hand straight to
 * MiniprogramEx helpers or a form. STDSearch first asks the server for a token, then opens the
 * search page with that token in the query string. ZalterioModel is one shared instance holding a
 * collection of Place entries and a selection index that raises change notifications. Each Place
 * holds a text and exactly four 2D points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using IFoxCAD.Cad;
using Newtonsoft.Json;
using Lorrazo.StandardPecker.Common;
using StandardPeckerGstarCAD2025.Program;
using Z.ExtensionMethods;
using Gssoft.Gscad.Geometry;
using Gssoft.Gscad.Windows;
using Gssoft.Gscad.EditorInput;
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.Runtime;
using Exception = System.Exception;

namespace StandardPeckerGstarCAD2025
{
    public static class PSetTool
    {
        static PaletteSet _ps;

        /// <summary>
        /// Maps only the "code" field of the token response's data.
        /// </summary>
        private class SearchResult
        {
            [JsonProperty("code")] public string Code { get; set; }
        }

        // 标准检查
        [CommandMethod("StdCheck")]
        public static void StdCheck()
        {
            MiniprogramEx.OpenCheckHosts();
        }

        // 法规检查
        [CommandMethod("LawCheck")]
        public static void LawCheck()
        {
            MiniprogramEx.OpenCheckLaw();
        }

        // 打开网站
        [CommandMethod("WebSiteCheck")]
        public static void WebSiteCheck() //查看法规
        {
            MiniprogramEx.OpenWeb(LorrazoGlobal.AppSettings.Site);
        }

        // 关键词检索
        [CommandMethod("STDSearch")]
        public static void STDSearch()
        {
            try
            {
                var url = LorrazoGlobal.AppSettings.ServerPath + "/apis/browser/token";
                var res = WebApiClient.Get(url);
                // A null, empty or whitespace response stops here, before any JSON parsing.
                if (res.IsNullOrWhiteSpace())
                {
                    MessageBox.Show("标准资料系统服务异常。");
                    return;
                }

                var apiResponse = JsonConvert.DeserializeObject<ApiResponse<SearchResult>>(res);

                var text = apiResponse?.Data?.Code;
                // Three failure cases share one branch: nothing deserialized, IsSuccess false, or
                // an empty code. The server's message is shown if it has one, otherwise a fixed
                // fallback.
                if (apiResponse == null || apiResponse.IsSuccess == false || text.IsNullOrWhiteSpace())
                {
                    MessageBox.Show(apiResponse?.Message ?? "无法获取登录token");
                    return;
                }

                // EscapeDataString keeps characters such as '&' or '+' in the token from breaking
                // the query string.
                MiniprogramEx.OpenWeb(
                    LorrazoGlobal.AppSettings.ServerPath + "/iframe/search?t=menu&token=" +
                    Uri.EscapeDataString(text));
            }
            catch (Exception ex)
            {
                // Any exception, including a JSON parse error, ends in this one generic message.
                MessageBox.Show("快捷指令执行错误。");
            }
        }

        // 打开宣传小程序窗体
        [CommandMethod("StdBZPLC")]
        public static void ShowMiniProgramPoster()
        {
            // The form is disposed once the modal dialog closes.
            using (var frm = new FrmMiniProgramPoster())
            {
                frm.ShowDialog();
            }
        }
        // 显示标准检查面板
        internal static void ShowResultForm()
        {
            //检查对话框
            using FrmResult result = new FrmResult();
            //界面显示
            result.ShowDialog();
        }
    }

    //单例数据模型
    public class ZalterioModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 默认的<see cref="ZalterioModel"/>实例。
        /// </summary>
        public static ZalterioModel Default { get; } = new();

        ///<summary>
        /// 表示地点集合的字段。
        ///</summary>
        private readonly ObservableCollection<Place> _list = [];

        ///<summary>
        /// 当前地点的字段。
        ///</summary>
        private int _index = -1;

        /// <summary>
        /// 当前模型。
        /// </summary>
        private ZalterioModel()
        {
        }

        ///<summary>
        /// 获取地点集合。 
        ///</summary>
        public ObservableCollection<Place> List => _list;

        ///<summary>
        /// 获取或设置当前地点，若为负，则表示未选择。
        ///</summary>
        public int Index
        {
            get => _index;
            set
            {
                // Assigning the current value, such as 2 when Index is already 2, returns without
                // raising an event.
                if (_index == value)
                {
                    return;
                }

                _index = value;
                // The setter raises the event directly with the name "Index" rather than through
                // OnPropertyChanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Index)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with whatever arguments the caller supplies.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }

    /// <summary>
    /// An immutable record of a text and four corner points; the points are stored as four separate
    /// properties rather than as a list.
    /// </summary>
    public class Place : INotifyPropertyChanged
    {
        /// <summary>
        /// Str is set before the count check. Any list without exactly four points throws, and a
        /// null list fails at Count. The list itself is not kept, so later changes to it do not
        /// affect the Place.
        /// </summary>
        public Place(string neiRong, List<Point2d> ptList)
        {
            Str = neiRong;
            if (ptList.Count != 4)
            {
                throw new Exception("数据格式错误。");
            }
            Pt0 = ptList[0];
            Pt1 = ptList[1];
            Pt2 = ptList[2];
            Pt3 = ptList[3];
        }
        public string Str { get; }

        [JsonIgnore]
        public List<Point2d> PtList => new List<Point2d>() { Pt0, Pt1, Pt2, Pt3 };

        public Point2d Pt0 { get; }

        public Point2d Pt1 { get; }

        public Point2d Pt2 { get; }

        public Point2d Pt3 { get; }
        [JsonIgnore]
        public Point2d MidPoint => Pt0.GetMidPointTo(Pt2);

        /// <summary>
        /// All properties are read-only after construction, so nothing inside Place changes after
        /// the constructor runs.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
