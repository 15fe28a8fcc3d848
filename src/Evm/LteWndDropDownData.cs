/*
 * Holds one trace window's menu choices (downlink or uplink result, carrier, Y format), passed
 * into the results menu and returned to its callback.
 */
using Agilent.SA.Utils;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.VSA;

namespace Xsa.Presentation.Evm
{
	public class LteWndDropDownData
	{
		public LteAdvEvmDownlinkResult DownlinkResultName { get; set; }

		public LteAdvEvmUplinkResult UplinkResultName { get; set; }

		public LteAdvComponentCarrier SelectedCC { get; set; }

		public YCoordinateType SelectedFormat { get; set; }
	}
}
