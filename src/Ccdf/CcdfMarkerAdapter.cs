/*
 * Formats CCDF marker readouts. The X value is shown with no units through a converter that uses
 * the `"dB"` unit text and two decimals. The Y value is the parameter's formatted text followed by
 * `" %"`, and the X label switches between the delta and absolute resource strings according to
 * the selected marker's mode.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    public class CcdfMarkerAdapter : MarkerAdapter
    {
        #region Constructors

        public CcdfMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
        }

        #endregion

        #region MarkerViewAdapter

        /// <summary>
        /// The base is called first so that the two assignments after it replace whatever units and
        /// converter the base set.
        /// </summary>
        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            base.SetInputMarkerXProperties(paramValue, model);
            paramValue.Units = Keysight.XFramework.Common.Units.NoUnits;
            paramValue.Converter = new SingleUnitConverter("dB", "{0:f2}");
        }

        /// <summary>
        /// `index` is zero-based into the Y parameter array. A marker whose state is off yields an
        /// empty string, and the Y array is not read at all in that case.
        /// </summary>
        public override string GetYString(int index)
        {
            if (!GetState(index))
            {
                return "";
            }
            IDoubleParameter doubleParameter = Dictionary.SafeGet<IDoubleParameterArray>(Keys.Y)[index];

            string paramString = doubleParameter.FormattedValue;
            return paramString + " %";
        }

        protected override string GetXLabel(IDataDictionary model)
        {
            // `GetSelectedNumber` is treated as one-based, so marker 1 becomes index 0 for
            // `GetMode`.
            int marker = GetSelectedNumber() - 1;
            return (GetMode(marker) == MarkerMode.Delta) ? SoftpanelResources.MarkerDeltaXValue : SoftpanelResources.MarkerXValue;
        }

        #endregion MarkerViewAdapter
    }
}
