/*
 * Single shared store of places and a selected index; InsertPlacesBlock draws one polyline per
 * entry in List.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace StandardPeckerZWCADAddIn;

public class ZalterioModel : INotifyPropertyChanged
{
    private static readonly ZalterioModel _instance = new();

    public static ZalterioModel Default => _instance;


    private ZalterioModel()
    {
    }

    public ObservableCollection<Place> List { get; } = new();

    /// <summary>
    /// -1 is the starting value, before any index is set.
    /// </summary>
    private int _index = -1;

    public int Index
    {
        get => _index;
        set
        {
            // Setting the same value raises no event, so listeners only see real changes.
            if (_index == value)
                return;
            _index = value;
            RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Index)));
        }
    }

    /// <summary>
    /// Keeps the event's backing field out of serialization.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        PropertyChanged?.Invoke(this, eventArgs);
    }
}
