/*
 * Provides the view model for the EMI measurement-standard panel, which uses the shared
 * MeasStandardPanelView and the base panel behaviour except for the radio-standard presets dialog.
 */
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Controls;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(MeasStandardPanelView))]
    public class EmiMeasStandardPanelViewModel : MeasStandardPanelViewModel
    {
        public EmiMeasStandardPanelViewModel(IViewDataEx viewdata, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            :base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed, so a subclass can run it
            // itself once its own constructor has finished.
            if (this.GetType() == typeof(EmiMeasStandardPanelViewModel))
            {
                this.Initialize(viewdata);
            }
        }

        /// <summary>
        /// Left empty so the base version never runs and no presets dialog is added.
        /// </summary>
        protected override void AddRadioStandardPresetsDialog()
        {
        }
    }
}
