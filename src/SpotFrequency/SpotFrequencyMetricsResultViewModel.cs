/*
 * Builds the numeric "Metrics" result view for spot frequency measurements. It registers three
 * local tables (SSB, spot offset and carrier) and a carrier title string with the base view model.
 * Each table cell is produced on request by a column GetFunction that reads a named parameter from
 * Data, so displayed values follow the current measurement data. The constructor sets the result
 * name and calls Initialize, which sets up the base class and then the tables in a fixed order.
 * The table properties look values up by the same string keys used when they were added, so they
 * only return something after the matching Configure method has run.
 */
#region Using Directives

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.SpotFrequency;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Xaml.Schema;
using Agilent.SA.Vsa;


#endregion

namespace Xsa.Presentation.SpotFrequency
{
    [View(typeof (SpotFrequencyMetricsResultView))]
    public class SpotFrequencyMetricsResultViewModel : ResultViewModelEx

    {
        #region Constructors
        /// <summary>
        /// Intialize new Instance of Class
        /// </summary>
        /// <param name="viewData">view data of the view.</param>
        /// <param name="parent">hold measObjectViewModel view.</param>
        /// <param name="locator">for finding services.</param>
        /// <param name="serviceContext">shared service context of all Measurements. </param>
        public SpotFrequencyMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base
            (viewData, parent, locator, serviceContext)
        {

            ResultName = "Numeric";
            // The exact-type check means a derived class skips Initialize here, and its tables and
            // title are not set up by this constructor.
            if (GetType() == typeof (SpotFrequencyMetricsResultViewModel))
            {
                Initialize();
            }

        }


        /// <summary>
        /// The base class is initialized before any AddValue call. Each Configure method adds its
        /// table first and then reads it back through a property to attach columns, so that order
        /// inside each method must be kept.
        /// </summary>
        private void Initialize()
        {

            //Initialize Base class (For Framework Internal Data Structure) 
            base.Initialize();

            ConfigureSSBResultsTable();
            ConfigureSpotOffsetResultsTable();
            ConfigureCarrierResultsTable();

            // The title is built through a delegate, so it is recomputed each time the label is
            // requested rather than fixed at construction. Name reads the same Metrics resource
            // through its getter.
            WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.Methods.Metrics());
            Name.GetFunction = SoftpanelResources.Methods.Metrics;
           
            
        }

        #endregion



        #region Properties


        /// <summary>
        /// The key must equal the name passed to the LocalDataTable in ConfigureSSBResultsTable,
        /// and the cast assumes the stored value is a LocalDataTable.
        /// </summary>
        public LocalDataTable SSBResults
        {
            get { return (LocalDataTable) Values["SSBResults"]; }
        }

        public LocalDataTable SpotOffsetResult
        {
            get { return (LocalDataTable) Values["SpotOffsetResult"]; }
        }
        /// <summary>
        /// Holds the text set once in ConfigureCarrierResultsTable; nothing in this class changes
        /// it afterwards.
        /// </summary>
        public LocalStringValue CarrierTitle 
        {
            get { return (LocalStringValue) Values ["CarrierTitle"]; }
        }
        public LocalDataTable CarrierResults
        {
            get { return (LocalDataTable)Values["CarrierResults"]; }
        }
        #endregion

