/*
 * Extends the CCDF screen for LTE TDD with a slot trace and a second result layout named "Slot".
 * That layout shows the metrics, the trace and the slot trace together. Initialize installs LTE
 * TDD view data flagged "UsingExtGainBtsMs". Before the base build, it hooks the Display slot view
 * switch so that turning it on or off makes "Slot" or "Normal" the active view. After the build, a
 * dependency works in the other direction: when the active view name becomes "Normal" or "Slot",
 * the switch is set to match, so the two stay in step.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class LteTddCcdfViewModel : LteCcdfViewModel
    {
        public LteTddCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteTddCcdfViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            ValuesInfo vinfo = new ValuesInfo();
            vinfo.MiscItems.Add("UsingExtGainBtsMs", true);
            // This is set before base.Initialize so that AddViewModel keeps this view data instead
            // of creating shared data.
            this.ViewData = new LteTddCcdfViewData(this.Measurement, vinfo, ServiceContext).GetInitialized();
            // The cast gives null when the Display data has no boolean slot view parameter. In
            // that case no switching action is attached.
            var slotViewState = ViewData.Display[NameStrings.SlotViewState] as BooleanParamValue;
            if (slotViewState != null)
            {
                slotViewState.OnChange = () => 
                {
                    // True selects the three-result "Slot" layout; false selects the two-result
                    // "Normal" layout that the base builds.
                    if ((bool)slotViewState.Value)
                    {
                        SetActiveResultView("Slot", true);
                    }
                    else
                    {
                        SetActiveResultView("Normal", true);
                    }
                };
            }
            base.Initialize();
            // The user view state is recalled only after the base has added every result view and
            // panel. AddDependencies then links the active view name back to the switch.
            RecallUserViewState();
            AddDependencies();
        }

        protected override void AddViewModel()
        {
            // The base runs first so that _numericResult and _traceResult exist before they are
            // reused in the slot layout.
            base.AddViewModel();
            var info = new ValuesInfo();
            info.KeyMap.Add("GaussianTrace", NameStrings.GaussTraceVisible);
            info.KeyMap.Add("ReferenceTrace", NameStrings.RefTraceVisible);
            info.KeyMap.Add("InfoBW", NameStrings.InformationBw);
            info.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv);
            var slotTrace = new CcdfSlotTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("SlotTrace"), ServiceContext);
            AddChild(slotTrace);

            var resultSlot = new SingleVertDualHorzResultViewModel(ViewData.Display, this, ViewLocator.CreateChild("NormalSlotTrace"), ServiceContext);
            resultSlot.SetResults(new List<ResultViewModelEx>() { _numericResult, _traceResult, slotTrace });
            // The four sizes are fractions, and each pair adds up to 1.
            resultSlot.SetSize(0.33, 0.67, 0.67, 0.33);
            resultSlot.SetName("Slot");
            // The layout's display name formats the dual graph resource with "CCDF".
            resultSlot.Name.GetFunction = () => { return string.Format(SoftpanelResources.DualGraph0, "CCDF"); };
            AddResultView(resultSlot);
        }

        protected override void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);
            // Besides the default keys, the Display panel gets the slot view switch and a Settings
            // panel stored under the SettingsTitle entry.
            info.KeyMap.Add(NameStrings.SlotViewState, NameStrings.SlotViewState);
            info.ViewModels.Add(SoftpanelResources.SettingsTitle, new StdSettingsPanelViewModel<DisplaySettingsPanelView>(ViewData.Display, this, ViewLocator.CreateChild("Settings"), ServiceContext));
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        protected override void AddAnnotationPanel()
        {
            var _measbar = new CcdfMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Indexed), ServiceContext);
            AddChild(_measbar);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new LTEATDDCcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        private void AddDependencies()
        {
            IBooleanParameter slotViewState = Data.SafeGet<IBooleanParameter>(NameStrings.SlotViewState);
            IStringParameter activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");

            AddValue(new DependencyValue(Data, "ActiveViewNameDependency", true, activeViewName)
            {
                ChangedAction = () =>
                {
                    // View names other than "Normal" and "Slot" leave the switch unchanged.
                    switch (activeViewName.Value)
                    {
                        case "Normal":
                            slotViewState.Value = false;
                            break;
                        case "Slot":
                            slotViewState.Value = true;
                            break;
                    }
                },
            });

        }
    }
}
