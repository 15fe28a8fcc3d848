/*
 * Keeps a list of marker descriptions in step with a marker adapter and tracks which markers need
 * redrawing. UpdateMarkerCollection copies the adapter's selection and x-scale type, then has the
 * adapter refresh each existing entry by its position. The painting side then reads, clears or
 * forces the ChangedSincePaint flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Types;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// collection of markers.
    /// </summary>
    public class MarkerCollection : List<MarkerInfo>
    {
        public int SelectedIndex { get; set; }

        public Color Background { get; set; }

        public ScaleType XScaleType { get; set; }

        public void UpdateMarkerCollection(MarkerAdapter adapter)
        {
            UpdateMarkerCollection(this, adapter);
        }

        public static void UpdateMarkerCollection(MarkerCollection collection, MarkerAdapter adapter)
        {
            if (adapter == null)
                return;

            // The adapter's selected number is one higher than the list index: number 3 selects
            // entry 2, and number 0 gives -1.
            collection.SelectedIndex = adapter.GetSelectedNumber() - 1;
            collection.XScaleType = adapter.XScaleType;

            // The loop refreshes only entries already present; it neither adds nor removes any.
            for (int i = 0; i < collection.Count; i++)
            {
                SetMarkerInfo(collection[i], i, adapter);
            }
        }

        private static void SetMarkerInfo(MarkerInfo marker, int index, MarkerAdapter adapter)
        {
            adapter.UpdateMarkerInfo(marker, index);
        }

        public bool HasAnyChangedSinceRepaint()
        {
            return this.Any(info => info.ChangedSincePaint);
        }

        public void ClearChangedFlag()
        {
            foreach (MarkerInfo info in this)
            {
                info.ChangedSincePaint = false;
            }
        }

        public void ForceRepaint()
        {
            ForEach(info =>
            {
                // Markers that are off keep their flag, so forcing a repaint does not report them
                // as changed.
                if (info.Mode != MarkerMode.Off)
                {
                    info.ChangedSincePaint = true;
                }
            });
        }
    }
}
