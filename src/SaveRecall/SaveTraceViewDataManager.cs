using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The trace selection of a save page: the traces and the entry for all of them.</summary>
    public class SaveTraceViewDataManager : SaveRecallTraceViewDataManager<TraceWAll>
    {
        public SaveTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue,
                                        string traceValueName, Func<string> traceLabelFunc)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
        }
    }
}
