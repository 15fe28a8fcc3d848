/*
 * Supplies a table of per-slot results for a power-versus-time measurement, along with labels, a
 * first-error time, a power control level and two filter settings. Every value is read from Data
 * through a delegate whenever the view asks for it, not when it is built. Two four-row tables
 * split eight slots: the left shows slots 0–3 and the right adds 4 to the row index to show slots
 * 4–7. The same slot number drives each column's value and its highlight. Readings that are
 * missing or out of range are shown as "---".
 */
using System.Collections.Generic;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    [ViewAttribute(typeof(EdgePvtTimeSlotMetricsView))]
    internal partial class EdgePvtTimeSlotMetricsResultViewModel : ResultViewModelEx
    {
        #region Constant fields
        
        /// <summary>
        /// GetTime treats any time not strictly greater than this as missing; the negated
        /// comparison also catches NaN, since NaN &gt; -999 is false.
        /// </summary>
        private const double InvalidData = -999;
        private const string InvalidString = "---";

        #endregion

        #region  Fields/Properties/IndexedProperties

        /// <summary>
        /// Looks the table up by key on every access, so AddResultValues must add the "LeftTable"
        /// value before any AddColumn call goes through this property.
        /// </summary>
        public LocalDataTable LeftTable { get { return (LocalDataTable)Values["LeftTable"]; } }
        public LocalDataTable RightTable { get { return (LocalDataTable)Values["RightTable"]; } }

        /// <summary>
        /// One converter instance is shared by every GetTime call to format valid times.
        /// </summary>
        private ValueConverter _timeValueConverter = new TimeConverter(3);

        #endregion

        #region Constructors

        public EdgePvtTimeSlotMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check stops a subclass's base constructor call from running
            // Initialize before the subclass has finished constructing; a subclass must then
            // initialize itself.
            if (GetType() == typeof(EdgePvtTimeSlotMetricsResultViewModel))
            {
                Initialize();
            }
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            base.Initialize();

            ResultNumber = 6;

            // The title is a lambda, so it is rebuilt each time it is read rather than fixed at
            // construction.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.TimeSlotMetrics);
            Name.GetFunction = SoftpanelResources.Methods.TimeSlotMetrics;

            AddValues();
        }

        /// <summary>
        /// Labels, then results, then parameters; AddResultValues depends only on its own AddValue
        /// calls coming before the column setup.
        /// </summary>
        private void AddValues()
        {
            AddLabelValues();

            AddResultValues();

            AddParameterValues();
        }

        private void AddLabelValues()
        {
            var firstErrorPointLabelValue = new LocalLabel("FirstErrorPointLabel") { LabelFunc = SoftpanelResources.Methods.FirstErrorPoint };
            AddValue(firstErrorPointLabelValue);

            var pclLabelValue = new LocalLabel("PclLabel") { LabelFunc = SoftpanelResources.Methods.PowerCtrlLevel };
            AddValue(pclLabelValue);

            var hsrFilterLabelValue = new LocalLabel("HsrFilterLabel") { LabelFunc = SoftpanelResources.Methods.HSRFilter };
            AddValue(hsrFilterLabelValue);
        }

        private void AddResultValues()
        {
            var firstErrorPointValue = new ResultValueEx("FirstErrorPoint") { GetFunction = () => GetFirstErrorPoint() };
            AddValue(firstErrorPointValue);

            var pcl = new ResultValueEx("PCL") { GetFunction = () => GetPcl() };
            AddValue(pcl);

            // The row count is fixed at 4 whatever the data holds, so the two tables always cover
            // slots 0–7.
            var leftTableDataType = new LocalDataTable("LeftTable")
            {
                RowCountFunction = () => 4
            };

            AddValue(leftTableDataType);

            // The row index itself is the slot number shown.
            LeftTable.AddColumn(new TableResultColumn("TimeSlotLeft")
            {
                LabelFunction = SoftpanelResources.Methods.TimeSlot,
                GetFunction = i => i,
                StyleFunc = i => GetTableRowColor(i)
            });

            LeftTable.AddColumn(new TableResultColumn("OutputPowerLeft")
            {
                LabelFunction = SoftpanelResources.Methods.OutputPower,
                GetFunction = i => GetOutputPower(i),
                StyleFunc = i => GetTableRowColor(i)
            });

            LeftTable.AddColumn(new TableResultColumn("ModulationSchemeLeft")
            {
                LabelFunction = SoftpanelResources.Methods.ModulationScheme,
                GetFunction = i => GetModulationScheme(i),
                StyleFunc = i => GetTableRowColor(i)
            });

            var rightTableDataType = new LocalDataTable("RightTable")
            {
                RowCountFunction = () => 4
            };

            AddValue(rightTableDataType);

            // Row i of this table is slot i + 4, so row 0 shows slot 4 and row 3 shows slot 7;
            // every column here must use the same offset.
            RightTable.AddColumn(new TableResultColumn("TimeSlotRight")
            {
                LabelFunction = SoftpanelResources.Methods.TimeSlot,
                GetFunction = i => i + 4,
                StyleFunc = i => GetTableRowColor(i + 4)
            });

            RightTable.AddColumn(new TableResultColumn("OutputPowerRight")
            {
                LabelFunction = SoftpanelResources.Methods.OutputPower,
                GetFunction = i => GetOutputPower(i + 4),
                StyleFunc = i => GetTableRowColor(i + 4)
            });

            RightTable.AddColumn(new TableResultColumn("ModulationSchemeRight")
            {
                LabelFunction = SoftpanelResources.Methods.ModulationScheme,
                GetFunction = i => GetModulationScheme(i + 4),
                StyleFunc = i => GetTableRowColor(i + 4)
            });
        }

        /// <summary>
        /// With TimeSlotStateOn true and PVT_SelectedSlotIndex 5, only slot 5 (right table row 1)
        /// gets Aqua; with it off, the TimeSlot parameter picks the row instead, and a null brush
        /// leaves a row unstyled.
        /// </summary>
        private Brush GetTableRowColor(int index)
        {
            // The row is only marked if the user has selected this as the current slot from a trace.
            return Data.SafeGet<IBooleanParameter>("TimeSlotStateOn").Value
                ? Data.SafeGet<IIntParameter>("PVT_SelectedSlotIndex").Value == index ? Brushes.Aqua : null
                : Data.SafeGet<IIntParameter>("TimeSlot").Value == index ? Brushes.Aqua : null; // Marks the selected slot
        }

        private void AddParameterValues()
        {
            var paramValue = new EnumParamValue(Data.SafeGet<IEnumParameter>("PvT_MaskRefPowerType")) { LabelFunc = SoftpanelResources.Methods.ReferencePowerType };
            AddValue(paramValue);

            // Only the Narrow and Wide filters are offered as choices for this parameter.
            var hsrFilters = new List<object> { GsmHsrPulseShapeFilter.Narrow, GsmHsrPulseShapeFilter.Wide };
            paramValue = new EnumParamValue(Data, "HsrPulseShapeFilter", hsrFilters, null) { LabelFunc = SoftpanelResources.Methods.HsrPulseShapingFilter };
            AddValue(paramValue);
        }

        /// <summary>
        /// timeSlot runs from 0 to 7 across both tables; each array entry's integer value is cast
        /// to GsmBurstMode before it is turned into display text.
        /// </summary>
        private string GetModulationScheme(int timeSlot)
        {
            var modParams = Data.SafeGet<IEnumParameterArray>("PVT_GsmBurstModeArray");

            // The Burst Mode Arrays are not defined for some measurements 
            // this special case is for of them. 
            return modParams != null
                ? GsmCommonUtilities.ConvertEnumIntoDisplayableString((GsmBurstMode)modParams[timeSlot].Value)
                : InvalidString;
        }

        /// <summary>
        /// A time is shown only when the limit test is enabled and has failed; otherwise the cell
        /// reads "---".
        /// </summary>
        private string GetFirstErrorPoint()
        {
            var limitTest = Data.SafeGet<IBooleanParameter>("PvT_LimitTest").Value;
            var limitTestFail = Data.SafeGet<IBooleanParameter>("Calculate Climits Fail").Value;
            return limitTest && limitTestFail ? GetTime("PVT_FirstErrorTime") : InvalidString;
        }

        private string GetTime(string key)
        {
            var time = Data.SafeGet<IDoubleParameter>(key);
            // A value of -999 or below gives "---", while a value such as 0.001 goes through the
            // shared converter.
            return !(time.Value > InvalidData) ? InvalidString : _timeValueConverter.ConvertToString(time.Value);
        }

        /// <summary>
        /// The level is filled in only for an ExternalRF radio device. With autorange on and
        /// PVT_AutoPowerCtrlLvl at 5, the text is "5" plus a space and the auto-range resource;
        /// with autorange off, the manual PwrCtrlLvl number is shown alone.
        /// </summary>
        private string GetPcl()
        {
            var pcl = InvalidString;
            var radioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value;
            if (radioDevice == RadioDevice.ExternalRF)
            {
                var autoRange = Data.SafeGet<IBooleanParameter>("PwrCtrlLvlStateAutorange");
                pcl = autoRange.Value
                    ? Data.SafeGet<IIntParameter>("PVT_AutoPowerCtrlLvl").Value.ToString()
                    : Data.SafeGet<IIntParameter>("PwrCtrlLvl").Value.ToString();
                pcl += autoRange.Value ? " " + SoftpanelResources.AutoSpaceRange : "";
            }
            return pcl;
        }

        #endregion
    }
}
