/*
 * Configures the digital demodulation measurement view model for ZigBee. It hides many settings,
 * gives DisplayBitsFormat its label from SoftpanelResources.Methods.DemodSlashDecodeBitsFormat and
 * registers metrics view models for OQPSK, BPSK and FSK only. State shape, state size and limit
 * lines are turned off.
 */
using System.Collections;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// DDemod meas ViewModel for Zigbee.
    /// </summary>
    public class ZigBeeDDemodMeasViewModel : DDemodMeasViewModel
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public ZigBeeDDemodMeasViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // First ZigBeeDDemodMeasViewModel Initialization 
            if (GetType() == typeof(ZigBeeDDemodMeasViewModel))
            {
                // As in the VMA variant, Initialize runs only for this exact type, so a derived
                // type's construction does not trigger it here.
                Initialize();
            }
        }
        #endregion

        protected override ValuesInfo ConfigMeasViewDataValuesInfo()
        {
            // Keys added to ExcludeKeys are left out of the view data. Among them are
            // DemodStateShape, DemodStateSize and SupportLimitLine, which match the false results
            // of IsStateShapeAndSizeVisible and HasLimitLine below.
            var valuesInfo = new ValuesInfo();

            valuesInfo.ExcludeKeys.Add("NoneStandard");
            valuesInfo.ExcludeKeys.Add("ModulationFormatDialog");
            valuesInfo.ExcludeKeys.Add("SupportLimitLine");
            valuesInfo.ExcludeKeys.Add("SyncSearchState");
            valuesInfo.ExcludeKeys.Add("SyncSearchOffset");
            valuesInfo.ExcludeKeys.Add("MeasFilterType");
            valuesInfo.ExcludeKeys.Add("BurstSearchThreshold");
            valuesInfo.ExcludeKeys.Add("EnableArbitrarySampleRate");
            valuesInfo.ExcludeKeys.Add("IfFilterState");
            valuesInfo.ExcludeKeys.Add("IfFilterBandwidth");
            valuesInfo.ExcludeKeys.Add("AntiAliasingFilterState");
            valuesInfo.ExcludeKeys.Add("UseClientCodeWords");
            valuesInfo.ExcludeKeys.Add("CpmIndexAuto");
            valuesInfo.ExcludeKeys.Add("CpmIndex");
            valuesInfo.ExcludeKeys.Add("R3R1Ratio");
            valuesInfo.ExcludeKeys.Add("R2R1Ratio");
            valuesInfo.ExcludeKeys.Add("IqRotation");
            valuesInfo.ExcludeKeys.Add("Interpolation");
            valuesInfo.ExcludeKeys.Add("DemodSymbolShape");
            valuesInfo.ExcludeKeys.Add("DemodStateShape");
            valuesInfo.ExcludeKeys.Add("DemodStateSize");
            valuesInfo.ExcludeKeys.Add("EvmNormalizationReference");
            valuesInfo.ExcludeKeys.Add("IsCompensateIqOffset");
            valuesInfo.ExcludeKeys.Add("SupportTriggerLine");

            // LabelFuncs supplies the function that produces the label for the DisplayBitsFormat
            // key.
            valuesInfo.LabelFuncs.Add("DisplayBitsFormat", SoftpanelResources.Methods.DemodSlashDecodeBitsFormat);
            return valuesInfo;
        }

        protected override void AddMetricsViewModelToHashtable(Hashtable viewModelHashtable)
        {
            // Only these three modulation formats get a metrics view model. Hashtable.Add throws
            // on a key that is already present, so each format can be added only once.
            viewModelHashtable.Add(ModulationFormat.Oqpsk, _oqpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Bpsk, _bpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Fsk, _fskViewModel);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The flags true, true, false, false differ from the VMA panel's true, false, true,
            // true.
            AddChild(new MeasSetupMainPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext, true, true, false, false));
        }

        protected override bool IsStateShapeAndSizeVisible()
        {
            // This always returns false for ZigBee, in line with DemodStateShape and
            // DemodStateSize being excluded above.
            return false;
        }

        protected override bool HasLimitLine()
        {
            // This always returns false, in line with SupportLimitLine being excluded above.
            return false;
        }
    }
}
