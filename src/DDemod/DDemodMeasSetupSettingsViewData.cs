/*
 * Extends the general measurement-setup settings with an IF gain group: an auto toggle plus the
 * gain value built by MeasSetupUtils, both added after the base constructor has run.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Graph.DrawEngine;
using Keysight.SA.Data;
using Keysight.SA.Hooks;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodMeasSetupSettingsViewData : MeasSetupSettingsViewData
    {
        public DDemodMeasSetupSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            AddIfGain();
        }

        protected void AddIfGain()
        {
            // Excluding IFGainAuto also drops the gain value below, since both are added only past
            // this check.
            if (ValuesInfo.ExcludeKeys.Contains("IFGainAuto"))
                return;

            BooleanParamValue paramValue = new BooleanParamValue(Data, "IFGainAuto")
            {
                InitLabelType = BoolLabelType.XControl,
                LabelFunc = SoftpanelResources.Methods.IfGain,
            };

            AddValue(paramValue);
            AddValue(MeasSetupUtils.GetIFGainValue(Data));
        }
    }
}
