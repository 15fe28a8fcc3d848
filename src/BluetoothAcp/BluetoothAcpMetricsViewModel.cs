/*
 * Builds the four-row metrics table of a Bluetooth ACP result on top of
 * InBandEmissionsMetricsViewModel. The constructor hands the base a ValuesInfo that sets the row
 * count and maps the band-power keys, then runs Initialize only when the runtime type is exactly
 * this class, so a derived type skips this call. GetTotalPower then turns each row index into
 * display text from the data dictionary. It falls back to "---" when a power is NaN or below -998,
 * or when the channel number rules the row out.
 */
using System;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Pfer;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph;
using Agilent.SA.Types;
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;
using System.Linq;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.BluetoothAcp
{
        /// <summary>
        /// Describes the presentation for peak table.
        /// </summary>
        public class BluetoothAcpMetricsViewModel : InBandEmissionsMetricsViewModel
        {

                /// <summary>
                /// Class Constructor
                /// </summary>
                /// <param name="viewData">Specifies view data which is shared by primary and remote views</param>
                /// <param name="parent">Specifies the parent ViewModel</param>
                /// <param name="locator">Specifies the service locator context</param>
                /// <param name="serviceContext">Specifies the service context used to add services for this VM and its children</param>
                public BluetoothAcpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
                        : base(viewData, ConfigValueInfo(), parent, locator, serviceContext)
                {
                        // GetType() is the runtime type, so a subclass constructor reaching this
                        // point sees a different type and does not initialize here.
                        if (this.GetType() == typeof(BluetoothAcpMetricsViewModel))
                        {
                                Initialize();
                        }
                }

                /// <summary>
                /// Static because it runs inside the base constructor call, before this instance
                /// exists.
                /// </summary>
                private static ValuesInfo ConfigValueInfo()
                {
                        ValuesInfo info = new ValuesInfo();

                        ((IDictionary<string, object>)info.MiscItems).Add("RowCount", 4);
	                // Each band-power key maps to the same name, so the base reads these entries
	                // under their own names.
	                info.KeyMap.Add("BandPowersStartFreq", "BandPowersStartFreq");
	                info.KeyMap.Add("BandPowersStopFreq", "BandPowersStopFreq");
	                info.KeyMap.Add("BandPowersLimitTest", "BandPowersLimitTest");
	                info.KeyMap.Add("LimitBandPowers", "LimitBandPowers");
	                info.KeyMap.Add("BandPowers", "BandPowers");

                        return info;
                }

               

                /// <summary>
                /// Gets total power for subsequent PSD row indices
                /// </summary>   
                /// <param name="rowIndex">Specifies the row index, 0 - TotalPSD, subsequent numbers - PSD values from subsequent ranges in the table</param> 
                /// <param name="data">Specifies the data dictionary</param>
                /// <returns>Returns the Total Power as String</returns>
                protected override string GetTotalPower(int rowIndex, IDataDictionary data)
                {
                        IAmplitudeParameter maxTxRefPower = data.SafeGet<IAmplitudeParameter>("MaxTxRefPower");
                        IFrequencyParameter bandpowersStartFreq = data.SafeGet<IFrequencyParameter>("BandPowersStartFreq");
                        IFrequencyParameter bandpowersStopFreq = data.SafeGet<IFrequencyParameter>("BandPowersStopFreq");
                        // Unlike the generic SafeGet calls above, these explicit casts throw
                        // InvalidCastException if the stored object is of another type.
                        IAmplitudeParameter maxPos1MHzTxPower = (IAmplitudeParameter)data.SafeGet("MaxPos1MHzTxPower");
                        IAmplitudeParameter maxNeg1MHzTxPower = (IAmplitudeParameter)data.SafeGet("MaxNeg1MHzTxPower");
                        IDoubleParameter channel = (IDoubleParameter)data.SafeGet("ChannelNum");
                        IIntParameter excpetionNum = (IIntParameter)data.SafeGet("MaxNumOfExceptions");

                        // Counts whole 1 MHz bands between start and stop, truncated by the int
                        // cast: start 2.400e9 and stop 2.480e9 give 80e6 / 1e6 = 80, so the
                        // highest channel is 79, and an 80.5 MHz span also gives 80.
                        int bandNum = (int)((bandpowersStopFreq.Value - bandpowersStartFreq.Value) / 1e+06);

                        // Returned unchanged for any row whose conditions fail and for an
                        // unexpected row index.
                        string str = "---";
                        // Both suffixes stay empty in this method, so rows 1 and 2 show only the
                        // formatted power.
                        string maxPlusToStr = String.Empty;
                        string maxMinusToStr = String.Empty;

                        switch (rowIndex)
                        {
                                case 0: // Max Averge
                                        // A NaN channel passes the !(channel < 0) test because
                                        // every comparison with NaN is false; only a negative
                                        // channel or a reference power that is NaN or below -998
                                        // hides the value.
                                        if ((!double.IsNaN(maxTxRefPower.Value)) && (!(channel.Value < 0.0)) && (!(maxTxRefPower.Value < -998)))
                                        {
                                                str = maxTxRefPower.FormattedValue;
                                        }
                                        break;
                                case 1: // Max(-f)        
                                        // Also requires a valid reference power and hides the
                                        // value on the last channel, bandNum - 1: with bandNum 80,
                                        // channel 79 shows "---".
                                        if ((!double.IsNaN(maxPos1MHzTxPower.Value))&&(!double.IsNaN(maxTxRefPower.Value)) &&(!(channel.Value < 0.0)) && (channel.Value != bandNum - 1) && (!(maxPos1MHzTxPower.Value < -998))) 
                                        {
                                                str = maxPos1MHzTxPower.FormattedValue + maxPlusToStr;                                                
                                        }
                                        break;
                                case 2: // Max(f)
                                        // Uses <= 0, so channel 0 shows "---" as well as negative
                                        // channels, and a valid reference power is again required.
                                        if ((!double.IsNaN(maxNeg1MHzTxPower.Value))&& (!double.IsNaN(maxTxRefPower.Value)) && (!(channel.Value <= 0.0)) && (!(maxNeg1MHzTxPower.Value < -998)))
                                        {
                                                str = maxNeg1MHzTxPower.FormattedValue + maxMinusToStr;
                                        }
                                        break;
                                case 3: // Max Exceptions
                                        // Shown without any NaN or channel check.
                                        str = excpetionNum.FormattedValue;
                                        break;
                                default:
                                        // Only asserts in debug builds; the row still returns
                                        // "---".
                                        AssertUtil.DebugAssert("Unexpected Index(Row) of Value on AcpPowertable ");
                                        break;
                        }

                        return str;
                }
        }
}
