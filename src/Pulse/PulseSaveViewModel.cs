/*
 * Save panel for the pulse measurement, built on SaveViewModel. It always offers masks through a
 * PulseSaveRecallMaskViewModel in save mode, and creates a PulseSaveMeasDataViewModel under a
 * child locator named by childName.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// SaveViewModel for Pulse
    /// </summary>
    internal sealed class PulseSaveViewModel : SaveViewModel
    {
        public PulseSaveViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName) :
            base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext, false, false)
        {
            Initialize();
        }

        protected override bool HasMasks
        {
            get
            {
                return true;
            }
        }

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // The final true puts the shared mask panel into save mode.
            return new PulseSaveRecallMaskViewModel(Model, this, childName, Keys.SaveMaskSaveRecallPanel, SoftpanelResources.Methods.SaveAs_Slider, true);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new PulseSaveMeasDataViewModel(Model, this, ViewLocator.CreateChild(childName));
        }
    }
}
