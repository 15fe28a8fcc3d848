using System;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.SweptSA.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa.SaveRecall
{
    /// <summary>
    /// This ViewModel is used for displaying the State/Trace recall dialog box which shows the available settings for recalling.
    /// It build off of the Swept SA version of this dialog.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.SaveRecall.SaveRecallSelectionPanelView))]
    internal class RtsaRecallStateTraceViewModel : RecallStateTraceViewModel
    {
        #region Construction / Destruction
        /// <summary>
        /// Initializes a new instance of the RtsaRecallStateTraceViewModel class.
        /// </summary>
        public RtsaRecallStateTraceViewModel
        (
            IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext
        )
            : base(model, parent, viewLocator, serviceContext)
        {
            // Exact-type guard, so Initialize runs once even when a subclass calls it.
            if (GetType() == typeof(RtsaRecallStateTraceViewModel))
            {
                Initialize();
            }
        }

        #endregion // Construction / Destruction

        /// <summary>
        /// Create a trace viewdata manager in a manner that is specific to this derivation.
        /// This will enable further specialization of just the iswp ViewModels needed.
        /// </summary>
        /// <param name="valueName"></param>
        /// <param name="labelFunc"></param>
        /// <returns></returns>
        protected override RecallTraceViewDataManager CreateTraceViewDataManager(string valueName, Func<string> labelFunc)
        {
            // Both trailing flags are true, the same as the measurement-results recall manager.
            return new RtsaRecallTraceViewDataManager(ViewData, Data, AddValue, valueName, labelFunc, true, true);
        }
    }
}
