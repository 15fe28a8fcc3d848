// Hand-written plain stand-in (host framework): the host's refresh. Once the host shows a measurement, it runs the
// Refresh of the measurement's view models at the measurement's interval on the UI thread, as the host does, so
// that the results follow the engine's data (a trace view model's Refresh runs its UpdateResults, a result table updates
// its rows' source).
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;

    public partial class ViewModelBase
    {
        /// <summary>Brings the view model up to the engine's data; the host calls it at each refresh tick.</summary>
        protected virtual void Refresh() { }

        /// <summary>
        /// The host's refresh tick for this view model: its Refresh, then each result table it shows brings its rows'
        /// source up to the engine's data.
        /// </summary>
        public virtual void RefreshFromHost()
        {
            Refresh();
            foreach (var table in Values.OfType<LocalDataTable>().ToList())
            {
                table.UpdateResultSource?.Invoke();
            }
        }
    }

    /// <summary>The host's refresh timer.</summary>
    public static class HostRefresh
    {
        /// <summary>The interval the host refreshes at when a measurement sets none.</summary>
        public static TimeSpan DefaultInterval { get; } = TimeSpan.FromMilliseconds(100);

        /// <summary>Starts refreshing the shown view models (measurement first) at the interval, on this thread's dispatcher.</summary>
        public static DispatcherTimer Start(TimeSpan interval, IEnumerable<object> shown)
        {
            var models = shown.OfType<ViewModelBase>().ToList();
            var timer = new DispatcherTimer { Interval = interval > TimeSpan.Zero ? interval : DefaultInterval };
            timer.Tick += (sender, e) => models.ForEach(model => model.RefreshFromHost());
            timer.Start();
            return timer;
        }
    }
}
