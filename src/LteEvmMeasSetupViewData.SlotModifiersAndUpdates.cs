/*
 * Decides when the uplink per-slot and coupled parameters of an LTE EVM setup view can be edited,
 * and holds small update callbacks for other setup fields. Three factory methods each build a
 * ValueModifier whose delegate sets IsReadOnly from shared state. That state is the validity of a
 * user index provider, a channel-active flag, the resource-block auto-detect flag, a coupling flag
 * looked up by key, a slot count and optional extra flags. Each modifier is passed through
 * AddUplinkVisible, and its object array lists the values the delegate reads. Most of the other
 * callbacks read the same auto-detect flag or the link direction, so toggling auto-detect changes
 * many fields at once.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Lte;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Microsoft.Win32;
using System;
using System.Linq;

namespace Xsa.Presentation
{
	public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
	{
		/// <summary>
		/// Builds a read-only rule with no coupling flag. The field can be edited only when the
		/// provider is valid, the channel is active, auto-detect is off and slotCount is at least
		/// 1. An optional extraFlag can then lock it further.
		/// </summary>
		private ValueModifier<ParamValue> CreateUlSlotCouplingFlagModifier(BooleanParamValue chActive, NumericParamValue slotCount, BooleanParamValue extraFlag = null, bool extraFlagNormal = true)
		{
			if (extraFlag == null)
			{
				return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
				{
					// Once auto-detect is known to be off, the last term is just slotCount below
					// 1. So a slotCount of 0 locks the field.
					pv.IsReadOnly = (!_ulAutoUserIndexProvider.IsValid || !(bool)chActive.Value || (bool)_rbAutoDetectEnabled.Value || (!(bool)_rbAutoDetectEnabled.Value && (int)slotCount.Value < 1));
				}, new object[]
				{
					_ulAutoUserIndexProvider,
					chActive,
					slotCount,
					_rbAutoDetectEnabled
				}));
			}
			return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				bool readOnly;
				// The term (auto-detect || slotCount >= 1) holds whenever the other terms hold, so
				// it adds nothing. For example, with auto-detect off and slotCount 2, extraFlag
				// alone decides the result.
				if (_ulAutoUserIndexProvider.IsValid && (bool)chActive.Value && !(bool)_rbAutoDetectEnabled.Value && ((bool)_rbAutoDetectEnabled.Value || (int)slotCount.Value >= 1) && (int)slotCount.Value >= 1)
				{
					// With extraFlagNormal true, a set extraFlag locks the field. With it false
					// the logic inverts, so a set extraFlag unlocks the field.
					if (!extraFlagNormal)
					{
						readOnly = !(bool)extraFlag.Value;
					}
					else
					{
						readOnly = (bool)extraFlag.Value;
					}
				}
				else
				{
					readOnly = true;
				}
				pv.IsReadOnly = readOnly;
			}, new object[]
			{
				_ulAutoUserIndexProvider,
				chActive,
				_rbAutoDetectEnabled,
				extraFlag,
				slotCount
			}));
		}

		/// <summary>
		/// Builds the opposite of the slot rule. With auto-detect off, the field is editable only
		/// while the coupling flag is on. The four branches cover each combination of extraFlag and
		/// extraAutoFlag being present.
		/// </summary>
		private ValueModifier<ParamValue> CreateUlSlotCoupledModifier(BooleanParamValue chActive, string coupledKey, BooleanParamValue extraFlag = null, bool extraFlagNormal = true, BooleanParamValue extraAutoFlag = null)
		{
			BooleanParamValue coupled = ViewDataExtension.SafeGetValue<BooleanParamValue>(base.Values, coupledKey);
			if (extraFlag == null)
			{
				if (extraAutoFlag == null)
				{
					return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
					{
						pv.IsReadOnly = (!_ulAutoUserIndexProvider.IsValid || !(bool)chActive.Value || (!(bool)_rbAutoDetectEnabled.Value && !(bool)coupled.Value));
						// The exact type check means subclasses of EnumParamValue skip this step.
						// The 1024QAM member is shown only when _homEnabled exists and is true,
						// and every branch repeats this step.
						if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
						{
							((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
						}
					}, new object[]
					{
						_ulAutoUserIndexProvider,
						chActive,
						_rbAutoDetectEnabled,
						coupled,
						_homEnabled
					}));
				}
				return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
				{
					bool readOnly;
					// extraAutoFlag locks the field only when it and auto-detect are both on. With
					// auto-detect off, the coupling flag still decides.
					if (_ulAutoUserIndexProvider.IsValid && (bool)chActive.Value && (!(bool)_rbAutoDetectEnabled.Value || !(bool)extraAutoFlag.Value))
					{
						readOnly = (!(bool)_rbAutoDetectEnabled.Value && !(bool)coupled.Value);
					}
					else
					{
						readOnly = true;
					}
					pv.IsReadOnly = readOnly;
					if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
					{
						((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
					}
				}, new object[]
				{
					_ulAutoUserIndexProvider,
					chActive,
					_rbAutoDetectEnabled,
					coupled,
					extraAutoFlag,
					_homEnabled
				}));
			}
			if (extraAutoFlag == null)
			{
				return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
				{
					bool readOnly;
					// When the channel is valid and active and either auto-detect or coupling is
					// on, extraFlag decides the result. Otherwise the field is locked.
					if (_ulAutoUserIndexProvider.IsValid && (bool)chActive.Value && ((bool)_rbAutoDetectEnabled.Value || (bool)coupled.Value))
					{
						if (!extraFlagNormal)
						{
							readOnly = !(bool)extraFlag.Value;
						}
						else
						{
							readOnly = (bool)extraFlag.Value;
						}
					}
					else
					{
						readOnly = true;
					}
					pv.IsReadOnly = readOnly;
					if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
					{
						((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
					}
				}, new object[]
				{
					_ulAutoUserIndexProvider,
					chActive,
					_rbAutoDetectEnabled,
					coupled,
					extraFlag,
					_homEnabled
				}));
			}
			return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				bool readOnly;
				// Combines both gates. For example, with auto-detect on and extraAutoFlag on, the
				// field is locked whatever coupled or extraFlag hold.
				if (_ulAutoUserIndexProvider.IsValid && (bool)chActive.Value && (!(bool)_rbAutoDetectEnabled.Value || !(bool)extraAutoFlag.Value) && ((bool)_rbAutoDetectEnabled.Value || (bool)coupled.Value))
				{
					if (!extraFlagNormal)
					{
						readOnly = !(bool)extraFlag.Value;
					}
					else
					{
						readOnly = (bool)extraFlag.Value;
					}
				}
				else
				{
					readOnly = true;
				}
				pv.IsReadOnly = readOnly;
				if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
				{
					((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
				}
			}, new object[]
			{
				_ulAutoUserIndexProvider,
				chActive,
				_rbAutoDetectEnabled,
				coupled,
				extraFlag,
				extraAutoFlag,
				_homEnabled
			}));
		}

		/// <summary>
		/// Complements CreateUlSlotCoupledModifier when both use the same coupledKey. With
		/// auto-detect off, coupled true makes the coupled fields editable and locks these slot
		/// fields. Coupled false does the reverse, provided slotCount is at least 1.
		/// </summary>
		private ValueModifier<ParamValue> CreateUlSlotModifier(BooleanParamValue chActive, string coupledKey, NumericParamValue slotCount, BooleanParamValue extraFlag = null, bool extraFlagNormal = true, bool power = true)
		{
			BooleanParamValue coupled = ViewDataExtension.SafeGetValue<BooleanParamValue>(base.Values, coupledKey);
			// power false switches the validity check to the NB-IoT user index provider.
			IValidUiDataProvider<int> autoUserIndexProvider = (!power) ? _ulNBIoTAutoUserIndexProvider : _ulAutoUserIndexProvider;
			if (extraFlag == null)
			{
				return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
				{
					// This reduces to a simpler rule: the field is editable only when the provider
					// is valid, the channel is active, auto-detect is off, slotCount is at least 1
					// and coupled is false.
					pv.IsReadOnly = (!autoUserIndexProvider.IsValid || !(bool)chActive.Value || (bool)_rbAutoDetectEnabled.Value || (int)slotCount.Value < 1 || (!(bool)_rbAutoDetectEnabled.Value && (bool)coupled.Value));
					if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
					{
						((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
					}
				}, new object[]
				{
					autoUserIndexProvider,
					chActive,
					_rbAutoDetectEnabled,
					coupled,
					slotCount,
					_homEnabled
				}));
			}
			return AddUplinkVisible(new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				bool readOnly;
				// The middle term is redundant once auto-detect is known to be off. So extraFlag
				// is consulted only when coupled is false and slotCount is at least 1.
				if (autoUserIndexProvider.IsValid && (bool)chActive.Value && !(bool)_rbAutoDetectEnabled.Value && ((bool)_rbAutoDetectEnabled.Value || !(bool)coupled.Value) && (int)slotCount.Value >= 1)
				{
					if (!extraFlagNormal)
					{
						readOnly = !(bool)extraFlag.Value;
					}
					else
					{
						readOnly = (bool)extraFlag.Value;
					}
				}
				else
				{
					readOnly = true;
				}
				pv.IsReadOnly = readOnly;
				if (pv.GetType() == typeof(EnumParamValue) && pv.Type == typeof(LteModFmt))
				{
					((EnumParamValue)pv).GetMemberInfo(LteModFmt.t1024QAM).IsVisible = (_homEnabled != null && (bool)_homEnabled.Value);
				}
			}, new object[]
			{
				autoUserIndexProvider,
				chActive,
				_rbAutoDetectEnabled,
				coupled,
				extraFlag,
				slotCount,
				_homEnabled
			}));
		}

		/// <summary>
		/// Despite the name, this sets the read-only state, not visibility. The action is usable
		/// only while auto-detect is on.
		/// </summary>
		private void UpdateAutoUserIndexVisible(ActionValue pv)
		{
			pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value;
		}

		private void UpdateUlNBIoTAutoUserVisiblity(ActionValue av)
		{
			// TDD is chosen by a case-sensitive check for "TDD" in the parent data's name.
			av.IsVisible = LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(base.Data.Parent.Name.Contains("TDD"));
		}

		private void UpdateUlNBIoTAutoUserIndexVisiblity(ActionValue av)
		{
			av.IsVisible = (LteAdvEvmParamsChecker.IsNBIoT_eMTCLicensed(base.Data.Parent.Name.Contains("TDD")) && (LteLinkType)_direction.Value == LteLinkType.Uplink);
		}

		private void UpdateCCCopyTo(ParamValue pv)
		{
			// The label is a lambda, so it formats _selectedCC at the time the label is read, not
			// when this update runs.
			pv.LabelFunc = (() => string.Format(SoftpanelResources.CopyCCTo, _selectedCC.Value));
		}

		private void UpdateTxAntennaNum2(ParamValue p)
		{
			// Editable for every antenna setting except A0.
			p.IsReadOnly = ((LteNumTxAntenna)_txAntennaNum.Value == LteNumTxAntenna.A0);
		}

		private void UpdateTxAntennaNum4(ParamValue p)
		{
			// Editable only for the A0_1 antenna setting.
			p.IsReadOnly = ((LteNumTxAntenna)_txAntennaNum.Value != LteNumTxAntenna.A0_1);
		}

		private void UpdateDLDecodingMode(LocalDataTableEx table)
		{
			// The decoding-mode table is hidden while auto-detect is on.
			table.IsVisible = !(bool)_rbAutoDetectEnabled.Value;
		}

		private void UpdateMBSFNSubFrameIsReadOnly(ParamValue pv)
		{
			// Editable only while auto-detect is on.
			pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value;
		}

		private void UpdatePRSIsReadOnly(ParamValue pv)
		{
			pv.IsReadOnly = !(bool)_rbAutoDetectEnabled.Value;
			// Visibility depends on the direction alone. The read-only state above depends only on
			// auto-detect.
			pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink);
		}

		private void UpdateCcBw10BPuschFreqHoppingType(ParamValue pv)
		{
			// Shown only for uplink with B10MHzLowBand bandwidth. Each enum member is shown only
			// if it is enabled, so disabled choices disappear rather than appear greyed out.
			pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Uplink && (LteBWType)_activeCcBw.Value == LteBWType.B10MHzLowBand);
			foreach (EnumMemberInfo item in ((EnumParamValue)pv).Values)
			{
				item.IsVisible = item.IsEnabled;
			}
		}

		private void UpdateCcBw10BPrachTransmitBandwidth(ParamValue pv)
		{
			// Same as the PUSCH hopping case, also for uplink.
			pv.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Uplink && (LteBWType)_activeCcBw.Value == LteBWType.B10MHzLowBand);
			foreach (EnumMemberInfo item in ((EnumParamValue)pv).Values)
			{
				item.IsVisible = item.IsEnabled;
			}
		}

		private int GetNbIotUserCount()
		{
			// With auto-detect on, the count is fixed at 1 whatever the stored user count holds.
			return (!(bool)_rbAutoDetectEnabled.Value) ? ((int)_ulNBIoTUserCount.Value) : 1;
		}

		private void UpdateNbIotUserCountIsReadOnly(ParamValue pv)
		{
			// The count field is locked while its value is below 1, for example 0.
			pv.IsReadOnly = (_ulNBIoTUserCount.Value < 1.0);
		}

		private int GetDlNbIotUserCount()
		{
			// Downlink counterpart of GetNbIotUserCount: with auto-detect on, it also returns 1.
			return (!(bool)_rbAutoDetectEnabled.Value) ? ((int)_dlNBIoTUserCount.Value) : 1;
		}

		private void UpdateDlNbIotUserCountIsReadOnly(ParamValue pv)
		{
			pv.IsReadOnly = (_dlNBIoTUserCount.Value < 1.0);
		}
	}
}
