/*
 * Chip-axis EVM window whose only work is to run the inherited chip view model initialization from
 * its constructor.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq.Expressions;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    sealed class EvmVsChipsViewModel : WlanVsChipViewModel, IEvmWindow
    {
        internal EvmVsChipsViewModel(GraphViewInfo graphViewInfo,
                               IViewDataEx viewData, IViewModel parent, Locator locator,
                               ServiceContext serviceContext)
			   : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // Resolves to WlanVsChipViewModel.Initialize, because neither base constructor
            // initializes a derived instance.
            this.Initialize();
        }
    }
}
