/*
 * Supplies the AudioSinadResultViewModel as the result pane of the shared audio view.
 * AudioViewModel.Initialize obtains it through CreateResultViewModel and shows it beside the
 * settings table.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
    public class AudioSinadViewModel : AudioViewModel
    {
        public AudioSinadViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact type is built, leaving a derived type's
            // constructor to run it.
            if (GetType() == typeof(AudioSinadViewModel))
            {
                Initialize();
            }
        }

        protected override AudioResultViewModel CreateResultViewModel()
        {
            return new AudioSinadResultViewModel(ViewData, this, ViewLocator.CreateChild("ResultSummary"), ServiceContext);
        }
    }
}
