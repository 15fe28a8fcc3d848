/*
 * Builds the RF input section of the Input/Output panel from the measurement's data dictionary and
 * its platform database. Platform flags decide which input-port value is shown, whether an RF
 * preselector switch exists and whether the narrow calibrator choice is offered. Visibility and
 * read-only entries in the ValuesInfo further control the preselector, and the InputOutputGlobal
 * switch is added last.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class InputRfViewData : InputOutputPresetViewData
    {
        public InputRfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            var platformDb = Data.SafeGet<Hashtable>("PlatformDatabase");
            // The platform database must hold these keys, and ARef4800Avail below. A missing key
            // yields null, and unboxing null to bool throws NullReferenceException.
            var preselectorAvail = (bool)platformDb["RF Preselector Avail"];
            var ifInputOutputAvail = (bool)platformDb["IFInputOutputAvailable"];
            var isIfIoAsRfIo = (bool)platformDb["IsIfioAsRfio"];

            // At most one port value is added. The order is IF-as-RF ports, then IF ports, then RF
            // ports if they are visible.
            if (isIfIoAsRfIo)
            {
                AddValue(InputOutputUtil.GetIfRfInputPorts(Data));
            }
            else if (ifInputOutputAvail)
            {
                AddValue(InputOutputUtil.GetIfInputPorts(Data));
            }
            else if (InputOutputUtil.IsRfInputVisible(Data))
            {
                AddValue(InputOutputUtil.GetRfInputPorts(Data));
            }

            if (preselectorAvail)
            {
                var preselectorParam = Data["EMIPreselectorState"] as IBooleanParameter;
                var visible = false;
                var isReadOnly = false;

                // The preselector is hidden and editable unless the info says otherwise. Unlike
                // SigIdSupported, this reads VisibleState and ReadOnlyState without null checks,
                // so both must exist whenever the platform has a preselector.
                if (info.VisibleState.ContainsKey("EMIPreselectorState"))
                {
                    visible = info.VisibleState["EMIPreselectorState"];
                }
                if (info.ReadOnlyState.ContainsKey("EMIPreselectorState"))
                {
                    isReadOnly = info.ReadOnlyState["EMIPreselectorState"];
                }

                // With no boolean EMIPreselectorState parameter, no switch is added even though
                // the platform reports a preselector.
                if (preselectorParam != null)
                {
                    var preselector = new BooleanParamValue(preselectorParam, null);
                    preselector.InitLabelType = BoolLabelType.OffOn;
                    preselector.LabelFunc = SoftpanelResources.Methods.RFPreselector;
                    preselector.IsReadOnly = isReadOnly;
                    preselector.IsVisible = visible;

                    AddValue(preselector);
                } 
            }

            AddValue(InputOutputUtil.GetInputCoupling(Data));

            AddEnumValue("InputZCorrection", typeof(InputImpedance), SoftpanelResources.Methods.InputZCorrection1);

            var rfCalAvailable = IoUtils.RFCalibratorIsAvailable;

            var rfAref = Data.SafeGetIfExists<IEnumParameter>("Input Aref");
            if (rfAref != null)
            {
                // Narrow is removed when the platform lacks ARef4800, which leaves Sa and
                // Amptcl100.
                var arefList = new List<object> { RFCalibrator.Sa, RFCalibrator.Narrow, RFCalibrator.Amptcl100 };

                var ar4800Avail = (bool)platformDb["ARef4800Avail"];
                if (ar4800Avail == false)
                {
                    arefList.Remove(RFCalibrator.Narrow);
                }

                var arefValue = new EnumParamValue(rfAref, arefList);
                arefValue.LabelFunc = SoftpanelResources.Methods.RFCalibrator;
                arefValue.LabelNoteFunc = SoftpanelResources.Methods.RFCalibratorNote;
                // When no RF calibrator is available, the selector becomes read-only but can still
                // be visible.
                arefValue.IsReadOnly = !rfCalAvailable;
                arefValue.IsVisible = InputOutputUtil.IsRfCalibratorVisible(Data);

                AddValue(arefValue);
            }

            const string inputOutputGlobal = "InputOutputGlobal";
            var inputOutputGlobalValue = new BooleanParamValue(Data, "InputOutputGlobal", BoolLabelType.OffOn);
            inputOutputGlobalValue.LabelFunc = SoftpanelResources.Methods.InputOutputGlobal;
            AddValue(inputOutputGlobal, inputOutputGlobalValue);
        }
    }
}
