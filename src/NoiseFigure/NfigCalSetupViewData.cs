/*
 * Builds the soft-panel values for the noise figure calibration setup: the calibration type, the
 * minimum and maximum user calibration attenuation in dB, the apply-calibration choice, and two
 * actions. The actions call the measurement's INoiseFigureActions methods, one to calibrate and
 * one to delete the user calibration. Only the calibrate action has a modifier, which sets its
 * read-only state from the noise source state and measurement-valid parameters.
 */
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigCalSetupViewData : ViewData
    {
        public NfigCalSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Fetched once, so both action delegates below are bound to this same interface
            // instance.
            var interfaces = meas.GetInterface<INoiseFigureActions>();

            AddValue(new EnumParamValue(Data, NameStrings.CalibrationType)
            { LabelFunc = SoftpanelResources.Methods.NfigCalibrationType });

            AddValue(new NumericParamValue(Data, NameStrings.MinUserCalAttenuation) { LabelFunc = SoftpanelResources.Methods.MinAttenuation, Units = UnitTerminations.DbUnits });

            AddValue(new NumericParamValue(Data, NameStrings.MaxUserCalAttenuation) { LabelFunc = SoftpanelResources.Methods.MaxAttenuation, Units = UnitTerminations.DbUnits });
            
            // These two parameters are fetched before the action is built so that the modifier
            // lambda captures them and reads their current values each time it runs.
            var nsState = Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameStrings.NoiseSourceState);
            var measValid = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.MeasValid);


            // The parameters passed after the lambda are the same two that the lambda reads.
            AddValue(new ActionValue("CalibrateNow") 
            { LabelFunc = SoftpanelResources.Methods.NfigCalibrate, 
              Action = interfaces.DoCalibrateNow,
              Modifier = new ValueModifier<ActionValue>((ActionValue av) => {
                  // Calibrate stays usable only when the noise source is Off and MeasValid is
                  // true. For example, with the source On and a valid measurement, invalid is true
                  // and the action is read-only.
                  bool invalid = (NoiseFigureEnums.NoiseSourceState)nsState.Value != NoiseFigureEnums.NoiseSourceState.Off ;
                  if (!measValid.Value)
                  {
                      invalid = true;
                  }
                  av.IsReadOnly = invalid; 
              }, new object[] { nsState, measValid }),
            });

            // Bound by the literal parameter name "ApplyCal", not by a NameStrings constant.
            AddValue(new EnumParamValue(Data, "ApplyCal") { LabelFunc = SoftpanelResources.Methods.ApplyCalibration });

            // Has no modifier, so its read-only state is never changed here.
            AddValue(new ActionValue("ClearUserCal") { LabelFunc = SoftpanelResources.Methods.ClearUserCalData, Action = interfaces.DoDeleteUserCal });
        }
    }
}
