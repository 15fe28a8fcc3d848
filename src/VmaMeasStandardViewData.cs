/*
 * Exposes the radio-standard setting as an enum value with a resource label, unless the values
 * info excludes that key, and a static helper merges this view data into a caller's. The
 * constructor sets Data before adding the value, because the enum value is created from Data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class VmaMeasStandardViewData : ViewData
    {
        public VmaMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            this.Measurement = meas;
            Data = Measurement.DataDictionary;

            AddRadioStandard();
        }

        private void AddRadioStandard()
        {
            // When the key is excluded, returning here leaves this view data with no
            // radio-standard entry at all.
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RadioStandard))
            {
                return;
            }
            var valueMetadata = new EnumParamValue(Data, Agilent.SA.Names.RadioStandard, null)
            {
                LabelFunc = SoftpanelResources.Methods.RadioStd
            };
            AddValue(valueMetadata);
        }

        public static void AddMeasStandardViewData(ViewData viewData)
        {
            // Each call builds a fresh instance, so the exclusion check is repeated against the
            // given view data's values info.
            viewData.Merge(new VmaMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
