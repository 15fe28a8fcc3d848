using Keysight.XFramework;
namespace Xsa.Presentation.NR5GEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// Class for ComponentCarrier ViewData.
    /// </summary>
    public class ComponentCarrierViewData : ViewData
    {
        #region PrivateVariable

        /// <summary>
        /// Maximum no. of rows in table
        /// </summary>
        private int rowCount = 16;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCarrierViewData"/> class.
        /// </summary>
        /// <param name="meas">IMeasurementEx parameter.</param>
        /// <param name="info">ValuesInfo parameter.</param>
        /// <param name="serviceContext">ServiceContext parameter.</param>
        public ComponentCarrierViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The table is built once at construction; later changes reach it only through the
            // array parameters that its columns read.
            this.AddConfigCc();
        }

        #endregion

        #region protectedFunction

        /// <summary>
        /// Mthod to initialize ViewData
        /// </summary>
        private void AddConfigCc()
        {
            // Create the Data Table
            LocalDataTableEx configCCTable = new LocalDataTableEx("ConfigCCTable");

            // Row Count
            LocalDataTableEx localDataTable = configCCTable;
            // The row count is fixed at 16 whatever the carrier arrays hold, so each array
            // parameter is read at indexes 0 to 15.
            localDataTable.RowCountFunction = () =>
            {
                // Read through a closure, so a change to the field is picked up the next time the
                // table asks for its row count.
                return this.rowCount;
            };

            // Specify the units
            Keysight.XFramework.Common.Units frequencyoffsetunit = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            // Index for each row or carrier.
            localDataTable.AddColumn(new TableResultColumn("RowHeader")
            {
                LabelFunction = () => "#",
                GetFunction = (index) => SoftpanelResources.Methods.CC() + index.ToString()
            });

            // CC Bandwidth Column
            localDataTable.AddColumn(new TableEnumViewParameterArrayColumn("System BW", this.Data)
            {
                LabelFunction = SoftpanelResources.Methods.SystemBW,
                ParameterKeyName = "MccMeasCcBWArray",
                EnumType = typeof(NR5GBWType)
            });

            // Measure CC Column
            localDataTable.AddColumn(new TableBooleanViewParameterArrayColumn("Measure Carrier", this.Data)
            {
                LabelFunction = SoftpanelResources.Methods.MeasureCarrier,
                ParameterKeyName = "MeasureCarrier"
            });

            // Frquency Offset Column
            localDataTable.AddColumn(new TableNumericViewParameterArrayColumn("Frequency Offset", this.Data)
            {
                Units = frequencyoffsetunit,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.FrequencyOffset,
                ParameterKeyName = "ComponentCarrierFreqOffsetArray"
            });

            // Mode/Demod Spectrum
            localDataTable.AddColumn(new TableBooleanViewParameterArrayColumn("Spectrum", this.Data)
            {
                LabelFunction = SoftpanelResources.Methods.Spectrum,
                ParameterKeyName = "ModeDemodMirrorSpectrumArray",
                FalseLabelFunc = SoftpanelResources.Methods.Normal,
                TrueLabelFunc = SoftpanelResources.Methods.Invert
            });

            // Add the Data Table  to View Data
            this.AddValue(configCCTable);
        }
        #endregion

    }
}
