using System.Linq;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Units = Keysight.XFramework.Common.Units;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the "View Data" relating to <see cref="TuneListenSettings"/>
    /// and for <see cref="TuneListenDeluxeSettings" />
    /// </summary>
    /// <remarks>
    /// The constructor(s) for this view data take a flag to indicate that license should
    /// be checked
    /// </remarks>
    public class TuneListenViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TuneListenViewData"/> class.
        /// </summary>
        /// <param name="info">Contains information about which key(s) should be used for each value</param>
        /// <param name="meas">The <see cref="TuneListenSettings"/> object.</param>
        /// <param name="serviceContext">The <see cref="ServiceContext"/>.</param>
        /// <param name="checkLicense"><c>true</c> to check license else not</param>
        public TuneListenViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext,
            bool checkLicense = true) : base(meas, info, serviceContext)
        {
            // When license checking is off every control is added; otherwise the whole group
            // depends on the demod-exists flag, which must be present because SafeGet is used on
            // it.
            if (!checkLicense || Data.SafeGet<IBooleanParameter>("ADemodExists").Value)
            {
                // DemodType
                AddValue(SaUtils.GetDemodTypeValue(Data));

                // DemodTime
                if (Data.Contains("DemodTime")
                    && !ValuesInfo.ExcludeKeys.Contains("DemodTime")) AddNumericValue("DemodTime", UnitTerminations.TimeUnits, () => SoftpanelResources.Methods.DemodTime());

                // AMChannelBW
                if (Data.Contains("AMChannelBW")
                    && !ValuesInfo.ExcludeKeys.Contains("AMChannelBW")) AddNumericValue("AMChannelBW",
                        Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), () => SoftpanelResources.Methods.AMChannelBW);

                // FMChannelBW
                if (Data.Contains("FMChannelBW")
                    && !ValuesInfo.ExcludeKeys.Contains("FMChannelBW")) AddNumericValue("FMChannelBW",
                        Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), () => SoftpanelResources.Methods.FMChannelBW);

                // PMChannelBW
                if (Data.Contains("PMChannelBW")
                    && !ValuesInfo.ExcludeKeys.Contains("PMChannelBW")) AddNumericValue("PMChannelBW",
                        Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), () => SoftpanelResources.Methods.PMChannelBW);

                // Deemphasis
                AddEnumValue("Deemphasis", typeof (Deemphasis), () => SoftpanelResources.Methods.FMDemodDeemphasis1());
            }
        }
    }
}
