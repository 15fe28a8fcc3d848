/*
 * Builds the panel values for an external power meter on top of ExtDeviceCtlViewData: a GPIB
 * address, zero and calibrate actions, channel, resolution and timeout. The constructor fetches
 * the controller and pool interfaces from the measurement, and the device overrides later act on
 * the pool through them. Each action looks up its ImmediateAction in Data when it is invoked and
 * starts its callback on a new Task, so the action returns without waiting for the instrument.
 * Deleting a device is confirmed through a modal OK/Cancel dialog first.
 */
using System;
using System.Threading.Tasks;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog.files.Common;

namespace Xsa.Presentation
{
	#region View Data
	public partial class PowerMeterCtlViewData : ExtDeviceCtlViewData
	{
		#region Private Fields
		private IPowerMeterController _pwrMtrController;
		private IPowerMeterPool _pwrMtrPool;
		#endregion

		#region Constructor
		public PowerMeterCtlViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
													: base(meas, info, serviceContext)
        {
			// Both interfaces are resolved once here and then used by IndexChange, DeleteSource
			// and SelectDevice.
			_pwrMtrController = Measurement.GetInterface<IPowerMeterController>();
			_pwrMtrPool = Measurement.GetInterface<IPowerMeterPool>();
			// Unlike the other values, the address is bound through the key map, so its Data key
			// can be remapped by ValuesInfo.
			var address = new StringParamValue(Data,
				"ExtDeviceGpibAddress",
				ValuesInfo.KeyMap);
			address.LabelFunc = SoftpanelResources.Methods.GpibAddressTitle;
			AddValue(address);
			AddSelectedPowerMeter();
			AddParameters();
		}
		#endregion
		#region Private Methods
		#region Add Controls
		private void AddParameters()
		{
			var actionZero = new ActionValue("ZeroPowerMeter");
			actionZero.LabelFunc = SoftpanelResources.Methods.ZeroPowerMeter;
			actionZero.Action = () =>
			{
				// The action is fetched each time it is invoked rather than cached; if the action
				// or its callback is missing, the click does nothing.
				var actionImm = Data.SafeGet<ImmediateAction>("ZeroPowerMeter");
				if (actionImm != null && actionImm.CallbackDelegate != null)
				{
					// The task is started and not awaited, and the callback's return value is not
					// used.
					Task task = new Task(() =>
					{
						var obj = actionImm.CallbackDelegate.DynamicInvoke();
					});
					task.Start();
				}
			};
			AddValue(actionZero);
			var actionCal = new ActionValue("CalPowerMeter");
			actionCal.LabelFunc = SoftpanelResources.Methods.CalibratePowerMeter;
			actionCal.Action = () =>
			{
				var actionImm = Data.SafeGet<ImmediateAction>("CalPowerMeter");
				if (actionImm != null && actionImm.CallbackDelegate != null)
				{
					Task task = new Task(() =>
					{
						var obj = actionImm.CallbackDelegate.DynamicInvoke();
					});
					task.Start();
				}
			};
			AddValue(actionCal);
			var actionZeroAndCal = new ActionValue("ZeroAndCalPowerMeter");
			actionZeroAndCal.LabelFunc = SoftpanelResources.Methods.ZeroAndCalibrate;
			actionZeroAndCal.Action = () =>
			{
				var actionImm = Data.SafeGet<ImmediateAction>("ZeroAndCalPowerMeter");
				if (actionImm != null && actionImm.CallbackDelegate != null)
				{
					Task task = new Task(() =>
					{
						var obj = actionImm.CallbackDelegate.DynamicInvoke();
					});
					task.Start();
				}
			};
			AddValue(actionZeroAndCal);
			// The channel parameter is captured for the modifier below, which queries its enum
			// member info every time it runs.
			var channel = Data.SafeGet<EnumParameter>("PowerMeterChannel");

			var eChannel = new EnumParamValue(Data, "PowerMeterChannel");
			eChannel.LabelFunc = SoftpanelResources.Methods.Channel;
			eChannel.Modifier = new ValueModifier<ParamValue>(Data, pv =>
			{
				// Channel becomes read-only whenever enum member B is disabled, and the disabled
				// message explains that multiple channels are needed.
				pv.IsReadOnly = !channel.GetEnumMemberInfo(PowerMeterChannel.B).Enabled;
				pv.DisabledMessageFunc = () => { return ApplicationResourceHelper.GetMessage(CommonResources.MultipleChannelToBeSupported); };
			},
			new[] { "PowerMeterChannel", "SelectedPowerMeterIndex", "PowerMeterModelList", "PowerMeterSerialNumberList" });
			AddValue(eChannel);
			var eResolution = new EnumParamValue(Data, "PowerMeterResolution");
			eResolution.LabelFunc = SoftpanelResources.Methods.Resolution;
			AddValue(eResolution);
			var eTimeout = new NumericParamValue(Data, "PowerMeterTimeout", null, true);
			eTimeout.LabelFunc = SoftpanelResources.Methods.Timeout;
			// Timeout input accepts time unit terminations.
			eTimeout.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
			AddValue(eTimeout);
		}
		#endregion
		#region Control Interface Methods
		protected override void IndexChange(int value)
		{
			// Selecting a row in the base control makes that index the pool's current device.
			_pwrMtrPool.CurrentDeviceIndex = value;
		}

		protected override void DeleteSource()
		{
			// The resource text is formatted with three line breaks in its placeholders, and one
			// more is appended at the end.
			var msg = string.Format(MessageResource.MsgDeletePwrMeter, System.Environment.NewLine, System.Environment.NewLine, System.Environment.NewLine) + System.Environment.NewLine;
			var messageBox = new XMessageBox { Message = msg, IsModal = true, Buttons = DialogButtons.OKCancel, Icon = MessageBoxIcon.Question };
			messageBox.CloseAction = () =>
			{
				// Only OK deletes the current device; Cancel or closing the dialog leaves the pool
				// unchanged.
				if (messageBox.Result == DialogButtons.OK)
				{
				_pwrMtrPool.DeleteCurrentDevice();
				}
			};
			ServiceContext.Get<IDialogService>().Show(messageBox);
		}

		protected override void SelectDevice()
		{
			// Selection is delegated to the pool, and only when the controller interface was
			// found.
			if (_pwrMtrController != null)
				_pwrMtrPool.SelectDevice();
		}
		#endregion
		#endregion
	}
	#endregion
}
