/*
 * Supplies the AudioFreqResultViewModel as the result pane of the shared audio view. The base
 * Initialize asks for it through CreateResultViewModel and puts it first in the Normal layout.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
    public class AudioFreqViewModel : AudioViewModel
    {
        public AudioFreqViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check keeps Initialize from running twice when a derived type is
            // built.
            if (GetType() == typeof(AudioFreqViewModel))
            {
                Initialize();
            }
        }

        protected override AudioResultViewModel CreateResultViewModel()
        {
            return new AudioFreqResultViewModel(ViewData, this, ViewLocator.CreateChild("ResultSummary"), ServiceContext);
        }
    }
}
