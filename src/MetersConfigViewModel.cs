/*
 * Builds the meter configuration dialog page. It adds value bindings for autorange, auto preamp,
 * peak hold time, dwell time and the meter selection. It also adds a per-meter table whose rows
 * follow the size of the bargraph detector parameter array. EmiDisplayUtil.AddMetersViewModel then
 * attaches the meter display values. The properties below hand them to the view by looking each
 * one up in Values by its key string.
 */
using System;
using System.Collections.Generic;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(MetersConfigView))]
    internal class MetersConfigViewModel : DialogPageViewModelEx
    {
        public MetersConfigViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. A derived class must call
            // Initialize itself, at a point where its own setup allows it.
            if (GetType() == typeof(MetersConfigViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            // The base page setup runs before any value is added here.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MetersConfig;

            // This is a static heading for the touch settings group, not bound to any parameter.
            var touchSettingsLabel = new LocalLabel("TouchSetting");
            touchSettingsLabel.LabelFunc = SoftpanelResources.Methods.TouchSetting;
            AddValue(touchSettingsLabel);

            var autoRangeEnabledEnum = new BooleanParamValue(Data, Names.AutoRange);
            autoRangeEnabledEnum.InitLabelType = BoolLabelType.OnOff;
            autoRangeEnabledEnum.LabelFunc = SoftpanelResources.Methods.Autorange;
            AddValue(autoRangeEnabledEnum);

            var autoPreampEnabledEnum = new BooleanParamValue(Data, Names.AutoPreamp);
            autoPreampEnabledEnum.InitLabelType = BoolLabelType.OnOff;
            autoPreampEnabledEnum.LabelFunc = SoftpanelResources.Methods.AutoPreamp;
            AddValue(autoPreampEnabledEnum);

            var maxHoldTimeType = new EnumParamValue(Data, Names.MaxHoldTimeType)
            {
                LabelFunc = SoftpanelResources.Methods.PeakHoldTime
            };
            AddValue(maxHoldTimeType);

            // The adjustable time becomes read-only when MaxHoldTimeType is anything other than
            // default(MaxHoldTimeType), the member with value 0. It refreshes with
            // maxHoldTimeType, which is passed in the array.
            var maxHoldTime = new NumericParamValue(Data,
                Names.MaxHoldTime, (IDictionary<string, string>)null, true)
            {
                LabelFunc = SoftpanelResources.Methods.Adjustable,
                LabelNoteFunc = SoftpanelResources.Methods.PeakHoldTime,
                Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
                Modifier = new ValueModifier<ParamValue>((paramValue) => { paramValue.IsReadOnly = (MaxHoldTimeType)maxHoldTimeType.Value != default(MaxHoldTimeType); }, new object[] { maxHoldTimeType })
            };
            AddValue(maxHoldTime);

            var measTime = new NumericParamValue(Data,
                Names.MeasTime, (IDictionary<string, string>)null, true)
            {
                LabelFunc = SoftpanelResources.Methods.DwellTime,
                Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
            };
            AddValue(measTime);

            // The table is built after the scalar settings and before the meter display values are
            // added.
            CreateMeterDataTable();

            // This call receives this view model and its measurement, plus two false flags.
            EmiDisplayUtil.AddMetersViewModel(this, this.Measurement, false, false);
        }

        private void CreateMeterDataTable()
        {
            // The row count is evaluated on demand from the current size of the detector array.
            // Table rows therefore always match the number of meters; a size of 3 gives rows 0 to
            // 2.
            var meterConfigTable = new LocalDataTable("MeterConfigTable")
            {
                RowCountFunction = new Func<int>(() =>
                {
                    var detectors = Data.SafeGet<IEnumParameterArray>(Names.BargraphDetector);
                    return detectors.Size;
                })
            };

            var selectedMeterParam = Data.SafeGet<IIntParameter>(Names.SelectedBargraph);
            var transformedParamValue = new TransformedParamValue<int>(selectedMeterParam, "SelectedMeter");
            transformedParamValue.LabelFunc = SoftpanelResources.Methods.SelectMeter;
            // The parameter is 1-based and the view index is 0-based. A stored value of 2 reads as
            // index 1, and picking index 0 writes 1 back.
            transformedParamValue.GetFunction = (p => (int)p.Value - 1);
            transformedParamValue.SetFunction = (p, v) => p.Value = v + 1;
            AddValue(transformedParamValue);

            // Band names match the column names added below. Meter has no header label, and On
            // labels both the MeterEnabled and LimitEnabled bands.
            meterConfigTable.AddBand(new TableBand("Meter"));
            meterConfigTable.AddBand(new TableBand("MeterEnabled") { LabelFunction = SoftpanelResources.Methods.On });
            meterConfigTable.AddBand(new TableBand("Detector") { LabelFunction = SoftpanelResources.Methods.Detector });
            meterConfigTable.AddBand(new TableBand("Limit") { LabelFunction = SoftpanelResources.Methods.Limit });
            meterConfigTable.AddBand(new TableBand("LimitValue") { LabelFunction = SoftpanelResources.Methods.Value });
            meterConfigTable.AddBand(new TableBand("LimitEnabled") { LabelFunction = SoftpanelResources.Methods.On });
            meterConfigTable.AddBand(new TableBand("MeterLimit") { LabelFunction = SoftpanelResources.Methods.UseLimitLine });

            // Row i shows Meter i+1, so row 0 reads Meter 1. It is coloured with the trace colour
            // for index i.
            meterConfigTable.AddColumn(new TableResultColumn("Meter")
            {
                GetFunction = (i => SoftpanelResources.Methods.Meter() + " " + (i + 1).ToString()),
                StyleFunc = (i => TraceDetectorUtils.GetTraceColor(i, View))
            });
            // This on/off column binds each row to the matching element of the BargraphState
            // array.
            meterConfigTable.AddColumn(new TableOnOffViewParameterArrayColumn("MeterEnabled", Data)
            {
                ParameterKeyName = Names.BargraphState
            });

            // A fresh EnumParamValue is built for row i on element i of BargraphDetector. The
            // per-meter modifier from DetectorEnumEntriesUtil governs which detector entries apply
            // to that meter.
            meterConfigTable.AddColumn(new EnumViewValueWrapperColumn("Detector",
                (i => new EnumParamValue(Data, Names.BargraphDetector, i, typeof(Detector))
                {
                    Modifier = DetectorEnumEntriesUtil.GetMeterDetectorModifier(i, Data)
                })));
            // The limit value for each row uses amplitude units.
            meterConfigTable.AddColumn(new TableNumericViewParameterArrayColumn("LimitValue", Data)
            {
                LabelFunction = SoftpanelResources.Methods.Value,
                Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations),
                ParameterKeyName = Names.BargraphLimitAmplitude,
            });
            meterConfigTable.AddColumn(new TableOnOffViewParameterArrayColumn("LimitEnabled", Data)
            {
                ParameterKeyName = Names.BargraphLimitDisplay,
            });
            // EnumType tells the column to show UseLimitLine members for each element of the
            // UseLimitLine array.
            meterConfigTable.AddColumn(new TableEnumViewParameterArrayColumn("MeterLimit", Data)
            {
                ParameterKeyName = Names.UseLimitLine,
                EnumType = typeof(UseLimitLine)
            });
            // It is registered under MeterConfigTable, the key the MeterConfigTable property reads
            // back.
            AddValue(meterConfigTable);
        }

        /// <summary>
        /// This is the TableBinding for the MeterConfigTable
        /// </summary>
        public LocalDataTable MeterConfigTable
        {
            // The key must match the name given to the LocalDataTable in CreateMeterDataTable. The
            // explicit cast throws InvalidCastException if a value of another type sits under that
            // key.
            get { return (LocalDataTable)Values["MeterConfigTable"]; }
        }

        /// <summary>
        /// This is the Bargraph1 Visibility
        /// </summary>
        public BooleanParamValue Bar1Visibility
        {
            // The bar getters depend on values registered under these exact key strings, so
            // renaming a key breaks its binding.
            get { return (BooleanParamValue)Values["Bar1Visibility"]; }
        }
        /// <summary>
        /// This is the Bargraph2 Visibility
        /// </summary>
        public BooleanParamValue Bar2Visibility
        {
            get { return (BooleanParamValue)Values["Bar2Visibility"]; }
        }
        /// <summary>
        /// This is the Bargraph3 Visibility
        /// </summary>
        public BooleanParamValue Bar3Visibility
        {
            get { return (BooleanParamValue)Values["Bar3Visibility"]; }
        }

        /// <summary>
        /// This is the Limit Line Bargraph1 Visibility
        /// </summary>
        public ComputedValue<bool> Bar1LimitVisibility
        {
            // Each limit visibility is a computed bool that the view reads as it is.
            get { return (ComputedValue<bool>)Values["Bar1LimitVisibility"]; }
        }
        /// <summary>
        /// This is the Limit Line Bargraph2 Visibility
        /// </summary>
        public ComputedValue<bool> Bar2LimitVisibility
        {
            get { return (ComputedValue<bool>)Values["Bar2LimitVisibility"]; }
        }
        /// <summary>
        /// This is the Limit Line Bargraph3 Visibility
        /// </summary>
        public ComputedValue<bool> Bar3LimitVisibility
        {
            get { return (ComputedValue<bool>)Values["Bar3LimitVisibility"]; }
        }

        /// <summary>
        /// This is the Bar1 Height
        /// </summary>
        public ComputedValue<Double> Bar1Height
        {
            // Each bar height is a computed double taken from Values. The getter does no scaling
            // of its own.
            get { return (ComputedValue<Double>)Values["Bar1Height"]; }
        }
        /// <summary>
        /// This is the Bar2 Height
        /// </summary>
        public ComputedValue<Double> Bar2Height
        {
            get { return (ComputedValue<Double>)Values["Bar2Height"]; }
        }
        /// <summary>
        /// This is the Bar3 Height
        /// </summary>
        public ComputedValue<Double> Bar3Height
        {
            get { return (ComputedValue<Double>)Values["Bar3Height"]; }
        }

        /// <summary>
        /// This is the Bar1 MaxPowerHeight
        /// </summary>
        public ComputedValue<Double> Bar1MaxPowerHeight
        {
            // These max power heights follow the same per-bar key pattern as the heights above:
            // Bar1 to Bar3.
            get { return (ComputedValue<Double>)Values["Bar1MaxPowerHeight"]; }
        }
        /// <summary>
        /// This is the Bar2 MaxPowerHeight
        /// </summary>
        public ComputedValue<Double> Bar2MaxPowerHeight
        {
            get { return (ComputedValue<Double>)Values["Bar2MaxPowerHeight"]; }
        }
        /// <summary>
        /// This is the Bar3 MaxPowerHeight
        /// </summary>
        public ComputedValue<Double> Bar3MaxPowerHeight
        {
            get { return (ComputedValue<Double>)Values["Bar3MaxPowerHeight"]; }
        }

        /// <summary>
        /// This is the Bar1 Limit Height
        /// </summary>
        public ComputedValue<Double> Bar1LimitHeight
        {
            // The limit heights are computed doubles, one per bar, read by key.
            get { return (ComputedValue<Double>)Values["Bar1LimitHeight"]; }
        }
        /// <summary>
        /// This is the Bar2 Limit Height
        /// </summary>
        public ComputedValue<Double> Bar2LimitHeight
        {
            get { return (ComputedValue<Double>)Values["Bar2LimitHeight"]; }
        }
        /// <summary>
        /// This is the Bar3 Limit Height
        /// </summary>
        public ComputedValue<Double> Bar3LimitHeight
        {
            get { return (ComputedValue<Double>)Values["Bar3LimitHeight"]; }
        }

        /// <summary>
        /// This is the Bar1 Limit Status
        /// </summary>
        public ComputedValue<Boolean> Bar1LimitStatus
        {
            // Each limit status is a computed Boolean, one per bar.
            get { return (ComputedValue<Boolean>)Values["Bar1LimitStatus"]; }
        }
        /// <summary>
        /// This is the Bar2 Limit Status
        /// </summary>
        public ComputedValue<Boolean> Bar2LimitStatus
        {
            get { return (ComputedValue<Boolean>)Values["Bar2LimitStatus"]; }
        }
        /// <summary>
        /// This is the Bar3 Limit Status
        /// </summary>
        public ComputedValue<Boolean> Bar3LimitStatus
        {
            get { return (ComputedValue<Boolean>)Values["Bar3LimitStatus"]; }
        }

        /// <summary>
        /// This is the Bar1 Arrow Line Visibility
        /// </summary>
        public ComputedValue<bool> ArrowLine1Visibility
        {
            // The arrow line keys put the bar number after ArrowLine, unlike the Bar1 prefix
            // pattern used elsewhere.
            get { return (ComputedValue<bool>)Values["ArrowLine1Visibility"]; }
        }
        /// <summary>
        /// This is the Bar2 Arrow Line Visibility
        /// </summary>
        public ComputedValue<bool> ArrowLine2Visibility
        {
            get { return (ComputedValue<bool>)Values["ArrowLine2Visibility"]; }
        }
        /// <summary>
        /// This is the Bar3 Arrow Line Visibility
        /// </summary>
        public ComputedValue<bool> ArrowLine3Visibility
        {
            get { return (ComputedValue<bool>)Values["ArrowLine3Visibility"]; }
        }

        /// <summary>
        /// This is the Bar1 Annotation Visibility
        /// </summary>
        public ComputedValue<bool> Bar1AnnotVisibility
        {
            // The annotation visibilities are read by key, one per bar.
            get { return (ComputedValue<bool>)Values["Bar1AnnotVisibility"]; }
        }
        /// <summary>
        /// This is the Bar2 Annotation Visibility
        /// </summary>
        public ComputedValue<bool> Bar2AnnotVisibility
        {
            get { return (ComputedValue<bool>)Values["Bar2AnnotVisibility"]; }
        }
        /// <summary>
        /// This is the Bar3 Annotation Visibility
        /// </summary>
        public ComputedValue<bool> Bar3AnnotVisibility
        {
            get { return (ComputedValue<bool>)Values["Bar3AnnotVisibility"]; }
        }
        /// <summary>
        /// This is the Y Unit Annotation Visibility
        /// </summary>
        public ComputedValue<bool> YUnitAnnotVisibility
        {
            // This single flag covers the Y unit annotation for the whole meter display, not one
            // bar.
            get { return (ComputedValue<bool>)Values["YUnitAnnotVisibility"]; }
        }

    }
}
