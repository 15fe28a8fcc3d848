/*
 * Fills the LTE SEM metrics summary table with one row, or two rows for the Left and SBLeft power
 * reference types. Initialize caches the PowerReferenceType parameter in _powerRefType, and every
 * row hook reads its current value. Row 0 describes the reference carrier: the maximum-power
 * carrier, a user-chosen carrier, or none for Relative and Absolute. Row 1 describes the second
 * carrier named by MaxCarrierPowerIndexSB2. Numeric cells take slot rowIndex of the base arrays
 * _OffsetIntegPwr, _OffsetPSDLevel and _OffsetMinMarginLevel, and DoubleParamToString turns NaN
 * into the dash.
 */
using Agilent.SA.MAC.Sem;
using Keysight.XFramework.Presentation;
using System;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Lte SEM metrics result view model.
    /// </summary>
    [View(typeof(SemMetricsResultView))]
    public class LteSemMetricsResultViewModel : SemMetricsResultViewModelBase
    {
        /// <summary>
        /// Lte SEM metrics result view model constructor.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">ViewModel parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public LteSemMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check means a derived class skips Initialize here.
            if (this.GetType() == typeof(LteSemMetricsResultViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Power reference type.
        /// </summary>
        private IEnumParameter _powerRefType;

        /// <summary>
        /// Initial SEM metrics result view.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            // This must be set before any row hook runs, because each hook dereferences
            // _powerRefType.
            _powerRefType = this.Data.SafeGet<IEnumParameter>("PowerReferenceType");
            this.InitializeMetricResultView();
            // Shows the carrier index column, which GetCarrierIndexLabel fills.
            this._CarrierIndexColumn.IsVisible = true;
        }

        #region Abstract methods

        /// <summary>
        /// Get the count of table view result row count.
        /// </summary>
        /// <returns>Result count.</returns>
        protected override int GetRowCount()
        {
            // There is always one row. Left and SBLeft add a second row for the other side's
            // carrier, giving 2.
            int count = 1;
            var whichCarr = (PowerRefTypeStateFactory.PowerRefType)_powerRefType.Value;
            if (whichCarr == PowerRefTypeStateFactory.PowerRefType.Left
                || whichCarr == PowerRefTypeStateFactory.PowerRefType.SBLeft)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Get the carrier index label.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <returns>Result.</returns>
        protected override string GetCarrierIndexLabel(int rowIndex)
        {
            string indexStr = strDashOut;
            var whichCarr = (PowerRefTypeStateFactory.PowerRefType)_powerRefType.Value;
            int index = -1;
            if (rowIndex == 0)
            {
                // Relative and Absolute references have no single reference carrier, so row 0 gets
                // no label.
                if (whichCarr == PowerRefTypeStateFactory.PowerRefType.Relative || whichCarr == PowerRefTypeStateFactory.PowerRefType.Absolute)
                {
                    return indexStr;
                }

                index = this.Data.SafeGet<IIntParameter>("MaxCarrierPowerIndex").Value;
                // The stored index is zero-based, so 0 is shown as "#1".
                index++;     // set to human convenient numbering, ranging 1 to carrier#
                if (whichCarr == PowerRefTypeStateFactory.PowerRefType.SpecificCarrier)
                {
                    // The CarrierIndex value is used unchanged, so it is already one-based;
                    // GetTotalPowerValue subtracts 1 from the same value to index the list.
                    index = this.Data.SafeGet<IIntParameter>(CarrierIndex).Value;
                }

                string strName = string.Empty;
                // Adds a suffix naming the reference type. SpecificCarrier gets none, so the label
                // reads "#2" rather than "#2: " followed by the Max resource text.
                switch (whichCarr)
                {
                    case PowerRefTypeStateFactory.PowerRefType.Left:
                        strName = ": " + SoftpanelResources.Methods.Left();
                        break;
                    case PowerRefTypeStateFactory.PowerRefType.SBLeft:
                        strName = ": " + SoftpanelResources.Methods.SBLeft();
                        break;
                    case PowerRefTypeStateFactory.PowerRefType.Max:
                        strName = ": " + SoftpanelResources.Methods.Max();
                        break;
                    default:
                        break;
                }

                // Row 0 is labelled only for a non-negative index; otherwise it keeps the dash.
                if (index >= 0)
                {
                    indexStr = "#" + index.ToString() + strName;
                }
            }

            // This is read on every call but used only for row 1. A negative value leaves row 1
            // dashed. Under Left, an index of 2 shows "#3: " with the Right resource text; any
            // other type uses SBRight.
            index = this.Data.SafeGet<IIntParameter>("MaxCarrierPowerIndexSB2").Value;
            if ((rowIndex == 1) && (index >= 0))
            {
                index++;     // set to human convenient numbering, ranging 1 to carrier#
                string strName = ": ";
                strName += (whichCarr == PowerRefTypeStateFactory.PowerRefType.Left)
                    ? SoftpanelResources.Methods.Right() : SoftpanelResources.Methods.SBRight();
                indexStr = "#" + index.ToString() + strName;
            }

            return indexStr;
        }

        /// <summary>
        /// Get the total power value.
        /// </summary>
        /// <param name="radioDeviceIndex">Radio device index.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <returns>Result.</returns>
        protected override string GetTotalPowerValue(IIntParameter radioDeviceIndex, int rowIndex)
        {
            string pwrLevel = strDashOut;
            var whichCarr = (PowerRefTypeStateFactory.PowerRefType)_powerRefType.Value;
            int index = -1;
            if (rowIndex == 0)
            {
                // An Absolute reference shows the configured PowerReference value instead of a
                // measured power.
                if (whichCarr == PowerRefTypeStateFactory.PowerRefType.Absolute)
                {
                    return this.Data.SafeGet<IAmplitudeParameter>("PowerReference").FormattedValue;
                }

                index = this.Data.SafeGet<IIntParameter>("MaxCarrierPowerIndex").Value;
                if (whichCarr == PowerRefTypeStateFactory.PowerRefType.SpecificCarrier)
                {
                    // CarrierIndex is one-based, so subtracting 1 maps it onto the list; for
                    // example, 2 becomes list entry 1.
                    index = this.Data.SafeGet<IIntParameter>(CarrierIndex).Value - 1;
                }

                // Row 0 is reported only for a non-negative index whose carrier is switched on for
                // measurement; otherwise it keeps the dash.
                if (index >= 0 && LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[index].MeasureOn)
                {
                    string intBW = this.GetFormattedFrequencyResult(LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[index].SEM_IntegBW);
                    string strPower = string.Empty;
                    // Relative shows the power alone. Other types append " / " and the carrier's
                    // integration bandwidth.
                    if (whichCarr != PowerRefTypeStateFactory.PowerRefType.Relative)
                    {
                        strPower = " / " + intBW;
                    }

                    // Row 0 always reads slot 0 of the offset integrated-power array.
                    pwrLevel = this.DoubleParamToString(_OffsetIntegPwr[0], "dBm") + strPower;
                }
            }

            index = this.Data.SafeGet<IIntParameter>("MaxCarrierPowerIndexSB2").Value;
            // Row 1 reads slot 1 and the bandwidth of the second carrier, with no MeasureOn check.
            if (rowIndex == 1 && index >= 0)
            {
                string intBW = this.GetFormattedFrequencyResult(LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[index].SEM_IntegBW);
                pwrLevel = this.DoubleParamToString(_OffsetIntegPwr[1], "dBm") + " / " + intBW;
            }

            return pwrLevel;
        }

        /// <summary>
        /// Get the PSD or peak value.
        /// </summary>
        /// <param name="refType">Reference type parameter.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <returns>Result.</returns>
        protected override string GetPsdOrPeakValue(IEnumParameter refType, int rowIndex)
        {
            var whichCarr = (PowerRefTypeStateFactory.PowerRefType)_powerRefType.Value;
            string levelDouble = strDashOut;
            if (rowIndex == 0)
            {
                // Psd shows the PSD level in dBm/Hz, Peak shows the minimum-margin level in dBm,
                // and any other method leaves the dash.
                if ((RefType)refType.Value == RefType.Psd)
                {
                    levelDouble = this.DoubleParamToString(_OffsetPSDLevel[0], "dBm/Hz");
                    // On row 0 an Absolute reference replaces the measured level with the
                    // configured PSDReference; the Peak branch below does the same with
                    // PeakReference.
                    if (whichCarr == PowerRefTypeStateFactory.PowerRefType.Absolute)
                    {
                        var psdRef = this.Data.SafeGet<IAmplitudeParameter>("PSDReference");
                        levelDouble = psdRef.FormattedValue;
                    }
                }
                else if ((RefType)refType.Value == RefType.Peak)
                {
                    levelDouble = this.DoubleParamToString(_OffsetMinMarginLevel[0], "dBm");
                    if (whichCarr == PowerRefTypeStateFactory.PowerRefType.Absolute)
                    {
                        var psdRef = this.Data.SafeGet<IAmplitudeParameter>("PeakReference");
                        levelDouble = psdRef.FormattedValue;
                    }
                }
            }
            else
            {
                // Row 1 reads slot 1 and has no Absolute substitution.
                if ((RefType)refType.Value == RefType.Psd)
                {
                    levelDouble = this.DoubleParamToString(_OffsetPSDLevel[1], "dBm/Hz");
                }
                else if ((RefType)refType.Value == RefType.Peak)
                {
                    levelDouble = this.DoubleParamToString(_OffsetMinMarginLevel[1], "dBm");
                }
            }

            return levelDouble;
        }

        /// <summary>
        /// Convert doubule to string using "N2".
        /// </summary>
        /// <param name="param">A result parameter.</param>
        /// <param name="unit">Unit string.</param>
        /// <returns>Result.</returns>
        private string DoubleParamToString(IDoubleParameter param, string unit)
        {
            string result = strDashOut;
            double value = param.Value;
            // NaN marks a missing result and gives the dash. Any other value gets two decimals and
            // the unit; for example, 3.14159 with "dBm" becomes "3.14 dBm".
            if (double.IsNaN(value))
            {
                return result;
            }

            result = value.ToString("N2") + " " + unit;
            return result;
        }
        #endregion
    }
}
