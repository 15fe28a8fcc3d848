/*
 * Binds the target-window selection of the recall panel to the ActiveTrace integer parameter,
 * converting between WindowIndexType and that integer by plain casts. GetSelectedParameter finds
 * the dictionary holding the key through FindDictionary. It returns null when no dictionary holds
 * the key or when the entry is not an IIntParameter. Labels are built by formatting the index into
 * the WindowFormat resource.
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
    public class LteRecallTraceViewDataManager : SaveRecall.SaveRecallTraceViewDataManager<Agilent.SA.Types.WindowIndexType>
    {
        public LteRecallTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue, string traceValueName, Func<string> traceLabelFunc)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        { }

        protected override IIntParameter GetSelectedParameter(out string key, out IDataDictionary data)
        {
            IIntParameter param = null;
            key = NameStringTraces.ActiveTrace;
            data = FindDictionary(key);
            if (data != null)
            {
                param = data[key] as IIntParameter;
            }
            return param;
        }

        protected override int SelectionEnumToSelectionIndex(Agilent.SA.Types.WindowIndexType value)
        {
            // The cast keeps the enum's numeric value equal to the stored parameter value, so
            // window value 2 is written as 2.
            return (int)value;
        }

        protected override Enum SelectionIndexToEnum(int value)
        {
            // This routes through the typed conversion, so both conversion paths share the same
            // cast.
            return SelectionIndexToSelectionEnum(value);
        }

        protected override Agilent.SA.Types.WindowIndexType SelectionIndexToSelectionEnum(int value)
        {
            return (Agilent.SA.Types.WindowIndexType)value;
        }

        protected override string GetSelectedValueLabel(int i)
        {
            return string.Format(ResourceCatalog.SoftpanelResources.WindowFormat, i);
        }
    }
}
