/*
 * Builds the list sweep measurement's view model with one blank hardkey panel child and one empty
 * result set named "Normal", then restores the user's saved view state. The result set is backed
 * by measurement view data holding an empty ValuesInfo. Save and recall view models share this
 * model's view data and get a locator child named by the caller.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Diagnostics.CodeAnalysis;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListSweep
{
    [View(typeof(EmptyResultView))]
    internal class EmptyResultViewModel : ResultSetViewModelEx
    {
        #region construction and destruction
        public EmptyResultViewModel(string name, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the runtime type is exactly this class, so a subclass
            // is left to call it after its own construction.
            if (this.GetType() == typeof(EmptyResultViewModel))
            {
                Initialize();
            }
            // ResultSetName is assigned after Initialize, so Initialize runs before the name is
            // set.
            ResultSetName = name;
        }
        #endregion

        /// <summary>
        /// Declared with new rather than override, so which Initialize runs depends on the static
        /// type used at the call.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();
        }
    }
    public class ListSweepViewModel : MeasurementViewModelBaseEx
    {
        #region construction and destruction

        public ListSweepViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(ListSweepViewModel))
            {
                Initialize();
            }

            AddChild(new BlankHardkeyPanelViewModel(meas, this, ViewLocator.CreateChild("ListSweepBlank", LocatorTokenFlags.DefaultToInstance), ServiceContext), true, false);

            EmptyResultViewModel emptyResult = new EmptyResultViewModel("Normal", new MeasurementViewData(meas, new ValuesInfo(), ServiceContext), this, ViewLocator.CreateChild("Normal", LocatorTokenFlags.DefaultToInstance), ServiceContext);
            AddResultView(emptyResult);

            // Runs last, after the blank panel and the "Normal" result view have been added.
            RecallUserViewState();
        }

        #endregion

        protected new void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Save and recall both build a locator child from childName and pass false as the last
        /// flag, which the save side names isDefaultOnly.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.DefaultToInstance), ServiceContext, isDefaultOnly: false);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.DefaultToInstance), ServiceContext, false);
        }
    }
}
