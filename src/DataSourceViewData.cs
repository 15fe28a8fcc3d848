/*
 * Adds data-source controls only for measurements that support IQ capture and expose a DataSource
 * enum: a selector for that enum, and an action that copies memory into the IQ capture. The
 * action's read-only state comes from a caller-supplied modifier when one exists, and otherwise
 * from a modifier built on the DataSource parameter.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class DataSourceViewData : ViewData
    {
        public DataSourceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            var iqCaptMeas = meas as IIQCaptureMeasurement;
            var dsparam = Data["DataSource"] as IEnumParameter;
            // If either cast fails, no values are added at all, so the view ends up empty.
            if ((iqCaptMeas != null) && (dsparam != null))
            {
                var enumpv = new EnumParamValue(dsparam) { LabelFunc = SoftpanelResources.Methods.DataSource };
                AddValue(enumpv);

                var actionpv = new ActionValue("CopyToCaptureBuffer");

                actionpv.LabelFunc = SoftpanelResources.Methods.CopyToCaptureBuffer;
                actionpv.Action = () =>
                {
                    iqCaptMeas.CopyMemoryToIQCapture();
                };
                actionpv.Modifier = GetModifier(info, dsparam);
                AddValue(actionpv);
            }
        }

        private ValueModifier<ActionValue> GetModifier(ValuesInfo info, IEnumParameter dataSource)
        {
            // A modifier stored under CopyToCaptureBuffer in info.MiscItems takes precedence over
            // the default rule below.
            if (info.MiscItems != null && info.MiscItems.ContainsKey("CopyToCaptureBuffer"))
            {
                return (ValueModifier<ActionValue>)info.MiscItems["CopyToCaptureBuffer"];
            }
            return new ValueModifier<ActionValue>(av =>
            {
                // The action becomes read-only while DataSource equals Measurement, so copying is
                // offered only when another source is selected.
                av.IsReadOnly = (DataSourceSoapp)dataSource.Value == DataSourceSoapp.Measurement;
            }, dataSource);
        }
    }
}
