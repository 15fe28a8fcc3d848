/*
 * Displays a collection of pulse scans in a WPF draw engine and feeds the engine only the scans it
 * has not yet seen. Setting Scans builds a DataScanAdapter that answers the engine's scan queries
 * from the collection. Coercing Scans pushes any new scan data into the engine. WPF runs coercion
 * before the changed callback, so that push works on the collection and adapter already held in
 * _scans and _dataScan. Slots and MapAppearance only trigger a background refresh or forward the
 * map appearance. The X-axis overrides keep the axis minimum no greater than its maximum when the
 * Y coordinate is time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.Pulse;
using Xsa.Presentation.Graph;
using IDataScan = Agilent.SA.Graph.DrawEngine.Wpf.IDataScan;

namespace Xsa.Presentation.Pulse
{
    internal class PulseGraph : BasicGraph
    {
        /// <summary>
        /// The changed callback for Slots is empty, so the coerce callback does all the work for
        /// this property.
        /// </summary>
        public static readonly DependencyProperty SlotsProperty =
            DependencyProperty.Register("Slots", typeof(List<PulseHighlightInfo>), typeof(PulseGraph),
                                        new PropertyMetadata(null, SlotsChanged, SlotsCoerceValue));

        private static void SlotsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns baseValue unchanged, so coercion never alters the list. Its only effect is a
        /// background refresh of the draw engine.
        /// </summary>
        private static object SlotsCoerceValue(DependencyObject d, object baseValue)
        {
            ((PulseGraph)d).RefreshBackground();
            return baseValue;
        }

        public List<PulseHighlightInfo> Slots
        {
            get
            {
                return (List<PulseHighlightInfo>)GetValue(SlotsProperty);
            }
            set
            {
                SetValue(SlotsProperty, value);
            }
        }

        public static readonly DependencyProperty MapAppearanceProperty =
            DependencyProperty.Register("MapAppearance", typeof(MapType), typeof(PulseGraph),
                                        new PropertyMetadata(MapType.Color,
                                                             MapAppearnceChanged));

        private static void MapAppearnceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PulseGraph)d).UpdateMapAppearance();
        }

        public MapType MapAppearance
        {
            get { return (MapType)GetValue(MapAppearanceProperty); }
            set { SetValue(MapAppearanceProperty, value); }
        }

        public static readonly DependencyProperty ScansProperty =
            DependencyProperty.Register("Scans", typeof(IScanCollection), typeof(PulseGraph),
                                        new PropertyMetadata(null,
                                                             ScansChanged,
                                                             ScancCoerceValue));

        private static void ScansChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PulseGraph)d).UpdateScans();
        }

        private static object ScancCoerceValue(DependencyObject d, object baseValue)
        {
            ((PulseGraph)d).UpdateScanData();
            return baseValue;
        }

        public IScanCollection Scans
        {
            get { return (IScanCollection)GetValue(ScansProperty); }
            set { SetValue(ScansProperty, value); }
        }

        /// <summary>
        /// Refresh-on-change is turned off while the sum map is configured and turned back on at
        /// the end. The settings are therefore applied as a batch rather than refreshing after each
        /// one.
        /// </summary>
        public PulseGraph()
        {
            DrawEngine.IsRefreshOnChanged = false;
            DrawEngine.CMap.IsSumContinuous = true;
            DrawEngine.CMap.IsSumScaleAuto = true;
            DrawEngine.CMap.SumDataBytes = 4;
            DrawEngine.IsRefreshOnChanged = true;
        }

        private void RefreshBackground()
        {
            DrawEngine.Refresh(RefreshType.Background);
        }

        private void UpdateMapAppearance()
        {
            DrawEngine.CMap.Appearance = MapAppearance;
        }

        /// <summary>
        /// Replaces the adapter whenever Scans changes, even if the new adapter wraps the same
        /// collection. The engine then receives the new adapter, or null when there are no scans.
        /// </summary>
        private void UpdateScans()
        {
            _scans = Scans;
            if (_scans == null)
            {
                _dataScan = null;
            }
            else
            {
                // An adapter is made only for a non-null collection; with no scans the engine gets
                // no adapter.
                _dataScan = new DataScanAdapter(_scans);
            }

            DrawEngine.DataScan = _dataScan;
        }

        /// <summary>
        /// Runs only when the current scan id has moved or the collection reports it was cleared.
        /// firstId is the oldest id the collection still holds. For example, with CurrentScanId 10
        /// and NumberOfScans 4, firstId is 7. After a clear, the map is emptied and ids 7 through
        /// 10 are pushed. Without a clear and with _lastScanId 8, the start is max(7, 9) = 9, so
        /// only 9 and 10 are pushed. With _lastScanId 2, the start is 7, because ids 3 to 6 are no
        /// longer held.
        /// </summary>
        private void UpdateScanData()
        {
            var scans = _scans;
            if (scans == null || _dataScan == null)
                return;

            int newScanId = scans.CurrentScanId;
            if ((_lastScanId != newScanId) || scans.Cleared)
            {
                int firstId = newScanId - scans.NumberOfScans + 1;
                int startingId;
                if (scans.Cleared)
                {
                    startingId = Math.Max(firstId, 0);
                    DrawEngine.CMap.Clear();
                }
                else
                {
                    startingId = Math.Max(firstId, _lastScanId + 1);
                }

                for (int iScanId = startingId; iScanId <= newScanId; ++iScanId)
                {
                    int iScan = scans.GetScanIndexAtId(iScanId);
                    var floats = scans.GetData(iScan);
                    // A null data array ends the loop, so later ids in the range are not pushed.
                    // _lastScanId still advances to newScanId below, so they are not attempted on
                    // a later call either.
                    if (floats == null)
                        break;

                    // The adapter's position is updated before each DataSet call. Scans is the
                    // index plus one, so index 3 gives 4.
                    _dataScan.Scans = iScan + 1;
                    _dataScan.Scan = iScan;
                    _dataScan.ScanId = iScanId;

                    DrawEngine.CData.DataSet(floats, false, false, floats.Length, 0);
                }

                // The X origin and spacing are set with refresh paused so that they take effect
                // together. A single explicit Refresh then follows.
                DrawEngine.IsRefreshOnChanged = false;
                DrawEngine.CData.XFirst = scans.XFirst;
                DrawEngine.CData.XDelta = scans.XDelta;
                DrawEngine.IsRefreshOnChanged = true;

                DrawEngine.Refresh();
                _lastScanId = newScanId;
            }
        }

        private IScanCollection _scans;
        private DataScanAdapter _dataScan;
        /// <summary>
        /// Starts at 0, so on the first update without a clear the loop begins no earlier than id
        /// 1.
        /// </summary>
        private int _lastScanId;

        /// <summary>
        /// Left empty so that Y-coordinate updates from the base class have no effect on this
        /// graph.
        /// </summary>
        protected override void UpdateYCoordinate(DrawEngineAdapter.CoordinateType value)
        {
        }

        /// <summary>
        /// In time mode the axis minimum follows the data minimum. The maximum is raised first if
        /// needed so that the minimum never exceeds it. For example, with a maximum of 5 and a new
        /// value of 8, both become 8.
        /// </summary>
        protected override void UpdateXDataMin(double value)
        {
            if (DrawEngine.CScale.YCoordinate == YCoordType.Time)
            {
                if (DrawEngine.CScale.XAxisMax < value)
                    DrawEngine.CScale.XAxisMax = value;

                DrawEngine.CScale.XAxisMin = value;
            }

            base.UpdateXDataMin(value);
        }

        /// <summary>
        /// Mirrors UpdateXDataMin. The minimum is lowered first if it would exceed the new maximum.
        /// For example, with a minimum of 6 and a value of 2, both become 2.
        /// </summary>
        protected override void UpdateXDataMax(double value)
        {
            if (DrawEngine.CScale.YCoordinate == YCoordType.Time)
            {
                if (DrawEngine.CScale.XAxisMin > value)
                    DrawEngine.CScale.XAxisMin = value;

                DrawEngine.CScale.XAxisMax = value;
            }

            base.UpdateXDataMax(value);
        }

        /// <summary>
        /// Forwards every IDataScan query to the wrapped collection. Scan, ScanId and Scans are
        /// plain stored values that UpdateScanData writes for each pushed scan.
        /// </summary>
        private class DataScanAdapter : IDataScan
        {
            public DataScanAdapter(IScanCollection scans)
            {
                _scans = scans;
            }

            public int Scan { get; set; }

            public int ScanId { get; set; }

            public int Scans { get; set; }

            public Array DataAtScan(int iScan)
            {
                return _scans.GetData(iScan);
            }

            public double DurationScans(int iScan, int nScans)
            {
                return _scans.GetDurationForScans(iScan, nScans);
            }

            public int ScanAtDuration(ref double dDuration, int iScan, int nMaxScans)
            {
                return _scans.GetScanIndexAtDuration(ref dDuration, iScan, nMaxScans);
            }

            public int ScanAtId(int iScanId)
            {
                return _scans.GetScanIndexAtId(iScanId);
            }

            public int ScanAtTime(double timeSec)
            {
                return _scans.GetScanIndexAtTime(timeSec);
            }

            public int ScanAtTimeNear(double timeSec, int scanFirst, int scanLast, int scanNear)
            {
                return _scans.GetScanIndexAtTimeNear(timeSec, scanFirst, scanLast, scanNear);
            }

            public double TimeAtScan(int iScan)
            {
                return _scans.GetTime(iScan);
            }

            private readonly IScanCollection _scans;
        }
    }
}
