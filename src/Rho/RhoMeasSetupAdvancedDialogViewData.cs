/*
 * Gives the advanced measurement setup dialog a view data type that passes the measurement, values
 * info and services straight to the base ViewData.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Rho
{
    internal class RhoMeasSetupAdvancedDialogViewData : ViewData
    {
        #region Constructors

        public RhoMeasSetupAdvancedDialogViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion
    }
}
