/*
 * Fills the measurement setup summary dialog page. It adds three label-or-string entries, then
 * Average Number, Average Mode and, when present, NoiseCorrections with longer labels. Finally it
 * adds every other ViewData value through AddAllValuesExcept. The names collected in
 * showStdParamList are the ones that last call skips, so the relabeled parameters are not added a
 * second time.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    [View(typeof(MonitorSpectrumMeasSetupSummaryTableView))]
    public class MonitorSpectrumMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public MonitorSpectrumMeasSetupSummaryTableViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MonitorSpectrumMeasSetupSummaryTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;

            AddValue(new LocalLabel("Averaging")
            {
                LabelFunc = () => SoftpanelResources.Methods.Averaging(),
            });

            AddValue(new LocalLabel("Advanced")
            {
                LabelFunc = () => SoftpanelResources.Methods.Advanced(),
            });

            // TouchSetting holds a string fixed once at construction, while the two labels above
            // are given functions.
            LocalStringValue touchSettingValue = new LocalStringValue("TouchSetting")
            {
                Value = SoftpanelResources.Methods.TouchSetting()
            };
            AddValue(touchSettingValue);

            //Display the other parameters
            List<string> showStdParamList = new List<string>();
            NumericParamValue paramValue;
            EnumParamValue enumValue;
            showStdParamList.Add("Average Number");
            // Average Number and Average Mode are fetched with SafeGetCopy unconditionally.
            // NoiseCorrections below uses TrySafeGetCopy and is added only if found.
            paramValue = ViewData.SafeGetCopy<NumericParamValue>("Average Number");
            paramValue.LabelFunc = () => SoftpanelResources.Methods.AverageNumberComplete();
            AddValue(paramValue);

            showStdParamList.Add("Average Mode");
            enumValue = ViewData.SafeGetCopy<EnumParamValue>("Average Mode");
            enumValue.LabelFunc = () => SoftpanelResources.Methods.AverageModeLong();
            AddValue(enumValue);

            // The name goes on the exclusion list before the lookup, so it is excluded whether or
            // not the lookup succeeds.
            showStdParamList.Add("NoiseCorrections");
            if (ViewData.TrySafeGetCopy<EnumParamValue>(
                "NoiseCorrections",
                out enumValue))
            {
                enumValue.LabelFunc = () => SoftpanelResources.Methods.NFE();
                AddValue(enumValue);
            }

            // Runs last, once the exclusion list holds all three names.
            ValueUtils.AddAllValuesExcept(
                this,
                ViewData,
                showStdParamList);
        }
    }
}
