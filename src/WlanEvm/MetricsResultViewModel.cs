/*
 * Builds three result tables for a WLAN EVM metrics window: modulation format, bit rate and
 * per-row EVM results. The row contents come from abstract methods that a derived class supplies.
 * Initialize reads the radio standard parameter, configures the tables and then registers a
 * dependency on that parameter, in that order because the dependency action and the bit-rate unit
 * both use it. The result type chosen at construction decides whether the limit column and the
 * modulation info are shown. Helper methods format numeric, boolean and generic parameters read by
 * key from the data dictionary.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Windows.Media;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    [View(typeof(MetricsResultView))]
    internal abstract class MetricsResultViewModel : ResultViewModelEx
    {
        #region Type
        /// <summary>
        /// Simple hides the limit column and the modulation info. Detailed shows both, with the
        /// modulation info also subject to the radio standard check.
        /// </summary>
        public enum ResultType
        {
            Simple = 0,
            Detailed,
        };
        #endregion

        private IEnumParameter _radioStd;
        protected ResultType _resultType;

        /// <summary>
        /// The lookup key is the property name, which must match the name given to the
        /// LocalDataTable in the matching Config method.
        /// </summary>
        public LocalDataTable ModulationFormatTable => (LocalDataTable)this.Values[nameof(ModulationFormatTable)];
        public LocalDataTable BitRateTable => (LocalDataTable)this.Values[nameof(BitRateTable)];
        public LocalDataTable EvmResultTable => (LocalDataTable)this.Values[nameof(EvmResultTable)];
        public LocalBoolValue IsModInfoVisible { get; set; }

        public MetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ResultType resultType)
            : base(viewData, parent, locator, serviceContext)
        {
            // This check is never true at run time because the class is abstract, so the derived
            // constructor must call Initialize.
            if (GetType() == typeof(MetricsResultViewModel))
                Initialize(resultType);
        }

        /// <summary>
        /// _resultType is set before ConfigTable because the Limit column's visibility is fixed
        /// from it when that column is created.
        /// </summary>
        protected void Initialize(ResultType resultType)
        {
            base.Initialize();

            _resultType = resultType;
            IsModInfoVisible = new LocalBoolValue(nameof(IsModInfoVisible));
            // This initial value depends only on the result type; the dependency below refines it
            // for the detailed view.
            IsModInfoVisible.Value = _resultType == ResultType.Detailed;

            this.GetData();
            this.ConfigTable();
            this.AddDependency();
        }

        private void AddDependency()
        {
            // When the radio standard changes in the detailed view, modulation info is hidden for
            // 11ax and shown for other standards. In the simple view the action does nothing, so
            // the value stays false.
            this.AddValue(new DependencyValue(Data, "RadioStdDependency", true, _radioStd)
            {
                ChangedAction = () =>
                {
                    if (_resultType == ResultType.Detailed)
                    {
                        IsModInfoVisible.Value = !_radioStd.Is11ax();
                    }
                }
            });
        }

        private void GetData()
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
        }

        private void ConfigTable()
        {
            this.ConfigModulationFormatTable();
            this.ConfigBitRateTable();
            this.ConfigEvmResultTable();
        }

        private void ConfigModulationFormatTable()
        {
            this.AddValue(new LocalDataTable("ModulationFormatTable")
            {
                RowCountFunction = () => 1,
            });

            this.ModulationFormatTable.AddColumn(new TableResultColumn("ModulationFormatValue")
            {
                LabelFunction = () => SoftpanelResources.ModulationFormat,
                GetFunction = (i) => this.GetModulationFormat(),
            });
        }

        private void ConfigBitRateTable()
        {
            this.AddValue(new LocalDataTable("BitRateTable")
            {
                RowCountFunction = () => 1,
            });

            this.BitRateTable.AddColumn(new TableResultColumn("BitRateValue")
            {
                LabelFunction = () => SoftpanelResources.BitRate,
                GetFunction = (i) => this.GetBitRate(),
            });
        }

        /// <summary>
        /// Row count and row visibility are passed as delegates, so the derived class's overrides
        /// decide them. Columns are added in this order: header, average, average fail flag, max,
        /// limit, max fail flag.
        /// </summary>
        private void ConfigEvmResultTable()
        {
            this.AddValue(new LocalDataTable("EvmResultTable")
            {
                RowCountFunction = () => this.GetEvmResultCount(),
                RowIsVisibleFunc = (i) => this.GetRowVisibility(i),
            });

            this.EvmResultTable.AddColumn(new TableResultColumn("EvmRowHeader")
            {
                GetFunction = (i) => this.GetResultName(i)
            });

            this.EvmResultTable.AddColumn(new TableResultColumn("AvgResult")
            {
                LabelFunction = () => SoftpanelResources.Average,
                GetFunction = (i) => this.GetAvgResult(i)
            });

            // Fail indicator columns have no header text and draw their content in red.
            this.EvmResultTable.AddColumn(new TableResultColumn("AvgFailIndicator")
            {
                LabelFunction = () => string.Empty,
                GetFunction = (i) => this.GetAvgPassFail(i),
                StyleFunc = (i) => Brushes.Red
            });

            this.EvmResultTable.AddColumn(new TableResultColumn("MaxResult")
            {
                LabelFunction = () => SoftpanelResources.Max,
                GetFunction = (i) => this.GetMaxResult(i)
            });

            this.EvmResultTable.AddColumn(new TableResultColumn("Limit")
            {
                LabelFunction = () => SoftpanelResources.Limit,
                GetFunction = (i) => this.GetLimit(i),
                IsVisible = (_resultType == ResultType.Detailed)
            });

            this.EvmResultTable.AddColumn(new TableResultColumn("MaxFailIndicator")
            {
                LabelFunction = () => string.Empty,
                GetFunction = (i) => this.GetMaxPassFail(i),
                StyleFunc = (i) => Brushes.Red
            });
        }

        protected abstract string GetModulationFormat();

        protected virtual bool GetRowVisibility(int i)
        {
            return true;
        }

        /// <summary>
        /// Uses Kbps when Is11ah accepts the radio standard and Mbps otherwise.
        /// </summary>
        private string GetBitRate()
        {
            string unit = Utilities.Is11ah(_radioStd) ? "Kbps" : "Mbps";
            return this.GetDoubleResult(NameStrings.ActuralDataRate, unit);
        }

        protected string GetDoubleResult(string key, string unit = "")
        {
            // Joins the formatted value, a space and the unit, e.g. "12.5" and "dBm" give "12.5
            // dBm". With the default empty unit, the result ends in a space.
            return this.Data.SafeGet<INumericParameter>(key).FormattedValue + ' ' + unit;
        }

        protected string GetFailIndicator(string key)
        {
            // Returns "F" when the boolean parameter is true and an empty string otherwise, so
            // passing rows leave the red column blank.
            return this.Data.SafeGet<IBooleanParameter>(key).Value ? "F" : string.Empty;
        }

        protected string GetFormattedValue(string key)
        {
            return this.Data.SafeGet<IParameter>(key).FormattedValue;
        }

        /// <summary>
        /// Sets the EVM table's row count. Every row-indexed method below must handle indices from
        /// 0 to this count minus one.
        /// </summary>
        protected abstract int GetEvmResultCount();

        protected abstract string GetResultName(int i);

        protected abstract string GetAvgResult(int i);

        protected abstract string GetMaxResult(int i);

        protected abstract string GetLimit(int i);

        protected abstract string GetAvgPassFail(int i);

        protected abstract string GetMaxPassFail(int i);
    }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
}
