/*
 * Holds one shared, observable list of Place entries plus a selected index. Each Place pairs a
 * text with exactly four 2D points and derives its midpoint from the first and third. The Fody
 * attribute injects change notification into these classes.
 */
using IFoxCAD.Cad;
using Newtonsoft.Json;
using PropertyChanged;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace StandardPeckerGstarCAD2026
{
    [AddINotifyPropertyChangedInterface]
    public class ZalterioModel
    {
        public static ZalterioModel Default => _default;

        readonly ObservableCollection<Place> _list = new ObservableCollection<Place>();
        /// <summary>
        /// -1 means nothing is selected. Index is not checked against List's bounds.
        /// </summary>
        int _index = -1;

        /// <summary>
        /// Private constructor plus static readonly field make Default the only instance.
        /// </summary>
        private static readonly ZalterioModel _default = new ZalterioModel();
        private ZalterioModel()
        { }

        /// <summary>
        /// 地点列表
        /// </summary>
        public ObservableCollection<Place> List => _list;


        public int Index { get => _index; set => _index = value; }
    }


    [AddINotifyPropertyChangedInterface]
    public class Place
    {
        public Place(string neiRong, List<Gssoft.Gscad.Geometry.Point2d> ptList)
        {
            this.Str = neiRong;
            // Any count other than four throws, e.g. three points.
            if (ptList.Count != 4)
            {
                throw new System.Exception("参数异常");
            }

            Pt0 = ptList[0];
            Pt1 = ptList[1];
            Pt2 = ptList[2];
            Pt3 = ptList[3];
        }
        public string Str { get; }

        [JsonIgnore]
        public List<Gssoft.Gscad.Geometry.Point2d> PtList => new List<Gssoft.Gscad.Geometry.Point2d>() { Pt0, Pt1, Pt2, Pt3 };

        public Gssoft.Gscad.Geometry.Point2d Pt0 { get; }
        public Gssoft.Gscad.Geometry.Point2d Pt1 { get; }
        public Gssoft.Gscad.Geometry.Point2d Pt2 { get; }
        public Gssoft.Gscad.Geometry.Point2d Pt3 { get; }
        [JsonIgnore]
        public Gssoft.Gscad.Geometry.Point2d MidPoint
        {
            get
            {
                // Example: Pt0 (0,0) and Pt2 (4,2) give (2,1).
                return Pt0.GetMidPointTo(Pt2);
            }
        }
    }
}
