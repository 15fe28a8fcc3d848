/*
 * This view model turns LTE power-versus-time burst results into seven tables: on power, off
 * power, max/min power, ramp times, trigger difference, burst width, and a per-slot or
 * per-subframe detail table. The constructor records whether the measurement is the advanced
 * variant, then, only for this exact type, runs Initialize. Initialize pulls named parameters from
 * the Data dictionary, runs base initialization and registers the tables. Each table's row count
 * and cell text come from delegates evaluated on demand, so cells follow the current parameter
 * values. Link direction, bandwidth type and PRACH/SRS selection choose headers, row counts and
 * which result lists are shown, and NaN results display as "---".
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LtePvT;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
	[View(typeof(LteBurstMetricsView))]
	public class LteBurstMetricsViewModel : ResultViewModelEx
	{
		private IEnumParameter _prachAndSrsSelection;
		private IIntParameter _numOfSlotsInTrace;
		private IEnumParameter _radioDevice;
		private IEnumParameter _bwType;
		private IAmplitudeParameter _meanPower;
		private IAmplitudeParameter _meanPowerSecond;
		private IAmplitudeParameter _offPower;
		private ITimeParameter _offPowerTime;
		private IAmplitudeParameter _offPowerAfter;
		private IAmplitudeParameter _maxPower;
		private IAmplitudeParameter _minPower;
		private ITimeParameter _burstWidthTime;
		private ITimeParameter _triggerDiffTime;
		private ITimeParameter _rampUpTime;
		private ITimeParameter _rampDownTime;
		private IBooleanParameter _offPowerFail;
		private IBooleanParameter _rampUpTimeFail;
		private IBooleanParameter _rampDownTimeFail;
		private IBooleanParameter _autoTimingAdjust;
		private IEnumParameter _analysisTimeslot;
		private IIntParameter _measureInterval;
		private IIntParameterArray _slotIndexResult;
		private SAListParameter<double> _slotAvgPwrResult;
		private SAListParameter<double> _slotWidthResult;
		private SAListParameter<double> _subframeAvgPwrResult;
		private SAListParameter<double> _subframeWidthResult;

		/// <summary>
		/// Set once in the constructor; it decides whether the auto timing adjust parameter is
		/// fetched and whether transient ramp headers can appear.
		/// </summary>
		private bool IsLTEA { get; set; }

		/// <summary>
		/// This and the next two properties re-read their enum parameter on every call, so the
		/// tables react to live setting changes without any refresh logic here.
		/// </summary>
		public bool IsDownlink
		{
			get { return (LteLinkType)_radioDevice.Value == LteLinkType.Downlink; }
		}

		public bool IsNbIot
		{
			get { return (LteBWType)_bwType.Value == LteBWType.NBIoT; }
		}

		public bool IsDSRS
		{
			get { return (PRACHPreambleFormat)_prachAndSrsSelection.Value == PRACHPreambleFormat.DSRS; }
		}

		public LteBurstMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, parent, locator, serviceContext)
		{
			// GetDataFromDictionary reads IsLTEA, so this assignment has to come before
			// Initialize.
			IsLTEA = viewData.Measurement.GetInterface<ILtePvtInfo>().IsAdv;

			// Do not place this before IsLTEA.
			if(GetType() == typeof(LteBurstMetricsViewModel))
			{
				Initialize();
			}
		}

		private void GetDataFromDictionary()
		{
			// Every result and setting is looked up by a string key; a renamed key elsewhere
			// silently disconnects the matching cell.
			_prachAndSrsSelection = Data.SafeGet<IEnumParameter>("PredefPRACHFormat");
			_numOfSlotsInTrace = Data.SafeGet<IIntParameter>("PVT_NumOfSlotsInTrace");
			_slotIndexResult = Data.SafeGet<IIntParameterArray>("PVT_SlotIndexTrace");

			_radioDevice = Data.SafeGet<IEnumParameter>("DemodLTELinkType");
			_bwType = Data.SafeGet<IEnumParameter>("ModeLTEPresetToStandardState");

			_meanPower = Data.SafeGet<IAmplitudeParameter>("PVT_MeanPower");
			_meanPowerSecond = Data.SafeGet<IAmplitudeParameter>("PVT_MeanPowerSecond");
			_offPower = Data.SafeGet<IAmplitudeParameter>("PVT_OffPower");
			_offPowerTime = Data.SafeGet<ITimeParameter>("PVT_OffPowerTime");
			_offPowerAfter = Data.SafeGet<IAmplitudeParameter>("PVT_OffPowerAfter");
			_maxPower = Data.SafeGet<IAmplitudeParameter>("PVT_MaxPower");
			_minPower = Data.SafeGet<IAmplitudeParameter>("PVT_MinPower");
			_burstWidthTime = Data.SafeGet<ITimeParameter>("PVT_BurstWidthTime");
			_triggerDiffTime = Data.SafeGet<ITimeParameter>("PVT_TriggerDiff");
			_rampUpTime = Data.SafeGet<ITimeParameter>("PVT_RampUp");
			_rampDownTime = Data.SafeGet<ITimeParameter>("PVT_RampDown");
			_offPowerFail = Data.SafeGet<IBooleanParameter>("PVT_OffPower_Fail");
			_rampUpTimeFail = Data.SafeGet<IBooleanParameter>("PVT_RampUp_Fail");
			_rampDownTimeFail = Data.SafeGet<IBooleanParameter>("PVT_RampDown_Fail");

			_slotAvgPwrResult = Data.SafeGet<SAListParameter<double>>("PVT_SlotAvgPwrTrace");
			_slotWidthResult = Data.SafeGet<SAListParameter<double>>("PVT_SlotWidthTrace");
			_subframeAvgPwrResult = Data.SafeGet<SAListParameter<double>>("PVT_SubframeAvgPwrTrace");
			_subframeWidthResult = Data.SafeGet<SAListParameter<double>>("PVT_SubframeWidthTrace");

			_analysisTimeslot = Data.SafeGet<IEnumParameter>("AnalysisSlot");
			_measureInterval = Data.SafeGet<IIntParameter>("LTEPowerMeasureInterval");

			// Only the advanced measurement has this parameter; otherwise the field stays null,
			// and GetTimeRowHeader reads it only after IsLTEA is confirmed true.
			if (IsLTEA)
			{
				_autoTimingAdjust = Data.SafeGet<IBooleanParameter>("PvT_AutoTimingAdjust");
			}
		}

		private void Initialize()
		{
			// Fields are filled before base initialization and table setup so that any early
			// evaluation of the table delegates finds them assigned.
			GetDataFromDictionary();

			base.Initialize();

			ResultNumber = 4;

			// The title is supplied as a delegate, so it is computed each time the label is shown
			// rather than fixed here.
			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
			Name.GetFunction = SoftpanelResources.Methods.Metrics;

			ConfigTable();
		}

		/// <summary>
		/// Each table accessor casts the entry that ConfigTable registered under the same key, so
		/// the keys here and in the Config methods must match.
		/// </summary>
		public LocalDataTable OnPowerTable
		{
			get { return (LocalDataTable)Values["OnPowerTable"]; }
		}

		public LocalDataTable OffPowerTable
		{
			get { return (LocalDataTable)Values["OffPowerTable"]; }
		}

		public LocalDataTable StatisticalPowerTable
		{
			get { return (LocalDataTable)Values["StatisticalPowerTable"]; }
		}

		public LocalDataTable TimeTable
		{
			get { return (LocalDataTable)Values["TimeTable"]; }
		}

		public LocalDataTable TriggerDiffTable
		{
			get { return (LocalDataTable)Values["TriggerDiffTable"]; }
		}

		public LocalDataTable BurstWidthTable
		{
			get { return (LocalDataTable)Values["BurstWidthTable"]; }
		}

		public LocalDataTable DetailedInfoTable
		{
			get { return (LocalDataTable)Values["DetailedInfoTable"]; }
		}

		/// <summary>
		/// Each Config method registers its table with AddValue before adding columns through the
		/// accessor that looks that table up.
		/// </summary>
		private void ConfigTable()
		{
			ConfigOnPowerTable();

			ConfigOffPowerTable();

			ConfigStatisticalPowerTable();

			ConfigTimeTable();

			ConfigTriggerDiffTable();

			ConfigBurstWidthTable();

			ConfigDetailedInfoTable();
		}

		private void ConfigOnPowerTable()
		{
			// The table must be added first, because OnPowerTable below resolves it from Values by
			// name.
			AddValue(new LocalDataTable("OnPowerTable")
			{
				RowCountFunction = () => GetOnPowerRowCount()
			});

			OnPowerTable.AddColumn(new TableResultColumn("OnPowerRowHeader")
			{
				GetFunction = i => GetOnPowerRowHeader(i)
			});

			OnPowerTable.AddColumn(new TableResultColumn("OnPowerResult")
				{
					GetFunction = i => GetOnPower(i)
				});
		}

		private void ConfigOffPowerTable()
		{
			// Two fixed rows: downlink shows off power and its time, uplink shows off power before
			// and after the burst.
			AddValue(new LocalDataTable("OffPowerTable")
			{
				RowCountFunction = () => { return 2; }
			});

			OffPowerTable.AddColumn(new TableResultColumn("OffPowerRowHeader")
			{
				GetFunction = i => GetOffPowerRowHeader(i)
			});

			OffPowerTable.AddColumn(new TableResultColumn("OffPowerResult")
			{
				GetFunction = i => GetOffPower(i)
			});

			// Only row 0 can show a failure flag; row 1 always yields an empty cell.
			OffPowerTable.AddColumn(new TableResultColumn("OffPowerFailResult")
			{
				GetFunction = i => GetOffPowerFail(i)
			});
		}

		private void ConfigStatisticalPowerTable()
		{
			AddValue(new LocalDataTable("StatisticalPowerTable")
			{
				RowCountFunction = () => { return 2; }
			});

			StatisticalPowerTable.AddColumn(new TableResultColumn("StatisticalPowerRowHeader")
			{
				GetFunction = i => GetStatisticalPowerRowHeader(i)
			});

			StatisticalPowerTable.AddColumn(new TableResultColumn("StatisticalPowerResult")
			{
				GetFunction = i => GetStatisticalPower(i)
			});
		}

		private void ConfigTimeTable()
		{
			AddValue(new LocalDataTable("TimeTable")
			{
				RowCountFunction = () => { return 2; }
			});

			TimeTable.AddColumn(new TableResultColumn("TimeRowHeader")
			{
				GetFunction = i => GetTimeRowHeader(i)
			});

			TimeTable.AddColumn(new TableResultColumn("TimeResult")
			{
				GetFunction = i => GetTime(i)
			});

			TimeTable.AddColumn(new TableResultColumn("TimeFailResult")
			{
				GetFunction = i => GetTimeFail(i)
			});
		}

		private void ConfigTriggerDiffTable()
		{
			// The trigger difference and burst width tables each have a single row, so their
			// delegates ignore the row index.
			AddValue(new LocalDataTable("TriggerDiffTable")
			{
				RowCountFunction = () => { return 1; }
			});

			TriggerDiffTable.AddColumn(new TableResultColumn("TriggerDiffRowHeader")
			{
				GetFunction = i => SoftpanelResources.Methods.TriggerDiff()
			});

			TriggerDiffTable.AddColumn(new TableResultColumn("TriggerDiffResult")
				{
					GetFunction = i => GetTriggerDiff()
				});
		}

		private void ConfigBurstWidthTable()
		{
			AddValue(new LocalDataTable("BurstWidthTable")
			{
				RowCountFunction = () => { return 1; }
			});

			BurstWidthTable.AddColumn(new TableResultColumn("BurstWidthRowHeader")
			{
				GetFunction = i => SoftpanelResources.Methods.BurstWidth()
			});

			BurstWidthTable.AddColumn(new TableResultColumn("BurstWidthResult")
			{
				GetFunction = i => GetBurstWidth()
			});
		}

		private void ConfigDetailedInfoTable()
		{
			AddValue(new LocalDataTable("DetailedInfoTable")
			{
				RowCountFunction = GetDetailedInfoTableRowCount
			});

			DetailedInfoTable.AddColumn(new TableResultColumn("Subset")
			{
				LabelFunction = () => GetSubsetLabel(),
				GetFunction = i => GetSubsetName(i)
			});

			DetailedInfoTable.AddColumn(new TableResultColumn("AvgPower")
			{
				LabelFunction = () => SoftpanelResources.AveragePower + "(dBm)",
				GetFunction = i => GetSubsetAvgPower(i)
			});

			DetailedInfoTable.AddColumn(new TableResultColumn("SubsetWidth")
				{
					LabelFunction = () => GetSubsetWidthLabel(),
					GetFunction = i => GetSubSetWidth(i)
				});
		}

		/// <summary>
		/// Downlink or NB-IoT rows are slots: NB-IoT with a PRACH/SRS format other than Normal has
		/// none, otherwise the trace slot count is used. Other uplink rows are subframes, (interval
		/// - slot parity) / 2 with integer division; for analysis slot 3 and interval 10 that is
		/// (10 - 1) / 2 = 4. Uplink gives 0 rows when the format is not Normal or no slots are in
		/// the trace.
		/// </summary>
		private int GetDetailedInfoTableRowCount()
		{
			if (IsDownlink || (!IsDownlink && IsNbIot))
			{
				if (((PRACHPreambleFormat)_prachAndSrsSelection.Value != PRACHPreambleFormat.Normal) && IsNbIot)
				{
					return 0;
				}

				return _numOfSlotsInTrace.Value;
			}

			int oddEvenStart = (int) _analysisTimeslot.Value%2;
			int numResults = (_measureInterval.Value - oddEvenStart)/2;
			int numSubframesInTrace = numResults;

			if (((PRACHPreambleFormat)_prachAndSrsSelection.Value != PRACHPreambleFormat.Normal) || _numOfSlotsInTrace.Value == 0)
			{
				return 0;
			}

			return numSubframesInTrace;
		}

		/// <summary>
		/// Uplink DSRS reports two mean powers, one per SRS, so it gets a second row; every other
		/// case shows one on-power row.
		/// </summary>
		private int GetOnPowerRowCount()
		{
			if (!IsDownlink && IsDSRS)
			{
				return 2;
			}
			
			return 1;
		}

		private string GetOnPowerRowHeader(int rowIndex)
		{
			if(!IsDownlink && IsDSRS)
			{
				switch (rowIndex)
				{
					case 0:
						return SoftpanelResources.MeanPowerSrs1;
					case 1:
						return SoftpanelResources.MeanPowerSrs2;
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of row header in On Power Result");
						return "";
				}
			}
			else
			{
				return SoftpanelResources.Methods.OnPower();
			}
		}

		/// <summary>
		/// The row index alone picks the first or second mean power, so row 1 depends on
		/// GetOnPowerRowCount allowing it only for uplink DSRS.
		/// </summary>
		private string GetOnPower(int i)
		{
			switch (i)
				{
					case 0:
						if (double.IsNaN(_meanPower.Value))
						{
							return "---";
						}
						return _meanPower.FormattedValue;
					case 1:
						if (double.IsNaN(_meanPowerSecond.Value))
						{
							return "---";
						}
						return _meanPowerSecond.FormattedValue;
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of On Power in On Power Result");
						return "";
				}
		}

		/// <summary>
		/// The headers must stay aligned with GetOffPower, where row 1 is a time in downlink but a
		/// power in uplink.
		/// </summary>
		private string GetOffPowerRowHeader(int i)
		{
			if (IsDownlink)
			{
				switch (i)
				{
					case 0:
						return SoftpanelResources.Methods.OffPowerTitle();
					case 1:
						return SoftpanelResources.Methods.OffPowerAt();
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in Off Power Result");
						return "";
				}
			}
			else
			{
				switch (i)
				{
					case 0:
						return SoftpanelResources.Methods.OffPowerBefore();
					case 1:
						return SoftpanelResources.Methods.OffPowerAfter();
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in Off Power Result");
						return "";
				}
			}
		}

		/// <summary>
		/// Row 0 is always the off power value; only row 1 switches between off power time
		/// (downlink) and off power after (uplink).
		/// </summary>
		private string GetOffPower(int i)
		{
			if (IsDownlink)
			{
				switch (i)
				{
					case 0:
						if (double.IsNaN(_offPower.Value))
						{
							return "---";
						}
						return _offPower.FormattedValue;
					case 1:
						if (double.IsNaN(_offPowerTime.Value))
						{
							return "---";
						}
						return _offPowerTime.FormattedValue;
						default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of result value in Off Power Result");
						return "";
				}
			}
			else
			{
				//"Off Power Before" "Off Power After"
				switch (i)
				{
					case 0:
						if (double.IsNaN(_offPower.Value))
						{
							return "---";
						}
						return _offPower.FormattedValue;
					case 1:
						if (double.IsNaN(_offPowerAfter.Value))
						{
							return "---";
						}
						return _offPowerAfter.FormattedValue;
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of result value in BottomLeftResult");
						return "";
				}
			}
		}

		/// <summary>
		/// Returns "F" to mark a failed off power limit on the first row; every other case is
		/// blank.
		/// </summary>
		private string GetOffPowerFail(int i)
		{
			if(i == 0 && _offPowerFail.Value)
			{
				return "F";
			}
			return string.Empty;
		}

		/// <summary>
		/// Row 0 is maximum power and row 1 minimum, matching GetStatisticalPower.
		/// </summary>
		private string GetStatisticalPowerRowHeader(int i)
		{
			switch (i)
			{
				case 0:
					return SoftpanelResources.Methods.MaxPower();
				case 1:
					return SoftpanelResources.Methods.MinPower();
				default:
					AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in Statistical Power");
					return "";
			}
		}

		private string GetStatisticalPower(int i)
		{
			switch (i)
			{
				case 0:
					if (double.IsNaN(_maxPower.Value))
					{
						return "---";
					}
					return _maxPower.FormattedValue;
				case 1:
					if (double.IsNaN(_minPower.Value))
					{
						return "---";
					}
					return _minPower.FormattedValue;
				default:
					AssertUtil.DebugAssert("Unexpected Index(Row) of result value in Statistical Power");
					return "";
			}
		}

		/// <summary>
		/// Transient ramp headers appear only for advanced downlink with auto timing adjust off;
		/// the values under them still come from the same ramp parameters in GetTime.
		/// </summary>
		private string GetTimeRowHeader(int i)
		{
			if (IsLTEA && IsDownlink && !_autoTimingAdjust.Value)
			{
				switch (i)
				{
					case 0:
						return SoftpanelResources.Methods.TransientRampUp();
					case 1:
						return SoftpanelResources.Methods.TransientRampDown();
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in Time Adjust");
						return "";
				}
			}
			else
			{
				switch (i)
				{
					case 0:
						return SoftpanelResources.Methods.RampUp();
					case 1:						
						return SoftpanelResources.Methods.RampDown();
					default:
						AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header in Time No Adjust");
						return "";
				}
			}
		}

		/// <summary>
		/// Row 0 is ramp up and row 1 ramp down, with NaN shown as "---" as in the other tables.
		/// </summary>
		private string GetTime(int i)
		{
			switch (i)
			{
				case 0:
					if (double.IsNaN(_rampUpTime.Value))
					{
						return "---";
					}
					return _rampUpTime.FormattedValue;
				case 1:
					if (double.IsNaN(_rampDownTime.Value))
					{
						return "---";
					}
					return _rampDownTime.FormattedValue;
				default:
					AssertUtil.DebugAssert("Unexpected Index(Row) of result value in Time Result");
					return "";
			}
		}

		/// <summary>
		/// Pass/fail column for the ramp rows: "F" when the matching fail flag is set, otherwise
		/// blank.
		/// </summary>
		private string GetTimeFail(int i)
		{
			switch (i)
			{
				case 0:
					if(_rampUpTimeFail.Value)
					{
						return "F";
					}
					return string.Empty;
				case 1:
					if(_rampDownTimeFail.Value)
					{
						return "F";
					}
					return string.Empty;
				default:
					AssertUtil.DebugAssert("Unexpected Index(Row) of result value in Time Result");
					return "";					
							
			}
		}

		/// <summary>
		/// A NaN trigger difference displays as "---" instead of a formatted time.
		/// </summary>
		private string GetTriggerDiff()
		{
			if (double.IsNaN(_triggerDiffTime.Value))
			{
				return "---";
			}
			return _triggerDiffTime.FormattedValue;
		}

		/// <summary>
		/// Same NaN handling as the trigger difference, applied to the burst width.
		/// </summary>
		private string GetBurstWidth()
		{
			if (double.IsNaN(_burstWidthTime.Value))
			{
				return "---";
			}
			return _burstWidthTime.FormattedValue;
		}

		/// <summary>
		/// The same condition as the row count decides whether rows are labelled as slots or
		/// subframes.
		/// </summary>
		private string GetSubsetLabel()
		{
			return (IsDownlink || (!IsDownlink && IsNbIot)) ? SoftpanelResources.SlotTitle : SoftpanelResources.Subframe;
		}

		private string GetSubsetWidthLabel()
		{
			// Only the subframe label carries "(us)"; the slot label comes from the resource text
			// unchanged.
			return (IsDownlink || (!IsDownlink && IsNbIot)) ? SoftpanelResources.SlotWidth : SoftpanelResources.BurstWidth + "(us)";
		}

		/// <summary>
		/// The row count comes from other parameters and can exceed the result list, so
		/// out-of-range rows show "---" rather than indexing past the end.
		/// </summary>
		private string GetSubsetAvgPower(int i)
		{
			if (IsDownlink || (!IsDownlink && IsNbIot))
			{
				return i < _slotAvgPwrResult.Value.Length ? _slotAvgPwrResult.Value[i].ToString("F3") : "---";
			}

			return i < _subframeAvgPwrResult.Value.Length ? _subframeAvgPwrResult.Value[i].ToString("F3") : "---";
		}

		private string GetSubsetName(int subsetIndexInTrace)
		{
			if(IsDownlink)
			{
				if (_slotIndexResult != null && subsetIndexInTrace < _slotIndexResult.Size)
				{
					// Slot indices are wrapped modulo 20 and printed as the TDD or FDD slot enum,
					// chosen by measurement type; a stored 23 becomes slot value 3.
					int actualSlot = _slotIndexResult[subsetIndexInTrace].Value%20;
					if(ViewData.Measurement is TddLteAdvPvTMeasurement)
					{
						return $"{((TddLteAnalysisSlotSelection)actualSlot)}";										
					}
					return $"{((FddLteAnalysisSlotSelection)actualSlot)}";					
				}
				return "---";
			}
			else if (IsNbIot)
			{
				if (_slotIndexResult != null && subsetIndexInTrace < _slotIndexResult.Size)
				{
					// NB-IoT uplink shows the raw slot index with an "S" prefix and no wrapping.
					int slotIndex = _slotIndexResult[subsetIndexInTrace].Value;
					return $"S{slotIndex}";
				}
				return "---";
			}
			else
			{
				// The first subframe is the analysis slot rounded up to whole subframes (slot / 2
				// + slot % 2); slot 3 gives 1 + 1 = 2, so row 4 is Subframe6. Indices wrap modulo
				// 10, so start 2 with row 9 gives Subframe1.
				int oddEvenStart = (int) _analysisTimeslot.Value%2;
				int subframeLength = ((int) _analysisTimeslot.Value)/2 + oddEvenStart;
				int subframeIndex = subframeLength + subsetIndexInTrace;
				return string.Format("Subframe{0}", (subframeIndex%10).ToString());
			}
		}

		/// <summary>
		/// Widths are scaled by one million before formatting to three decimals, so 0.0005 shows as
		/// 500.000; missing rows show "---".
		/// </summary>
		private string GetSubSetWidth(int i)
		{
			if (IsDownlink || (!IsDownlink && IsNbIot))
			{
				return i <_slotWidthResult.Value.Length ? (_slotWidthResult.Value[i] * 1000000).ToString("F3") : "---";
			}

			return i < _subframeWidthResult.Value.Length ? (_subframeWidthResult.Value[i] * 1000000).ToString("F3") : "---";
		}
    }
}
