/*
 * Supplies the Log Plot save and recall screens with their child view models and trace selection
 * managers. The save and recall view models answer factory calls from their base classes. The
 * measurement-data child becomes a trace view model, and because HasLimits is true a fixed-count
 * limit child with three limits is added. Each trace view model in turn creates a trace selection
 * manager whose entry count is fixed at three. Every constructor runs Initialize only when the
 * object is exactly its own class.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot.SaveRecall
{
    //Create the viewmodel for saving
    internal class LogPlotSaveViewModel : SaveViewModel
    {
        public LogPlotSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
                base(model, parent, viewLocator, serviceContext, false, true)
        {
            // GetType() returns the runtime type, so an instance of a subclass fails this check
            // and Initialize is not run from this constructor while the subclass constructor is
            // still pending.
            if (this.GetType() == typeof(LogPlotSaveViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Called by the base view model with the child's name. The child gets its own locator
        /// created from this one and shares this model and service context. The as-cast yields null
        /// if Model is not an IViewDataEx.
        /// </summary>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new LogPlotSaveTraceViewModel(Model as IViewDataEx, this,
                                                                ViewLocator.CreateChild(childName),
                                                                ServiceContext);
        }

        /// <summary>
        /// Answers true so the base class treats this screen as having limits, paired with
        /// CreateLimitViewModel below.
        /// </summary>
        protected override bool HasLimits => true;

        /// <summary>
        /// The limit child offers a fixed count of three limits, the same count as the three trace
        /// entries set in the managers below.
        /// </summary>
        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new SaveFixedCountLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName),
                                                                ServiceContext, 3);
        }

    }

    /// <summary>
    /// Child view model that the save screen creates for measurement data; it swaps in the Log Plot
    /// trace manager.
    /// </summary>
    internal class LogPlotSaveTraceViewModel : SaveSingleMeasurementResultViewModel
    {
        public LogPlotSaveTraceViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator,
                                                    ServiceContext serviceContext) :
            base(model, parent, viewLocator, serviceContext, 0)
        {
            if (this.GetType() == typeof(LogPlotSaveTraceViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// ViewData, Data and AddValue come from this view model, so values the manager adds go
        /// through this view model's AddValue.
        /// </summary>
        protected override ISaveRecallSelectionViewDataManager<TraceWAll> CreateTraceViewDataManager(string traceValueName, Func<string> traceLabelFunc)
        {
            return new LogPlotSaveTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc);
        }

        protected override void InitializeDataTypeDefinition()
        {
            // The trace data-type entry is added before the base call, so it is registered ahead
            // of any entries the base definition adds.
            AddDataTypeEntry(new SaveTraceDataTypeEntry(TraceViewDataManager));
            base.InitializeDataTypeDefinition();
        }
    }

    internal class LogPlotSaveTraceViewDataManager : SaveTraceViewDataManager
    {
        public LogPlotSaveTraceViewDataManager(IViewDataEx viewData, IDataDictionary data,
                                               Action<string, IViewValue> addValue, string traceValueName,
                                               Func<string> traceLabelFunc)
                                                    : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
            // DefaultNumberOfEntries is overridden below, and virtual dispatch applies even in a
            // constructor, so this yields 3 and the manager starts with three entries.
            NumberOfEntries = DefaultNumberOfEntries;
        }

        protected override int DefaultNumberOfEntries => 3;
    }

    internal class LogPlotRecallViewModel : RecallViewModel
    {
        public LogPlotRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(model, parent, viewLocator, serviceContext, false, true)
        {
            if (GetType() == typeof(LogPlotRecallViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// True, together with CreateMeasDataViewModel below, gives the recall screen a
        /// measurement-data child.
        /// </summary>
        protected override bool HasMeasData => true;

        /// <summary>
        /// The 1 is passed as traceIndex, the same value as that parameter's default.
        /// </summary>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new LogPlotRecallMeasDataViewModel(Model as IViewDataEx, this,
                                                                    ViewLocator.CreateChild(childName),
                                                                    ServiceContext,1);
        }

        protected override bool HasLimits => true;

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // Mirrors the save side: three recallable limits.
            return new RecallFixedCountLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName),
                                                                    ServiceContext, 3);
        }
    }

    internal class LogPlotRecallMeasDataViewModel : RecallMeasDataTraceViewModel
    {
        public LogPlotRecallMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext, int traceIndex = 1) :
                        base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LogPlotRecallMeasDataViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Uses the recall counterpart of the manager, typed on TraceWOAll where the save side uses
        /// TraceWAll.
        /// </summary>
        protected override ISaveRecallSelectionViewDataManager<TraceWOAll> CreateTraceViewDataManager(
                                                                        string traceValueName, Func<string> traceLabelFunc)
        {
            return new LogPlotRecallTraceViewDataManager(ViewData, Data, AddValue, traceValueName, traceLabelFunc);
        }
    }

    internal class LogPlotRecallTraceViewDataManager : RecallTraceViewDataManager
    {
        public LogPlotRecallTraceViewDataManager(IViewDataEx viewData, IDataDictionary data,
                                               Action<string, IViewValue> addValue, string traceValueName,
                                               Func<string> traceLabelFunc)
                                                    : base(viewData, data, addValue, traceValueName, traceLabelFunc)
        {
            // As on the save side, the override below makes this 3.
            NumberOfEntries = DefaultNumberOfEntries;
        }

        protected override int DefaultNumberOfEntries => 3;
    }
}
