/*
 * Builds the attenuation view data by registering three parameter values on the shared Data: the
 * RF input auto-ranging toggle, mechanical attenuation and external attenuation, each with a label
 * function from the softpanel resources.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Aq = Keysight.XFramework.Common.AppQuery;
using Agilent.SA.InstInterfaces;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class AmplitudeAttenViewData : ViewData
    {
        #region Constructors

        public AmplitudeAttenViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            BooleanParamValue trackValue = new BooleanParamValue(Data, ParamType.MmrRfInputAutoRange) {LabelFunc = SoftpanelResources.Methods.RfInputRanging};
            AddValue(trackValue);
            NumericParamValue attenValue = new NumericParamValue(Data, ParamType.MechanicalAtten) {LabelFunc = SoftpanelResources.Methods.InputAtten};
            AddValue(attenValue);
            // Reusing the local does not affect the value already added, because AddValue received
            // the first object's reference before the reassignment.
            attenValue = new NumericParamValue(Data, ParamType.ExternalAttenuation) {LabelFunc = SoftpanelResources.Methods.ExtRfAtten};
            AddValue(attenValue);
        }

        #endregion
    }
}
