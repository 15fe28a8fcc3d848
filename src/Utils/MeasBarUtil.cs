/*
 * Builds the attenuation annotation for the measurement bar as a computed string. Its text is the
 * formatted value of whichever double parameter attenName names.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Utils
{
    public static class MeasBarUtil
    {
        public static ComputedValue<string> SetAttenAnnot(IDataDictionary Data, string attenName)
        {
            IDoubleParameter atten = Data.SafeGet<IDoubleParameter>(attenName);
            // The atten parameter is passed in so that the computed value is bound to it.
            ComputedValue<string> val = new ComputedValue<string>(Data, "AttenAnnotation", true, atten);
            val.LabelFunc = SoftpanelResources.Methods.AnnotBar_Atten;
            val.GetFunction = () =>
            {
                return atten.FormattedValue;
            };
            return val;
        }
    }
}
