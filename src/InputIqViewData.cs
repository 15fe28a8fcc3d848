/*
 * Adds the baseband IQ input controls to the shared input/output preset page: a signal-input
 * choice, a reference impedance shown in ohms with two decimals, and a global input/output switch.
 */
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;

namespace Xsa.Presentation
{
    class InputIqViewData : InputOutputPresetViewData
	{
		public InputIqViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext context) 
             : base(meas, info, context) 
       {
            // The signal-input control is added only when the measurement has that parameter. Its
            // choices are limited to Single, Balanced and Differential, in that order.
            var bbiqSignalInputParam = Data["BBIQ SignalInput"] as IEnumParameter;
            if (bbiqSignalInputParam != null)
            {
                var bbiqSignalInputList = new List<object>();
                bbiqSignalInputList.Add(BbiqSignalInput.Single);
                bbiqSignalInputList.Add(BbiqSignalInput.Balanced);
                bbiqSignalInputList.Add(BbiqSignalInput.Differential);
                var bbiqSignalInputValue = new EnumParamValue(bbiqSignalInputParam, bbiqSignalInputList, null)
                {
                    LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IQPath
                };
                AddValue(bbiqSignalInputValue);
            }

            AddNumericValue("BBIQ RefImpedance", UnitTerminations.ImpedanceUnits, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RefImpedance, null, null, new ImpedanceConverter("Ω", "{0:f2}"));

            AddValue("InputOutputGlobal", new BooleanParamValue(Data, "InputOutputGlobal", BoolLabelType.All)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.InputOutputGlobal
            });
		}
	}
}