        private void ConfigureSSBResultsTable()
        {

            // The table always has two rows. Row 0 shows the SsbResult parameter and row 1 shows
            // the SsbAvgResult parameter, with a matching header in the first column.
            AddValue(new LocalDataTable("SSBResults")
                         {
                             RowCountFunction = () => 2
                             
                         });
            SSBResults.AddColumn(new TableResultColumn("RowHeader")
                                     {
                                         GetFunction = i =>
                                             {
                                                 var rowHeaderTitle = "";
                                                 // Any index other than 0 or 1 only raises a debug
                                                 // assertion and falls through, so the header cell
                                                 // stays empty.
                                                 switch (i)
                                                 {
                                                     case 0:
                                                         rowHeaderTitle = SoftpanelResources.SSB;
                                                         break;
                                                     case 1:
                                                         rowHeaderTitle = SoftpanelResources.SSBAvg;
                                                         break;
                                                     default:
                                                         AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on SSBTable");
                                                         break;
                                                 }
                                                 return rowHeaderTitle;
                                             }
                                     });

            SSBResults.AddColumn(new TableResultColumn("ResultColumn")
                                     {
                                         GetFunction = i =>
                                             {
                                                 // Starting from NaN makes an unexpected row index
                                                 // display "---" instead of a stale or zero number.
                                                 double SsbValue = double.NaN;
                                                 switch (i)
                                                 {
                                                     case 0:
                                                         SsbValue = Data.SafeGet<IDoubleParameter>(NameStrings.SsbResult).Value;
                                                         break;
                                                     case 1:
                                                         SsbValue = Data.SafeGet<IDoubleParameter>(NameStrings.SsbAvgResult).Value;
                                                         break;
                                                     default:
                                                         AssertUtil.DebugAssert("Unexpected Index(Row) of Value on SSB Table ");
                                                         break;

                                                 }
                                                 // The unit is appended in both branches. For
                                                 // example, -123.456 becomes "-123.46" followed by a
                                                 // space and the dBc/Hz text, and a NaN result
                                                 // becomes "---" followed by the same unit.
                                                 return (!double.IsNaN(SsbValue) ? SsbValue.ToString("F2") : "---") + " " + SoftpanelResources.Methods.DBcPerHz();

                                             }
                                     });
        }
        private void ConfigureSpotOffsetResultsTable()
        {
            // The table has a single row. Its header is a fixed resource text, and its value uses
            // the parameter's own FormattedValue, so precision and units come from the parameter
            // rather than from this class.
            AddValue(new LocalDataTable("SpotOffsetResult")
                         {
                             RowCountFunction = () => 1
                         });
            SpotOffsetResult.AddColumn(new TableResultColumn("RowHeader")
                                           {
                                               GetFunction = i => SoftpanelResources.Methods.SpotOffset
                                           });

            SpotOffsetResult.AddColumn(new TableResultColumn("ResultColumn")
                                           {
                                               GetFunction = i =>
                                                   {
                                                       var spotOffset = Data.SafeGet<IDoubleParameter>(NameStrings.SpotOffset);
                                                       return spotOffset.FormattedValue;
                                                   }
                                           });


        }
        private void ConfigureCarrierResultsTable()
        {
            // The title is assigned once during configuration with a fixed resource string and is
            // not tied to any parameter.
            LocalStringValue carrierTitle = new LocalStringValue ("CarrierTitle");
            carrierTitle.Value = SoftpanelResources.Carrier;
            AddValue ( carrierTitle );
            AddValue(new LocalDataTable("CarrierResults")
                         {
                             RowCountFunction = () =>
                                 {
                                     // The row count is evaluated each time the table asks for it.
                                     // Turning the SignalTracking parameter on switches the table
                                     // from 2 rows (power, frequency) to 4 rows (adding initial
                                     // and delta frequency). Turning it off hides those two rows
                                     // again.
                                     bool carrierTracking = Data.SafeGet<IBooleanParameter>("SignalTracking").Value;
                                     return !carrierTracking ? 2 : 4;

                                 }


                         }); 
            CarrierResults.AddColumn(new TableResultColumn("RowHeader")
                                         {
                                             GetFunction = i =>
                                                 {
                                                     var tableRowHeader = "";
                                                     // The headers must stay in the same row order as the
                                                     // value column below, because both columns index by
                                                     // the same row number.
                                                     switch (i) {
                                                         case 0:
                                                             tableRowHeader = SoftpanelResources.Methods.Power();
                                                             break;
                                                         case 1:
                                                             tableRowHeader = SoftpanelResources.Methods.Frequency();
                                                             break;
                                                         case 2:
                                                             tableRowHeader = SoftpanelResources.Methods.FrequencyInitial();
                                                             break;
                                                         case 3:
                                                             tableRowHeader = SoftpanelResources.Methods.FrequencyDelta();
                                                             break;
                                                         default:
                                                             AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on Carrier Table");
                                                             break;
                                                     }
                                                     return tableRowHeader;
                                                 }
                                         });
            CarrierResults.AddColumn(new TableResultColumn("ResultColumn")
                                         {
                                             GetFunction = i =>
                                                 {
                                                     // Rows 2 and 3 are only requested when tracking is
                                                     // on. Row 0 formats the raw power value to two
                                                     // decimals and appends the dBm text itself. Rows 1
                                                     // to 3 rely on each parameter's FormattedValue.
                                                     switch (i)
                                                     {
                                                         case 0:
                                                             return Data.SafeGet<IDoubleParameter>(NameStrings.CarrierPower).Value.ToString("F2") + " " + SoftpanelResources.Methods.dBm();
                                                         case 1:
                                                                // This parameter is looked up by the literal name
                                                                // "Center Frequency" rather than a NameStrings
                                                                // constant, so the name must match the data exactly.
                                                                return Data.SafeGet<IDoubleParameter>("Center Frequency").FormattedValue;
                                                         case 2:
                                                             var initialfrequency = Data.SafeGet<IDoubleParameter> (NameStrings.InitialFrequency);
                                                             return initialfrequency.FormattedValue;
                                                         case 3:
                                                             var deltaFrequency = Data.SafeGet<IDoubleParameter> (NameStrings.DeltaFrequency);
                                                             return deltaFrequency.FormattedValue;
                                                         default:
                                                             // An unexpected row raises a debug assertion and
                                                             // still returns "---", so release builds show a
                                                             // placeholder instead of failing.
                                                             AssertUtil.DebugAssert("Unexpected Index(Row) of Value on Carrier Table ");
                                                             return "---";
                                                     }
                                                 }
                                         });
        }

    }
}
