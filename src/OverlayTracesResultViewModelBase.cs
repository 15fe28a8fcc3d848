/*
 * Supports overlay trace views that plot a second trace against its own Y axis beside the primary
 * one. Initialize resolves the second axis's reference level, scale per division and reference
 * position from the view data, registers values for the first two and gives GraphProperties2 a
 * default instance. UpdateGraphProperties then rebuilds GraphProperties2 from the primary graph's
 * X axis and display settings, with Y limits taken from the second-axis parameters.
 * TransTraceToYAxis1Scale converts second-axis trace values into primary-axis units so that both
 * traces can be drawn on one scale.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Dsp;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.Types;

    using Keysight.SA.Data;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Xsa.Presentation.Graph;


    /// <summary>
    /// The abstract base of overlay traces result View Model.
    /// </summary>
    public abstract class OverlayTracesResultViewModelBase : GeneralTraceResultViewModel
    {
        /// <summary>
        /// The reference level data.
        /// </summary>
        protected IDoubleParameter _refLevel2Data;

        /// <summary>
        /// The scale per division data.
        /// </summary>
        protected IDoubleParameter _scalePerDiv2Data;

        /// <summary>
        /// The y reference data.
        /// </summary>
        protected IEnumParameter _yRefPosition2Data;

        #region Value

        /// <summary>
        /// Gets the reference level2.
        /// </summary>
        /// <value>The reference level2.</value>
        public NumericParamValue ReferenceLevel2
        {
            // The entry is added in Initialize only when the second-axis reference level parameter
            // was found.
            get { return (NumericParamValue)this.Values["ReferenceLevel2"]; }
        }

        /// <summary>
        /// Gets the scale per division2.
        /// </summary>
        /// <value>The scale per division2.</value>
        public NumericParamValue ScalePerDivision2
        {
            // The entry is added in Initialize only when the second-axis scale per division
            // parameter was found.
            get { return (NumericParamValue)this.Values["ScalePerDivision2"]; }
        }

        #endregion

        #region State

        /// <summary>
        /// Gets the graph properties2.
        /// </summary>
        /// <value>The graph properties2.</value>
        public GraphProperties GraphProperties2
        {
            // A new instance replaces this one on each update rather than being changed in place,
            // so views learn of it only through the change notification raised in
            // UpdateGraphProperties.
            get;
            private set;
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayTracesResultViewModelBase" /> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="info">The value information.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator services.</param>
        /// <param name="serviceContext">The service context.</param>
        public OverlayTracesResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The exact-type check keeps a derived constructor from running Initialize here, so a
            // derived type must call Initialize itself before the second-axis fields, values and
            // GraphProperties2 are set.
            if (this.GetType() == typeof(OverlayTracesResultViewModelBase))
            {
                this.Initialize(info);
            }
        }
        #endregion

        #region Update Helper

        /// <summary>
        /// Updates the graph properties.
        /// </summary>
        protected override void UpdateGraphProperties()
        {
            // Runs first so that GraphProperties holds the current primary settings copied below.
            base.UpdateGraphProperties();

            // Only the Y limits come from the second axis's own reference level, scale and
            // position; its X range, coordinate types and display flags are copied from the
            // primary graph.
            double yAxismax = this.GetYAxis2Max();
            double yAxismin = this.GetYAxis2Min();

            this.GraphProperties2 = new GraphProperties(
                this.GraphProperties.GraphDrawType,
                this.GraphProperties.XAxisMax,
                this.GraphProperties.XAxisMin,
                yAxismax,
                yAxismin,
                this.GraphProperties.XCoordinateType,
                this.GraphProperties.YCoordinateType,
                this.GraphProperties.NumberOfYAxisDivisions,
                this.GraphProperties.IsPreviewMode,
                this.GraphProperties.IsGraticuleVisible,
                this.GraphProperties.IsTraceAnnotationVisible,
                this.GraphProperties.IsSweepIndicatorVisible,
                0,
                0,
                10,
                null,
                double.NaN);

            // Needed because the property was replaced with a new object, and bound views would
            // otherwise keep drawing the old one.
            this.NotifyOfPropertyChange(() => this.GraphProperties2);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Gets the minimum of the Y axis 2
        /// </summary>
        /// <returns>A double.</returns>
        protected virtual double GetYAxis2Min()
        {
            // Uses a fixed 10 divisions, whatever the primary graph's NumberOfYAxisDivisions is.
            return GetYAxisMin(this._refLevel2Data, this._scalePerDiv2Data, this._yRefPosition2Data, 10);
        }

        /// <summary>
        /// Gets the maximum of the Y axis 2
        /// </summary>
        /// <returns>The maximum of the Y axis 2 </returns>
        protected virtual double GetYAxis2Max()
        {
            return GetYAxisMax(this._refLevel2Data, this._scalePerDiv2Data, this._yRefPosition2Data, 10);
        }

        /// <summary>
        /// Transfroms y axis 2's traces to fit with y axis 1 's scale
        /// </summary>
        /// <param name="yPos2">The y axis 2 values.</param>
        /// <returns>The values after transformation</returns>
        protected virtual double[] TransTraceToYAxis1Scale(double[] yPos2)
        {
            // Primary values are read alongside the second-axis values so that one reference point
            // on screen can be given in both units.
            double scalePerdiv1 = this._scalePerDivData.Value;
            double scalePerdiv2 = this._scalePerDiv2Data.Value;
            double refValue1 = this._refLevelData.Value;
            double refValue2 = this._refLevel2Data.Value;

            YRefPosition yPosition1 = GetYRefPosition(this._yRefPositionData);
            YRefPosition yPosition2 = GetYRefPosition(this._yRefPosition2Data);

            // When the two reference positions differ, one reference value is moved to the other
            // axis's reference position, 5 divisions for center and 10 for the far edge; equal
            // positions need no change.
            switch (yPosition1)
            {
                // Example: axis 1 at Top with 0 and 10 per division, axis 2 at Center; refValue1
                // becomes 0 - 50 = -50, the axis 1 value at the center line.
                case YRefPosition.Top:
                    if (yPosition2 == YRefPosition.Center)
                    {
                        refValue1 = refValue1 - (5 * scalePerdiv1);
                    }

                    if (yPosition2 == YRefPosition.Bottom)
                    {
                        refValue1 = refValue1 - (10 * scalePerdiv1);
                    }

                    break;

                // Here axis 2's reference is moved instead; from Top, -5 divisions gives its
                // center value, and from Bottom, +5 divisions does.
                case YRefPosition.Center:
                    if (yPosition2 == YRefPosition.Top)
                    {
                        refValue2 = refValue2 - (5 * scalePerdiv2);
                    }

                    if (yPosition2 == YRefPosition.Bottom)
                    {
                        refValue2 = refValue2 + (5 * scalePerdiv2);
                    }

                    break;

                // Axis 1's bottom reference is raised to the value at the center (+5 divisions) or
                // at the top (+10 divisions), matching where axis 2's reference sits.
                case YRefPosition.Bottom:
                    if (yPosition2 == YRefPosition.Center)
                    {
                        refValue1 = refValue1 + (5 * scalePerdiv1);
                    }

                    if (yPosition2 == YRefPosition.Top)
                    {
                        refValue1 = refValue1 + (10 * scalePerdiv1);
                    }

                    break;
            }

            double[] yPos2Trans = new double[yPos2.Length];
            for (int i = 0; i < yPos2.Length; i++)
            {
                // Non-finite values and the double extremes are passed through unchanged, so they
                // stay recognisable to whatever reads the result instead of being scaled.
                if (double.IsNaN(yPos2[i]) 
                    || double.IsInfinity(yPos2[i])
                    || yPos2[i] == double.MaxValue
                    || yPos2[i] == double.MinValue)
                {
                    yPos2Trans[i] = yPos2[i];
                }
                else
                {
                    // Counts divisions from axis 2's reference and places them the same number of
                    // divisions from axis 1's reference; with ref2 -20, 5 per division, ref1 -50
                    // and 10 per division, -10 is 2 divisions up and becomes -30.
                    yPos2Trans[i] = ((yPos2[i] - refValue2) / scalePerdiv2 * scalePerdiv1) + refValue1;
                }
            }

            return yPos2Trans;
        }

        /// <summary>
        /// Initializes the specified information.
        /// </summary>
        /// <param name="info">The information.</param>
        protected void Initialize(ValuesInfo info)
        {
            // Runs first so that Data and the primary parameters are in place before the
            // second-axis lookups.
            base.Initialize(info);

            var map = info.KeyMap;

            // Each second-axis parameter is looked up only when the key map has the key checked
            // here; otherwise its field stays null.
            if (map.ContainsKey("ReferenceLevel"))
            {
                this._refLevel2Data = this.Data.SafeGet<IDoubleParameter>(map["ReferenceLevel2"]);
            }

            if (map.ContainsKey("ScalePerDivision"))
            {
                this._scalePerDiv2Data = this.Data.SafeGet<IDoubleParameter>(map["ScalePerDivision2"]);
            }

            if (map.ContainsKey("YRefPosition"))
            {
                this._yRefPosition2Data = this.Data.SafeGet<IEnumParameter>(map["YRefPosition2"]);
            }

            NumericParamValue value;

            // Values are registered only for parameters that were found, so the ReferenceLevel2
            // and ScalePerDivision2 getters depend on these lookups succeeding.
            if (this._scalePerDiv2Data != null)
            {
                value = new NumericParamValue(this.Data, "ScalePerDivision2", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.ScalePerDiv,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination)
                };
                this.AddValue(value);
            }

            if (this._refLevel2Data != null)
            {
                value = new NumericParamValue(this.Data, "ReferenceLevel2", info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.RefValue,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)
                };
                this.AddValue(value);
            }

            // Gives GraphProperties2 a value before the first UpdateGraphProperties call builds a
            // real one.
            this.GraphProperties2 = new GraphProperties();
        }

        #endregion
    }
}
