/*
 * Builds the measure-at-marker result window: a frequency value and three detector rows, each
 * showing a measured amplitude, detector choice, dwell time and RBW. All rows bind to slots 0–2 of
 * the shared MAM parameter arrays.
 */
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;

using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(MeasureAtMarkerMetricsView))]
    public class MeasureAtMarkerMetricsViewModel : ResultViewModelEx
    {
        public MeasureAtMarkerMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Only the exact type initialises here, so a derived view model can run its own setup
            // instead.
            if (this.GetType() == typeof(MeasureAtMarkerMetricsViewModel))
            {
                Initialize();
            }
        }

        void Initialize()
        {
            base.Initialize();

            // Fixes the name and number this result is registered under.
            ResultName = "MeasureAtMarker";
            ResultNumber = 7;

            this.WindowTitle.LabelFunc = () => {
                return GetWindowTitle(SoftpanelResources.MeasureAtMarkerSingle);
            };

            this.Name.GetFunction = SoftpanelResources.Methods.MeasureAtMarkerSingle;

            this.AddValue(new NumericParamValue(Data, "MAMFrequency"));

            for (int i = 0; i < 3; i++)
            {
                // The copy keeps each closure bound to its own row; using i directly would leave
                // every closure with the loop's final value.
                int loc_index = i;

                // The values variable is reused for each array, and each control binds to element
                // loc_index of it.
                IParameterArray values = Data.SafeGet<IAmplitudeParameterArray>("MAMDetValue");
                string key = "MAMDetValue";

                ResultValueEx valueAmplitude = new ResultValueEx(key + (i + 1));

                valueAmplitude.GetFunction = () => {
                    return GetValueAsString(loc_index);
                };

                this.AddValue(valueAmplitude);

                values = Data.SafeGet<IEnumParameterArray>("MAMDetector");
                this.AddValue(new EnumParamValue(values, loc_index, typeof(DetectorMAM), "MAMDetector" + (i + 1)));

                values = Data.SafeGet<ITimeParameterArray>("MAMDetDwell");
                NumericParamValue v = new NumericParamValue(values, loc_index, "MAMDetDwell" + (i + 1));

                v.LabelFunc = SoftpanelResources.Methods.Dwell;
                v.Units = UnitTerminations.TimeUnits;

                this.AddValue(v);

                values = Data.SafeGet<IFrequencyParameterArray>("MAMRbw");
                v = new NumericParamValue(values, loc_index, "MAMRbw" + (i + 1));

                v.LabelFunc = SoftpanelResources.Methods.RBW;

                this.AddValue(v);
            }
        }

        public NumericParamValue MAMFrequency
        {
            get
            {
                return (NumericParamValue)this.Values["MAMFrequency"];
            }
        }

        string GetValueAsString(int index)
        {
            var paramArray = Data.SafeGet<IAmplitudeParameterArray>("MAMDetValue");
            // An amplitude of exactly -999 is shown as "---" instead of a formatted number.
            const double LOCAL_INVALID = -999;

            return paramArray[index].Value == LOCAL_INVALID ? "---" : paramArray[index].FormattedValue;
        }
    }
}
