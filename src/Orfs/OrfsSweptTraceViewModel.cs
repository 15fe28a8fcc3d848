/*
 * Drives the ORFS swept graph window. At initialization it adds x-axis scale values, creates two
 * display traces and builds a marker context menu. On each refresh it redraws those traces from
 * the measurement's result trace array: entries 2 and 3 feed display traces 0 and 1 as spectrum
 * and limit, spaced evenly across the span from the swept start frequency. Marker trace numbers
 * pass through ConvertTraceNumber so that markers resolve to those same display traces. Changes to
 * the x range are written back into the scale reference, per-division and reference-position
 * values.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq.Expressions;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsSweptTraceView))]
    public class OrfsSweptTraceViewModel : SpectrumTraceResultViewModel
    {
        public OrfsSweptTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // This is set before the exact-type check, so it also applies when a derived class
            // defers Initialize.
            this.ResultName = "Trace";

            if (GetType() == typeof(OrfsSweptTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            this.WindowTitle.LabelFunc = () =>
            {
                return this.GetWindowTitle(SoftpanelResources.Methods.SweptGraph);
            };
            this.Name.GetFunction = SoftpanelResources.Methods.SweptGraph;

            AddXScaleParamValues(info);

            // Exactly two display traces, indexed 0 and 1; both UpdateResults and
            // ConvertTraceNumber rely on these indexes.
            for (int i = 0; i < 2; i++)
            {
                Traces.Add(new Xsa.Presentation.Graph.DisplayTrace(i));
            }

            InitializeContextMenus();
        }

        private void AddXScaleParamValues(ValuesInfo info)
        {
            NumericParamValue numValue;
            // Both x-scale numeric values use frequency terminations, so they are entered and
            // shown in frequency units.
            numValue = new NumericParamValue(Data, "XScaleRef", info.KeyMap) {LabelFunc = SoftpanelResources.Methods.RefValue, Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)};
            AddValue(numValue);
            numValue = new NumericParamValue(Data, "XScalePerDiv", info.KeyMap) {LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)};
            AddValue(numValue);

            // The reference-position value is created only when the mapped parameter is an enum
            // parameter.
            IEnumParameter refPosParam = Data[info.KeyMap["XScaleRefPos"]] as IEnumParameter;
            if (refPosParam != null)
            {
                EnumParamValue enumValue = new EnumParamValue(refPosParam, null, "XScaleRefPos") {LabelFunc = SoftpanelResources.Methods.ReferencePosition };
                AddValue(enumValue);
            }
            BooleanParamValue booleanValue = new BooleanParamValue(Data, "XScaleAuto", info.KeyMap, BoolLabelType.Unlabeled) {InitLabelType = BoolLabelType.OffOn};
            booleanValue.LabelFunc = SoftpanelResources.Methods.AutoScaling;
            AddValue(booleanValue);
        }

        protected override Xsa.Presentation.Graph.MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            Meas.Orfs.OrfsMarkerAdapter result = new Meas.Orfs.OrfsMarkerAdapter(viewData);
            // Markers report external trace numbers, and this converter turns them into display
            // trace indexes; for example, 3 becomes 0.
            result.TraceNumberConverter = (int traceNumber) => { return ConvertTraceNumber(traceNumber); };

            return result;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            NumericParamValue xRefVal = (NumericParamValue)Values["XScaleRef"];
            NumericParamValue xPerDivVal = (NumericParamValue)Values["XScalePerDiv"];
            EnumParamValue xRefPosVal = (EnumParamValue)Values["XScaleRefPos"];
            // Turns the new visible start and stop into reference, per-division and
            // reference-position settings, using the three values looked up by their keys.
            OrfsXScaleUtil.UpdateXRefLevelAndXScalePerDiv(xRefVal, xPerDivVal, xRefPosVal, xStart, xStop);
        }

        protected override void Refresh()
        {
            // The base refresh runs first, then the traces are rebuilt from the current data.
            base.Refresh();

            UpdateResults();
        }

        protected override void UpdateResults()
        {
            // The trace array may be absent and is handled below, but Span and SweptStartFrequency
            // are used without a null check.
            SAListParameterArray<double> traceListArray = Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray");
            var spanParam = Data.SafeGet<IFrequencyParameter>("Span");
            double startFreq = Data.SafeGet<IFrequencyParameter>("SweptStartFrequency").Value;
            
            if (traceListArray != null)
            {
                // calculate trace 2:
                if (traceListArray[2].Value != null && traceListArray[2].Value.Length > 1)
                {
                    // The span is spread over points minus 1 gaps. For example, a 1 MHz span with
                    // 1001 points gives 1 kHz per point, starting at startFreq. The length check
                    // above keeps the divisor at least 1.
                    double xDelta = (spanParam.Value) / (traceListArray[2].Value.Length - 1);
                    Traces[0].IsVisible = true;
                    Traces[0].LabelText = "Spectrum";
                    Traces[0].Update(traceListArray[2].Value, startFreq, xDelta, traceListArray[2].Value.Length);
                    // The spectrum is given a higher ZIndex than the limit trace's 1.
                    Traces[0].ZIndex = 2;
                }
                else
                {
                    Traces[0].IsVisible = false;
                }

                // calculate trace 3:
                if (traceListArray[3].Value != null && traceListArray[3].Value.Length > 1)
                {
                    // The limit trace uses its own length, so its point spacing can differ from
                    // the spectrum's.
                    double xDelta = (spanParam.Value) / (traceListArray[3].Value.Length - 1);
                    Traces[1].IsVisible = true;
                    Traces[1].LabelText = "Limit";
                    Traces[1].Update(traceListArray[3].Value, startFreq, xDelta, traceListArray[3].Value.Length);
                    Traces[1].ZIndex = 1;
                }
                else
                {
                    Traces[1].IsVisible = false;
                }
            }
            else
            {
                // With no trace array, both traces are hidden so that earlier data is not
                // displayed.
                Traces[0].IsVisible = false;
                Traces[1].IsVisible = false;
            }
            // This is raised once in every branch, after both traces have been set.
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        void InitializeContextMenus()
        {
            var parameter = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            var modeValue = new EnumParamValue(parameter, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(
                    paramValue => 
                    {
                        // Selected marker numbers start at 1, so marker 1 makes the mode value act
                        // on array index 0.
                        paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                    },
                    selectedMarkerParameter)
            };
            AddValue(modeValue);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerType.Normal.GetGuiName(); }, modeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerType.Delta.GetGuiName(); }, modeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => { return MarkerType.NoiseNormalized.GetGuiName(); }, modeValue, MarkerType.NoiseNormalized);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { ExecuteMarkerAction("PeakSearchAction"); });
            // Every item is registered first, and CreateItems is called last to build the menu
            // from them.
            ContextMenuViewModel.CreateItems();
        }

        private int ConvertTraceNumber(int traceNumber)
        {
            // External(FB) trace number starts at 1 so we need to convert it to 0-based number
            switch (traceNumber)
            {
                // Trace numbers 3 and 4 map to display traces 0 and 1, which hold trace array
                // entries 2 and 3 in UpdateResults.
                case 3:
                    return 0;

                case 4:
                    return 1;

                default:
                    // Any other number is shifted to 0-based; for example, 1 becomes 0.
                    return traceNumber - 1;
            }
        }
    }
}
