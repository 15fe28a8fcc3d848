/*
 * Builds the X-axis annotation values for a time-domain waveform trace view model, and formats
 * times and acquisition-time/points labels for it. Initialize checks the key map, runs base
 * initialization, then looks up parameters by the names in the key map and registers display
 * values with AddValue. The typed properties later read those values back from Values by the same
 * names. Axis limits come from an XAxisTimeDomain helper built from the reference value,
 * scale-per-division and reference-position parameters, and XAxisTimeAnnotation turns those limits
 * into strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Types;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.ComplexSpectrum;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Base for waveform trace view models whose X axis is time; derived view models supply the key
    /// map and label functions through ValuesInfo.
    /// </summary>
    public abstract class WaveformTraceResultViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// Stay null when the key map lacks XScaleRef, XScalePerDiv or XScaleRefPos; the computed
        /// left and right axis labels are added only when all three are set.
        /// </summary>
        private IDoubleParameter _xRefLevelData = null;
        private IDoubleParameter _xScalePerDivData = null;
        private IEnumParameter _xRefPositionData = null;

		/// <summary>
		/// Created once in Initialize and shared by the computed-value lambdas and the axis
		/// overrides, so those must not run before Initialize.
		/// </summary>
		protected XAxisTimeAnnotation    _XAxisAnnot     = null;
		protected XAxisTimeDomain		 _XAxisUtil		 = null;

		/// <summary>
		/// Comes from ValuesInfo.MiscItems under XREFPOS_MAP_KEY and is handed unchanged to the
		/// axis helper.
		/// </summary>
		private Dictionary<int, int> _xRefPosMap = null;

		/// <summary>
		/// Key that callers must put in ValuesInfo.MiscItems; Initialize indexes MiscItems with it
		/// directly rather than checking for it first.
		/// </summary>
		protected const string XREFPOS_MAP_KEY = "XRefPosMapKey";

        public WaveformTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // GetType returns the runtime type, so for any derived class this test fails and the
            // constructor skips Initialize; a derived class must call Initialize(info) itself.
            if (this.GetType() == typeof(WaveformTraceResultViewModel))
            {
                this.Initialize(info);
            }
        }

        /// <summary>
        /// Sets up all X-axis values; every block is guarded by its own key-map entry, so a key map
        /// may enable any subset of annotations.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            var keyMap = info.KeyMap;

            var unitsFreq = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var unitsTime = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

			// XStart/XStop and the full set of X scale keys are two exclusive ways to define the X
			// range; both checks assert the same rule from each side.
			if (keyMap.ContainsKey("XStart") || keyMap.ContainsKey("XStop"))
			{
				//-Check that it isn't all params
				bool allXScaleParam = DoAllXScaleParamsExist(keyMap);
				AssertUtil.DebugAssert("Cannot have both xStart/xStop and X Scale Params", !allXScaleParam);
			}
			if (DoAllXScaleParamsExist(keyMap))
			{
				bool xStartStop = (keyMap.ContainsKey("XStart") || keyMap.ContainsKey("XStop"));

				AssertUtil.DebugAssert("Cannot have xStart nor xStop with X Scale Params", !xStartStop);
			}

            // Base initialization runs after the checks and before any X value is added here.
            base.Initialize(info);

            //- XRefValue, XScalePerDiv, XRefPosition
            if (keyMap.ContainsKey("XScaleRef"))
            {
                _xRefLevelData = Data.SafeGet<IDoubleParameter>(keyMap["XScaleRef"]);
                // Built straight from the parameter object, unlike the other values, which are
                // resolved by key name from the key map.
                NumericParamValue tempValue = new NumericParamValue(_xRefLevelData, null, true);
                tempValue.LabelFunc = SoftpanelResources.Methods.RefValue;
                tempValue.Units = UnitTerminations.TimeUnits;
                AddValue(tempValue);
            }

            if (keyMap.ContainsKey("XScalePerDiv"))
            {
                _xScalePerDivData = Data.SafeGet<IDoubleParameter>(keyMap["XScalePerDiv"]);
                NumericParamValue tempVal = new NumericParamValue(_xScalePerDivData, null, true);
                tempVal.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                tempVal.Units = UnitTerminations.TimeUnits;
                AddValue(tempVal);
            }
            if (keyMap.ContainsKey("XScaleRefPos"))
            {
                _xRefPositionData = Data.SafeGet<IEnumParameter>(keyMap["XScaleRefPos"]);
            }

			// The indexer needs the key to be present; the as-cast gives null when the stored
			// object is not a Dictionary<int, int>.
			_xRefPosMap = ((IDictionary<string, object>)info.MiscItems)[XREFPOS_MAP_KEY] as Dictionary<int, int>;	
			// Created even when some of the three parameters are null; only the computed labels
			// below are guarded.
			_XAxisUtil = new XAxisTimeDomain(_xRefLevelData, _xScalePerDivData, _xRefPositionData, _xRefPosMap, 10);

			_XAxisAnnot = new XAxisTimeAnnotation();

			// The left label shows the axis minimum as a time string, recomputed by the lambda
			// each time the value is read.
			if ((_xRefLevelData != null) && (_xScalePerDivData != null) && (_xRefPositionData != null))
			{
				AddValue(new ComputedValue<string>(Data, "XLeftRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData)
				{
					GetFunction = () =>
					{
						return (_XAxisAnnot.GetTimeAnnotation(_XAxisUtil.GetXAxisMin()));
					}
				});
			}

            //- X-Left.Row2Value
            if (keyMap.ContainsKey("XLeftRow2Value"))
            {
                // Default label, replaced when the derived view model supplies its own label
                // function for this key; unlike XRightPopup2, a null entry here is used as is.
                Func<string> labelFunc = SoftpanelResources.Methods.DigitalIFBw;
                if (info.LabelFuncs.ContainsKey("XLeftRow2Value"))
                {
                    labelFunc = info.LabelFuncs["XLeftRow2Value"];
                }

                AddValue(new NumericParamValue(Data, "XLeftRow2Value", keyMap)
                {
                    LabelFunc = labelFunc,
                    Units = unitsFreq,
                });
            }
           
            //- X-Left.Popup1
            if (keyMap.ContainsKey("XLeftPopup1"))
            {
                NumericParamValue tempValue = new NumericParamValue(Data, "XLeftPopup1", keyMap);
                tempValue.LabelFunc = SoftpanelResources.Methods.RefValue;
                tempValue.Units = unitsTime;
                AddValue(tempValue);
            }

            //- X-Left.Popup2, Popup2Toggle
            if (keyMap.ContainsKey("XLeftPopup2"))
            {
                Func<string> labelFunc = SoftpanelResources.Methods.DigitalIFBw;
                if (info.LabelFuncs.ContainsKey("XLeftPopup2"))
                {
                    labelFunc = info.LabelFuncs["XLeftPopup2"];
                }

                AddValue(new NumericParamValue(Data, "XLeftPopup2", info.KeyMap)
                {
                    LabelFunc = labelFunc,
                    Units = unitsFreq,
                });
            }

            // Plain on/off value bound to the parameter named by the key map.
            if (keyMap.ContainsKey("XLeftPopup2Toggle"))
            {
                AddValue(new BooleanParamValue(Data, "XLeftPopup2Toggle", info.KeyMap));
            }

            //- X-Center.Row1Value
            if (keyMap.ContainsKey("XCenterRow1Value"))
            {
                NumericParamValue tempVal = new NumericParamValue(Data, "XCenterRow1Value", keyMap);
                tempVal.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                tempVal.Units = unitsTime;
                AddValue(tempVal);
            }
            
            //- X-Center.Popup1
            if (keyMap.ContainsKey("XCenterPopup1"))
            {
                NumericParamValue tempValue = new NumericParamValue(Data, "XCenterPopup1", keyMap);
                tempValue.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                tempValue.Units = unitsTime;
                AddValue(tempValue);
            }


			// Mirror of the left label, showing the axis maximum with the same three-parameter
			// guard.
			if ((_xRefLevelData != null) && (_xScalePerDivData != null) && (_xRefPositionData != null))
			{
				AddValue(new ComputedValue<string>(Data, "XRightRow1Value", keyMap, _xRefLevelData, _xScalePerDivData, _xRefPositionData)
				{
					GetFunction = () =>
					{
						double xVal = _XAxisUtil.GetXAxisMax();
						return (_XAxisAnnot.GetTimeAnnotation(xVal));
					}
				});
			}

            //- X-Right.Row2Value
            if (keyMap.ContainsKey("XRightRow2_1Value") && keyMap.ContainsKey("XRightRow2_2Value"))
            {
                var measTime = Data.SafeGet<ITimeParameter>(info.KeyMap["XRightRow2_1Value"]);
                var acqPts = Data.SafeGet<IIntParameter>(info.KeyMap["XRightRow2_2Value"]);

                AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, measTime, acqPts)
                {
					GetFunction = () =>
					{
						// Reads LabelFuncs["XRightRow2_1Value"] when the value is evaluated, so
						// that entry must exist whenever both keys do.
						return (_XAxisAnnot.GetAcqTimeAcqPointsAnnotation(info.LabelFuncs["XRightRow2_1Value"],
							measTime, acqPts));						
					}
                });
            }

            //- X-Right.Popup1
            if (keyMap.ContainsKey("XRightPopup1"))
            {
                NumericParamValue tempValue = new NumericParamValue(Data, "XRightPopup1", keyMap);
                tempValue.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                tempValue.Units = unitsTime;
                AddValue(tempValue);
            }

            //- X-Right.Popup2
            if (keyMap.ContainsKey("XRightPopup2"))
            {
                // Falls back to the default when the entry is missing or null.
                Func<string> labelFunc = SoftpanelResources.Methods.MeasTime;
                if (info.LabelFuncs.ContainsKey("XRightPopup2") && (info.LabelFuncs["XRightPopup2"] != null))
                {
                    labelFunc = info.LabelFuncs["XRightPopup2"];
                }

                AddValue(new NumericParamValue(Data, "XRightPopup2", keyMap)
                {
                    LabelFunc = labelFunc,
                    Units = unitsTime,
                });
            }
        }

        /// <summary>
        /// Each property casts the entry Initialize registered under the same name; it exists only
        /// when the matching key-map condition held.
        /// </summary>
        public ComputedValue<string> XLeftRow1Value { get { return (ComputedValue<string>)Values["XLeftRow1Value"]; } }
        public NumericParamValue XLeftRow2Value { get { return (NumericParamValue)Values["XLeftRow2Value"]; } }
        public NumericParamValue XLeftPopup1 { get { return (NumericParamValue)Values["XLeftPopup1"]; } }
        public NumericParamValue XLeftPopup2 { get { return (NumericParamValue)Values["XLeftPopup2"]; } }
        public BooleanParamValue XLeftPopup2Toggle { get { return (BooleanParamValue)Values["XLeftPopup2Toggle"]; } }

        public NumericParamValue XCenterRow1Value { get { return (NumericParamValue)Values["XCenterRow1Value"]; } }
        public NumericParamValue XCenterPopup1 { get { return (NumericParamValue)Values["XCenterPopup1"]; } }

        public ComputedValue<string> XRightRow1Value { get { return (ComputedValue<string>)Values["XRightRow1Value"]; } }
        public ComputedValue<string> XRightRow2Value { get { return (ComputedValue<string>)Values["XRightRow2Value"]; } }
        public NumericParamValue XRightPopup1 { get { return (NumericParamValue)Values["XRightPopup1"]; } }
        public NumericParamValue XRightPopup2 { get { return (NumericParamValue)Values["XRightPopup2"]; } }

        #region overloaded methods

		/// <summary>
		/// Axis limits come entirely from the shared XAxisTimeDomain helper.
		/// </summary>
		protected override double GetXAxisMin()
		{
			return _XAxisUtil.GetXAxisMin();
		}

		protected override double GetXAxisMax()
		{
			return _XAxisUtil.GetXAxisMax();
		}

		/// <summary>
		/// Passes a new start/stop pair to the helper so later GetXAxisMin/GetXAxisMax calls
		/// reflect it.
		/// </summary>
		protected override void UpdateXRangeOverride(double xStart, double xStop)
		{
			_XAxisUtil.CalcXMinMaxFromXStartStop(xStart, xStop);
		}

        /// <summary>
        /// Maps the parameter's enum value to the drawing position; any value other than Center,
        /// UpperRef or LowerRef falls back to Top.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            switch ((YRefPositionEnum)yRefPositionParameter.Value)
            {
                case YRefPositionEnum.Center:
                    return YRefPosition.Center;

                case YRefPositionEnum.UpperRef:
                    return YRefPosition.Top;

                case YRefPositionEnum.LowerRef:
                    return YRefPosition.Bottom;
            }

            return YRefPosition.Top;
        }

        /// <summary>
        /// Empty hook that derived classes may override.
        /// </summary>
        protected virtual void RightLowerValue()
        {
        }
        #endregion

        #region privates
        /// <summary>
        /// True only when all three X scale keys are present; one or two of them give false.
        /// </summary>
        private bool DoAllXScaleParamsExist(IDictionary<string, string> keyMap)
        {
            bool allXScaleExist = false;
            if (keyMap.ContainsKey("XScaleRef") &&
                keyMap.ContainsKey("XScalePerDiv") &&
                keyMap.ContainsKey("XScaleRefPos"))
            {
                allXScaleExist = true;
            }
            return allXScaleExist;
        }
        #endregion
    }

	/// <summary>
	/// Formats X-axis times and the acquisition-time/points label with a converter over the units
	/// s, ms, us, ns and ps.
	/// </summary>
	public class XAxisTimeAnnotation
	{
		const string		ZERO_SECOND	 = "0.000 s";
		const string		ANNOT1		 = " ";
		const string		ANNOT2		 = " (";
		const string		ANNOT3		 = " pts)";

		public XAxisTimeAnnotation(int precision = 3)
		{
			// Precision defaults to 3 and can be replaced later through the settable converter
			// property.
			TimeAnnotationConverter	= new NumericConverter( new Units( "s,ms,us,ns,ps" ), precision );
		}

		public NumericConverter TimeAnnotationConverter { get; set; }

		public string GetTimeAnnotation(double value)
		{
			// Exact zero returns the fixed "0.000 s" text instead of going through the converter;
			// any nonzero value, however small, is converted.
			if( value == 0 )
			{
				return ZERO_SECOND;
			}
			return TimeAnnotationConverter.ConvertToString( value, ValueConverterCulture.CurrentCultureIgnoreCase );

		}

		public string GetAcqTimeAcqPointsAnnotation(Func<string> acqTimeAnnot,
														ITimeParameter measTime, IIntParameter acqPts)
		{

			// Joins the label, the formatted time and the point count; for label "Time", time "1
			// ms" and 801 points the result is "Time 1 ms (801 pts)".
			var sb = new StringBuilder();
			sb.Append(acqTimeAnnot());
			sb.Append(ANNOT1);
			sb.Append( measTime.FormattedValue);
            sb.Append(ANNOT2);
			sb.Append(acqPts.Value);
			sb.Append(ANNOT3);

			return (sb.ToString());
		}
	}
}
