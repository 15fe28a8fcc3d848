/*
 * Measurement standard panel for this mode, which keeps the base panel's behavior except for
 * adding the radio standard presets dialog.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Tdscdma
{
    [View (typeof (MeasStandardPanelView))]
    public class TdMeasStandardPanelViewModel : MeasStandardPanelViewModel
    {
        public TdMeasStandardPanelViewModel(
            IViewDataEx viewdata,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base (viewdata, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a derived class must call Initialize itself.
            if (this.GetType () == typeof (TdMeasStandardPanelViewModel))
            {
                this.Initialize (viewdata);
            }
        }

        /// <summary>
        /// The empty override replaces the base step, so this panel adds no presets dialog.
        /// </summary>
        protected override void AddRadioStandardPresetsDialog ()
        {
        }
    }
}
