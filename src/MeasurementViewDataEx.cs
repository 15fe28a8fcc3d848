/*
 * Builds the view-data objects behind a measurement's input/output, sweep and trigger setting
 * panels. Each Add method fills a fresh ValuesInfo with named entries: option lists such as
 * trigger and gate sources go in MiscItems, and per-setting flags go in VisibleState and
 * ReadOnlyState. It then passes that info to a view-data constructor and stores the result in the
 * inherited InputOutput, Sweep or Trigger property. Source lists are shaped by capability checks
 * on Data, and protocol triggering replaces the computed source list entirely.
 * SetVisibityGateViewData overrides the GateMethod and holdoff flags, so it must run after callers
 * have set their own values for those keys.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Misc;
using Agilent.SA.Utils;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
	/// <summary>
	/// Additional view data
	/// </summary>
	public class MeasurementViewDataEx : MeasurementViewData
	{
		public MeasurementViewDataEx(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{ }

		/// <summary>
		/// Gives signal ID visible, signal ID mode hidden and RF preselector hidden, with both
		/// external gain settings read-only unless told otherwise.
		/// </summary>
		protected virtual void AddInputOutputViewData(bool readOnlyState = true)
		{
			InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo());
		}

		/// <summary>
		/// Create InputOutput view model with visibility control
		/// </summary>
		protected IViewDataEx CreateInputOutputViewData(bool readOnlyState, ValuesInfo info, bool sigIdVisible = true, bool sigIdModeVisible = false, bool rfPreselVisible = false)
		{
			// The caller's info is changed in place, so a reused ValuesInfo would already hold
			// these keys on a second call.
			InputExtViewData.AddSigIdVisibleState(info, sigIdVisible, sigIdModeVisible);
			InputExtViewData.AddRFPreselVisibleState(info, rfPreselVisible);
			// Both external gain settings share the one read-only flag.
			info.ReadOnlyState.Add("ExtGainMsDb", readOnlyState);
			info.ReadOnlyState.Add("ExtGainBtsDb", readOnlyState);
			return new InputOutputViewData(Measurement, info, ServiceContext);
		}

		protected virtual void AddSweepViewData()
		{
			// Subclasses override CreateSweepInfo to change which sweep settings appear; only the
			// initialized view data is kept.
			var info = CreateSweepInfo();
			Sweep = new SweepViewData(Measurement, info, ServiceContext).GetInitialized();
		}

		protected virtual void AddTriggerViewData()
		{
			Xsa.Measurement.Core.IMeasConfig mc = Data.SafeGet<Xsa.Measurement.Core.IMeasConfig>("MeasConfig");
			// Assumes the platform database holds this key as a boolean, since the indexer result
			// is unboxed directly.
			bool ext3Available = (bool)Data.SafeGet<System.Collections.Hashtable>("PlatformDatabase")["External3 Trigger Available"];
			bool availableHoldOffType = Data.Contains("Trigger Holdoff Type", available: false);
			// The non-short-circuit & still yields a plain AND, so External3 is offered only when
			// the configuration supports the auxiliary wideband path and the platform reports the
			// input present.
			AddCommonTriggerViewData(zeroSpanDelayCompVisible: false, withVideo: true, holdoffVisible: availableHoldOffType, withLine: true, useExt3: mc.SupportAuxWB&ext3Available);
		}

		protected virtual ValuesInfo CreateSweepInfo()
		{
			return SweepViewData.GetCommonValuesInfo();
		}

		/// <summary>
		/// A view model with common configration.
		/// </summary>
		/// <param name="zeroSpanDelayCompVisible">Use this flag when the measurmenet support Zero span delay compensation.</param>
		protected virtual void AddCommonTriggerViewData(bool zeroSpanDelayCompVisible = false, bool withVideo = true, bool holdoffVisible = true, bool withLine = true, bool useExt3 = false)
		{
			var info = new ValuesInfo();
			List<object> defaultSourceList;
			// Example: withVideo false and withLine true selects TriggerDefaultSourceList. Turning
			// both off is not a supported combination.
			if (withVideo == true && withLine == true)
			{
				defaultSourceList = TriggerViewData.TriggerSourceListWithVideo;
			}
			else if (withVideo == true && withLine == false)
			{
				defaultSourceList = TriggerViewData.TriggerSourceListWithVideoWithoutLine;
			}
			else if (withVideo == false && withLine == true)
			{
				defaultSourceList = TriggerViewData.TriggerDefaultSourceList;
			}
			else
			{
				defaultSourceList = null;
				AssertUtil.DebugAssert(nameof(AddCommonTriggerViewData), false);
			}

			// Copies the shared static list so that the appends below do not alter it for other
			// measurements.
			defaultSourceList = defaultSourceList.ToList();
			// Extra sources are appended after the defaults in a fixed order: External3, then
			// backplane, then URAM.
			if (useExt3)
			{
				defaultSourceList.Add(Agilent.SA.Types.TriggerSource.External3);
			}
			if (TriggerUtils.PxiBackplaneTriggerAvailable(Data))
			{
				defaultSourceList.Add(Agilent.SA.Types.TriggerSource.BACKPLANE);
			}
			if (TriggerUtils.InternalTriggerAvailable(Data))
			{
				defaultSourceList.Add(Agilent.SA.Types.TriggerSource.URAM);
			}
			// When protocol triggering is available, this whole list, including the sources just
			// appended, is dropped in favour of the protocol list.
			AddTriggerSourcesCheckBbiqAndProtocol(info, defaultSourceList);
			info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
			// Passes false here, whereas the other trigger builders in this class pass true.
			info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(false));
			// The three zero-span delay compensation rows are always shown or left at their
			// defaults together.
			if (zeroSpanDelayCompVisible)
			{
				info.VisibleState.Add("External1 Trigger Zero Span Delay Comp", true);
				info.VisibleState.Add("External2 Trigger Zero Span Delay Comp", true);
				info.VisibleState.Add("RFBurst Trigger Zero Span Delay Comp", true);
			}
			if (holdoffVisible)
			{
				info.VisibleState.Add("Trigger Holdoff Type", true);
			}
			// CreateTrigger decides whether a periodic sync view is attached.
			CreateTrigger(info);
		}

		/// <summary>
		/// A view model with basic trigger config such as trigger source,delay,slope,level.
		/// </summary>
		protected void AddBasicTriggerViewData()
		{
			var info = new ValuesInfo();
			AddTriggerSourcesCheckBbiqAndProtocol(info, TriggerViewData.TriggerDefaultSourceList);
			info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
			info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));
			CreateTrigger(info);
		}

		/// <summary>
		/// A view model can show gate parameters
		/// </summary>
		protected void AddTriggerWithGateAndVideoViewData(bool gateMethodVisible = false, bool holdoffVisible = false, bool zeroSpanDelayCompVisible = false)
		{
			var info = new ValuesInfo();
			AddTriggerSourcesCheckBbiqAndProtocol(info, TriggerViewData.TriggerSourceListWithVideo);
			// Only gate sources that Data reports as valid are offered; the result can be empty.
			List<object> defaultGateSourceList = GetValidDefaultGateSourceList();
			AddGateSourceList(info, defaultGateSourceList);
			info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
			info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));
			// Adds GateMethod only when hiding it, so a visible gate method falls back to the
			// view's default.
			if (!gateMethodVisible)
			{
				info.VisibleState.Add("GateMethod", false);
			}
			if (holdoffVisible)
			{
				info.VisibleState.Add("Trigger Holdoff Type", true);
			}
			// Must follow the GateMethod and holdoff entries above, because it replaces them when
			// gating or auto holdoff is unavailable.
			SetVisibityGateViewData(info);

			if (zeroSpanDelayCompVisible)
			{
				info.VisibleState.Add("External1 Trigger Zero Span Delay Comp", true);
				info.VisibleState.Add("External2 Trigger Zero Span Delay Comp", true);
				info.VisibleState.Add("RFBurst Trigger Zero Span Delay Comp", true);
			}

			CreateTriggerWithGateView(info);
		}

		/// <summary>
		/// A view model can show gate parameters without Video.
		/// </summary>
		protected void AddTriggerWithGateViewData(bool gateMethodVisible = false, bool holdoffVisible = false)
		{
			var info = new ValuesInfo();
			AddTriggerSourcesCheckBbiqAndProtocol(info, TriggerViewData.TriggerDefaultSourceList);
			List<object> defaultGateSourceList = GetValidDefaultGateSourceList();
			AddGateSourceList(info, defaultGateSourceList);
			info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
			info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));

			// Unlike the video variant, GateMethod is always written, with whichever value the
			// caller gave.
			info.VisibleState.Add("GateMethod", gateMethodVisible);
			if (holdoffVisible)
			{
				info.VisibleState.Add("Trigger Holdoff Type", true);
			}
			SetVisibityGateViewData(info);
			CreateTriggerWithGateView(info);
		}

		protected List<object> GetValidDefaultGateSourceList()
		{
			// Casts each default entry to TriggerSource for the validity test, then boxes the
			// survivors back into a new object list.
			List<object> defaultGateSourceList = GateViewData.DefaultGateSourceList.Cast<Agilent.SA.Types.TriggerSource>()
				 .Where(gateSource => GateViewData.IsGateSourceValid(Data, gateSource)).Cast<object>().ToList();
			return defaultGateSourceList;
		}

		protected void AddTriggerWithoutGateAndPeriodicViewData()
		{
			var info = new ValuesInfo();
			AddTriggerSourcesCheckBbiqAndProtocol(info, TriggerViewData.TriggerSourceListWithoutRFBurstPeriodic);
			// Holdoff type is shown unconditionally here, since SetVisibityGateViewData is not
			// called to hide it.
			info.VisibleState.Add("Trigger Holdoff Type", true);
			// Bypasses CreateTrigger, so no periodic sync or gate view is attached even when the
			// timer is available.
			Trigger = new TriggerViewData(Measurement, info, ServiceContext, true);
		}

		protected void AddTriggerSourcesCheckBbiqAndProtocol(ValuesInfo info, List<object> triggerSourceList)
		{
			if (TriggerUtils.ProtocolTriggerAvailable(Data))
			{
				// Copies the shared protocol list before handing it on, leaving the static list
				// unchanged.
				List<object> protocolTriggerSource = TriggerViewData.TriggerDefaultSourceListProtocol.ToList();
				AddTriggerSourcesProtocol(info, protocolTriggerSource);
			}
			else
			{
				AddTriggerSourcesAndCheckBbiq(info, triggerSourceList);
			}
		}

		protected void CreateTrigger(ValuesInfo info)
		{
			// Both branches build the same trigger from the same info; the periodic sync view is
			// attached only when the periodic timer exists.
			if (!TriggerUtils.PeriodicTimerAvailable(Data))
			{
				Trigger = new TriggerViewData(Measurement, info, ServiceContext, true);
			}
			else
			{
				Trigger = new TriggerViewData(Measurement, info, ServiceContext, true)
				{
					PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext).GetInitialized()
				};
			}
		}

		protected void CreateTriggerWithGateView(ValuesInfo info)
		{		
			// The gate view is always attached; the periodic sync view is attached as well only
			// when the timer is available.
			if (!TriggerUtils.PeriodicTimerAvailable(Data))
			{
				Trigger = new TriggerViewData(Measurement, info, ServiceContext, true)
				{
					GateViewData = new GateViewData(Measurement, info, ServiceContext).GetInitialized()
				};
			}
			else
			{
				Trigger = new TriggerViewData(Measurement, info, ServiceContext, true)
				{
					GateViewData = new GateViewData(Measurement, info, ServiceContext).GetInitialized(),
					PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext).GetInitialized()
				};
			}
		}

		/// <summary>
		/// Set Gate Source List
		/// </summary>
		protected void AddGateSourceList(ValuesInfo info, List<object> defaultGateSourceList)
		{			
			if (TriggerUtils.ProtocolTriggerAvailable(Data))
			{
				// The shared protocol gate list is stored without copying, unlike the filtered
				// default list.
				List<object> protocolGateSourceList = GateViewData.DefaultProtocolGateSourceList;
				info.MiscItems.Add("GateSource", protocolGateSourceList);
			}
			else
			{
				info.MiscItems.Add("GateSource", defaultGateSourceList);
			}
		}

		/// <summary>
		/// Set visibiliy for gate viewdata
		/// </summary>
		protected void SetVisibityGateViewData(ValuesInfo info)
		{
			// Does target Measurment support gate parameters ?
			// If not, we don't generate these parameters
			if (!GateViewData.GateViewAvailable(Data))
			{
				// With gating unsupported, every gate-related row is hidden.
				info.VisibleState.Add("GateView", false);
				info.VisibleState.Add("GateControl", false);
				info.VisibleState.Add("GateDelayCompensation", false);
				info.VisibleState.Add("GateViewStartTime", false);
				info.VisibleState.Add("GateViewSweepTime", false);
				info.VisibleState.Add("GateViewSweepTimeAutoAllowed", false);
				info.VisibleState.Add("GateHoldoff", false);
				info.VisibleState.Add("GateHoldoffAuto", false);
				// Gate Method might be included to above list.
				// When this is included, it hs to be deleted beforehand to avoid adding twice
				if (info.VisibleState.ContainsKey("GateMethod"))
				{
					info.VisibleState.Remove("GateMethod");
				}
				info.VisibleState.Add("GateMethod", false);
			}
			// When auto holdoff is unavailable, this hides holdoff type and overrides any earlier
			// request to show it.
			if (!TriggerUtils.TrigAutoHoldoffAvailable(Data))
			{
				if (info.VisibleState.ContainsKey("Trigger Holdoff Type"))
				{
					info.VisibleState.Remove("Trigger Holdoff Type");
				}
				info.VisibleState.Add("Trigger Holdoff Type", false);
			}
		}

		/// <summary>
		/// Set TriggerSource with Protocol
		/// </summary>
		protected void AddTriggerSourcesProtocol(ValuesInfo info, List<object> triggerSourceList)
		{
			info.MiscItems.Add("TriggerSource", triggerSourceList);
		}

		protected bool CheckTriggerSourceExist(List<object> sourceList, Agilent.SA.Types.TriggerSource source)
		{
			// Linear scan that unboxes each item as a TriggerSource; an empty list returns false.
			foreach (var item in sourceList)
			{
				if ((Agilent.SA.Types.TriggerSource)item == source)
				{
					return true;
				}
			}
			return false;
		}

	}
}
