/*
 * Builds four display tables of code-domain power results and keeps one of them in step with the
 * composite setting. Each table is a LocalDataTable registered under a name in Values; its cells
 * are lambdas that read Data parameters whenever a cell is drawn. A dependency on the Composite
 * parameter rebuilds the row list behind the right table and raises a change for IsCompositeOn.
 * Powers of -999 or lower print as "---". Relative-capable rows get " dBc" when the measurement
 * type is Rel, and " dBm" otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Application;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.GpsaEngine;
using GpsaUtilLib = global::Agilent.SA.GpsaEngine.Util;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(CdpMetricsBtsView))]
    public class CdpMetricsBtsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// These properties look up Values by key and cast, so each table must first be added with
        /// AddValue under the same name. The later properties for the same keys return the same
        /// objects.
        /// </summary>
        public LocalDataTable CdpMetricsTopLeftResult { get { return (LocalDataTable)Values["TopLeftResult"]; } }
        public LocalDataTable CdpMetricsBottomLeftResult { get { return (LocalDataTable)Values["BottomLeftResult"]; } }
        public LocalDataTable CdpMetricsTotalActiveChResultResult { get { return (LocalDataTable)Values["TotalActiveChResult"]; } }
        public LocalDataTable CdpMetricsRightTableResult { get { return (LocalDataTable)Values["RightTableResult"]; } }

        public bool IsCompositeOn { get; private set; }
        /// <summary>
        /// Read again on every access, so Composite.Value always reflects the current parameter
        /// state.
        /// </summary>
        private Keysight.SA.Data.IBooleanParameter Composite => Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(DisplayNameStrings.CodeDomainComposite);
        /// <summary>
        /// Starts empty and is replaced only by SetVisibility, so until that first runs the right
        /// table reports zero rows.
        /// </summary>
        private List<ResultItem> _rightResultTableList = new List<ResultItem>();

        public CdpMetricsBtsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // For a derived type the constructor skips Initialize, leaving the derived class to
            // call it, so setup does not run twice.
            if (GetType() == typeof(CdpMetricsBtsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The base setup runs first. Each Configure method adds its table before reading it back
        /// through its property, so each one's AddValue call has to come before its AddColumn
        /// calls.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            ConfigureTopLeftTable();
            ConfigureTotalActiveChTable();
            ConfigureLeftBottomTable();
            CofigureRightTableresult();

            // Whenever Composite changes, the right table's rows are rebuilt.
            AddValue(new DependencyValue(Data, "ActiveResultListDependency", Composite)
            {
                ChangedAction = () => SetVisibility()
            });

            Navigable.Value = false;
        }

        public DependencyValue ActiveResultListDependency => (DependencyValue)Values["ActiveResultListDependency"];
        public LocalDataTable TopLeftResult => (LocalDataTable)Values["TopLeftResult"];
        public LocalDataTable TotalActiveChResult => (LocalDataTable)Values["TotalActiveChResult"];
        public LocalDataTable BottomLeftResult => (LocalDataTable)Values["BottomLeftResult"];
        public LocalDataTable RightTableResult => (LocalDataTable)Values["RightTableResult"];

        /// <summary>
        /// With composite on, the list holds five rows: max and average active power, max and
        /// average inactive power, and the active channel count. With it off, it holds two rows
        /// that read the inactive-power keys. Each row stores lambdas, so values and units are
        /// fetched when drawn rather than at rebuild.
        /// </summary>
        private void SetVisibility()
        {
            _rightResultTableList = Composite.Value
            ? new List<ResultItem>
            {
                new ResultItem(SoftpanelResources.Methods.MaxActiveCh, ()=>GetFormattedResult( NameStrings.SresMaxActivePower, SetMeasResultUnit())),
                new ResultItem(SoftpanelResources.Methods.AverageActiveCh, ()=>GetFormattedResult( NameStrings.SresAvgActivePower, SetMeasResultUnit())),
                new ResultItem(SoftpanelResources.Methods.MaxInactiveCh, ()=>GetFormattedResult( NameStrings.SresMaxInactivePower, SetMeasResultUnit())),
                new ResultItem(SoftpanelResources.Methods.AverageInactiveCh, ()=>GetFormattedResult( NameStrings.SresAvgInactivePower, SetMeasResultUnit())),
                new ResultItem(SoftpanelResources.Methods.NumberOfActiveCh, ()=>Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.SresNumOfActiveChannel).Value.ToString()),
            }
            : new List<ResultItem>
            {
                new ResultItem(SoftpanelResources.Methods.MaxCh, ()=>GetFormattedResult( NameStrings.SresMaxInactivePower, SetMeasResultUnit())),
                new ResultItem(SoftpanelResources.Methods.AvgCh, ()=>GetFormattedResult( NameStrings.SresAvgInactivePower, SetMeasResultUnit())),
            };
            // Set only after the list is swapped, so a listener reacting to the notification sees
            // rows that match the flag.
            IsCompositeOn = Composite.Value;
            NotifyOfPropertyChange(() => IsCompositeOn);
        }

        /// <summary>
        /// One row. The total power cell is always labelled dBm, whatever the measurement type.
        /// </summary>
        private void ConfigureTopLeftTable()
        {
            AddValue(new LocalDataTable("TopLeftResult")
            {
                RowCountFunction = () => 1,
            });
            CdpMetricsTopLeftResult.AddColumn(
                new TableResultColumn("TopLeftRowHeader")
                {
                    GetFunction = _ => SoftpanelResources.Methods.TotalPower(),
                });
            CdpMetricsTopLeftResult.AddColumn(
               new TableResultColumn("TopLeftResultColumn")
               {
                   GetFunction = _ => GetFormattedResult(NameStrings.SresTotalPowerByCdp, " dBm"),
               });
        }

        private void ConfigureTotalActiveChTable()
        {
            AddValue(new LocalDataTable("TotalActiveChResult")
            {
                RowCountFunction = () => 1,
            });
            CdpMetricsTotalActiveChResultResult.AddColumn(
                new TableResultColumn("TotalActiveChRowHeader")
                {
                    GetFunction = _ => SoftpanelResources.Methods.TotalActiveCh(),
                });
            CdpMetricsTotalActiveChResultResult.AddColumn(
               new TableResultColumn("TotalActiveChResultColumn")
               {
                   GetFunction = _ => GetFormattedResult(NameStrings.SresTotalActivePower, SetMeasResultUnit()),
               });
        }

        /// <summary>
        /// Three fixed rows. Pilot power follows the measurement-type unit, while P-SCH and S-SCH
        /// always use dBm. Any other index asserts in debug and shows an empty cell.
        /// </summary>
        private void ConfigureLeftBottomTable()
        {
            AddValue(new LocalDataTable("BottomLeftResult")
            {
                RowCountFunction = () => 3,
            });
            CdpMetricsBottomLeftResult.AddColumn(
                new TableResultColumn("BottomLeftRowHeader")
                {
                    GetFunction = i =>
                    {
                        switch (i)
                        {
                            case 0:
                                return SoftpanelResources.Methods.Cpich();
                            case 1:
                                return SoftpanelResources.Methods.Psch();
                            case 2:
                                return SoftpanelResources.Methods.Ssch();
                            default:
                                AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in BottomLeftResult");
                                return "";
                        }
                    },
                });
            CdpMetricsBottomLeftResult.AddColumn(
               new TableResultColumn("BottomLeftResultColumn")
               {
                   GetFunction = i =>
                   {
                       switch (i)
                       {
                           case 0:
                               return GetFormattedResult(NameStrings.SresPilotPower, SetMeasResultUnit());
                           case 1:
                               return GetFormattedResult(NameStrings.SresPSchPower, " dBm");
                           case 2:
                               return GetFormattedResult(NameStrings.SresSSchPower, " dBm");
                           default:
                            AssertUtil.DebugAssert("Unexpected Index(Row) of ResultColumn on BottomLeftResult");
                               return "";
                       }
                   }
               });
        }

        /// <summary>
        /// The row count and both columns index into _rightResultTableList, so they always agree
        /// with whichever list SetVisibility installed last.
        /// </summary>
        private void CofigureRightTableresult()
        {
            AddValue(new LocalDataTable("RightTableResult")
            {
                RowCountFunction = () => _rightResultTableList.Count,
            });
            CdpMetricsRightTableResult.AddColumn(
                new TableResultColumn("RightTableResultRowHeader")
                {
                    GetFunction = i => _rightResultTableList[i].TitleFunc.Invoke(),
                });
            CdpMetricsRightTableResult.AddColumn(
               new TableResultColumn("RightTableResultColumn")
               {
                    GetFunction = i => _rightResultTableList[i].ResultFunc.Invoke()
               });
        }

        /// <summary>
        /// Formats the value to two decimals in the current culture and appends the unit. For
        /// example, 3.14159 with " dBc" gives "3.14 dBc". Values of -999 or below, and NaN (which
        /// fails the comparison), give "---".
        /// </summary>
        private string GetFormattedResult(string key, string unit)
        {
            var parameter = Data.SafeGet<Keysight.SA.Data.IDoubleParameter>(key);
            double v = parameter.Value;
            if (v > -999)
            {
                return string.Format("{0:f2}", v) + unit;
            }
            return "---";
        }

        /// <summary>
        /// Rel maps to " dBc" and every other MeasType maps to " dBm". The leading space lets
        /// callers append the result directly.
        /// </summary>
        private string SetMeasResultUnit()
        {
            var measResultUnit = (MeasResultsType)Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameStrings.MeasType).Value;
            return measResultUnit == MeasResultsType.Rel ? " dBc" : " dBm";
        }
    }
}
