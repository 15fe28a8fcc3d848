/*
 * Builds the ACP setup page of the LTE window-configuration dialog. It pulls the shared ACP values
 * from the view data by name and adds two section labels. It binds IndexParameter to the
 * active-trace parameter, then adds one offset table for each of the six traces. Each table has
 * five rows. Each column is bound to the per-trace element of an ACP array parameter, so every
 * trace edits its own offset settings.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.VSA;

    [ViewAttribute(typeof(LteAcpWndView))]
    public class LteAcpWndViewModel : DialogTablePageViewModel
    {
        /// <summary>
        /// Tables are created for traces 1 through this count, inclusive.
        /// </summary>
        private const int TraceNum = 6;
        /// <summary>
        /// Every offset table reports this fixed number of rows.
        /// </summary>
        private const int OffsetNum = 5;

        public LteAcpWndViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteAcpWndViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, ViewData, NameStringAcp.AcpVisible, NameStringAcp.AcpRefOffset,
                NameStringAcp.AcpRefBw, NameStringAcp.AcpRefRrc, NameStringAcp.AcpRefAlpha, NameStringAcp.AcpOffsetRrc, NameStringTraces.ActiveTraceShadowAcpTabView);

            LocalLabel localLabel = new LocalLabel("CarrierSetupEntry");
            localLabel.LabelFunc = (() => SoftpanelResources.Methods.CarrierSetup);
            AddValue(localLabel);

            localLabel = new LocalLabel("OffsetSetupEntry");
            localLabel.LabelFunc = (() => SoftpanelResources.Methods.OffsetSetup);
            AddValue(localLabel);

            // Set before the per-trace tables are added, from the active-trace integer parameter.
            IndexParameter = Data.SafeGet<IIntParameter>(NameStringTraces.ActiveTrace);
            // One-based loop; for index 3 the table is named "LteEvmAcpOffsetTable_Trace3" and
            // binds array element 2.
            for (int index = 1; index <= TraceNum; ++index)
            {
                AddLocalDataTable(index, CreateDataTable(index));
            }
        }

        /// <summary>
        /// Takes a one-based trace number and defaults to 1; index0 converts it to the zero-based
        /// position used for every array parameter below.
        /// </summary>
        private LocalDataTable CreateDataTable(int index1 = 1)
        {
            int index0 = index1 - 1;

            // The table name includes the one-based trace number so that each of the six tables is
            // distinct.
            LocalDataTable dt = new LocalDataTable($"LteEvmAcpOffsetTable_Trace{index1}")
            {
                RowCountFunction = () => OffsetNum
            };

            // Parsed once per table and shared by the offset-frequency and bandwidth columns; the
            // dB units are used only by the relative-limit column.
            Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units powerRatioUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

            dt.AddColumn(new TableResultColumn("Index")
            {
                GetFunction = i =>
                {
                    // The row index arrives as an object and is cast to int before it is converted
                    // to a display name.
                    return ConversionUtils.ConvertIndexNumberToColumnName((int)i);
                }
            });

            // AcpOnArray is indexed with the zero-based index0, like the other arrays; for trace 1
            // it reads entry 0.
            dt.AddColumn(new TableOnOffViewParameterArrayColumn("OffsetAcpOn", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Enabled,
                ParameterKeyName = NameStringAcp.AcpOnArray[index0]
            });

            // Frequency columns take frequency units and append "Hz" in their format string.
            dt.AddColumn(new TableNumericViewParameterArrayColumn("OffsetFreq", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.OffsetFreq,
                Units = freqUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = NameStringAcp.AcpOffsetArray[index0]
            });
            dt.AddColumn(new TableNumericViewParameterArrayColumn("OffsetBw", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.NoiseBandwidth,
                Units = freqUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = NameStringAcp.AcpBwArray[index0]
            });
            // Filter alpha has no units and is shown with two decimals.
            dt.AddColumn(new TableNumericViewParameterArrayColumn("OffsetAlpha", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.FilterAlpha,
                FormatString = "{0:F2}",
                ParameterKeyName = NameStringAcp.AcpAlphaArray[index0]
            });

            dt.AddColumn(new TableOnOffViewParameterArrayColumn("OffsetLimitsOn", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Limit(),
                ParameterKeyName = NameStringAcp.AcpLimitsOnArray[index0]
            });
            // Relative limit uses dB units and two decimals, paired with the limit on/off column
            // above.
            dt.AddColumn(new TableNumericViewParameterArrayColumn("OffsetLimit", Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.RelLimit,
                Units = powerRatioUnits,
                FormatString = "{0:F2}",
                ParameterKeyName = NameStringAcp.AcpLimitsArray[index0]
            });

            return dt;
        }
    }
}
