/*
 * Adds an AutoScale action to the amplitude Y-scale settings of a DDemod measurement. When the
 * action runs, it reads the current window number from the measurement's data dictionary and
 * passes it to ScaleImmediate, which auto-scales that window's Y axis.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.SA.Data;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodAmplitudeYScaleViewData : AmplitudeYScaleViewData
    {
        public DDemodAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // The action is registered in the constructor, so it exists as soon as the view data
            // does.
            AddYAutoScaleAction();
        }
        private void AddYAutoScaleAction()
        {
            var yAutoScale = new ActionValue("AutoScale", null)
            {
                LabelFunc = SoftpanelResources.Methods.AutoScale,
                Action = DoYAutoScale
            };

            AddValue(yAutoScale);
        }
        private void DoYAutoScale()
        {
            // The window is read each time the action runs, not when the view data is built, so
            // the action follows whichever window is current at that moment.
            IIntParameter Win = Measurement.DataDictionary.SafeGet<IIntParameter>(Agilent.SA.Names.CurrentWindow);
            Agilent.SA.Measurements.DDemod.ScaleImmediate.DoYAutoScale(Measurement.DataDictionary, (int)Win.Value);
        }
    }
}
