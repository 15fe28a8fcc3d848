/*
 * Recall panel for the pulse measurement, built on RecallViewModel with a child locator from the
 * parent. It always offers masks through a PulseSaveRecallMaskViewModel in recall mode. It offers
 * measurement data, through a PulseRecallMeasDataViewModel, only when
 * PulseViewModel.SupportsRecordAndPlayback is set.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// RecallViewModel for Pulse Measurement
    /// </summary>
    internal sealed class PulseRecallViewModel : RecallViewModel
    {
        public PulseRecallViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName) :
            base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext, false, false)
        {
            Initialize();
        }

        protected override bool HasMeasData
        {
            get
            {
                return PulseViewModel.SupportsRecordAndPlayback;
            }
        }

        protected override bool HasMasks
        {
            get
            {
                return true;
            }
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // The child locator is always created from Keys.MeasData; childName is not used.
            return new PulseRecallMeasDataViewModel(Model, this, ViewLocator.CreateChild(Keys.MeasData));
        }

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            return new PulseSaveRecallMaskViewModel(Model, this, childName, Keys.RecallMaskSaveRecallPanel, SoftpanelResources.Methods.RecallFrom, false);
        }
    }
}
