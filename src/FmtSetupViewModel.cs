/*
 * Builds the dialog page for setting up a frequency mask table. It registers the view-data values,
 * picks a live result child view model, and wires the add and delete row actions to the table
 * control of its view. Initialize picks a density result when any ancestor is an
 * RtsaMeasurementViewModel and a spectrum trace otherwise. Each result gets a key map from display
 * keys to data parameter names. On deactivation the page writes MeasStop to the TriggerSource
 * parameter.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine;

using Agilent.SA.Measurements;
using Xsa.Presentation.Rtsa;
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    [View(typeof(FmtSetupView))]
    internal class FmtSetupViewModel : DialogPageViewModelEx
    {
        public FmtSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type; for a derived type
            // it is skipped and left to that type to call.
            if (GetType() == typeof(FmtSetupViewModel))
            {
                Initialize(viewData);
            }
        }


        public override DialogKind Kind
        {
            get { return DialogKind.FormManager; }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // A function rather than a fixed string, so the title is read from the resource
            // catalog each time Name is evaluated.
            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.FMTSetupTitle;

            if (IsDescendantOfRtsaMeasurementViewModel())
                AddDensityViewModel();
            else
                AddSpectrumViewModel();

            ActionValue insertRowBelowValue = new ActionValue("ItemAdd");
            insertRowBelowValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AddPoint;
            insertRowBelowValue.Action = InsertRowBelowAction;
            AddValue(insertRowBelowValue);

            ActionValue deleteRowValue = new ActionValue("ItemDelete");
            deleteRowValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DeletePoint;
            deleteRowValue.Action = DeleteRowAction;
            AddValue(deleteRowValue);
        }

        /// <summary>
        /// Walks up Parent links from the immediate parent, returning true at the first
        /// RtsaMeasurementViewModel and false when the chain ends at null; the page itself is not
        /// tested.
        /// </summary>
        private bool IsDescendantOfRtsaMeasurementViewModel()
        {
            IViewModel vm = Parent;
            while (vm != null)
            {
                if (vm is RtsaMeasurementViewModel)
                    return true;
                vm = vm.Parent;
            }
            return false;
        }

        private void AddDensityViewModel()
        {
            // Each KeyMap entry pairs a key the result view model asks for with the data parameter
            // name it reads. This density variant maps center frequency to the UI parameter and
            // adds resolution bandwidth and sweep entries that the spectrum variant lacks.
            var info = new ValuesInfo();
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            info.KeyMap.Add("ViewSpan", "Span");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
            DensityResultViewModel densityResultViewModel = new DensityResultViewModel(ViewData, info, this, ViewLocator.CreateChild("LiveDataResult"), ServiceContext)
                {
                    ShowSelectedFrequencyMask = true,
                    ShowLimitLineCircle = true,
                    IsMenuDropDownVisible = false,
                    DrawOffscreenCirclesAsArrows = true
                };
            this.LiveDataResult = densityResultViewModel;
            AddChild(LiveDataResult, true, false);
        }

        private void AddSpectrumViewModel()
        {
            var info = new ValuesInfo();
            // Unlike the density variant, center frequency and span map to "Center Frequency" and
            // "ActualSpan", and only axis, scale, unit and impedance keys are mapped.
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            info.KeyMap.Add("ViewSpan", "ActualSpan");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
            FmtSpectrumTraceViewModel spectrumResultViewModel = new FmtSpectrumTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("LiveDataResult"), ServiceContext)
                {
                    ShowSelectedFrequencyMask = true,
                    ShowLimitLineCircle = true,
                    DrawOffscreenCirclesAsArrows = true
                };
            this.LiveDataResult = spectrumResultViewModel;
            AddChild(LiveDataResult, true, false);
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            // Without data there is no trigger parameter to reset, so only the base deactivation
            // runs.
            if (Data == null)
            {
                return;
            }

            //To alert RTSA application to restore Trigger Source.
            var trigger = Data.SafeGet<IEnumParameter>("TriggerSource");
            if(trigger == null)
            {
                return;
            }
            // MeasStop is written on every deactivation, after the base handling, and only when
            // the parameter exists.
            trigger.Value = TriggerSource.MeasStop;
        }

        private void DeleteRowAction()
        {
            FmtSetupView view = View as FmtSetupView;
            // Returns quietly when no FmtSetupView is attached, so the action does nothing before
            // the view exists.
            if (view == null)
                return;
            var control = view.TableControl;
            control.DeleteRow((int)control.SelectedIndexValue.Value);
        }

        private void InsertRowBelowAction()
        {
            FmtSetupView view = View as FmtSetupView;
            if (view == null)
                return;
            var control = view.TableControl;
            // Inserts after the selected row: with row 2 selected, the new row goes in at index 3.
            control.InsertNewRow((int)control.SelectedIndexValue.Value + 1);
        }

        public IViewModel LiveDataResult { get; set; }

        public LocalValue<LocalDataTable> FmtTable
        {
            get
            {
                // Reading this property has a side effect: when the view data is a
                // TriggerViewData, the table is refreshed before the value stored under "FmtTable"
                // is returned.
                TriggerViewData viewData = ViewData as TriggerViewData;
                if (viewData != null)
                {
                    viewData.ForceTableRefresh();
                }
                return (LocalValue<LocalDataTable>)Values["FmtTable"];
            }
        }
    }
}
