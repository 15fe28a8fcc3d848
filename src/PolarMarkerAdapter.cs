/*
 * Binds polar-constellation marker parameters to the marker readout and input views. The
 * constructor maps each marker role to a data-dictionary key and installs a converter from the
 * instrument's integer mode to MarkerMode. The Y and Z readouts and the X input each get a
 * ValueModifier. The modifier re-runs when the selected marker, marker mode, trace number or
 * display-enable value changes. Each readout and input follows the visibility state of the
 * selected marker. The X input also swaps to that marker's chip parameter and picks a time or
 * delta-time label from the marker mode.
 */
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation
{
    using System.Collections.Generic;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Xsa.Presentation.Graph;

    /// <summary>
    /// This implementation provides the binding of the marker data to the view model.
    /// </summary>
    public class PolarMarkerAdapter : MarkerAdapter
    {
        #region Properties

        protected string XLabel { get; set; }

        protected string DeltaXLabel { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewData">view data</param>
        public PolarMarkerAdapter(IViewDataEx viewData)
            : base(viewData, false)
        {
            // Role-to-key map read by the base adapter. Y carries the marker's polar X coordinate
            // and Z its polar Y coordinate, which is why Z is enabled below. Roles set to
            // string.Empty get no key here.
            this.Keys = new KeyNames
                            {
                                SelectedMarker = "SelectedMarker",
                                Mode = "MarkerTypeEnum",
                                ReferenceTo = "ReferenceTo",
                                XPoint = "MarkerXPosition",
                                X = "MarkerChip",
                                Y = "MarkerXValue",
                                Z = "MarkerYValue",
                                XSetter = "MarkerChip",
                                GraphY = "MarkerYValue",
                                TableY = string.Empty,
                                State = "MarkerState",
                                TraceNumber = "MarkerTraceEnum",
                                ContinuousPeak = string.Empty,
                                Function = string.Empty,
                                BandLeft = string.Empty,
                                BandRight = string.Empty,
                                FunctionWidth = string.Empty,
                                DrawCrossLine = string.Empty,
                                ZeroDelta = string.Empty,
                                SettingsDiagram = string.Empty
                            };

            // Converts the raw integer mode from the instrument into MarkerMode. Only Polar,
            // PolarDelta and Off are recognised.
            this.ModeConverter = mode =>
                {
                    switch (mode)
                    {
                        case (int)ResultMarkerModeEnum.Polar:
                            return MarkerMode.Polar;
                        case (int)ResultMarkerModeEnum.PolarDelta:
                            return MarkerMode.PolarDelta;
                        case (int)ResultMarkerModeEnum.Off:
                            return MarkerMode.Off;
                        default:
                            // An unrecognised mode raises a debug assertion and falls back to Off,
                            // so the marker is treated as switched off rather than throwing.
                            AssertUtil.DebugAssert(typeof(MarkerAdapter).ToString(), false, "Unknown MarkerMode type", "Unknown MarkerMode type: " + mode);
                            return MarkerMode.Off;
                    }
                };

            // Required because the polar Y coordinate is bound through the Z role
            // ("MarkerYValue").
            this.IsMarkerZ = true;

            this.XLabel = SoftpanelResources.MarkerChipTime;
            this.DeltaXLabel = SoftpanelResources.MarkerChipDeltaTime;
        }

        public override void SetMarkerYProperties(ResultValueEx paramValue)
        {
            // The Y role holds "MarkerXValue", so this readout is labelled "X:" even though it is
            // the Y property.
            paramValue.LabelFunc = () => "X:";
            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                // When the display is disabled, visibility is left as it was rather than forced
                // off.
                if (this.IsDisplayEnabled())
                {
                    // Marker numbers are 1-based and state is indexed from 0. For example,
                    // selected marker 1 reads GetState(0).
                    pv.IsVisible = this.GetState(this.GetSelectedNumber() - 1);
                }
            }, this.Dictionary[this.Keys.SelectedMarker], this.Dictionary[this.Keys.Mode], this.Dictionary[this.Keys.TraceNumber], this.DisplayEnable);
        }

        public override void SetMarkerZProperties(ResultValueEx paramValue)
        {
            // The Z role holds "MarkerYValue", so the Z readout carries the "Y:" label.
            paramValue.LabelFunc = () => "Y:";
            paramValue.Modifier = new ValueModifier<ResultValueEx>(pv =>
            {
                if (this.IsDisplayEnabled())
                {
                    pv.IsVisible = this.GetState(this.GetSelectedNumber() - 1);
                }
            }, this.Dictionary[this.Keys.SelectedMarker], this.Dictionary[this.Keys.Mode], this.Dictionary[this.Keys.TraceNumber], this.DisplayEnable);
        }

        public override void SetInputMarkerXProperties(NumericParamValue paramValue, IDataDictionary model)
        {
            // The base setup runs first, and then its Modifier is replaced by the one below.
            // Anything the base set on paramValue beyond the Modifier is kept.
            base.SetInputMarkerXProperties(paramValue, model);
            // Fetched once, here. The modifier indexes it by marker each time it runs, so later
            // changes of the selected marker need no new lookup.
            var markerXArray = model.SafeGet<IDoubleParameterArray>(this.Keys.X);
            paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (!this.IsDisplayEnabled())
                {
                    return;
                }

                var c = this.GetSelectedNumber() - 1;

                // Rebinds the input to the selected marker's chip parameter. For example, selected
                // marker 3 binds markerXArray[2].
                pv.SafeSwapParam(markerXArray[c]);
                pv.IsVisible = this.GetState(c);
                pv.LabelFunc = null;
                // The label is evaluated lazily, so it follows the current mode of the selected
                // marker.
                pv.LabelFunc = () => this.GetXLabel(model);
                // Pushes the swapped parameter, visibility and label to the view in one
                // notification.
                pv.NotifyChange();
            }, model[this.Keys.SelectedMarker], model[this.Keys.Mode], model[this.Keys.TraceNumber], this.DisplayEnable);
        }

        protected override string GetXLabel(IDataDictionary model)
        {
            // Any delta mode of the selected marker shows the delta chip-time label; every other
            // mode shows the absolute chip-time label.
            return MarkerInfo.IsDelta(this.GetMode(GetSelectedNumber() - 1))? this.DeltaXLabel : this.XLabel;
        }

        #endregion
    }
}
