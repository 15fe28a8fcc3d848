/*
 * Builds the display-settings values for the spectral flatness measurement. After the base display
 * values, it adds one enum value bound to the limit-line parameter, with On and Off labels, so a
 * display panel can pick it up by name.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;

namespace Xsa.Presentation.SpectralFlatness
{
    internal class SpectralFlatnessDisplayViewData : DisplayViewData
    {
        public SpectralFlatnessDisplayViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
        }

        protected override void AddParameters()
        {
            base.AddParameters();

            // The label map covers only the On and Off members, so any other parameter value gets
            // no label from here.
            var entries = new Dictionary<object, LabelProvider>();
            entries.Add(OnOffValue.On, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.On });
            entries.Add(OnOffValue.Off, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Off });
            var parameter = Data.SafeGet<IEnumParameter>(NameStrings.LimitLineName);
            var limitLineValue = new EnumParamValue(parameter, entries, NameStrings.LimitLineName);
            limitLineValue.LabelFunc = SoftpanelResources.Methods.LimitLines;
            AddValue(limitLineValue);
        }
    }
}
