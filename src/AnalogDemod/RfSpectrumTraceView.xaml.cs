/*
 * Holds the RF spectrum view, which only loads its markup, and the view model that feeds it. The
 * view model maps trace number 0 to display trace 0, sets titles and dBm reference units, and adds
 * one display trace and one channel-power bar before registering context menus. Each UpdateResults
 * call first places the bar from center frequency and channel bandwidth, then copies "RFSpectrumY"
 * into the trace. FormatFrequency writes frequencies as a whole number of hertz scaled by a power
 * of 1000 plus a unit string.
 */
#region Import Directives
using System;
using System.Collections.Generic;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Xsa.Presentation.Graph;
using MarkerMode = Agilent.SA.Types.MarkerMode;
using System.Windows;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Vsa;
#endregion

namespace Xsa.Presentation.AnalogDemod
{
    public partial class RfSpectrumTraceView : View
    {
        public RfSpectrumTraceView()
        {
            InitializeComponent();
        }
    }

    [Keysight.XFramework.Presentation.View(typeof(RfSpectrumTraceView))]
    public class RfSpectrumTraceViewModel : SpectrumTraceResultViewModel
    {
        #region Properties
        public IList<BarGraphInfo> ChpBarResults { get; set; }
        #endregion

        #region Constructors

        // Constructor
        public RfSpectrumTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
			MarkerAdapter = new ADemodMarkerAdapter(viewData);
            // Only trace number 0 maps to display trace 0, and every other number maps to -1.
            MarkerAdapter.TraceNumberConverter = n => (n == 0) ? 0 : -1;

            // To support extensibility allow derived types to call Initialize if concrete type
            if (typeof(RfSpectrumTraceViewModel) == GetType())
            {
                // As with the envelope view model, a derived type must call Initialize itself.
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Window and Result Titles
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.RfSpectrum); };
            this.ResultName = "RF Spectrum";
            Name.GetFunction = SoftpanelResources.Methods.RfSpectrum;
            this.ResultNumber = 1;

            // Set the reference units
            ReferenceLevel.Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbmOnlyTermination);

            //Trace
            Traces.Add(new DisplayTrace(0));

            #region Bar Graph Definitions

            // Channel Powers - bar chart on the RF Spectrum
            ChpBarResults = new List<BarGraphInfo>(1);
            // Exactly one bar entry is created, and UpdateBarResults reads it at index 0.
            ChpBarResults.Add(
                new BarGraphInfo
                {
                    Visible = true,
                    LimitEnabled = false,
                    ArrowMarginPercent = 1
                }
                );

            #endregion

            // ContextMenus
            InitializeContextMenus();
        }

        #endregion Constructors

        #region View Values
        #endregion View Values

        #region Init Methods

        /// <summary>
        /// Drops the fractional hertz, then divides by 10 raised to a multiple of 3. For
        /// 2450123456.7: the floor is 2450123456, log10 is about 9.39, floor(9.39 / 3) * 3 = 9, and
        /// the result is 2.450123456.
        /// </summary>
        protected override string FormatFrequency(double value, string format = "G4")
        {
            double result;
            // Zero is handled apart because Log10(0) is negative infinity.
            if (value == 0.0)
            {
                result = 0.0;
            }
            else
            {
                // we need to remove the fractional
                value = System.Math.Floor(value);

                // Abs keeps Log10 defined for negative frequencies, and the exponent never divides
                // a value into a non-multiple-of-3 step.
                double exponent = (System.Math.Floor(System.Math.Log10(System.Math.Abs(value)) / 3) * 3);
                result = value / System.Math.Pow(10, exponent);
            }

            // The unit string is chosen from the floored value, not from the scaled result.
            return result.ToString() + " " + NumericStringFormatter.FreqUnitString(value);
        }

        private void InitializeContextMenus()
        {
            var markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var marker = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Marker Mode
            var markerModeValue = new EnumParamValue(markerMode, (int)MarkerMode.Off, typeof(MarkerMode))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) =>
                {
                    // Selected marker n maps to element n - 1 of the marker mode array.
                    paramValue.ActiveIndex = marker.Value - 1;
                }, marker)
            };

            AddValue(markerModeValue);

            // Marker Properties menu item
            ContextMenuViewModel.RegisterMarkerPropertiesItem();

            // Y Axis Properties menu item
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Normal), markerModeValue, MarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Delta), markerModeValue, MarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Fixed), markerModeValue, MarkerMode.Fixed);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Off), markerModeValue, MarkerMode.Off);

            // Marker Peak Search options            
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => { ExecuteMarkerAction("m_maxPeakSearch"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => { ExecuteMarkerAction("m_nextPeakSearch"); });
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => { ExecuteMarkerAction("m_minPeakSearch"); });

            ContextMenuViewModel.CreateItems();
        }

        #endregion

        #region Update Methods

        protected override void UpdateResults()
        {
            // The bar is refreshed before the trace, and each step raises its own change
            // notification.
            UpdateBarResults();
            UpdateTraces();
        }

        private void UpdateTraces()
        {
            var yProp = Data.SafeGet<SAListParameter<float>>("RFSpectrumY");

            if (yProp.Value != null && yProp.Value.Length > 0)
            {
                Traces[0].IsVisible = true;
                // Unlike the envelope trace, only the values and their count are passed, with no
                // start or step.
                Traces[0].Update(yProp.Value, yProp.Value.Length);
            }
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateBarResults()
        {
            var centerFreq = Data.SafeGet<IFrequencyParameter>("Center Frequency");
            var channelBW = Data.SafeGet<IFrequencyParameter>("ChannelBW");

            // Relies on the single entry added in Initialize.
            BarGraphInfo chpBarResult = ChpBarResults[0]; // Always the same
            // Centers the bar at the center frequency and sets its width to the channel bandwidth.
            chpBarResult.HorizontalPosition = centerFreq.Value;
            chpBarResult.ReferenceBandwidth = channelBW.Value;
            chpBarResult.UnitString = "dBm";
            // Readout and power level are fixed at -999, not taken from any parameter.
            chpBarResult.ReadoutValue = -999;
            chpBarResult.IsSelected = true;
            chpBarResult.PowerLevel = -999;
            chpBarResult.LineVisible = true;
            // Only the line is drawn, with the bar body and its text hidden.
            chpBarResult.BarVisible = false;
            chpBarResult.TextVisible = false;

            NotifyOfPropertyChange(() => ChpBarResults);

        }

        #endregion Update Methods

        #region Control Visibility Methods
        #endregion Results
    }
}
