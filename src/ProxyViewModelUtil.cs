using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    /// <summary>
    /// Provides methods to add proxy result view models.
    /// </summary>
    internal class ProxyViewModelUtil
    {
        private readonly Action<IViewModel> _addChildAction;
        private readonly MeasurementViewModelBaseEx _parentViewModel;
        private readonly IViewDataEx _viewData;

        public ProxyViewModelUtil(Action<IViewModel> addChildAction, MeasurementViewModelBaseEx parentViewModel, IViewDataEx viewData)
        {
            this._addChildAction = addChildAction;
            this._parentViewModel = parentViewModel;
            this._viewData = viewData;
        }

        /// <summary>
        ///     Adds <see cref="ProxyResultViewModel" /> based on the Device Selection.  Adds the two supplied ResultViewModels as children to the ensure 
        ///     that parameters are updated
        /// </summary>
        /// <param name="labelFunc">The label function for Result panels and the display panel (eg. Adjacent)</param>
        /// <param name="locaterNameBase">The locater name base.</param>
        /// <param name="resultNumber">The result number.</param>
        /// <param name="viewModelFactoryFunc1">The view model factory function for the base station.</param>
        /// <param name="viewModelFactoryFunc2">The view model factory function for the mobile station.</param>
        public ProxyResultViewModel AddRadioDeviceProxyViewModel(Func<string> labelFunc, string locaterNameBase, int resultNumber, Func<Keysight.XFramework.Common.Locator, Keysight.XFramework.Presentation.ResultViewModel> viewModelFactoryFunc1, Func<Keysight.XFramework.Common.Locator, Keysight.XFramework.Presentation.ResultViewModel> viewModelFactoryFunc2)
        {
            Keysight.XFramework.Common.Locator locator = this._parentViewModel.ViewLocator;
            Keysight.XFramework.Common.ServiceContext serviceContext = this._parentViewModel.ServiceContext;
            ResultViewModel resultViewModelBS = viewModelFactoryFunc1(locator.CreateChild(locaterNameBase + "BTS"));
            ResultViewModel resultViewModelMS = viewModelFactoryFunc2(locator.CreateChild(locaterNameBase + "MS"));
            // Both factories must return a view model; a null from either aborts before anything
            // is attached.
            if (resultViewModelBS == null || resultViewModelMS == null) {
                throw new NullReferenceException();
            }

            ResultViewModel[] resultVMs = new[] { resultViewModelBS, resultViewModelMS };
            foreach (var resultViewModel in resultVMs) {
                // The per-device results are hidden from navigation, so only the proxy appears in
                // the menus.
                resultViewModel.Navigable.Value = false;
                resultViewModel.Name.GetFunction = labelFunc;
                this._addChildAction(resultViewModel);
            }

            Agilent.SA.InstInterfaces.IDataDictionary dataDictionary = this._viewData.Data;
            // The parameter is fetched once and captured, so SelectFunc reads the current device
            // each time it is called.
            Keysight.SA.Data.IEnumParameter<Agilent.SA.Types.RadioDevice> deviceSelection = dataDictionary.SafeGet<Keysight.SA.Data.IEnumParameter<Agilent.SA.Types.RadioDevice>>("Radio Device"); 
            ProxyResultViewModel proxyResultViewModel = new ProxyResultViewModel(this._viewData, this._parentViewModel, locator.CreateChild(locaterNameBase + "Proxy"), serviceContext)
                                    {
                                        Name = { GetFunction = labelFunc },
                                        ResultNumber = resultNumber,
                                        ResultName = locaterNameBase,
                                        SelectFunc = () => RadioDeviceUtil.GetRadioDeviceDepndentVM(deviceSelection, resultViewModelBS, resultViewModelMS),
                                    };
            // The proxy is added after its two children, so they are already present when it first
            // selects one.
            this._addChildAction(proxyResultViewModel);
            return proxyResultViewModel;
        }
    }
}
