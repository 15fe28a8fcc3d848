/*
 * Supplies the AudioLevelResultViewModel as the result pane of the shared audio view. The base
 * Initialize asks for it through CreateResultViewModel and pairs it with the settings table.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
    public class AudioLevelViewModel : AudioViewModel
    {
        public AudioLevelViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived type's constructor decides
            // when it runs.
            if (GetType() == typeof(AudioLevelViewModel))
            {
                Initialize();
            }
        }

        protected override AudioResultViewModel CreateResultViewModel()
        {
            return new AudioLevelResultViewModel(ViewData, this, ViewLocator.CreateChild("ResultSummary"), ServiceContext);
        }
    }
}
