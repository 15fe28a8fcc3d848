/*
 * Builds a view model for an ORFS multi-offset metrics screen. It is made of label-and-value
 * tables whose row counts, cell texts and cell styles are computed on demand from named
 * measurement parameters. The first set of tables reads parameter keys held in fields.
 * SetMultiOffsetParamKeys points those fields at either the switching (Trans) or the modulation
 * (Mod) parameter names, and SetMeasTypeDependentKeys runs it again so the same columns follow a
 * new measurement type. A second set, whose names end in 2, reads fixed Trans keys and has rows
 * and text only in modulation-and-switching mode, when TableHeight also moves from Auto to Star.
 * Lower and Upper result columns are built by AddResults from a MultiOffsetGetResultsFuncSet of
 * per-row getters for each side.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
	[View(typeof(OrfsMultiOffsetMetricsView))]
	internal class OrfsMultiOffsetMetricsViewModel : OrfsMetricsViewModelBase
	{
		/// <summary>
		/// Two decimal places, so a ratio of 3 is shown as 3.00. Also used for the fixed VBW/RBW
		/// ratio strings.
		/// </summary>
		private const string FormatStringForPower = "{0:F2}";
		/// <summary>
		/// Same two decimals wrapped in parentheses as a composite format pattern, so 1.5 becomes
		/// (1.50). Used only for the delta-limit columns.
		/// </summary>
		private const string FormatStringForDeltaLim = "({0:F2})";
		/// <summary>
		/// Serves as a func set's Name, which prefixes band and column names, and as the value
		/// AddResults compares against to pick the Lower band label.
		/// </summary>
		private const string LowerString = "Lower";
		private const string UpperString = "Upper";

		/// <summary>
		/// Keys read by the first set of tables. SetMultiOffsetParamKeys rewrites all of them
		/// together, and the table getters read the fields on every call rather than capturing
		/// their values.
		/// </summary>
		private string _numOfOffsetsKey;
		private string _offsetFrequencyKey;
		private string _offsetRbwKey;
		private string _refPowerKey;
		private string _lowerRelResultsKey;
		private string _lowerDeltaResultsKey;
		private string _lowerAbsResultsKey;
		private string _lowerRelLimitsKey;
		private string _lowerAbsLimitsKey;
		private string _lowerIsRelAppliedResultsKey;
		private string _lowerIsAbsAppliedResultsKey;
		private string _upperRelResultsKey;
		private string _upperDeltaResultsKey;
		private string _upperAbsResultsKey;
		private string _upperRelLimitsKey;
		private string _upperAbsLimitsKey;
		private string _upperIsRelAppliedResultsKey;
		private string _upperIsAbsAppliedResultsKey;
		/// <summary>
		/// Names the per-carrier reference power array that is indexed by ActualRefCarrier when
		/// reference power is in auto mode.
		/// </summary>
		private string _carrRefPowerArrayKey;

		/// <summary>
		/// Typed views onto entries of Values. Each cast assumes the entry of that name was added
		/// with a compatible type, which the Add methods below do.
		/// </summary>
		public LocalDataTable OffsetFreqListParamTable => (LocalDataTable) Values["OffsetFreqListParam"];
		public LocalDataTable TopRightParamTable => (LocalDataTable) Values["TopRightParam"];
		public LocalDataTable VbwRbwRatioParamTable => (LocalDataTable) Values["VbwRbwRatioParam"];
		public LocalDataTable RefCarrPowerResultTable => (LocalDataTable) Values["RefCarrPowerResult"];
		public LocalDataTable MultiOffsetResultsTable => (LocalDataTable) Values["MultiOffsetResults"];
		public LocalLabelEx MeasTypeLabel2 => (LocalLabelEx)Values["MeasTypeLabel2"];
		/// <summary>
		/// The second-set entries are registered as LocalDataTableEx but read here as
		/// LocalDataTable, so the cast relies on LocalDataTableEx deriving from LocalDataTable.
		/// </summary>
		public LocalDataTable VbwRbwRatioParamTable2 => (LocalDataTable) Values["VbwRbwRatioParam2"];
		public LocalDataTable RefCarrPowerResultTable2 => (LocalDataTable) Values["RefCarrPowerResult2"];
		public LocalDataTable MultiOffsetResultsTable2 => (LocalDataTable) Values["MultiOffsetResults2"];

		/// <summary>
		/// Backing field for TableHeight. It is Auto for a single measurement type and Star in
		/// modulation-and-switching mode.
		/// </summary>
		private GridLength _tableHeight;

		/// <summary>
		/// The setter raises a change notification for TableHeight on every assignment, even when
		/// the value is unchanged.
		/// </summary>
		public GridLength TableHeight
		{
			get => _tableHeight;
		    set
			{
				_tableHeight = value;
				NotifyOfPropertyChange(nameof(TableHeight));
			}
		}

		public OrfsMultiOffsetMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
		{
			// Assigns the field directly, so no notification is raised during construction.
			// SetMultiOffsetParamKeys sets the property again shortly after.
			_tableHeight = new GridLength(1, GridUnitType.Auto);

			ResultName = "MultiOffsetMetrics";
			Initialize();

			// Both casts require ViewData to be a MeasurementViewData. Its setup values and
			// bandwidth values are added to this view model by name.
			var setupData = ((MeasurementViewData)ViewData).MeasSetup;
			ValueUtils.AddValuesByName(this, setupData, null);

			var bwData = ((MeasurementViewData)ViewData).BandWidth;
			ValueUtils.AddValuesByName(this, bwData, null);
			// The title is produced by a function, so it is recomputed whenever the label is read.
			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.MultiOffsetMetrics);
			Name.GetFunction = SoftpanelResources.Methods.MultiOffsetMetrics;
			AddOffsetFreqListParamTable();
			AddTopRightParamTable();
			AddVbwRbwRatioParamTable();

			// Key fields and TableHeight are set here, before the tables whose getters read those
			// fields are added. The second-set tables are not added yet at this point, and the
			// null checks in SetMultiOffsetParamKeys cover this first call.
			SetMultiOffsetParamKeys();
			AddRefCarrPowerResultTable();

			// AddResults appends bands and columns in call order, and the Lower set is passed
			// first, so Lower columns come before Upper columns.
			var lowerResultFuncs = CreateMultiOffsetLowerGetResultsFuncSet();
			var upperResultFuncs = CreateMultiOffsetUpperGetResultsFuncSet();
			AddMultiOffsetResultsTable(lowerResultFuncs, upperResultFuncs);

			// From here on the second set is built: the switching label, the fixed VBW/RBW ratio,
			// the reference power and the results, all read with Trans keys.
			AddMeasTypeLabel();
			AddMeasTypeLabel2();
			AddVbwRbwRatioParamTable2();
			AddRefCarrPowerResultTable2();
		    var lowerResultFuncs2 = CreateMultiOffsetLowerGetResultsFuncSet2();
		    var upperResultFuncs2 = CreateMultiOffsetUpperGetResultsFuncSet2();
			AddMultiOffsetResultsTable2(lowerResultFuncs2, upperResultFuncs2);

			AddMeasTypeDependency();
		}

		/// <summary>
		/// Re-runs key selection so that first-set getters read the arrays of the current
		/// measurement type, and so the second set's height and visibility are updated.
		/// </summary>
		protected override void SetMeasTypeDependentKeys()
		{
			SetMultiOffsetParamKeys();
		}

		/// <summary>
		/// Same layout as the first results table, but wired to a row count and to frequency
		/// getters that use the Trans keys directly.
		/// </summary>
		private void AddMultiOffsetResultsTable2(MultiOffsetGetResultsFuncSet lowerResultFuncs2,
                                                                    MultiOffsetGetResultsFuncSet upperResultFuncs2)
		{
			// The shared overload takes the table name, row count function, offset and RBW
			// getters, and the two func sets.
			AddMultiOffsetResultsTable("MultiOffsetResults2",
									   GetRowCountForMultiOffsetResults2,
									   GetOffsetFrequency2,
									   GetRbw2,
									   lowerResultFuncs2,
									   upperResultFuncs2);
		}

		/// <summary>
		/// Wires the first results table to getters that read the key fields, so its contents
		/// switch with the measurement type.
		/// </summary>
		private void AddMultiOffsetResultsTable(MultiOffsetGetResultsFuncSet lowerResultFuncs,
                                                                    MultiOffsetGetResultsFuncSet upperResultFuncs)
		{
			AddMultiOffsetResultsTable("MultiOffsetResults",
									   GetRowCountForMultiOffsetResults,
									   GetOffsetFrequency,
									   GetRbw,
									   lowerResultFuncs,
									   upperResultFuncs);
		}

		/// <summary>
		/// Second-set Upper getters. Each one reads a literal Trans key, so it does not depend on
		/// SetMultiOffsetParamKeys.
		/// </summary>
		private MultiOffsetGetResultsFuncSet CreateMultiOffsetUpperGetResultsFuncSet2()
		{
			var upperResultFuncs2 = new MultiOffsetGetResultsFuncSet
			{
				Name = UpperString,
				GetRelResultsFunc = GetUpperRelResults2,
				GetDeltaResultsFunc = GetUpperDeltaResults2,
				GetDeltaResultsPassColorFunc = GetUpperDeltaResultsPassColor2,
				GetAbsResultsFunc = GetUpperAbsResults2,
				GetRelLimitsFunc = GetUpperRelLimits2,
				GetColorForAppliedRelLimitFunc = GetColorForAppliedUpperRelLimit2,
				GetAbsLimitsFunc = GetUpperAbsLimits2,
				GetColorForAppliedAbsLimitFunc = GetColorForAppliedUpperAbsLimit2,
			};
			return upperResultFuncs2;
		}

		/// <summary>
		/// Second-set Lower getters, built the same way as the Upper ones but with the Lower string
		/// as Name.
		/// </summary>
		private MultiOffsetGetResultsFuncSet CreateMultiOffsetLowerGetResultsFuncSet2()
		{
			var lowerResultFuncs2 = new MultiOffsetGetResultsFuncSet
			{
				Name = LowerString,
				GetRelResultsFunc = GetLowerRelResults2,
				GetDeltaResultsFunc = GetLowerDeltaResults2,
				GetDeltaResultsPassColorFunc = GetLowerDeltaResultsPassColor2,
				GetAbsResultsFunc = GetLowerAbsResults2,
				GetRelLimitsFunc = GetLowerRelLimits2,
				GetColorForAppliedRelLimitFunc = GetColorForAppliedLowerRelLimit2,
				GetAbsLimitsFunc = GetLowerAbsLimits2,
				GetColorForAppliedAbsLimitFunc = GetColorForAppliedLowerAbsLimit2,
			};
			return lowerResultFuncs2;
		}

		/// <summary>
		/// First-set Upper getters. They read the upper key fields at call time.
		/// </summary>
		private MultiOffsetGetResultsFuncSet CreateMultiOffsetUpperGetResultsFuncSet()
		{
			var upperResultFuncs = new MultiOffsetGetResultsFuncSet
			{
				Name = UpperString,
				GetRelResultsFunc = GetUpperRelResults,
				GetDeltaResultsFunc = GetUpperDeltaResults,
				GetDeltaResultsPassColorFunc = GetUpperDeltaResultsPassColor,
				GetAbsResultsFunc = GetUpperAbsResults,
				GetRelLimitsFunc = GetUpperRelLimits,
				GetColorForAppliedRelLimitFunc = GetColorForAppliedUpperRelLimit,
				GetAbsLimitsFunc = GetUpperAbsLimits,
				GetColorForAppliedAbsLimitFunc = GetColorForAppliedUpperAbsLimit,
			};
			return upperResultFuncs;
		}

		/// <summary>
		/// First-set Lower getters. They read the lower key fields at call time.
		/// </summary>
		private MultiOffsetGetResultsFuncSet CreateMultiOffsetLowerGetResultsFuncSet()
		{
			var lowerResultFuncs = new MultiOffsetGetResultsFuncSet
			{
				Name = LowerString,
				GetRelResultsFunc = GetLowerRelResults,
				GetDeltaResultsFunc = GetLowerDeltaResults,
				GetDeltaResultsPassColorFunc = GetLowerDeltaResultsPassColor,
				GetAbsResultsFunc = GetLowerAbsResults,
				GetRelLimitsFunc = GetLowerRelLimits,
				GetColorForAppliedRelLimitFunc = GetColorForAppliedLowerRelLimit,
				GetAbsLimitsFunc = GetLowerAbsLimits,
				GetColorForAppliedAbsLimitFunc = GetColorForAppliedLowerAbsLimit,
			};
			return lowerResultFuncs;
		}

		/// <summary>
		/// Points every key field at the switching or the modulation parameter names in one step.
		/// It then sizes the table area and shows or hides the second set of tables.
		/// </summary>
		private void SetMultiOffsetParamKeys()
		{
            // In the switching branch, the lower and upper relative limit keys name the same
            // MultiOffsetTransRelLimits array, and both absolute limit keys name
            // MultiOffsetTransAbsLimits. Both sides therefore read one limit array each.
            if (IsSwitchingMeasType())
            {
                _numOfOffsetsKey = "NumTransOffsets";
                _offsetFrequencyKey = "TransOffsetFrequency";
                _offsetRbwKey = "TransOffsetRbw";
                _refPowerKey = "TransRefPower";
                _lowerRelResultsKey = "MultiOffsetTransLowerRelResults";
                _lowerDeltaResultsKey = "MultiOffsetTransLowerDeltaResults";
                _lowerAbsResultsKey = "MultiOffsetTransLowerAbsResults";
                _lowerRelLimitsKey = "MultiOffsetTransRelLimits";
                _lowerAbsLimitsKey = "MultiOffsetTransAbsLimits";
                _lowerIsRelAppliedResultsKey = "MultiOffsetTransLowerIsRelAppliedResults";
                _lowerIsAbsAppliedResultsKey = "MultiOffsetTransLowerIsAbsAppliedResults";
                _upperRelResultsKey = "MultiOffsetTransUpperRelResults";
                _upperDeltaResultsKey = "MultiOffsetTransUpperDeltaResults";
                _upperAbsResultsKey = "MultiOffsetTransUpperAbsResults";
                _upperRelLimitsKey = "MultiOffsetTransRelLimits";
                _upperAbsLimitsKey = "MultiOffsetTransAbsLimits";
                _upperIsRelAppliedResultsKey = "MultiOffsetTransUpperIsRelAppliedResults";
                _upperIsAbsAppliedResultsKey = "MultiOffsetTransUpperIsAbsAppliedResults";
                _carrRefPowerArrayKey = "TransCarrRefPowerArray";
            }
            else
            {
                _numOfOffsetsKey = "NumModOffsets";
                _offsetFrequencyKey = "ModOffsetFrequency";
                _offsetRbwKey = "ModOffsetRbw";
                _refPowerKey = "ModRefPower";
                _lowerRelResultsKey = "MultiOffsetModLowerRelResults";
                _lowerDeltaResultsKey = "MultiOffsetModLowerDeltaResults";
                _lowerAbsResultsKey = "MultiOffsetModLowerAbsResults";
                _lowerRelLimitsKey = "MultiOffsetModLowerRelLimits";
                _lowerAbsLimitsKey = "MultiOffsetModLowerAbsLimits";
                _lowerIsRelAppliedResultsKey = "MultiOffsetModLowerIsRelAppliedResults";
                _lowerIsAbsAppliedResultsKey = "MultiOffsetModLowerIsAbsAppliedResults";
                _upperRelResultsKey = "MultiOffsetModUpperRelResults";
                _upperDeltaResultsKey = "MultiOffsetModUpperDeltaResults";
                _upperAbsResultsKey = "MultiOffsetModUpperAbsResults";
                _upperRelLimitsKey = "MultiOffsetModRelLimits";
                _upperAbsLimitsKey = "MultiOffsetModAbsLimits";
                _upperIsRelAppliedResultsKey = "MultiOffsetModUpperIsRelAppliedResults";
                _upperIsAbsAppliedResultsKey = "MultiOffsetModUpperIsAbsAppliedResults";
                _carrRefPowerArrayKey = "ModCarrRefPowerArray";
            }

		    // Modulation-and-switching mode gives Star height and a visible second set. Any other
		    // mode gives Auto height and hides those tables. Each table is checked for null
		    // because the constructor's first call runs before they are added.
		    if (IsModulationAndSwitching())
		    {
                TableHeight = new GridLength(1, GridUnitType.Star);
                if (VbwRbwRatioParamTable2 != null)
		        {
		            VbwRbwRatioParamTable2.Visibility = VisibilityType.Visible;
		        }
		        if (RefCarrPowerResultTable2 != null)
		        {
		            RefCarrPowerResultTable2.Visibility = VisibilityType.Visible;
		        }
		        if (MultiOffsetResultsTable2 != null)
		        {
		            MultiOffsetResultsTable2.Visibility = VisibilityType.Visible;
		        }
		    }
		    else
		    {
                TableHeight = new GridLength(1, GridUnitType.Auto);
                if (VbwRbwRatioParamTable2 != null)
                {
                    VbwRbwRatioParamTable2.Visibility = VisibilityType.Hidden;
                }
                if (RefCarrPowerResultTable2 != null)
                {
                    RefCarrPowerResultTable2.Visibility = VisibilityType.Hidden;
                }
                if (MultiOffsetResultsTable2 != null)
                {
                    MultiOffsetResultsTable2.Visibility = VisibilityType.Hidden;
                }
		    }
		}

		/// <summary>
		/// One row with two columns: a resource row header and the current multi-offset frequency
		/// list as text.
		/// </summary>
		private void AddOffsetFreqListParamTable()
		{
			AddValue(new LocalDataTable("OffsetFreqListParam")
			{
				RowCountFunction = () => 1
			});

			OffsetFreqListParamTable.AddColumn(new TableResultColumn("OffsetFreqListParamTableRowHeader")
			{
				GetFunction = i => SoftpanelResources.Methods.OffsetFreqList()
			});
			OffsetFreqListParamTable.AddColumn(new TableResultColumn("OffsetFreqListParamTableColumn")
			{
				GetFunction = i => GetStringFromMultiOffsetFreqList()
			});
		}

		/// <summary>
		/// The casts assume Values["MultiOffsetFreqList"] is an EnumParamValue holding a
		/// MultiOffsetFreqencyList. The parameter's own converter renders it with invariant
		/// culture, value text only.
		/// </summary>
		private string GetStringFromMultiOffsetFreqList()
		{
			var enumParamValue = (EnumParamValue) Values["MultiOffsetFreqList"];
			var multiOffsetFreqList = (MultiOffsetFreqencyList) enumParamValue.Value;
			return enumParamValue.Converter.ConvertToString(multiOffsetFreqList, ValueConverterCulture.Invariant, ValueConverterFormatFlag.Value);
		}

		/// <summary>
		/// In modulation-and-switching mode this table shows the fixed modulation ratio of 1.00,
		/// while the second table shows the switching ratio. In any other mode it shows the
		/// VbwRbwRatio parameter.
		/// </summary>
		private void AddVbwRbwRatioParamTable()
		{
			AddValue(new LocalDataTable("VbwRbwRatioParam")
			{
				RowCountFunction = () => 1
			});

			VbwRbwRatioParamTable.AddColumn(new TableResultColumn("VbwRbwRatioParamTableRowHeader")
			{
				GetFunction = i => SoftpanelResources.Methods.VBWRBWRatioTitle()
			});
			VbwRbwRatioParamTable.AddColumn(new TableResultColumn("VbwRbwRatioParamTableColumn")
			{
				GetFunction = i => IsModulationAndSwitching() ? GetStringFromVbwRbwRatioForModulation() : GetStringFromVbwRbwRatio()
			});
		}

        /// <summary>
        /// The second VBW/RBW table has zero rows and empty cell text outside
        /// modulation-and-switching mode. Its modifier ties a metadata refresh to the MeasType
        /// parameter.
        /// </summary>
        private void AddVbwRbwRatioParamTable2()
        {
            AddValue(new LocalDataTableEx("VbwRbwRatioParam2")
            {
                RowCountFunction = () => IsModulationAndSwitching() ? 1 : 0,
                Modifier = new ValueModifier<LocalDataTableEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType"))
            });

            VbwRbwRatioParamTable2.AddColumn(new TableResultColumn("VbwRbwRatioParamTableRowHeader2")
            {
                GetFunction = i => IsModulationAndSwitching() ? SoftpanelResources.VBWRBWRatioTitle : ""
            });
            VbwRbwRatioParamTable2.AddColumn(new TableResultColumn("VbwRbwRatioParamTableColumn2")
            {
                GetFunction = i => IsModulationAndSwitching() ? GetStringFromVbwRbwRatioForSwitching() : ""
            });
        }

		/// <summary>
		/// The format is set on the parameter value object before ValueAsString is read, and that
		/// setting stays on the object after the call returns.
		/// </summary>
		private string GetStringFromVbwRbwRatio()
		{
			var numParam = (NumericParamValue) Values["VbwRbwRatio"];
			numParam.FormatString = FormatStringForPower;
			return numParam.ValueAsString;
		}

		// Returns the hard coded value of 1 for ModVbwRbwRatio
		private string GetStringFromVbwRbwRatioForModulation()
		{
			// Formats 1.0 with the two-decimal pattern, giving 1.00.
			return string.Format(FormatStringForPower, 1d);
		}

		// Returns the hard coded value of 3 for SwitchingVbwRbwRatio
        // This is only used on this screen,
        // so the value is hardcoded here instead of in the model.
		private string GetStringFromVbwRbwRatioForSwitching()
		{
			// Formats 3.0 with the two-decimal pattern, giving 3.00.
			return string.Format(FormatStringForPower, 3d);
		}

		// This function loads the table with literally hard coded row headers
		// that never change, but are included "for reference", and so that
		// PPS follows the UI spec.  It also loads the table value with a
		// function that returns a string for the value, based on whether
		// or not Carrier RefPowerAuto is ON or OFF.
		private void AddRefCarrPowerResultTable()
		{
			// The row count is either 1 or 3; see GetRowCountForRefCarrPower.
			AddValue(new LocalDataTable("RefCarrPowerResult")
			{
				RowCountFunction = GetRowCountForRefCarrPower
			});
            RefCarrPowerResultTable.AddBand(new TableBand("RefCarrPowerResultTableHeader")
            {
                LabelFunction = SoftpanelResources.Methods.ReferenceCarrierPower
            });
            // The lambda reads the four key fields each time a cell is drawn. After a measurement
            // type change, the same column reads the other type's arrays and auto flag.
            RefCarrPowerResultTable.AddColumn(new TableResultColumn("RefCarrPowerResultTableColumn")
            {
                GetFunction = i => GetRefCarrPowerString(i, _lowerAbsResultsKey, _offsetRbwKey, _carrRefPowerArrayKey, _refPowerKey)
            });
		}

		private void AddRefCarrPowerResultTable2()
		{
			// One row in modulation-and-switching mode and none otherwise. Row 0 is given the
			// Trans keys, so the auto flag it reads is TransRefPowerAuto.
			AddValue(new LocalDataTableEx("RefCarrPowerResult2")
			{
				RowCountFunction = () => IsModulationAndSwitching() ? 1 : 0,
			    Modifier = new ValueModifier<LocalDataTableEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType"))
			});

            // The band label is empty outside modulation-and-switching mode, matching the zero row
            // count.
            RefCarrPowerResultTable2.AddBand(new TableBand("RefCarrPowerResultTableHeader2")
            {
                LabelFunction = () => IsModulationAndSwitching() ? SoftpanelResources.ReferenceCarrierPower : ""
            });
			RefCarrPowerResultTable2.AddColumn(new TableResultColumn("RefCarrPowerResultTableColumn2")
			{
				GetFunction = i => IsModulationAndSwitching() ? GetRefCarrPowerString(i,
                                                                                        "MultiOffsetTransLowerAbsResults",
                                                                                        "TransOffsetRbw",
                                                                                        "TransCarrRefPowerArray",
                                                                                        "TransRefPower") 
                                                                              : ""
            });
		}

	    /// <summary>
	    /// Returns three rows only when BtsClass is MsBts935, the type is not switching,
	    /// ModCarrierRbwAuto is on and the offset list is not UserDefinedOffset. Rows 1 and 2 then
	    /// show the 100 kHz and 300 kHz reference powers. Every other combination returns one row;
	    /// for example, MsBts935 with a user-defined list gives 1.
	    /// </summary>
	    private int GetRowCountForRefCarrPower()
	    {
	        var btsClassParam = Data.SafeGet<IEnumParameter>("BtsClass");
	        var gsmBtsClass = (GsmBtsClass)btsClassParam.Value;
	        if (gsmBtsClass == GsmBtsClass.MsBts935)
	        {
	            // Switching types get one row, because rows 1 and 2 would return empty text for
	            // them.
	            if (IsSwitchingMeasType())
	            {
                    return 1;
	            }
	            var modCarrRbwAuto = Data.SafeGet<IBooleanParameter>("ModCarrierRbwAuto");
	            var rbwAuto = modCarrRbwAuto.Value;
	            var multiOffsetFreqListParam = Data.SafeGet<IEnumParameter>("MultiOffsetFreqList");
                var multiOffsetFreqList = (MultiOffsetFreqencyList)multiOffsetFreqListParam.Value;
                if (rbwAuto && multiOffsetFreqList != MultiOffsetFreqencyList.UserDefinedOffset)
                {
                    return 3;
                }

	            return 1;
	        }

	        return 1;
	    }

		//This function takes the rowIndex and returns a properly formatted
		//refCarrPower string, based on indexing into the CarrRefPowerArray
		// if CarrRefPower is on, or indexing into ModRefPower if it is off.
		private string GetRefCarrPowerString(int rowIndex, string lowerAbsResultsKey, string offsetRbwKey, string carrRefPowerArrayKey, string refPowerKey)
		{
            // The auto flag key is derived from the reference power key, so each table reads the
            // flag of its own measurement type.
            var carrRefPowerAutoParam = Data.SafeGet<IBooleanParameter>(refPowerKey + "Auto");
            var refPowerAuto = carrRefPowerAutoParam.Value;
			// Only rows 0 to 2 have content; any higher index returns empty text.
			switch (rowIndex)
			{
			    // For the Pico class, the reference comes from index 0 of the lower absolute
			    // results and of the offset RBW array. The results table never shows that index,
			    // because its rows start at index 1.
			    case 0:
                    var btsClassParam = Data.SafeGet<IEnumParameter>("BtsClass");
                    if ((GsmBtsClass) btsClassParam.Value == GsmBtsClass.Pico)
			        {
                        var lowOffsetFreqAbsResultsParam = Data.SafeGet<IAmplitudeParameterArray>(lowerAbsResultsKey);
			            var lowOffsetFreqAbsResults = lowOffsetFreqAbsResultsParam[0].Value;

                        var lowOffsetFreqRbwParam = Data.SafeGet<IFrequencyParameterArray>(offsetRbwKey);
                        var lowOffsetFreqRbw = lowOffsetFreqRbwParam[0].Value;
			            return GetRefCarrPowerString(lowOffsetFreqAbsResults, lowOffsetFreqRbw);
			        }

			        // For other classes, the RBW comes from index 0 of the offset RBW array, and
			        // the power comes from the auto or fixed path of the overload below.
			        var modOffsetFreqRbwParam = Data.SafeGet<IFrequencyParameterArray>(offsetRbwKey);
			        var modOffsetFreqRbw = modOffsetFreqRbwParam[0].Value;
                    return GetRefCarrPowerString(refPowerAuto,
                                                   carrRefPowerArrayKey,
                                                   "ActualRefCarrier",
                                                   "ActualRefCarrFrequency",
                                                   refPowerKey,
                                                   modOffsetFreqRbw);
				// Rows 1 and 2 exist only when the row count is 3. They read fixed Mod keys with
				// RBWs of 100e3 and 300e3 Hz, and the auto flag comes from the refPowerKey passed
				// in.
				case 1:
				    if (IsSwitchingMeasType())
				    {
                        return "";
				    }
                    return GetRefCarrPowerString(refPowerAuto, "ModCarrRefPowerFor100kRbwArray", "ActualRefCarrier", "ActualRefCarrFrequency", "ModRefPower", 100e3);
				case 2:
                    if (IsSwitchingMeasType())
                    {
                        return "";
                    }
                    return GetRefCarrPowerString(refPowerAuto, "ModCarrRefPowerFor300kRbwArray", "ActualRefCarrier", "ActualRefCarrFrequency", "ModRefPower", 300e3);
				default:
					return "";
			}
		}

		/// <summary>
		/// With auto on, reads the per-carrier power array at the carrier index and passes the
		/// carrier number and frequency on for display. With auto off, it uses the fixed reference
		/// power parameter and the RBW only.
		/// </summary>
		private string GetRefCarrPowerString(bool refPowerAuto,
                                                          string keyForCarrRefPowerArray,
                                                          string keyForActualRefCarrier,
                                                          string keyForActualRefCarrFrequency,
                                                          string keyForRefPower,
                                                          double refCarrRbw)
		{
		    if (refPowerAuto)
		    {
		        var refCarrPowerArrayParam = Data.SafeGet<IAmplitudeParameterArray>(keyForCarrRefPowerArray);

                var actualRefCarrierParam = Data.SafeGet<IIntParameter>(keyForActualRefCarrier);
                var actualRefCarrier = actualRefCarrierParam.Value;
		        // ActualRefCarrier is 1-based, so carrier 2 reads element 1. The value must be at
		        // least 1 and no larger than the array length.
		        var refCarrPower = refCarrPowerArrayParam[actualRefCarrier - 1].Value;

                var actualRefCarrFreqParam = Data.SafeGet<IFrequencyParameter>(keyForActualRefCarrFrequency);
                var actualRefCarrFreqVal = actualRefCarrFreqParam.Value;
		        return GetRefCarrPowerString(refCarrPower,
		                                        refCarrRbw,
		                                        actualRefCarrier,
		                                        actualRefCarrFreqVal);
		    }

            var refPowerParam = Data.SafeGet<IAmplitudeParameter>(keyForRefPower);
            var refPower = refPowerParam.Value;
		    return GetRefCarrPowerString(refPower, refCarrRbw);
		}

		// This function returns a string formatted properly for ModCarrRbw,
		// based on the frequency.
		private string GetStringFromFrequency(double freq)
		{
			// The unit is picked from the magnitude, but the printed value keeps its sign, so
			// 1.8e6 and -1.8e6 give 1.8 MHz and -1.8 MHz. Below 1 MHz, the ",3" is an alignment
			// width, not a precision. So 30e3 gives " 30 kHz", padded to three characters, and
			// 12.5e3 gives 12.5 kHz with no padding.
			double absFreq = Math.Abs(freq);
			return absFreq >= 1e6 ? $"{freq / 1e6:F1} {"MHz"}" 
				                  : $"{freq / 1e3, 3} {"kHz"}";
		}

		/// <summary>
		/// Adds one side's bands and columns to a table. Names are prefixed with the set's Name so
		/// that the Lower and Upper calls on the same table do not repeat a name.
		/// </summary>
		private void AddResults(LocalDataTable dataTable,
                                         MultiOffsetGetResultsFuncSet getResultsFuncSet)
		{
			// Only a Name equal to the Lower string gets the Lower label; any other Name gets the
			// Upper label.
			Func<string> bandLable = getResultsFuncSet.Name.Equals(LowerString) 
				                        ? (Func<string>)SoftpanelResources.Methods.Lower 
				                        : SoftpanelResources.Methods.Upper;
			dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "HeaderBand") {LabelFunction = bandLable});
			dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "RelBand") {LabelFunction = SoftpanelResources.Methods.dBUnit});
			// Table rows are 0-based, but getters receive i + 1, so row 0 shows array element 1.
			// With four rows, elements 1 to 4 are shown.
			dataTable.AddColumn(new TableResultColumn(getResultsFuncSet.Name + "RelResult")
			{
				GetFunction = i => getResultsFuncSet.GetRelResultsFunc(i + 1)
			});
            dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "DeltaLimBand") { LabelFunction = SoftpanelResources.Methods.DeltaLimDbTitle });
			// Text comes from the delta getter and style comes from the pass-colour getter, both
			// at the same shifted index.
			dataTable.AddColumn(new TableResultColumn(getResultsFuncSet.Name + "DeltaLimResult")
			{
				GetFunction = i => getResultsFuncSet.GetDeltaResultsFunc(i + 1),
				StyleFunc = i => getResultsFuncSet.GetDeltaResultsPassColorFunc(i + 1),
			});
            dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "AbsBand") { LabelFunction = SoftpanelResources.Methods.dBm });
			dataTable.AddColumn(new TableResultColumn(getResultsFuncSet.Name + "AbsResult")
			{
				GetFunction = i => getResultsFuncSet.GetAbsResultsFunc(i + 1)
			});
            // The Limit band is added with no column of its own, directly before the
            // relative-limit band and its column.
            dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "LimitBand") { LabelFunction = SoftpanelResources.Methods.Limit });
            dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "RelLimitBand") { LabelFunction = SoftpanelResources.Methods.dBUnit });
			// Limit cells are styled by the applied-flag getter, which greys a limit that is not
			// applied at that index.
			dataTable.AddColumn(new TableResultColumn(getResultsFuncSet.Name + "RelLimitResult")
			{
				GetFunction = i => getResultsFuncSet.GetRelLimitsFunc(i + 1),
				StyleFunc = i => getResultsFuncSet.GetColorForAppliedRelLimitFunc(i + 1),
			});
            dataTable.AddBand(new TableBand(getResultsFuncSet.Name + "AbsLimitBand") { LabelFunction = SoftpanelResources.Methods.dBm });
			dataTable.AddColumn(new TableResultColumn(getResultsFuncSet.Name + "AbsLimitResult")
			{
				GetFunction = i => getResultsFuncSet.GetAbsLimitsFunc(i + 1),
				StyleFunc = i => getResultsFuncSet.GetColorForAppliedAbsLimitFunc(i + 1)
			});
		}

		/// <summary>
		/// Registers a LocalDataTableEx under dataTableKey. It then appends the offset and RBW
		/// columns, the Lower side and the Upper side, in that order. The modifier ties a metadata
		/// refresh to the MeasType parameter.
		/// </summary>
		private void AddMultiOffsetResultsTable(string dataTableKey,
                                                             Func<int> rowCounfFunc,
                                                             Func<int, object> getOffsetFreqFunc,
                                                             Func<int, object> getRbwFunc,
                                                             MultiOffsetGetResultsFuncSet lowerGetResultsFuncSet,
                                                             MultiOffsetGetResultsFuncSet upperGetResultsFuncSet)
		{
			LocalDataTable dataTable;
			// The assignment inside the call keeps a reference to the new table for the calls that
			// follow.
			AddValue(dataTable = new LocalDataTableEx(dataTableKey)
			{
				RowCountFunction = rowCounfFunc,
				Modifier = new ValueModifier<LocalDataTableEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType"))
			});
			AddParams(dataTable, getOffsetFreqFunc, getRbwFunc);
			AddResults(dataTable, lowerGetResultsFuncSet);
			AddResults(dataTable, upperGetResultsFuncSet);	
		}

		/// <summary>
		/// Column names OffsetFreq and Rbw are the same in both results tables, each of which is
		/// its own LocalDataTable. Getters again receive i + 1.
		/// </summary>
		private static void AddParams(LocalDataTable dataTable,
										   Func<int, object> getOffsetFreqFunc,
										   Func<int, object> getRbwFunc)
		{
			dataTable.AddBand(new TableBand("OffsetFreqParamBand") {LabelFunction = SoftpanelResources.Methods.OffsetFreq});
			dataTable.AddColumn(new TableResultColumn("OffsetFreq")
			{
				GetFunction = i => getOffsetFreqFunc(i + 1)
			});
			dataTable.AddBand(new TableBand("RbwParamBand") {LabelFunction = SoftpanelResources.Methods.ResBw});
			dataTable.AddColumn(new TableResultColumn("Rbw")
			{
				GetFunction = i => getRbwFunc(i + 1)
			});
		}

		/// <summary>
		/// The row count follows whichever offset-count key the current measurement type selected.
		/// </summary>
		private int GetRowCountForMultiOffsetResults()
		{
			return GetNumOfOffsets(_numOfOffsetsKey);
		}

		/// <summary>
		/// No rows outside modulation-and-switching mode. Otherwise the count comes from
		/// NumTransOffsets.
		/// </summary>
		private int GetRowCountForMultiOffsetResults2()
		{
			if (!IsModulationAndSwitching())
		    {
		        return 0;
		    }
            return GetNumOfOffsets("NumTransOffsets");
		}

		/// <summary>
		/// Returns one less than the offset count, floored at zero, matching the i + 1 shift that
		/// skips element 0. A count of 5 gives 4 rows, and 0 or a negative count gives 0.
		/// </summary>
		private int GetNumOfOffsets(string key)
		{
			var numOfOffsets = Data.SafeGet<IIntParameter>(key).Value - 1;
			return numOfOffsets < 0 ? 0 : numOfOffsets;
		}

		private string GetOffsetFrequency(int rowIndex)
		{
			return GetFrequencyString(rowIndex, _offsetFrequencyKey);
		}

		private string GetOffsetFrequency2(int rowIndex)
		{
			return GetFrequencyString(rowIndex, "TransOffsetFrequency");
		}

		/// <summary>
		/// The index arrives already shifted by the caller, so the array must hold at least
		/// rowIndex + 1 elements.
		/// </summary>
		private string GetFrequencyString(int rowIndex, string key)
		{
			var offsetFreqParams = Data.SafeGet<IFrequencyParameterArray>(key);
			var offsetFreq = offsetFreqParams[rowIndex].Value;
			return GetStringFromFrequency(offsetFreq);
		}

		private string GetRbw(int rowIndex)
		{
			return GetFrequencyString(rowIndex, _offsetRbwKey);
		}

		private string GetRbw2(int rowIndex)
		{
			return GetFrequencyString(rowIndex, "TransOffsetRbw");
		}

		/// <summary>
		/// Relative and delta cells show InvalidValueString when IsPowerInvalid flags the absolute
		/// power at the same index. Absolute and limit cells are formatted without this check.
		/// </summary>
		private string GetLowerRelResults(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, _lowerAbsResultsKey))
		    {
		        return InvalidValueString;
		    }
		    return GetPowerResultString(rowIndex, _lowerRelResultsKey, FormatStringForPower);
		}

		/// <summary>
		/// Same check as the first-set getter, but against the literal Trans lower absolute
		/// results.
		/// </summary>
		private string GetLowerRelResults2(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, "MultiOffsetTransLowerAbsResults"))
		    {
		        return InvalidValueString;
		    }

		    return GetPowerResultString(rowIndex, "MultiOffsetTransLowerRelResults", FormatStringForPower);
		}

		/// <summary>
		/// Delta text uses the parenthesised pattern, so 1.5 shows as (1.50).
		/// </summary>
		private string GetLowerDeltaResults(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, _lowerAbsResultsKey))
		    {
		        return InvalidValueString;
		    }
		    return GetPowerResultString(rowIndex, _lowerDeltaResultsKey, FormatStringForDeltaLim);
		}

		private string GetLowerDeltaResults2(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, "MultiOffsetTransLowerAbsResults"))
		    {
		        return InvalidValueString;
		    }

		    return GetPowerResultString(rowIndex, "MultiOffsetTransLowerDeltaResults", FormatStringForDeltaLim);
		}

		/// <summary>
		/// Style comes from the delta value at the same index; see GetColorForPass.
		/// </summary>
		private object GetLowerDeltaResultsPassColor(int rowIndex)
		{
			return GetColorForPass(rowIndex, _lowerDeltaResultsKey);
		}

		private object GetLowerDeltaResultsPassColor2(int rowIndex)
		{
			return GetColorForPass(rowIndex, "MultiOffsetTransLowerDeltaResults");
		}

		/// <summary>
		/// Absolute results are formatted with no invalid-power check.
		/// </summary>
		private object GetLowerAbsResults(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _lowerAbsResultsKey, FormatStringForPower);
		}

		private object GetLowerAbsResults2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransLowerAbsResults", FormatStringForPower);
		}

		/// <summary>
		/// Reads whichever lower relative-limit key the current mode selected.
		/// </summary>
		private object GetLowerRelLimits(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _lowerRelLimitsKey, FormatStringForPower);
		}

		/// <summary>
		/// Reads the same array as GetUpperRelLimits2, so both sides of the second table show one
		/// set of relative limits.
		/// </summary>
		private object GetLowerRelLimits2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransRelLimits", FormatStringForPower);
		}

		/// <summary>
		/// Greys the relative limit when its applied flag at this index is false.
		/// </summary>
		private object GetColorForAppliedLowerRelLimit(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, _lowerIsRelAppliedResultsKey);
		}

		private object GetColorForAppliedLowerRelLimit2(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, "MultiOffsetTransLowerIsRelAppliedResults");
		}

		private object GetLowerAbsLimits(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _lowerAbsLimitsKey, FormatStringForPower);
		}

		/// <summary>
		/// Reads the same array as GetUpperAbsLimits2.
		/// </summary>
		private object GetLowerAbsLimits2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransAbsLimits", FormatStringForPower);
		}

		private object GetColorForAppliedLowerAbsLimit(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, _lowerIsAbsAppliedResultsKey);
		}

		private object GetColorForAppliedLowerAbsLimit2(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, "MultiOffsetTransLowerIsAbsAppliedResults");
		}

		/// <summary>
		/// Mirrors GetLowerRelResults, using the upper absolute results for the invalid check.
		/// </summary>
		private string GetUpperRelResults(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, _upperAbsResultsKey))
		    {
		        return InvalidValueString;
		    }

		    return GetPowerResultString(rowIndex, _upperRelResultsKey, FormatStringForPower);
		}

		private string GetUpperRelResults2(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, "MultiOffsetTransUpperAbsResults"))
		    {
		        return InvalidValueString;
		    }
		    return GetPowerResultString(rowIndex, "MultiOffsetTransUpperRelResults", FormatStringForPower);
		}

		/// <summary>
		/// Mirrors GetLowerDeltaResults for the Upper side.
		/// </summary>
		private string GetUpperDeltaResults(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, _upperAbsResultsKey))
		    {
		        return InvalidValueString;
		    }

		    return GetPowerResultString(rowIndex, _upperDeltaResultsKey, FormatStringForDeltaLim);
		}

		private string GetUpperDeltaResults2(int rowIndex)
		{
		    if (IsPowerInvalid(rowIndex, "MultiOffsetTransUpperAbsResults"))
		    {
		        return InvalidValueString;
		    }

		    return GetPowerResultString(rowIndex, "MultiOffsetTransUpperDeltaResults", FormatStringForDeltaLim);
		}

		/// <summary>
		/// Red when the upper delta at this index is above zero; see GetColorForPass.
		/// </summary>
		private object GetUpperDeltaResultsPassColor(int rowIndex)
		{
			return GetColorForPass(rowIndex, _upperDeltaResultsKey);
		}

		private object GetUpperDeltaResultsPassColor2(int rowIndex)
		{
			return GetColorForPass(rowIndex, "MultiOffsetTransUpperDeltaResults");
		}

		private object GetUpperAbsResults(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _upperAbsResultsKey, FormatStringForPower);
		}

		private object GetUpperAbsResults2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransUpperAbsResults", FormatStringForPower);
		}

		/// <summary>
		/// Reads whichever upper relative-limit key the current mode selected.
		/// </summary>
		private object GetUpperRelLimits(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _upperRelLimitsKey, FormatStringForPower);
		}

		private object GetUpperRelLimits2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransRelLimits", FormatStringForPower);
		}

		private object GetColorForAppliedUpperRelLimit(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, _upperIsRelAppliedResultsKey);
		}

		private object GetColorForAppliedUpperRelLimit2(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, "MultiOffsetTransUpperIsRelAppliedResults");
		}

		/// <summary>
		/// Reads whichever upper absolute-limit key the current mode selected.
		/// </summary>
		private object GetUpperAbsLimits(int rowIndex)
		{
			return GetPowerResultString(rowIndex, _upperAbsLimitsKey, FormatStringForPower);
		}

		private object GetUpperAbsLimits2(int rowIndex)
		{
			return GetPowerResultString(rowIndex, "MultiOffsetTransAbsLimits", FormatStringForPower);
		}

		private object GetColorForAppliedUpperAbsLimit(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, _upperIsAbsAppliedResultsKey);
		}

		private object GetColorForAppliedUpperAbsLimit2(int rowIndex)
		{
			return GetColorForAppliedLimit(rowIndex, "MultiOffsetTransUpperIsAbsAppliedResults");
		}

		/// <summary>
		/// Reads the element through a double-array view and leaves text building to
		/// GetStringFromAmplitude with the pattern passed in.
		/// </summary>
		private string GetPowerResultString(int index, string key, string format)
		{
			var powerOffsetArray = Data.SafeGet<IDoubleParameterArray>(key);
			var powerOffset = powerOffsetArray[index];
			return GetStringFromAmplitude(powerOffset.Value, format); 
		}

		/// <summary>
		/// DarkGray when the limit is not applied at this index. Null leaves the cell's default
		/// style.
		/// </summary>
		private object GetColorForAppliedLimit(int index, string key)
		{
			var isLimitAppliedArray = Data.SafeGet<IBooleanParameterArray>(key);
			var isLimitApplied = isLimitAppliedArray[index];
			return !isLimitApplied.Value ? Brushes.DarkGray : null;
		}

		/// <summary>
		/// Red for any delta that is not at or below zero. That includes positive values and NaN,
		/// since every comparison with NaN is false. Zero or a negative delta gives null.
		/// </summary>
		private object GetColorForPass(int index, string key)
		{
		    var offsetArray = Data.SafeGet<IDoubleParameterArray>(key);
			var offset = offsetArray[index];
			return !(offset.Value <= 0) ? Brushes.Red : null;
		}

        // Returns the label for this control to be empty for FormatAndMeasureOnly
        // and "Switching" for ModAndSwitching
        private void AddMeasTypeLabel2()
        {
            // The text is produced by GetMeasTypeString2 on demand, and the refresh is tied to the
            // MeasType parameter.
            AddValue(new LocalLabelEx("MeasTypeLabel2")
            {
                LabelFunc = GetMeasTypeString2,
                Modifier = new ValueModifier<LocalLabelEx>(ex => ex.RefreshMetadata(), Data.SafeGet<IEnumParameter>("MeasType"))
            });
        }

        /// <summary>
        /// Empty text outside modulation-and-switching mode, so the label shows nothing while the
        /// second set is hidden.
        /// </summary>
        private string GetMeasTypeString2()
        {
		    if (!IsModulationAndSwitching())
		    {
		        return "";
		    }
		    return SoftpanelResources.Switching;
        }

		/// <summary>
		/// Bundles the per-row getters for one side of a results table. Each getter takes the
		/// already shifted array index. Name is compared against the Lower string and prefixes band
		/// and column names.
		/// </summary>
		public class MultiOffsetGetResultsFuncSet
		{
			public string Name { get; set; }
			public Func<int, object> GetRelResultsFunc { get; set; }
			public Func<int, object> GetDeltaResultsFunc { get; set; }
			public Func<int, object> GetDeltaResultsPassColorFunc { get; set; }
			public Func<int, object> GetAbsResultsFunc { get; set; }
			public Func<int, object> GetRelLimitsFunc { get; set; }
			public Func<int, object> GetColorForAppliedRelLimitFunc { get; set; }
			public Func<int, object> GetAbsLimitsFunc { get; set; }
			public Func<int, object> GetColorForAppliedAbsLimitFunc { get; set; }
		}
	}
}
