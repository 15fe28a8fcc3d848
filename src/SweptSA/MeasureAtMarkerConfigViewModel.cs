/*
 * Dialog page that configures measure-at-marker. It adds a result-window toggle, coupling and
 * preselector-centering values, and three detector/dwell-time pairs. The pairs are indexed
 * elements 0 to 2 of the MAMDetector and MAMDetDwell array parameters.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(MeasureAtMarkerConfigView))]
    public class MeasureAtMarkerConfigViewModel : DialogPageViewModelEx
    {
        IEnumParameter _viewType;

        public MeasureAtMarkerConfigViewModel(IDataDictionary data, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(data, parent, viewLocator, serviceContext)
        {
            if (typeof(MeasureAtMarkerConfigViewModel) == GetType())
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The ViewType parameter is fetched from the data dictionary and stored in a field.
            _viewType = Data.SafeGet<IEnumParameter>("ViewType");

            //---------MeasAtMarkerto setup view 
            BooleanParamValue mamWindow = new BooleanParamValue(Data, "MAMGUIWindow")
            {
                Documentation = "Specifies whether or not to display the measure at marker results window.",
                SCPI = "N/A - Soft Parameter",
                InitLabelType = BoolLabelType.TRUEFALSE,
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasureAtMarkerWindow2
            };
            // The cast to IViewValue selects the AddValue overload that takes a view value.
            AddValue((IViewValue)mamWindow);

            AddEnumValue("MAMCoupling", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.BWAndAvgTypeTitle2);

            AddOnOffValue("MAMCenterPresel", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CenteruWPresel);

            var mamDetector = Data.SafeGet<IEnumParameterArray>("MAMDetector");

            // Element 0 goes through the AddEnumValue helper. Elements 1 and 2 are built
            // explicitly so they can carry distinct names, MAMDetector2 and MAMDetector3, and
            // their own labels.
            AddEnumValue(mamDetector, 0, typeof(Agilent.SA.Types.DetectorMAM), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector1);
            AddValue(new EnumParamValue(mamDetector, 1, typeof(Agilent.SA.Types.DetectorMAM), "MAMDetector2") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector2 });
            AddValue(new EnumParamValue(mamDetector, 2, typeof(Agilent.SA.Types.DetectorMAM), "MAMDetector3") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector3 });

            var mamDetDwell = Data.SafeGet<INumericParameterArray>("MAMDetDwell");
            // Dwell times follow the same index pattern as the detectors. All three use time
            // units, and elements 1 and 2 are named MAMDetDwell2 and MAMDetDwell3.
            AddNumericValue(mamDetDwell, 0, UnitTerminations.TimeUnits, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector1DwellTime);
            AddValue(new NumericParamValue(mamDetDwell, 1, "MAMDetDwell2", true) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector2DwellTime, Units = UnitTerminations.TimeUnits });
            AddValue(new NumericParamValue(mamDetDwell, 2, "MAMDetDwell3", true) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Detector3DwellTime, Units = UnitTerminations.TimeUnits });
        }
    }
}
