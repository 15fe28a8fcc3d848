/*
 * Supplies the AudioDistResultViewModel as the result pane of the shared audio view.
 * AudioViewModel.Initialize calls CreateResultViewModel and places the returned result in its
 * Normal layout.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
    public class AudioDistViewModel : AudioViewModel
    {
        public AudioDistViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact type is built, which leaves a derived type's
            // constructor to run it.
            if (GetType() == typeof(AudioDistViewModel))
            {
                Initialize();
            }
        }

        protected override AudioResultViewModel CreateResultViewModel()
        {
            return new AudioDistResultViewModel(ViewData, this, ViewLocator.CreateChild("ResultSummary"), ServiceContext);
        }
    }
}
