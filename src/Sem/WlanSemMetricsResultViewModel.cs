/*
 * Extends the SEM metrics result view model with a two-row reference power table, used when the
 * WLAN radio standard is a two-80 one. Initialize runs the base setup and then reads the radio
 * standard, the segment channel powers, the integration bandwidths and the device index from the
 * data dictionary into fields. It then adds the table and a dependency on the radio standard.
 * Whenever that standard changes, the two-80 table and the usual SEM reference table are switched
 * so that just one of them is visible.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Sem {
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.WlanEvm;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;    

    /// <summary>
    /// WLAN-SEM Result View Model
    /// </summary>    
    [View(typeof(SemMetricsResultView))]
    public class WlanSemMetricsResultViewModel : SemMetricsResultViewModelBase {
        /// <summary>
        /// Cached by InitializeData; the as casts leave a field null when the entry has a different
        /// type.
        /// </summary>
        private IEnumParameter _radioStd;
        private IAmplitudeParameter _chpSeg1;
        private IAmplitudeParameter _chpSeg2;
        private IDoubleParameterArray _chanIntegBW;
        private IIntParameter _radioDeviceIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanSemMetricsResultViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public WlanSemMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext) {
            if (this.GetType() == typeof(WlanSemMetricsResultViewModel)) {
                this.Initialize();
            }
        }

        public DependencyValue RadioStdDependency {
            get { return (DependencyValue)this.Values["RadioStdDependency"]; }
        }

        public LocalDataTable WlanTwo80ReferencePowerResult {
            get { return (LocalDataTable)this.Values["WlanTwo80ReferencePowerResult"]; }
        }

        /// <summary>
        /// True when Utilities.IsTwo80 accepts the cached radio standard; it is read both at
        /// start-up and on each standard change.
        /// </summary>
        private bool IsWlan8X8 {
            get { return Utilities.IsTwo80(_radioStd); }
        }

        #region Private Methods
        /// <summary>
        /// Initialize table contents and data.
        /// </summary>
        private void Initialize() {
            base.Initialize(); // Call the parent version of initialize first!
            this.InitializeMetricResultView();
            // InitializeData must run before ConfigWlanSemTwo80RefPowerTable, because the
            // dependency and the power getter both use the cached fields.
            this.InitializeData();
            this.ConfigWlanSemTwo80RefPowerTable();            
        }

        /// <summary>
        /// Get Data
        /// </summary>
        private void InitializeData() {
            _radioStd = this.Data.SafeGet("WLANRadioStd") as IEnumParameter;
            _chpSeg1 = this.Data.SafeGet("WlanTwo80MChanPowerSegment1") as IAmplitudeParameter;
            _chpSeg2 = this.Data.SafeGet("WlanTwo80MChanPowerSegment2") as IAmplitudeParameter;
            _chanIntegBW = this.Data.SafeGet<IDoubleParameterArray>("ChanIntegBW");
            _radioDeviceIndex = this.Data.SafeGet<IIntParameter>("RadioDeviceIndex");

            // Only the two-80 case is set here; otherwise the visibility values stay as the base
            // left them until the standard changes.
            if (IsWlan8X8) {
                SemReferenceResultTableVisible.Value = false;
                WlanTwo80ReferencePowerTableVisible.Value = true;
            }
        }

        /// <summary>
        /// Configure the Table model for Reference Power - WLAN only for 8x8 settings
        /// </summary>
        private void ConfigWlanSemTwo80RefPowerTable() {
            // The row count is fixed at two, one row per segment.
            this.AddValue(new LocalDataTable("WlanTwo80ReferencePowerResult") {
                RowCountFunction = () => 2
            });
            
            // Segment numbers are one-based, so rows 0 and 1 show "1" and "2".
            this.WlanTwo80ReferencePowerResult.AddColumn(new TableResultColumn(SemSupportSA.ParameterNames.SegmentNumber) {
                LabelFunction = SoftpanelResources.Methods.SegmentNumber,
                GetFunction = i => (i + 1).ToString()
            });
            this.WlanTwo80ReferencePowerResult.AddColumn(new TableResultColumn(SemSupportSA.ParameterNames.Two80RefPower) {
                LabelFunction = SoftpanelResources.Methods.RefCarrierPower,
                GetFunction = i => GetTotalPowerValue(i),
            });

            // ChangedAction runs OnRadioStdChanged when the radio standard parameter changes.
            this.AddValue(new DependencyValue(this.Data, "RadioStdDependency", _radioStd) {
                ChangedAction = () => OnRadioStdChanged(),
            });
        }

        /// <summary>
        /// Verify Radio Std changed and take action
        /// </summary>        
        private void OnRadioStdChanged() {
            // The two visibilities are always set opposite each other, so just one reference table
            // shows.
            if (IsWlan8X8) {
                WlanTwo80ReferencePowerTableVisible.Value = true;
                SemReferenceResultTableVisible.Value = false;
            } else {
                WlanTwo80ReferencePowerTableVisible.Value = false;
                SemReferenceResultTableVisible.Value = true;        
            }
        }

        /// <summary>
        /// Get WLAN-SEM Two-80 Cont Channel Ref Tatal Power
        /// </summary>        
        /// <returns>Total power in Ch1 and CH2</returns>
        private string GetTotalPowerValue(int rowIndex) {
            // Returns an empty cell outside two-80 standards, even when the table is queried.
            if (!Utilities.IsTwo80(_radioStd)) {
                return string.Empty;
            }
            // Picks the bandwidth for the current radio device and scales it to MHz with four
            // significant digits: 80000000 gives "80" and 1234567 gives "1.235".
            string integBW = string.Format("{0:G4}", _chanIntegBW[_radioDeviceIndex.Value].Value / 1000000);
            switch (rowIndex) {
                case 0:
                    // Row 0 pairs segment 1's formatted power with the bandwidth, giving text like
                    // "<power> /80 MHz"; row 1 does the same for segment 2.
                    return _chpSeg1.FormattedValue + " /" + integBW + " MHz";
                case 1:
                    return _chpSeg2.FormattedValue + " /" + integBW + " MHz";
                default:
                    // Any other row raises a debug assertion and yields an empty string.
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for ReferencePowerTable");
                    return "";
            }            
        }
        #endregion
    }
}
