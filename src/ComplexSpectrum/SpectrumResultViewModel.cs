/*
 * Builds the view model of a spectrum graph whose marker controls come from a marker adapter made
 * from the view data. The static InitValuesInfo runs first, inside the base constructor call, so
 * the key map exists before the base class sets itself up. The constructor then creates
 * MarkerAdapter and, for the exact type only, runs Initialize. Initialize sets the result name,
 * two traces and the title and name functions, then builds the context menu, whose marker items
 * act through one enum value tied to the selected marker.
 */
using Agilent.SA.Measurements.ComplexSpectrum;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    /// <summary>
    /// The spectrum graph of the complex spectrum measurement, shown above the IQ waveform. Its
    /// markers use the SPEC_ marker parameters shared with the IQ graph.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(SpectrumResultView))]
    public class SpectrumResultViewModel : SpectrumTraceResultViewModel
    {
        /// <param name="markerFuncUtils">The measurement's marker function helper, which keeps the
        /// marker and band display values in step.</param>
        public SpectrumResultViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator,
                                ServiceContext serviceContext, MarkerFunctionUtils markerFuncUtils)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            // Created before Initialize because InitializeContextMenus reads MarkerAdapter.Keys
            // for the mode array and the selected marker parameter.
            MarkerAdapter = ResultsCommon.CreateMarkerAdapter(viewData, true);

            // Only the exact type initializes here; a derived type skips this call, and the
            // protected Initialize remains available to it.
            if (GetType() == typeof(SpectrumResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            ResultName = "Spectrum";

            // Prepares two traces for this graph.
            PrepareTraces(2);

            // These are lambdas, so the resource text is read each time the title or name is
            // evaluated rather than once here.
            WindowTitle.LabelFunc = () => { return GetWindowTitle(() => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Spectrum; }); };
            this.Name.GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Spectrum; };

            InitializeContextMenus();
        }

        /// <summary>
        /// Maps the spectrum graph's keys to the parameters the frequency, bandwidth and amplitude
        /// panels of this measurement use.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            // Static because it is evaluated as a base constructor argument, before this instance
            // exists. Each entry maps a graph key to a parameter name, so ViewSpan reads
            // SPEC_Span.
            ValuesInfo ret = new ValuesInfo();
            ret.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            ret.KeyMap.Add("ViewSpan", "SPEC_Span");
            ret.KeyMap.Add("Rbw", "SPEC_ResBw");
            ret.KeyMap.Add("SweepTime", "SPEC_SweepTime");
            ret.LabelFuncs.Add("SweepTime", () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AcqTime());
            ret.KeyMap.Add("ReferenceLevel", "YRefValue");
            ret.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            ret.KeyMap.Add("YRefPosition", "YRefPosition");
            ret.KeyMap.Add("YAutoScaling", "SPEC_YAutoScale");
            ret.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            ret.KeyMap.Add("InputZ", "Impedance");
            return ret;
        }

        private void InitializeContextMenus()
        {
            IParameterArray markerModes = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // One enum value covers the whole mode array. The modifier, tied to the selected
            // marker parameter, moves ActiveIndex, so selecting marker 3 edits element 2.
            var selectedMarker = new EnumParamValue(markerModes, 0, typeof(eMarkerMode), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    // The selected marker parameter counts from 1 and the array index from 0.
                    paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                }, selectedMarkerParameter)
            };

            AddValue(selectedMarker);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // Each mode item is bound to selectedMarker, and so to the mode of the marker its
            // ActiveIndex points at.
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Normal), selectedMarker, eMarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Delta), selectedMarker, eMarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => Agilent.SA.Utils.EnumUtils.GetGuiName(eMarkerMode.Off), selectedMarker, eMarkerMode.Off);

            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PeakSearch(), () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeak(), () => ExecuteMarkerAction("NextPeakAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeakRight(), () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NextPeakLeft(), () => ExecuteMarkerAction("NextPeakLeftAction"));

            // Runs last, after every item above is registered.
            ContextMenuViewModel.CreateItems();
        }
    }
}
