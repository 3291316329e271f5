/*
 * Keeps shared state for drawing frames. The single Default instance holds an observable list of
 * Place items, which Main.ViewPort draws, and a selected index that raises PropertyChanged only
 * when its value changes. Each Place is a fixed four-corner frame with a text, and its point list
 * and midpoint are derived on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Autodesk.AutoCAD.Geometry;

using IFoxCAD.Cad;

using Newtonsoft.Json;

namespace StandardPeckerCADAddIn
{
    public class ZalterioModel : INotifyPropertyChanged
    {
        public static ZalterioModel Default { get; } = new ZalterioModel();

        private readonly ObservableCollection<Place> list = new ObservableCollection<Place>();
        /// <summary>
        /// The index starts at -1, outside the range of valid list positions.
        /// </summary>
        private int index = -1;

        private ZalterioModel()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<Place> List
        {
            get { return list; }
        }

        public int Index
        {
            get { return index; }
            set
            {
                // Assigning the same value again returns early, so setting 2 twice raises only one
                // event.
                if (index == value)
                {
                    return;
                }

                index = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Index)));
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }

    public class Place : INotifyPropertyChanged
    {
        private readonly string neiRong;

        private readonly Point2d pt0;
        private readonly Point2d pt1;
        private readonly Point2d pt2;
        private readonly Point2d pt3;

        public Place(string neiRong, List<Point2d> ptList)
        {
            this.neiRong = neiRong;
            // Any count other than four throws, although the text has already been stored by then.
            if (ptList.Count != 4)
                throw new Exception("内觉不等于四个点的框");
            this.pt0 = ptList[0];
            this.pt1 = ptList[1];
            this.pt2 = ptList[2];
            this.pt3 = ptList[3];
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Str
        {
            get { return neiRong; }
        }

        /// <summary>
        /// Derived members are excluded from JSON, so only Str and Pt0 to Pt3 are serialised.
        /// </summary>
        [JsonIgnore]
        public List<Point2d> PtList
        {
            // A new list is built on each read, so changing it does not alter the Place. Its order
            // from Pt0 to Pt3 sets the vertex order of the drawn outline.
            get { return new List<Point2d> { Pt0, Pt1, Pt2, Pt3 }; }
        }

        public Point2d Pt0 => pt0;

        public Point2d Pt1 => pt1;

        public Point2d Pt2 => pt2;

        public Point2d Pt3 => pt3;

        [JsonIgnore]
        public Point2d MidPoint => pt0.GetMidPointTo(pt2);

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
