/*
 * Holds the RTSA trace-selection rules shared by the save and recall trace managers. Each manager
 * owns one RtsaTraceViewDataMgr and forwards label, selector-parameter and entry-count requests to
 * it. The helper counts spectrum traces once, at construction, from the NUM_SPECTRUM_TRACES
 * dictionary, falling back to the manager's default count. Indexes up to that count are labelled
 * as spectrum traces, and later ones as PVT traces renumbered from 1. When the selected trace is
 * not used, each manager looks its selector up under its own RTSA key; otherwise it defers to its
 * base lookup.
 */
using System;
using System.Linq;

using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Serialize;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.Rtsa.SaveRecall
{
    class RtsaTraceViewDataMgr
    {
        /// <summary>
        /// Set once in the constructor; calling GetNumberOfSpectrumTraces later returns a fresh
        /// count but does not update this field.
        /// </summary>
        private int _numberOfSpectrumTraces;
        private int _defaultNumberOfTraces;
        /// <summary>
        /// Supplied by the owning manager; it may return null for a key, and every caller here
        /// checks for that.
        /// </summary>
        private Func<string, IDataDictionary> FindDictionary;

        public bool UseSelectedTrace { get; private set; }
        protected bool IncludePvtTraces { get; private set; }

        public RtsaTraceViewDataMgr(bool useSelectedTrace, bool includePvtTraces, int defNumberOfTraces, Func<string, IDataDictionary> findDictionary)
        {
            this.UseSelectedTrace = useSelectedTrace;
            IncludePvtTraces = includePvtTraces;
            _defaultNumberOfTraces = defNumberOfTraces;
            FindDictionary = findDictionary;
            // Must come after the assignments above, because the count reads both FindDictionary
            // and the default.
            _numberOfSpectrumTraces = GetNumberOfSpectrumTraces();
        }

        public int GetNumberOfSpectrumTraces()
        {
            int numTraces;
            IDataDictionary tempSpectrumTraceInfoData = FindDictionary("NUM_SPECTRUM_TRACES");
            if (tempSpectrumTraceInfoData != null)
            {
                // The default is used both when the dictionary is missing and when it lacks the
                // key. For example, with a default of 6, a dictionary holding 4 gives 4, and no
                // entry gives 6.
                numTraces = tempSpectrumTraceInfoData.Contains("NUM_SPECTRUM_TRACES") ?
                    tempSpectrumTraceInfoData.SafeGetValue<int>("NUM_SPECTRUM_TRACES") : _defaultNumberOfTraces;
            }
            else
            {
                numTraces = _defaultNumberOfTraces;
            }
            return numTraces;
        }

        public string GetSelectedValueLabel(int i)
        {
            // With 4 spectrum traces, indexes 1 to 4 get spectrum labels 1 to 4, and index 5 gets
            // PVT label 1.
            return i <= _numberOfSpectrumTraces ?
                string.Format(SoftpanelResources.SpectrumTrace, i)
                : string.Format(SoftpanelResources.PvtTrace, i - _numberOfSpectrumTraces);
        }

        public IIntParameter GetSelectedParameter(string paramKey, ref IDataDictionary data)
        {
            if (!UseSelectedTrace)
            {
                // The ref argument is overwritten even when the lookup fails, so the caller then
                // sees null.
                data = FindDictionary(paramKey);
                if (data != null)
                {
                    return data.SafeGet<IIntParameter>(paramKey);
                }
            }
            // Null is also returned whenever the selected trace is in use, but the owning managers
            // take their base path in that case.
            return null;
        }

        public int NumberOfEntries
        {
            // With PVT traces the count is the full default; otherwise it is spectrum traces only.
            // For example, a default of 6 with 4 spectrum traces gives 6 or 4.
            get { return IncludePvtTraces ? _defaultNumberOfTraces : _numberOfSpectrumTraces; }
        }
    }

    public class RtsaSaveTraceViewDataManager : SaveTraceViewDataManager
    {
        private RtsaTraceViewDataMgr _rtsaLogic;

        public RtsaSaveTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue,
            string traceValueName, Func<string> traceLabelFunc, bool useSelectedTrace, bool includePvtTraces)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
            // DefaultNumberOfEntries and FindDictionary are read from the base manager after its
            // constructor has run.
            _rtsaLogic = new RtsaTraceViewDataMgr(useSelectedTrace, includePvtTraces, DefaultNumberOfEntries, FindDictionary);
        }

        protected override string GetSelectedValueLabel(int i)
        {
            return _rtsaLogic.GetSelectedValueLabel(i);
        }

        protected override IIntParameter GetSelectedParameter(out string key, out IDataDictionary data)
        {
            // Both outs are cleared first, so the RTSA path returns a null data dictionary when
            // the lookup fails.
            key = null;
            data = null;
            if (!(_rtsaLogic.UseSelectedTrace))
            {
                // Saves use their own RTSA key; the recall manager below uses the recall key.
                key = TraceNames.RtsaSaveTrace;
                return _rtsaLogic.GetSelectedParameter(key, ref data);
            }
            // When the selected trace is in use, the base lookup sets both outs.
            return base.GetSelectedParameter(out key, out data);
        }

        protected override void InitializeNumberOfEntries()
        {
            // The RTSA count rule from the helper replaces the base count.
            NumberOfEntries = _rtsaLogic.NumberOfEntries;
        }
    }

    public class RtsaRecallTraceViewDataManager : RecallTraceViewDataManager
    {
        private RtsaTraceViewDataMgr _rtsaLogic;

        public RtsaRecallTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue,
            string traceValueName, Func<string> traceLabelFunc, bool useSelectedTrace, bool includePvtTraces)
            : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
            // Built the same way as the save manager's helper, from the recall base's default
            // count and lookup.
            _rtsaLogic = new RtsaTraceViewDataMgr(useSelectedTrace, includePvtTraces, DefaultNumberOfEntries, FindDictionary);
        }

        protected override string GetSelectedValueLabel(int i)
        {
            return _rtsaLogic.GetSelectedValueLabel(i);
        }

        protected override IIntParameter GetSelectedParameter(out string key, out IDataDictionary data)
        {
            key = null;
            data = null;
            if (!(_rtsaLogic.UseSelectedTrace))
            {
                // Recalls use the RTSA recall key, which is separate from the save key.
                key = TraceNames.RtsaRecallTrace;
                return _rtsaLogic.GetSelectedParameter(key, ref data);
            }
            return base.GetSelectedParameter(out key, out data);
        }

        protected override void InitializeNumberOfEntries()
        {
            // Recall uses the same RTSA count rule as save.
            NumberOfEntries = _rtsaLogic.NumberOfEntries;
        }
    }
}
