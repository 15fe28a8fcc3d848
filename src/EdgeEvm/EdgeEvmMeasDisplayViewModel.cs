/*
 * Builds the EDGE EVM display settings panel. Initialize binds two enum and two boolean parameters
 * from the measurement data, gives each a label, and names the panel. OnSelectedResultChanged then
 * shows each parameter only for the result views where it applies, based on the leaf name of the
 * selected result.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;

using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// Meas Display Panel for EDGE EVM
    /// </summary>
    [View(typeof(EdgeEvmMeasDisplayView))]
    internal class EdgeEvmMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public EdgeEvmMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // For a derived type this check fails, so Initialize is not run here and values are
            // not registered twice or before the subclass is built.
            if (typeof(EdgeEvmMeasDisplayViewModel) == GetType())
            {
                Initialize();
            }
        }
 
        #region Initialize

        /// <summary>
        /// Initialize and Start to watch
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // EnumParamValue Initialization.
            EnumParamValue vECEnumParamValue = new EnumParamValue(Data, "VectConstln");
            // The parameter name passed to the constructor is also the key OnSelectedResultChanged
            // uses to find the value in Values, so the two must stay in step.
            vECEnumParamValue.LabelFunc = SoftpanelResources.Methods.IqPolarVectorConstellation;
            AddValue(vECEnumParamValue);

            vECEnumParamValue = new EnumParamValue(Data, "TimeOffsetUnit");
            vECEnumParamValue.LabelFunc = SoftpanelResources.Methods.TimeOffsetUnit;
            AddValue(vECEnumParamValue);

            BooleanParamValue vBooleanParamValue = new BooleanParamValue(Data, "IqSymbolDerotation", BoolLabelType.RadioButton);
            vBooleanParamValue.LabelFunc = SoftpanelResources.Methods.IqSymbolDerotation;
            AddValue(vBooleanParamValue);

            vBooleanParamValue = new BooleanParamValue(Data, "SymbolDots", BoolLabelType.RadioButton);
            vBooleanParamValue.LabelFunc = SoftpanelResources.Methods.SymbolDots;
            AddValue(vBooleanParamValue);

            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
        #endregion

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // An empty selection returns early, so every parameter keeps its current visibility.
            if (e.Selection.Tokens.Count == 0)
                return;

            // For example, selecting the Polar leaf shows VectConstln and IqSymbolDerotation, and
            // hides TimeOffsetUnit and SymbolDots because neither condition matches Polar.
            ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "Polar", Values, "VectConstln");
            ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "Metrics" || e.Selection.LeafTokenName == "ShortMetrics", Values, "TimeOffsetUnit");
            ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "Polar", Values, "IqSymbolDerotation");
            ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "MagError" || e.Selection.LeafTokenName == "PhaseError" || e.Selection.LeafTokenName == "Evm", Values, "SymbolDots");
        }
    }
}
