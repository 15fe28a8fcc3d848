/*
 * Reads gate settings from a shared data dictionary and converts between absolute gate edges and
 * the stored delay and length parameters.
 */
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
	/// <summary>
	/// Groups the data items required for <seealso cref="GateViewInfo"/>.
	/// </summary>
	internal class GateViewInfoProvider
	{
		#region Construction

		public GateViewInfoProvider(IDataDictionary data)
		{
			_data = data;

			// Default values
			GateDelayKey = "CompensatedGateDelay";
			GateLengthKey = "CompensatedGateLength";
		}

		#endregion

		#region Properties

		public bool State
		{
			get
			{
				return _data.SafeGet<IBooleanParameter>("GateView").Value;
			}
		}

		public double Reference
		{
			get
			{
				return _data.SafeGet<IDoubleParameter>("GateReference").Value;
			}
		}

		public double MinFast
		{
			get
			{
				return _data.SafeGet<IDoubleParameter>("GateMinFast").Value;
			}
		}

		public string GateDelayKey { get; set; }

		public string GateLengthKey { get; set; }

		/// <summary>
		/// Start is the reference plus the delay read under GateDelayKey, which by default is the
		/// compensated delay.
		/// </summary>
		public double GateStart
		{
			get
			{
				return Reference + _data.SafeGet<IDoubleParameter>(GateDelayKey).Value;
			}
			// Writes the raw GateDelay and keeps the current offset between compensated and raw
			// delay. For example, with reference 1, raw delay 2, compensated delay 2.5 and target
			// 5, the raw delay becomes 5 - 1 - 0.5 = 3.5.
			set
			{
				var delayParam = _data.SafeGet<IDoubleParameter>("GateDelay");
				var compensatedDelayParam = _data.SafeGet<IDoubleParameter>(GateDelayKey);
				delayParam.Value = value - Reference - (compensatedDelayParam.Value - delayParam.Value);
			}
		}

		public double GateStop
		{
			get
			{
				return GateStart + _data.SafeGet<IDoubleParameter>(GateLengthKey).Value;
			}
			// Stop is start plus the length read under GateLengthKey. The setter subtracts the
			// current start and the compensated-minus-raw length offset in the same way the start
			// setter handles delay.
			set
			{
				var lengthParam = _data.SafeGet<IDoubleParameter>("GateLength");
				var compensatedLengthParam = _data.SafeGet<IDoubleParameter>(GateLengthKey);
				lengthParam.Value = value - GateStart - (compensatedLengthParam.Value - lengthParam.Value);
			}
		}
		#endregion

		#region Fields

		private readonly IDataDictionary _data;

		#endregion
	}
}
