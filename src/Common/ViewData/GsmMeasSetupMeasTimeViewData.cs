/*
 * Setup view data that binds to the measurement's data dictionary and adds two entries: a unitless
 * numeric "TimeSlot" parameter and its on/off switch "TimeSlotStateOn".
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;

namespace Xsa.Presentation.Common.ViewData
{
    public class GsmMeasSetupMeasTimeViewData : Keysight.XFramework.ViewData
    {
        #region Constructors

        public GsmMeasSetupMeasTimeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Data must be assigned before AddMeasSlot, because the numeric value built there is
            // given Data as its source.
            this.Measurement = meas;
            this.Data = this.Measurement.DataDictionary;
            this.AddMeasSlot();
        }

        #endregion

        private void AddMeasSlot()
        {
            //new setting Time slot
            NumericParamValue bNum = new NumericParamValue(Data, "TimeSlot") { LabelFunc = SoftpanelResources.Methods.TimeSlot, Units = Units.NoUnits };
            AddValue(bNum);
            AddOnOffValue("TimeSlotStateOn");

        }
    }
}
