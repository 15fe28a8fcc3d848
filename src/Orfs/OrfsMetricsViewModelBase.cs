/*
 * Builds the display strings and small tables shared by the ORFS metrics views, reading current
 * parameter values from Data each time a cell or label is evaluated rather than caching them.
 * Powers pass through a validity check that turns NaN or out-of-band values into a placeholder,
 * and frequencies are scaled to kHz or MHz by magnitude. The top-right table switches its header
 * and value between power control level and multi-carrier BTS class depending on the radio device.
 * A MeasType dependency calls the overridable SetMeasTypeDependentKeys hook whenever that
 * parameter changes.
 */
using System;
using System.Linq;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    /// <summary>
    /// Base class for orfs metric view models
    /// </summary>
    public class OrfsMetricsViewModelBase : ResultViewModelEx
    {
        /// <summary>
        /// A power is shown as this placeholder when it is NaN or lies at or beyond either bound,
        /// so -999 and 999 themselves count as invalid.
        /// </summary>
        protected const string InvalidValueString = "---";
        protected const double InvalidPositiveValue = 999;
        protected const double InvalidNegativeValue = -999;
        /// <summary>
        /// These are private, so constants of the same name in a derived class do not replace them
        /// in calls made from this class, such as GetRefCarrPowerString. The kHz format
        /// right-aligns to width 3 with no fixed decimals, so 30 kHz prints as " 30 kHz".
        /// </summary>
        private const string FormatStringForAmp = "{0:F2} dBm";
        private const string FormatStringForMHz = "{0:F1} {1}";
        private const string FormatStringForKHz = "{0, 3} {1}";

        /// <summary>
        /// Constructor
        /// </summary>
        public OrfsMetricsViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed; a derived class runs its
            // own Initialize after its constructor has set its state, so framework initialization
            // happens once.
            if (GetType() == typeof(OrfsMetricsViewModelBase))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            // The private Initialize of this class is not reachable from derived classes, so their
            // base.Initialize calls resolve to the ResultViewModelEx method, as this one does.
            base.Initialize();
        }

        private string GetStringFromMCBtsClassAndAuto()
        {
            IEnumParameter mcBtsClass = Data.SafeGet<IEnumParameter>("ActualMCBtsClass");
            // The auto-detect flag is read from the Values collection, not from Data, so an entry
            // under this key must already have been added to Values before the top-right table is
            // evaluated.
            var autoDetection = (BooleanParamValue) Values["MCBtsClassAutoDet"];
            var mcBtsClassString = EnumUtils.GetGuiName((GsmMultiCarrierBtsClass) mcBtsClass.Value, null);
            return (bool) autoDetection.Value ? $"{mcBtsClassString} ({SoftpanelResources.AutoDetect})" : mcBtsClassString;
        }

        private string GetStringFromPclAndAuto()
        {
            var pcl = Data.SafeGet<IIntParameter>("PwrCtrlLvl");
            var isAutorange = Data.SafeGet<IBooleanParameter>("PwrCtrlLvlStateAutorange").Value;
            // When autorange is off the second part is empty, leaving a trailing space: a level of
            // 5 gives "5 ".
            return $"{pcl.Value} {(isAutorange? SoftpanelResources.AutoSpaceRange : "")}";
        }

        /// <summary>
        /// Adds top right param table.
        /// </summary>
        protected void AddTopRightParamTable()
        {
            // The single row is computed by the lambdas on every read, so the cells follow
            // parameter changes; derived classes fetch this table back under the key
            // "TopRightParam".
            LocalDataTable topRightparamTable = new LocalDataTable("TopRightParam") { RowCountFunction = () => 1 };
            topRightparamTable.AddColumn(new TableResultColumn("TopRightParamTableRowHeader") { GetFunction = i => GetTopRightRowHeaderString() });
            topRightparamTable.AddColumn(new TableResultColumn("TopRightParamTableColumn") { GetFunction = i => GetStringFromTopRightColumn() });
            AddValue(topRightparamTable);
        }

        /// <summary>
        /// Gets the text displayed in the top right table row header
        /// </summary>
        protected string GetTopRightRowHeaderString()
        {
            var radioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            // Every device other than Bs is labelled as a power control level; the same test in
            // GetStringFromTopRightColumn must stay in step so that the header matches the value.
            if (radioDevice.Value != RadioDevice.Bs)
            {
                return SoftpanelResources.PCL;
            }
            return SoftpanelResources.MCBTSClass;
        }

        /// <summary>
        /// Gets the text displayed in the top right table column
        /// </summary>
        protected string GetStringFromTopRightColumn()
        {
            var radioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            return (radioDevice.Value != RadioDevice.Bs) ? GetStringFromPclAndAuto() : GetStringFromMCBtsClassAndAuto();
        }

        /// <summary>
        /// Adds value meas type label.
        /// </summary>
        protected void AddMeasTypeLabel()
        {
            LocalLabelEx measTypeLabel = new LocalLabelEx("MeasTypeLabel");
            measTypeLabel.LabelFunc = GetMeasTypeString;
            // RefreshMetadata is registered against the MeasType parameter so that the label text
            // is taken from GetMeasTypeString again.
            measTypeLabel.Modifier = new ValueModifier<LocalLabelEx>(c => c.RefreshMetadata(),
              Data.SafeGet<IEnumParameter>("MeasType"));

            AddValue(measTypeLabel);
        }

        protected virtual string GetMeasTypeString()
        {
            // Any meas type that OrfsUtil does not report as switching is labelled Modulation.
            if (IsSwitchingMeasType())
            {
                return SoftpanelResources.Switching;
            }
            return SoftpanelResources.Modulation;
        }

        protected bool IsSwitchingMeasType()
        {
            IEnumParameter measTypeParam = Data.SafeGet<IEnumParameter>("MeasType");
            var measType = (MeasType) measTypeParam.Value;
            return OrfsUtil.IsSwitchingMeasType(measType);
        }

        protected bool IsModulationAndSwitching()
        {
            IEnumParameter measTypeParam = Data.SafeGet<IEnumParameter>("MeasType");
            var measType = (MeasType) measTypeParam.Value;
            return OrfsUtil.IsModulationAndSwitching(measType);
        }

        protected bool IsSweptMeasMethod()
        {
            IEnumParameter measMethodParam = Data.SafeGet<IEnumParameter>("MeasMethod");
            // Only the ByFreq method counts as swept.
            return (MeasMethod)measMethodParam.Value == MeasMethod.ByFreq;
        }

        /// <summary>
        /// Gets reference carrier power string.
        /// </summary>
        protected string GetRefCarrPowerString(double refPower, double refPowerRbw, int actualRefCarr, double actualRefCarrFreq)
        {
            var refCarrPowerStr = GetRefCarrPowerString(refPower, refPowerRbw);
            var refCarrFreq = GetStringFromFrequency(actualRefCarrFreq, FormatStringForMHz, FormatStringForKHz);
            // CarrierAtFormat receives the "power / RBW" text, the carrier number and the scaled
            // carrier frequency as arguments 0, 1 and 2.
            return string.Format(SoftpanelResources.CarrierAtFormat, refCarrPowerStr, actualRefCarr, refCarrFreq);
        }

        /// <summary>
        /// Gets reference carrier power string.
        /// </summary>
        protected string GetRefCarrPowerString(double refPower, double refPowerRbw)
        {
            var refCarrPowerStr = GetStringFromAmplitude(refPower, FormatStringForAmp);
            var rbw = GetStringFromFrequency(refPowerRbw, FormatStringForMHz, FormatStringForKHz);
            // For example, -10.3 and 30e3 give "-10.30 dBm /  30 kHz"; an invalid power gives "---
            // /  30 kHz".
            return $"{refCarrPowerStr} / {rbw}";
        }

        /// <summary>
        /// Returns, whether the power value is invalid.
        /// </summary>
        protected bool IsPowerInvalid(int index, string key)
        {
            IDoubleParameterArray power = Data.SafeGet<IDoubleParameterArray>(key);
            var powerAtIndex = power[index].Value;
            return IsPowerInvalid(powerAtIndex);
        }

        private bool IsPowerInvalid(double power)
        {
            // For example, -998.9 is valid, while -999, 1000 and NaN are all invalid.
            return (double.IsNaN(power) || power <= InvalidNegativeValue || power >= InvalidPositiveValue);
        }

        /// <summary>
        /// Gets string from amplitude.
        /// </summary>
        protected string GetStringFromAmplitude(double power, string formatString = FormatStringForAmp)
        {
            if (IsPowerInvalid(power))
            {
                return InvalidValueString;
            }
            return string.Format(formatString, power);
        }

        /// <summary>
        /// Gets string from frequency.
        /// </summary>
        protected string GetStringFromFrequency(double freq, string formatStringForMHz = FormatStringForMHz, string formatStringForkHz = FormatStringForKHz)
        {
            var absoluteValue = Math.Abs(freq);
            // The magnitude picks the unit so that negative offsets scale like positive ones:
            // -400e3 gives "-400 kHz", and 1e6 exactly falls into MHz as "1.0 MHz".
            return absoluteValue < 1e6 ? string.Format(formatStringForkHz, freq / 1e3, "kHz") :
                string.Format(formatStringForMHz, freq / 1e6, "MHz");
        }

        /// <summary>
        /// Adds value depencency for meas type key change
        /// </summary>
        protected void AddMeasTypeDependency()
        {
            // The dependency fires SetMeasTypeDependentKeys when Data["MeasType"] changes; the
            // hook itself does nothing unless a derived class overrides it.
            AddValue(new DependencyValue(Data, "MeasTypeDependency", Data["MeasType"]) { ChangedAction = (SetMeasTypeDependentKeys) });
        }

        protected virtual void SetMeasTypeDependentKeys()
        {
        }
    }
}
