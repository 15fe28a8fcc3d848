/*
 * Defines four settings panel view models for the complex spectrum measurement: measurement setup,
 * filter, FFT and advanced. Each binds to its view type through the View attribute and runs the
 * base Initialize only when it is the exact class being built. Each then pulls its values from the
 * view data by name and sets its title through a resource lookup that runs when the name is read.
 * The filter and FFT panels also own a summary table child and add an action value that opens that
 * child as a dialog.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.ComplexSpectrum
{
    [View(typeof(MeasSetupSettingsPanelView))]
    class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initialize is guarded by an exact type check, so an instance of a subclass skips it
        /// here, while AddValuesByName and the title assignment still run for every instance.
        /// </summary>
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                Initialize();
            }

            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Settings;
        }
    }

    [View(typeof(FilterSettingsPanelView))]
    class FilterSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public FilterSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FilterSettingsPanelViewModel))
            {
                Initialize();
            }

            ValueUtils.AddValuesByName(this, viewData);

            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Filter;

            // The summary table is created once per panel and added as a child before the action
            // refers to it.
            var summaryVm = new SummaryTableViewModel(viewData, this, ViewLocator.CreateChild("Meas Setup Summary"), ServiceContext);
            AddChild(summaryVm);
            var sumTable = new ActionValue("MeasSetupSummary")
            {
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FilterFftSummaryTable(),
                Action = () =>
                {
                    // The lambda captures this one summaryVm, so every press of the action opens
                    // the same child instance rather than building a new one.
                    NavigationService.OpenDialog(summaryVm);
                }
            };
            AddValue(sumTable);
        }
    }

    [View(typeof(FftSettingsPanelView))]
    class FftSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public FftSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FftSettingsPanelViewModel))
            {
                Initialize();
            }
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FFT;
            ValueUtils.AddValuesByName(this, viewData);

            // Same summary table and action as the filter panel, with the same label; here the
            // title is set before the values are added by name.
            var summaryVm = new SummaryTableViewModel(viewData, this, ViewLocator.CreateChild("Meas Setup Summary"), ServiceContext);
            AddChild(summaryVm);
            var sumTable = new ActionValue("MeasSetupSummary")
            {
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FilterFftSummaryTable(),
                Action = () =>
                {
                    NavigationService.OpenDialog(summaryVm);
                }
            };
            AddValue(sumTable);
        }
    }

    [View(typeof(AdvancedSettingsPanelView))]
    class AdvancedSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public AdvancedSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AdvancedSettingsPanelViewModel))
            {
                Initialize();
            }

            ValueUtils.AddValuesByName(this, viewData);

            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedTitle;
        }
    }
}
