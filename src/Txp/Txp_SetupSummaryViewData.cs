/*
 * Builds the TxP measurement bar, the setup summary table, the meas-setup hardkey panels and the
 * setup view data on which all of them rest. TxPowerMeasSetupViewData creates one parameter value
 * for each TxP setting that the measurement actually maps, and some of those values update their
 * units, bound buffer or read-only state from other parameters. Its static factories for average
 * type and burst-width auto are shared with the bar and the table, which give them shorter labels.
 * The view models use an exact-type check in the constructor so that Initialize runs once, in the
 * most derived class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.TxPower;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using MeasMethod = Agilent.SA.Measurements.TxPower.MeasMethod;

namespace Xsa.Presentation.Txp
{
	/// <summary>
	/// TXP measurement bar widgets
	/// </summary>
	class TxPowerMeasBarViewData : MeasBarViewData
	{
		public TxPowerMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{ }

		/// <summary>
		/// Widgets are added in this order: average hold, then state, then type. The shared
		/// average-type value carries the long label, and the bar replaces it with the short one.
		/// </summary>
		protected override void AddAverage()
		{
			AddAverageHold();
			AddAverageState();
			var par = TxPowerMeasSetupViewData.CreateAverageTypeParamValue(Data, ValuesInfo);
            par.LabelFunc = () => SoftpanelResources.Methods.AverageType;
			AddValue(par);
		}

	}

	/// <summary>
	/// Setup summary table for TxP
	/// </summary>
	[View(typeof(TxPowerMeasSetupSummaryTableView))]
	public class TxPowerMeasSetupSummaryTableViewModel : DialogPageViewModelEx
	{
		public TxPowerMeasSetupSummaryTableViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// For a subclass the check fails, so the subclass must call Initialize(valuesInfo)
			// itself.
			if (GetType() == typeof(TxPowerMeasSetupSummaryTableViewModel))
			{
				Initialize(valuesInfo);
			}
		}

		protected void Initialize(ValuesInfo valuesInfo)
		{
			Initialize();

			// unsupported columns for Txp - hardlabeled
		    AddValue(new LocalLabel("Averaging") { LabelFunc = () => SoftpanelResources.Methods.Averaging() });
            AddValue(new LocalLabel("MeasSettings") { LabelFunc = () => SoftpanelResources.Methods.MeasSettings() });
            AddValue(new LocalLabel("GlobalSettings") { LabelFunc = () => SoftpanelResources.Methods.GlobalSettingsTitle() });
		    AddValue(new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() });

			// add values for table
			List<string> alreadyAdded = new List<string>(); // a place to list names that have already been added to avoid duplication
            AddCloneValue("Average Number", () => SoftpanelResources.Methods.AverageNumber1()
                , alreadyAdded);
            AddCloneValue("Average Mode", () => SoftpanelResources.Methods.AvgMode()
                , alreadyAdded);
            AddCloneValue("Average Type", () => SoftpanelResources.Methods.AvgType()
                , alreadyAdded);
            AddCloneValue("UseGlobalCF", () => SoftpanelResources.Methods.GlobalCF()
                , alreadyAdded);

            // The converter maps between the enum and the long display names, so the table cell
            // shows the long method text.
            AddCloneValue("TXP_MeasMethod", () => SoftpanelResources.Methods.MeasMethodTitle()
                , alreadyAdded)
			    .Converter = new MeasMethodConverter();

		    // Built directly rather than cloned so that it gets the short label. Its name is
		    // recorded by hand on the next line because it does not go through AddCloneValue.
		    AddValue(TxPowerMeasSetupViewData.CreateBurstWidthAutoParamValue(Data,
		        () => SoftpanelResources.Methods.BurstWidthAutoDetectionShort()));
			alreadyAdded.Add("TXP_BurstWidthAuto");

			// Must stay last: it adds every remaining view-data value whose name is not in
			// alreadyAdded.
			ValueUtils.AddAllValuesExcept(this, ViewData, alreadyAdded); // add the rest

			Name.GetFunction =
				() => SoftpanelResources.MeasSetupSummaryTableTitle;
		}

		/// <summary>
		/// The two methods are not exact inverses. Any string other than the long burst-width name,
		/// including null or empty, converts back to ThresholdLevel.
		/// </summary>
		class MeasMethodConverter : ValueConverter
		{
			#region ValueConverter implementation

			public object ConvertFromString(string value, Type type,
				ValueConverterCulture culture = ValueConverterCulture.Numeric, object parameter = null)
			{
				if (value == EnumDisplayNames.TxpMeasMethodMeasuredBurstWidthLong)
				{
					return MeasMethod.BurstWidth;
				}

				return MeasMethod.ThresholdLevel;
			}

			public string ConvertToString(object value,
				ValueConverterCulture culture = ValueConverterCulture.Numeric, object parameter = null)
			{
				// The value is cast directly, so a value that cannot be unboxed to MeasMethod
				// throws.
				switch ((MeasMethod)value)
				{
					case MeasMethod.BurstWidth:
						return EnumDisplayNames.TxpMeasMethodMeasuredBurstWidthLong;
					case MeasMethod.ThresholdLevel:
						return EnumDisplayNames.TxpMeasMethodAboveThresholdLevelLong;
				}

				// Enum values that no case covers fall back to the threshold-level text.
				return EnumDisplayNames.TxpMeasMethodAboveThresholdLevelLong;
			}
			#endregion
		}
	}

    public class TxPowerMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public TxPowerMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxPowerMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// OrderedDictionary keeps insertion order, so tabs appear in the order they are added. An
        /// entry is either a bare view-model type or a HardkeyPanelTabInfo that also carries a
        /// label function.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = new OrderedDictionary();
            TabList.Add("Settings", typeof(TxPowerSettingsPanelViewModel));
            TabList.Add("MeasMethod", new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<TxPowerMeasMethodPanelView>),
                                                              () => SoftpanelResources.Methods.MeasMethod()));
            TabList.Add("Meas Standard", new HardkeyPanelTabInfo(typeof(MeasStandardPanelViewModel),
                                                                 () => SoftpanelResources.Methods.MeasStandard()));
            TabList.Add("Global", typeof(GlobalPanelViewModel));
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction =
                () => SoftpanelResources.Methods.MeasSetup();
        }
    }

    public class GsmTxPowerMeasSetupHardkeyPanelViewModel : TxPowerMeasSetupHardkeyPanelViewModel
    {
        public GsmTxPowerMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type guard stops the parent constructor from calling Initialize, so this
            // Initialize runs once and finishes the chain.
            if (GetType() == typeof(GsmTxPowerMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // The GSM variant rebuilds the list from scratch. It adds a Radio tab and drops Meas
            // Standard and Global.
            TabList = new OrderedDictionary();
            TabList.Add("Settings", typeof(TxPowerSettingsPanelViewModel));
            TabList.Add("Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel),
                                                         () => SoftpanelResources.Methods.Radio()));
            TabList.Add("MeasMethod", new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<TxPowerMeasMethodPanelView>),
                                                              () => SoftpanelResources.Methods.MeasMethod()));
        }

        /// <summary>
        /// The `new` method hides the parent Initialize, which still runs through base.Initialize.
        /// It then sets the same name function again.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();

            Name.GetFunction =
                () => SoftpanelResources.Methods.MeasSetup();
        }
    }


    public class TxPowerMeasSetupViewData : MeasSetupViewData
    {
        public TxPowerMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Each Add* call below checks the mapped parameter and adds a value only when the
            // named item exists, so measurements without a setting simply lack it. The call order
            // sets the order of the values.
            var mappedParameter = new MappedParameter(Data, info);
            AddAverageType(Data, info, mappedParameter);
            AddThresholdLevel(Data, info, mappedParameter, true);
            AddThresholdLevelType(Data, info, mappedParameter);
            AddMeasurementMethod(Data, info, mappedParameter);
            AddBurstWidth(Data, info, mappedParameter);
            AddBurstWidthAuto(Data, info, mappedParameter);
            AddIfGainAutoManParameter(Data, info, mappedParameter);
            AddIfGainParameter(Data, info, mappedParameter);
            AddFrequencyHopping(Data, info, mappedParameter);
        }


        private void AddAverageType(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("Average Type"))
            {
                AddValue(CreateAverageTypeParamValue(data, valuesInfo));
            }
        }

		/// <summary>
		/// Only Log and Power are offered. The key map comes from valuesInfo, and callers may
		/// replace the long label.
		/// </summary>
		internal static EnumParamValue CreateAverageTypeParamValue(IDataDictionary data, ValuesInfo valuesInfo)
		{
			List<object> enumValues = new List<object>();
			enumValues.Add(AverageTypeTxp.Log);
			enumValues.Add(AverageTypeTxp.Power);
			var par = new EnumParamValue(data, "Average Type", enumValues,
                valuesInfo.KeyMap);
            par.LabelFunc = () => SoftpanelResources.Methods.AverageTypeLong();
			return par;
		}


		private void AddThresholdLevel(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter, bool isLongLabel = false)
		{
			if (mappedParameter.ItemExists("TXP_ThresholdLevel"))
			{
                // The threshold type is fetched once and read each time the modifier runs.
                var thresholdType = data.SafeGet<IEnumParameter>("TXP_ThresholdType");

                var par = new NumericParamValue(data, "TXP_ThresholdLevel", valuesInfo.KeyMap, true);
                par.LabelFunc = () =>SoftpanelResources.Methods.ThresholdLevel();
                // Absolute threshold: dBm units bound to the absolute amplitude buffer. Relative
                // threshold: dB units bound to the relative buffer.
                par.Modifier = new ValueModifier<ParamValue>(paramValue =>
                {
                    var numericParamValue = (NumericParamValue) paramValue;
                    if ((eThresholdType)thresholdType.Value == eThresholdType.Absolute)
                    {
                        numericParamValue.Units = UnitTerminations.DbmOnlyUnits;
                        numericParamValue.SafeSwapParam<IAmplitudeParameter>(data,
                            "TXP_AbsAmpThresholdInputBuffer");
                    }
                    else
                    {
                        numericParamValue.Units = UnitTerminations.DbUnits;
                        numericParamValue.SafeSwapParam<IRelativeAmplitudeParameter>(data,
                            "TXP_RelAmpThresholdInputBuffer");
                    }
                }, thresholdType);

			    // The constructor passes true, so the setup keeps the long label. A false argument
			    // switches to the short one.
			    if (!isLongLabel)
			    {
                    par.LabelFunc = () => SoftpanelResources.Methods.ThresholdLvl();
			    }
				AddValue(par);
			}
		}

		private void AddThresholdLevelType(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
		{
			if (mappedParameter.ItemExists("TXP_ThresholdType"))
			{
				var labelMap = new Dictionary<object, LabelProvider>
				{
					{eThresholdType.Absolute, 
						new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.CommonAbsolute}},
					{eThresholdType.Relative, 
						new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.CommonRelative}},
				};
                // The type selector shares the ThresholdLevel label with the level entry.
                var par = new EnumParamValue(data, "TXP_ThresholdType", labelMap, valuesInfo.KeyMap);
			    par.LabelFunc = () => SoftpanelResources.Methods.ThresholdLevel();
				AddValue(par);
			}
		}

		private void AddMeasurementMethod(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
		{
			if (mappedParameter.ItemExists("TXP_MeasMethod"))
			{
				List<object> enumValues = new List<object>();
				enumValues.Add(MeasMethod.ThresholdLevel);
				enumValues.Add(MeasMethod.BurstWidth);
				var par = new EnumParamValue(data, "TXP_MeasMethod", enumValues, valuesInfo.KeyMap);
				par.LabelFunc = () => SoftpanelResources.Methods.MeasMethodTitle();
				AddValue(par);
			}
		}

        private void AddBurstWidth(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("TXP_BurstWidth"))
            {
                // Both parameters are read when the modifier runs, so it reflects their current
                // values.
                var measMethodParameter = Data.SafeGet<IParameter>("TXP_MeasMethod");
                var burstWidthAutoParameter = Data.SafeGet<IBooleanParameter>("TXP_BurstWidthAuto");

                var par = new NumericParamValue(data, "TXP_BurstWidth", valuesInfo.KeyMap, true);
                par.LabelFunc = () => SoftpanelResources.Methods.BurstWidth();
                par.Units = UnitTerminations.TimeUnits;
                par.Modifier = new ValueModifier<ParamValue>(
                    paramValue =>
                    {
                        bool measMethod = (MeasMethod)measMethodParameter.Value == MeasMethod.BurstWidth;

                        // Editable only when the method is BurstWidth and auto detection is off.
                        // For example, BurstWidth with auto on is read-only, and so is
                        // ThresholdLevel whatever auto is set to.
                        paramValue.IsReadOnly = !measMethod || burstWidthAutoParameter.Value;

                        // The disabled message depends only on the method: the burst-width message
                        // under BurstWidth, and the auto-detection message otherwise.
                        if (measMethod)
                        {
                            paramValue.DisabledMessageFunc = () => SoftpanelResources.Methods.BurstWidthMessage();
                        }
                        else
                        {
                            paramValue.DisabledMessageFunc =
                                () => SoftpanelResources.Methods.BurstWidthAutoDetectionMessage();
                        }
                    }, measMethodParameter, burstWidthAutoParameter);

                AddValue(par);
            }
        }

        private void AddBurstWidthAuto(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("TXP_BurstWidthAuto"))
            {
                AddValue(CreateBurstWidthAutoParamValue(data,
                    () => SoftpanelResources.Methods.BurstWidthAutoDetection()));
            }
        }

        internal static ParamValue CreateBurstWidthAutoParamValue(IDataDictionary data, Func<string> labelFunc)
        {
            var measMethodParameter = data.SafeGet<IParameter>("TXP_MeasMethod");

            // No key map is passed here, unlike the other boolean values in this class.
            var par = new BooleanParamValue(data, "TXP_BurstWidthAuto", null, BoolLabelType.OnOff);
            par.InitLabelType = BoolLabelType.YesNo;
            par.LabelFunc = labelFunc;
            par.DisabledMessageFunc = () => SoftpanelResources.Methods.BurstWidthAutoDetectionMessage();
            // Auto detection can be changed only while the method is BurstWidth.
            par.Modifier = new ValueModifier<ParamValue>(
                paramValue => paramValue.IsReadOnly = !((MeasMethod)measMethodParameter.Value == MeasMethod.BurstWidth),
                measMethodParameter);

            return par;
        }

        private void AddIfGainAutoManParameter(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("IFGainAuto"))
            {
                // Shown as On/Off with a Man initial label type, and labelled as IF gain.
                var par = new BooleanParamValue(data, "IFGainAuto", valuesInfo.KeyMap, BoolLabelType.OnOff);
                par.InitLabelType = BoolLabelType.Man;
                par.LabelFunc = () => SoftpanelResources.Methods.IfGain();
                AddValue(par);
            }
        }

        private void AddIfGainParameter(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("IFGain"))
            {
                // The value is built by a shared helper from Data rather than locally.
                AddValue(MeasSetupUtils.GetIFGainValue(Data));
            }
        }

        private void AddFrequencyHopping(IDataDictionary data, ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("FreqHoppingOn"))
            {
                // The only value here that uses the AddOnOffValue helper.
                AddOnOffValue("FreqHoppingOn", () => SoftpanelResources.Methods.UlUserPuschFreqHoppingArray());
            }
        }
    }

}
