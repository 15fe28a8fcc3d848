/*
 * A sealed view model that adds no behavior of its own. It passes graph info, view data, parent,
 * locator and service context to WlanVsChipViewModel, runs that base's Initialize, and marks the
 * type as an IEvmWindow.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    internal sealed class EvmMagnitudeErrorViewModel : WlanVsChipViewModel, IEvmWindow
    {
        #region Constructor
        internal EvmMagnitudeErrorViewModel(
            DemodErrorTraceViewModel.GraphViewInfo graphViewInfo,
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // Because the class is sealed, this constructor is always the last to run, so calling
            // Initialize here sees a fully constructed object.
            this.Initialize();
        }
        #endregion
    }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
}
