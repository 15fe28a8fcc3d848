/*
 * Shows carrier information for monitor spectrum in three tables: a two-row RF bandwidth table, a
 * three-row subblock table, and the inherited carriers table, which here has no power column and
 * an NBW column showing channel spacing. Each local table is registered by name through AddValue
 * and read back through a property. Cells come from per-row getters that format values from
 * LteAdvEntireCarrierInfo. Header and value getters use the same row indices, so their switch
 * cases must match each table's fixed row count.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    [View(typeof(MonCarrierInfoView))]
    public class MonCarrierInfoViewModel : LteCarrierInfoViewModelBase
    {
        public MonCarrierInfoViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check means a subclass runs its own Initialize instead of having this
            // one run first.
            if (GetType() == typeof(MonCarrierInfoViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The RF bandwidth and subblock tables are registered before the carriers table; their
        /// properties return data only after these calls have added them.
        /// </summary>
        protected override void ConfigureTables()
        {
            ConfigureRFBWTable();
            ConfigureSubblockTable();

            ConfigureCarriersTable();
        }

        private void ConfigureRFBWTable()
        {
            // There are always two rows: row 0 is the total RF bandwidth and row 1 is its center
            // frequency.
            AddValue(new LocalDataTable("RFBWTable")
            {
                RowCountFunction = () => 2,
            });

            RFBWTable.AddColumn(new TableResultColumn("RFBWHeader")
            {
                GetFunction = GetRFBWHeader,
            });

            RFBWTable.AddColumn(new TableResultColumn("RFBW")
            {
                GetFunction = GetRFBW,
            });
        }

        /// <summary>
        /// Returns the label for a row. Rows other than 0 and 1 raise a debug assertion and fall
        /// through to an empty string.
        /// </summary>
        private string GetRFBWHeader(int rowIndex)
        {
            string header = "";
            switch (rowIndex)
            {
                case 0:
                    header = SoftpanelResources.RFBW;
                    break;
                case 1:
                    header = SoftpanelResources.RFBWCenter;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on RFBWHeaderTable");
                    break;
            }
            return header;
        }

        /// <summary>
        /// Row 0 formats RFBW with the same formatter the subblock values use. Row 1 formats the
        /// center frequency through DoubleToFrequencyString instead. Any other row asserts in debug
        /// and returns null, while the header getter returns an empty string in that case.
        /// </summary>
        private string GetRFBW(int rowIndex)
        {
            switch (rowIndex)
            {
                case 0:
                    return NumericStringFormatter.ToFrequencyFourDigitsString(
                      LteAdvEntireCarrierInfo.RFBW,
                      false);
                case 1:
                    return NumericStringFormatter.DoubleToFrequencyString(
                      LteAdvEntireCarrierInfo.RFBWCenterFrequency,
                      6,
                      true);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on RFBW Table ");
                    return null;
            }
        }

        /// <summary>
        /// Left empty on purpose, so the carriers table gets no carrier power column.
        /// </summary>
        protected override void ConfigureCarrierPowerColumn()
        {
            //do not configure carrierPowerResult column
        }

        /// <summary>
        /// Each cell reads LteAdvCarrierInfoList[i], so every carrier row index must be valid for
        /// that list. The column carries the IntegBw label but shows the carrier's channel spacing.
        /// </summary>
        protected override void ConfigureNbwResultColumn()
        {
            //configure nbw result column only
            CarrierResults.AddColumn(new TableResultColumn("NbwResult")
            {
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                GetFunction = i => NumericStringFormatter.ToFrequencyFourDigitsString(
                    LteAdvEntireCarrierInfo.LteAdvCarrierInfoList[i].ChannelSpacing,
                    false),
            });
        }

        /// <summary>
        /// There are always three rows: the subblock gap, then the bandwidths of subblock 1 and
        /// subblock 2.
        /// </summary>
        private void ConfigureSubblockTable()
        {
            AddValue(new LocalDataTable("SubblockTable")
            {
                RowCountFunction = () => 3,
            });

            SubblockTable.AddColumn(new TableResultColumn("SubblockHeader")
            {
                GetFunction = GetSubblockHeader,
            });

            SubblockTable.AddColumn(new TableResultColumn("Subblock")
            {
                GetFunction = GetSubblock,
            });

        }

        /// <summary>
        /// Only valid after ConfigureRFBWTable has added an entry under this key.
        /// </summary>
        public LocalDataTable RFBWTable
        {
            get
            {
                return (LocalDataTable)Values["RFBWTable"];
            }
        }

        public LocalDataTable SubblockTable
        {
            get
            {
                return (LocalDataTable)Values["SubblockTable"];
            }
        }

        /// <summary>
        /// Uses the same fallback as the RF bandwidth header: an unknown row asserts in debug and
        /// yields an empty string.
        /// </summary>
        private string GetSubblockHeader(int rowIndex)
        {
            string header = "";
            switch (rowIndex)
            {
                case 0:
                    header = SoftpanelResources.SubBlockGap;
                    break;
                case 1:
                    header = SoftpanelResources.SubBlock1BW;
                    break;
                case 2:
                    header = SoftpanelResources.SubBlock2BW;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on RFBWHeaderTable");
                    break;
            }
            return header;
        }

        /// <summary>
        /// Rows 0 to 2 map to SubBlockGap(1), SubBlockBw(1) and SubBlockBw(2), in the same order as
        /// the headers. Any other row returns null after a debug assertion.
        /// </summary>
        private string GetSubblock(int rowIndex)
        {
            switch (rowIndex)
            {
                case 0:
                    return NumericStringFormatter.ToFrequencyFourDigitsString(
                      LteAdvEntireCarrierInfo.SubBlockGap(1),
                      false);
                case 1:
                    return NumericStringFormatter.ToFrequencyFourDigitsString(
                      LteAdvEntireCarrierInfo.SubBlockBw(1),
                      false);
                case 2:
                    return NumericStringFormatter.ToFrequencyFourDigitsString(
                      LteAdvEntireCarrierInfo.SubBlockBw(2),
                      false);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on RFBW Table ");
                    return null;
            }
        }
    }
}
