/*
 * Builds the Meas Setup summary table dialog, which shows the view data's values with the noise
 * corrections entry relabelled.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
        using Keysight.XFramework.Presentation;
        using Agilent.SA.Application.ResourceCatalog;
        using Keysight.SA.Data;
        using Keysight.XFramework.Common;
        using Agilent.SA.InstInterfaces;
        using Agilent.SA.Measurements.SpotFrequency;

        [View(typeof(SpotFreqSummaryTableView))]
        internal class SpotFreqSummaryTableVM : DialogPageViewModelEx
        {
            public SpotFreqSummaryTableVM(IViewDataEx viewData, IViewModel parent,
                Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                if (this.GetType() == typeof(SpotFreqSummaryTableVM))
                {
                    Initialize();
                }
            }

            protected void Initialize()
            {
                base.Initialize();
                // Noise corrections is skipped here so that it is added only once, below, with its
                // own label.
                ValueUtils.AddAllValuesExcept(this, ViewData, "NoiseCorrections");

                // The value is taken through SafeGetCopy and relabelled with the NFE text before
                // it is added in place of the skipped one.
                var nfe = ViewData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
                nfe.LabelFunc = SoftpanelResources.Methods.NFE;

                AddValue(nfe);

                // The dialog title is read from resources each time the name is requested.
                Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
            }
        }
    

}
