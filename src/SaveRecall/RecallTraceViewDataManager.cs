using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The trace selection of a recall page: a recalled file goes into one trace.</summary>
    public class RecallTraceViewDataManager : SaveRecallTraceViewDataManager<TraceWOAll>
    {
        public RecallTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue,
                                          string traceValueName, Func<string> traceLabelFunc)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
        }
    }
}
