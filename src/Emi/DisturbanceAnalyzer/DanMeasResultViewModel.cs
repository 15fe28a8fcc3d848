/*
 * View model for the disturbance analyzer's result window, tied to DanMeasResultView by the
 * attribute. Initialize runs the base setup, then adds values by name from the view data. It sets
 * the result name and number and makes the window title follow the MeasResult resource. Five of
 * the view data's tables are exposed as properties, looked up in Values under the view data's
 * public keys.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using LocalLabel = Keysight.XFramework.Presentation.LocalLabel;
using XPresentation = Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

#pragma warning disable 1591      // Missing XML comment for publicly visible type or member

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    [XPresentation.ViewAttribute(typeof(DanMeasResultView))]
    public class DanMeasResultViewModel : ResultViewModelEx  
    {
        /// <summary>
        /// Each property looks the table up on every access. The frequency, duration and overload
        /// tables are not exposed here.
        /// </summary>
        public LocalDataTable ClicksTable { get { return (LocalDataTable)Values[DanMeasResultViewData.ClicksTable]; } }
        public LocalDataTable ContDistTable { get { return (LocalDataTable)Values[DanMeasResultViewData.ContDistTable]; } }
        public LocalDataTable LimitTable { get { return (LocalDataTable)Values[DanMeasResultViewData.LimitTable]; } }
        public LocalDataTable ExceptionRuleUsedTable { get { return (LocalDataTable)Values[DanMeasResultViewData.ExceptionRuleUsedTable]; } }
        public LocalDataTable MiscTable { get { return (LocalDataTable)Values[DanMeasResultViewData.MiscTable]; } }

        public DanMeasResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Initialize is called only for this exact type, so it is not run from here while a
            // derived type is being built.
            if (GetType() == typeof(DanMeasResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The table properties above read Values with the view data's keys, so they are meant
            // to be used after this call has run.
            ValueUtils.AddValuesByName(this, ViewData);
            ResultName = "MeasResult";
            ResultNumber = 4;
            // The title is computed by GetWindowTitle from the MeasResult resource each time it is
            // read.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.MeasResult);
            Name.GetFunction = SoftpanelResources.Methods.MeasResult;
        }
    }
}
