/*
 * Builds the settings panel for the monitor spectrum display. The constructor runs Initialize only
 * when the object is exactly this class, so a derived class adds its own values first and then
 * calls Initialize itself. Initialize runs the base setup and then adds up to three settings, each
 * only when its key exists in the key map: two toggles for carrier and sub-block annotations, and
 * a carrier frequency type choice that is read-only unless the view selection is carrier info.
 */
namespace Xsa.Presentation.MonitorSpectrum
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.MonitorSpectrum;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Display View Model for the Multi Carrier measurement
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(MonMeasDisplayView))]
    public class MsrMonMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="MsrMonMeasDisplayViewModel"/> class.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="valuesInfo">The values info.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator</param>
        /// <param name="serviceContext">The service context</param>
        public MsrMonMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // The exact-type test stops Initialize from running here for a derived instance, whose
            // fields and values are not yet set up; the derived class calls it at the end of its
            // own Initialize instead.
            if (this.GetType() == typeof(MsrMonMeasDisplayViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        #endregion  // Construction

        #region Initialization

        /// <summary>
        /// Note: to allow for chaining of Initialize()
        /// derived classes should not call this base.Initialize(info)
        /// BUT SHOULD add the LHS values from their current class
        /// and then call the base class Initialize(info) at the
        /// end of the child class Initialize(info).
        /// </summary>
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize();

            // A null or empty key map adds no values, but the base setup above has still run.
            if (valuesInfo.KeyMap == null || valuesInfo.KeyMap.Count == 0)
            {
                return;
            }

            // Every ItemExists check below goes through this mapping, so a key left out of the map
            // leaves its setting off the panel.
            MappedParameter param = new MappedParameter(this.Data, valuesInfo.KeyMap);

            BooleanParamValue boolParam;
            if (param.ItemExists("McMonitorSpecCarrierAttribute"))
            {
                // The toggle takes its label from the carrier attribute resource, and its initial
                // label type depends on the parameter.
                boolParam = new BooleanParamValue(
                    this.Data,
                    "McMonitorSpecCarrierAttribute",
                    valuesInfo.KeyMap,
                    BoolLabelType.Toggle)
                {
                    InitLabelType = BoolLabelType.UseDependent,
                    LabelFunc = SoftpanelResources.Methods.CarrierAttribute
                };
                this.AddValue(boolParam);
            }

            if (param.ItemExists("McMonitorSpecSubBlockAttribute"))
            {
                boolParam = new BooleanParamValue(
                    this.Data,
                    "McMonitorSpecSubBlockAttribute",
                    valuesInfo.KeyMap,
                    BoolLabelType.Toggle)
                {
                    InitLabelType = BoolLabelType.UseDependent,
                    LabelFunc = SoftpanelResources.Methods.SubblockAttribute
                };
                this.AddValue(boolParam);
            }

            if (param.ItemExists("CarrierFreqType"))
            {
                // Each enum member is paired with the label provider that names it in the choice
                // list.
                Dictionary<object, LabelProvider> choices = new Dictionary<object, LabelProvider>()
                {
                    { CarrierFreqType.Offset, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Offset} },
                    { CarrierFreqType.Absolute, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Absolute} }
                };

                // The read-only rule below reads this view selection parameter, and it is also
                // passed to the modifier as its source.
                var viewSel = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("MsrMonitorSpecViewSelection");

                // For example, the read-only flag is true for any view selection except
                // CarrierInfo, and then the disabled message explains why.
                var carrierFreqTypeParam = new EnumParamValue(this.Data, "CarrierFreqType", choices, valuesInfo.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierFreqType,
                    Modifier = new ValueModifier<ParamValue>(
                        pv => pv.IsReadOnly = ((ViewSelection)viewSel.Value != ViewSelection.CarrierInfo),
                        viewSel),
                    DisabledMessageFunc = SoftpanelResources.Methods.CarrierFreqTypeNotAvailWhenViewNotCarrierInfo
                };

                this.AddValue(carrierFreqTypeParam);
            }
        }

        #endregion // Initialization
    }
}
