/*
 * Binds the data-register selection of the recall panel to the ImportRegNum integer parameter,
 * converting between DataRegType and that integer by plain casts. GetSelectedParameter finds the
 * dictionary holding the key through FindDictionary. It returns null when no dictionary holds the
 * key or when the entry is not an IIntParameter. Labels are built by formatting the index into the
 * DataRegFormat resource.
 */
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.VSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
    public class LteRecallRegViewDataManager : SaveRecall.SaveRecallTraceViewDataManager<Agilent.SA.Types.DataRegType>
    {
        public LteRecallRegViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue, string traceValueName, Func<string> traceLabelFunc)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        { }

        protected override IIntParameter GetSelectedParameter(out string key, out IDataDictionary data)
        {
            IIntParameter param = null;
            key = NameStringApp.ImportRegNum;
            data = FindDictionary(key);
            if (data != null)
            {
                param = data[key] as IIntParameter;
            }
            return param;
        }

        /// <summary>
        /// The casts in both directions keep the enum's numeric value equal to the parameter value,
        /// so DataRegType value 3 is stored as 3 and read back as 3.
        /// </summary>
        protected override int SelectionEnumToSelectionIndex(Agilent.SA.Types.DataRegType value)
        {
            return (int)value;
        }

        protected override Enum SelectionIndexToEnum(int value)
        {
            return (Agilent.SA.Types.DataRegType)value;
        }

        protected override Agilent.SA.Types.DataRegType SelectionIndexToSelectionEnum(int value)
        {
            return (Agilent.SA.Types.DataRegType)value;
        }

        protected override string GetSelectedValueLabel(int i)
        {
            return string.Format(ResourceCatalog.SoftpanelResources.DataRegFormat, i);
        }
    }
}
