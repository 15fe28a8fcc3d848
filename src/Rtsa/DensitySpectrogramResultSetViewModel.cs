/*
 * Coordinates a two-pane view whose result at ordinal 1 is a density display and whose result at
 * ordinal 2 is a spectrogram. On activation it saves the spectrogram's playback flag and turns
 * playback off. On deactivation it writes the saved flag back, but only if activation had saved
 * it. On each refresh while active, it copies the density's left and right graph margins onto the
 * spectrogram so the two plots share the same margins. Each of these steps is skipped while
 * IsDirty is set.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Graph;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;

using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// Class that has views for Density and Spectrogram
    /// </summary>
    public class DensitySpectrogramResultSetViewModel : DualHorizontalResultViewModel
    {
        /// <summary>
        /// Set once activation has captured the spectrogram's playback flag, so deactivation never
        /// restores a value that was not read.
        /// </summary>
        private bool _playbackInitialized = false;
        /// <summary>
        /// Holds the spectrogram's DoPlayback value from before activation forced it off.
        /// </summary>
        private bool _previousPlaybackState = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewData">The viewData.</param>
        /// <param name="parent">The parent View Model.</param>
        /// <param name="viewLocator">The viewLocator.</param>
        /// <param name="serviceContext">The serviceContext.</param>
        public DensitySpectrogramResultSetViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type, so a derived type
            // skips this call.
            if (this.GetType() == typeof(DensitySpectrogramResultSetViewModel))
                Initialize();
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets called when the measurement gets activated
        /// </summary>
        /// <param name="view">the view of the result viewmodel</param>
        protected override void Activated(object view)
        {
            base.Activated(view);

            // The base activation runs first and always, but the playback capture is skipped while
            // dirty.
            if (IsDirty.Value)
                return;
            if ((GetResultByOrdinal(2) != null) && GetResultByOrdinal(2) is SpectrogramResultViewModel)
            {
                // The current flag is saved before playback is forced off, so deactivation can put
                // back whatever the user had.
                _previousPlaybackState = ((SpectrogramResultViewModel)GetResultByOrdinal(2)).DoPlayback;
                ((SpectrogramResultViewModel)GetResultByOrdinal(2)).DoPlayback = false;
                _playbackInitialized = true;
            }
        }

        /// <summary>
        /// Gets called when the measurment gets deactivate.
        /// </summary>
        /// <param name="view">the view of the result viewmodel</param>
        protected override void Deactivated(object view)
        {
            if (IsDirty.Value)
                return;
            // If activation was skipped or found no spectrogram, the flag stays false and nothing
            // is restored.
            if ((GetResultByOrdinal(2) != null) && GetResultByOrdinal(2) is SpectrogramResultViewModel && _playbackInitialized)
            {
                ((SpectrogramResultViewModel)GetResultByOrdinal(2)).DoPlayback = _previousPlaybackState;
            }
            // The base is called last, after the playback state has been restored.
            base.Deactivated(view);
        }
        /// <summary>
        /// Refresh.
        /// </summary>
        protected override void Refresh()
        {
            // The base refresh runs even when dirty, and only the margin sync is skipped.
            base.Refresh();
            if (IsDirty.Value)
                return;
            if (IsActive)
            {
                object density = GetResultByOrdinal(1);
                object spect = GetResultByOrdinal(2);
                // The margin sync runs only when ordinal 1 is a density and ordinal 2 is a
                // spectrogram; any other pairing is left alone.
                if (density is DensityResultViewModel && spect is SpectrogramResultViewModel)
                {
                    if (((SpectrogramResultViewModel)spect).LeftGraphMargin != ((DensityResultViewModel)density).LeftGraphMargin)
                    {
                        ((SpectrogramResultViewModel)spect).LeftGraphMargin = ((DensityResultViewModel)density).LeftGraphMargin;
                        // If the spectrogram's setter did not take the density value as given, the
                        // density adopts the spectrogram's value instead, so both still end up
                        // equal.
                        if (((SpectrogramResultViewModel)spect).LeftGraphMargin != ((DensityResultViewModel)density).LeftGraphMargin) // keep this check
                        {
                            ((DensityResultViewModel)density).LeftGraphMargin = ((SpectrogramResultViewModel)spect).LeftGraphMargin;
                        }
                    }
                    // The right margin flows one way only, from density to spectrogram, with no
                    // check afterwards.
                    if (((SpectrogramResultViewModel)spect).RightGraphMargin != ((DensityResultViewModel)density).RightGraphMargin)
                    {
                        ((SpectrogramResultViewModel)spect).RightGraphMargin = ((DensityResultViewModel)density).RightGraphMargin;
                    }
                }
            }
        }
    }
}
