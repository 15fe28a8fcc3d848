/*
 * Builds the digital-demodulation page of the LTE window-configuration dialog. After the base
 * setup it pulls eleven named values from the view data, covering symbol and state shapes, table
 * format, time and frequency units, the 2D average line, state size, eye length, phase offset,
 * unwrap reference and aperture. It then adds two section labels, one for digital demod and one
 * for phase/delay.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Agilent.SA.Measurements;
    using Agilent.SA.Application.ResourceCatalog;

    [ViewAttribute(typeof(LteDigDemodWndView))]
    public class LteDigDemodWndViewModel : DialogTablePageViewModel
    {
        public LteDigDemodWndViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteDigDemodWndViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, ViewData, LteUiNames.DemodSymbolShape, LteUiNames.DemodStateShape,
                LteUiNames.DemodTblFormat, LteUiNames.DemodTimeUnit, LteUiNames.DemodFreqUnit, LteUiNames.DemodShow2DAvgLine,
                LteUiNames.DemodStateSize, LteUiNames.XEyeLength, LteUiNames.PhsOffset, LteUiNames.UnwrapRef, LteUiNames.Aperture);
            // The variable is reused, but each AddValue receives its own LocalLabel with its own
            // name and label function.
            LocalLabel dmdCfg = new LocalLabel("DigDemodEntry");
            dmdCfg.LabelFunc = (() => SoftpanelResources.Methods.DigitalDemod);
            AddValue(dmdCfg);
            dmdCfg = new LocalLabel("PhaseDelayEntry");
            dmdCfg.LabelFunc = (() => SoftpanelResources.Methods.PhaseSlashDelay);
            AddValue(dmdCfg);
        }
    }
}
