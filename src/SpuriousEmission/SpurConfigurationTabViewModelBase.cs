/*
 * Base for the range settings tabs: it creates the shared per-range table, with one row per range,
 * and adds that table's leading columns. It also picks the units that derived tabs use for their
 * own columns and adds a trace child tied to the selected row. Derived tabs call Initialize from
 * their constructor, which runs this setup before they append their own columns.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    internal class SpurConfigurationTabViewModelBase : DialogPageViewModelEx
    {
        protected Units FreqUnits { get; set; }
        protected Units AmplitudeUnits { get; set; }
        /// <summary>
        /// True when no AbsolutePowerUnits entry is available, so AmplitudeUnits has fallen back to
        /// the parsed amplitude terminations.
        /// </summary>
        protected bool IsAutoAmplitudeUnit { get; set; }
        protected Units TimeUnits { get; set; }

        #region Ctor
        public SpurConfigurationTabViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpurConfigurationTabViewModelBase))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Row count is the fixed c_NumberOfRanges constant, so every tab shows one row per
            // range whether or not that range is enabled.
            AddValue(new LocalDataTable("DialogTable") { RowCountFunction = () =>
                Agilent.SA.Measurements.SpuriousEmission.SpuriousEmissionRangeParamStateFactory.c_NumberOfRanges
            });

            // False when ValuesInfo is null, which avoids reading Units on a null; for example,
            // with no ValuesInfo the amplitude units come from the parsed terminations and
            // IsAutoAmplitudeUnit becomes true.
            var hasAbsolutePowerUnits = ViewData.ValuesInfo != null && ViewData.ValuesInfo.Units.ContainsKey("AbsolutePowerUnits");
            FreqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            AmplitudeUnits = hasAbsolutePowerUnits ? ViewData.ValuesInfo.Units["AbsolutePowerUnits"] : Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            IsAutoAmplitudeUnit = !hasAbsolutePowerUnits;
            TimeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

            // Each of the start and stop frequency keys is chosen by SpurEmissionUtil, from Data,
            // between a UI array key and a plain array key.
            var StartFreqKeyName = Agilent.SA.Measurements.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(Data, SpuriousEmissionNameStrings.RangeStartFrequencyUIArray, SpuriousEmissionNameStrings.RangeStartFrequencyArray);
            var StopFreqKeyName = Agilent.SA.Measurements.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(Data, SpuriousEmissionNameStrings.RangeStopFrequencyUIArray, SpuriousEmissionNameStrings.RangeStopFrequencyArray);

            // Read-only range number column that shows the row index plus one, so row 0 displays
            // 1.
            DialogTable.AddColumn(new TableResultColumn("Range") { LabelFunction = () => "#", GetFunction = (i) => i + 1 });
            DialogTable.AddBand(new TableBand("BandRange") { LabelFunction = () => "#" });
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("Enabled", Data) { LabelFunction = SoftpanelResources.Methods.Enabled, ParameterKeyName = SpuriousEmissionNameStrings.RangeStateArray });
            DialogTable.AddBand(new TableBand("BandEnabled") { LabelFunction = SoftpanelResources.Methods.Enabled });
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("StartFrequency", Data) { Units = FreqUnits, FormatString = "{0:A6}Hz", LabelFunction=SoftpanelResources.Methods.StartFreq, ParameterKeyName = StartFreqKeyName });
            DialogTable.AddBand(new TableBand("BandStartFreq") { LabelFunction = SoftpanelResources.Methods.StartFreq });
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("StopFrequency", Data) { Units = FreqUnits, FormatString = "{0:A6}Hz", LabelFunction=SoftpanelResources.Methods.StopFreq, ParameterKeyName = StopFreqKeyName });
            DialogTable.AddBand(new TableBand("BandStopFreq") { LabelFunction = SoftpanelResources.Methods.StopFreq });

            // SelectedIndex must exist before the trace view model is created, because it is
            // passed to that constructor; the trace's menu drop-down is hidden.
            AddValue(new LocalIntValue("SelectedIndex"));
            TraceResult = new SpurRangeConfigTraceViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext, SelectedIndex) { IsMenuDropDownVisible = false };
            AddChild(TraceResult);
        }
        #endregion

        public SpurAllRangeTraceViewModel TraceResult { get; set; }

		#region Bands and Columns
        /// <summary>
        /// Both accessors cast entries added in Initialize, so they only work after Initialize has
        /// run, and the keys here must match the ones used there.
        /// </summary>
        public LocalDataTable DialogTable
		{
			get { return (LocalDataTable)Values["DialogTable"]; }
		}

		public LocalIntValue SelectedIndex
		{
			get { return (LocalIntValue)Values["SelectedIndex"]; }
		}
		#endregion

    }
}
