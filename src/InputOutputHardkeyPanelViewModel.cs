/*
 * Builds the Input/Output hardkey panel by adding one child settings panel per I/O area, each
 * bound to a part of the measurement's InputOutputViewData and given a locator child name and a
 * title function. The Input and External Gain panels are always added. Corrections, Data Source,
 * Freq Ref Input, Output, Trigger Output, AuxIO and internal Source are added only when a license
 * flag, product family, view-data section, parameter or instrument service allows them. The
 * constructor adds the children in a fixed order and sets the panel's own title last.
 */
using Xsa.Measurement.Core;
using Keysight.XFramework.Presentation;
using GestureLib = Keysight.XFramework.Presentation.Gestures;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Keysight.SA.Data;
using Xsa.Presentation.Common.HkPanel.IO.Source;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class InputOutputHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region public methods

        public InputOutputHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(InputOutputHardkeyPanelViewModel))
            {
                // Initialize runs here only when the runtime type is exactly this class, so
                // constructing a derived class skips this call.
                Initialize();
            }

            //// Input
            InputOutputViewData ioViewData = ((MeasurementViewData)viewData).InputOutput as InputOutputViewData;
            // The Input panel receives the whole InputOutputViewData rather than one section,
            // because it builds its own per-port sub-panels from it.
            var inputFolder = new InputSettingsPanelViewModel(ioViewData, this, ViewLocator.CreateChild("Input"), ServiceContext);
            inputFolder.Name.GetFunction = SoftpanelResources.Methods.InputTabTitle;
            AddChild(inputFolder);
            //// External gain
            var extGainVM = new StdSettingsPanelViewModel<ExtGainPanelView>(
                ioViewData.ExternalGain, this, ViewLocator.CreateChild("ExternalGain"), ServiceContext);
            extGainVM.Name.GetFunction = SoftpanelResources.Methods.ExternalGainTitle;
            AddChild(extGainVM);

            // Corrections
            AddCorrectionsPanelVM(viewData, ioViewData);
            
            // The "as" cast yields null when the DataSource entry is not an IEnumParameter, and
            // then no Data Source panel is added.
            IEnumParameter dataSource =  viewData.Data["DataSource"] as IEnumParameter;
            if (dataSource != null)
            {
                bool dsVisibleState;
                // TryGetValue leaves dsVisibleState false when the "DataSource" key is absent, so
                // the panel then appears only for IQ capture measurements.
                ioViewData.Source.ValuesInfo.VisibleState.TryGetValue("DataSource", out dsVisibleState);

                if (dsVisibleState || viewData.Measurement is IIQCaptureMeasurement)
                {
                    // Datasource
                    var dataSourceVM = new StdSettingsPanelViewModel<DataSourcePanelView>(ioViewData.Source, this,
                        ViewLocator.CreateChild("DataSource"), ServiceContext);
                    dataSourceVM.Name.GetFunction = SoftpanelResources.Methods.DataSource;
                    AddChild(dataSourceVM);
                }             
            }


            // Freq Ref Input is added for every product family except X, and Output is added for
            // those families except Elpm as well, so an Elpm instrument gets Ref Input but no
            // Output.
            if (LicenseUtil.InstrumentProductFamily != Keysight.SA.InstConfInterfaces.ProductFamilyEnum.X)
            {
                // Ref Input
                var refInputVM = new FreqRefInputPanelViewModel(ioViewData.FreqRef, this,
                    ViewLocator.CreateChild("FreqRefInput"), ServiceContext);
                refInputVM.Name.GetFunction = SoftpanelResources.Methods.FreqRefInput;
                AddChild(refInputVM);

                // Output
                if (LicenseUtil.InstrumentProductFamily != Keysight.SA.InstConfInterfaces.ProductFamilyEnum.Elpm)
                {
                    var outputVM = new StdSettingsPanelViewModel<OutputPanelView>(
                        ioViewData.Output, this, ViewLocator.CreateChild("Output"), ServiceContext);
                    outputVM.Name.GetFunction = SoftpanelResources.Methods.Output;
                    AddChild(outputVM);
                }
            }

            // Trigger Output
            if (ioViewData.TriggerOutput != null)
            {
                // A null TriggerOutput section skips this panel, and a null AuxIO section below
                // does the same for AuxIO.
                var trigOutputVm = new StdSettingsPanelViewModel<TriggerOutputPanelView>(ioViewData.TriggerOutput, this,
                    ViewLocator.CreateChild("TriggerOutput"), ServiceContext);
                trigOutputVm.Name.GetFunction = SoftpanelResources.Methods.TriggerOutput;
                AddChild(trigOutputVm);
            }

            // AuxIO
            if (ioViewData.AuxIO != null)
            {
                var auxVM = new StdSettingsPanelViewModel<AuxIOPanelView>(ioViewData.AuxIO, this,
                    ViewLocator.CreateChild("AuxIO"), ServiceContext);
                auxVM.Name.GetFunction = SoftpanelResources.Methods.AuxIOControl;
                AddChild(auxVM);
            }

            // The internal Source panel depends only on whether the instrument service provider
            // resolves an IInternalSourceCtrl, not on any view-data section.
            var source = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
            if (source != null)
            {
                var sourceVM = new InternalSourceViewModel(ioViewData.InternalSourceSet, this, ViewLocator.CreateChild("Source"), ServiceContext);
                sourceVM.Name.GetFunction = SoftpanelResources.Methods.Source;
                AddChild(sourceVM);
            }
            Name.GetFunction = SoftpanelResources.Methods.InputOutputTitle;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Adds the Corrections panel only when three checks pass in turn: amplitude correction is
        /// available, a "MeasConfig" entry exists, and that config supports amplitude correction.
        /// Any failed check returns without adding anything.
        /// </summary>
        private void AddCorrectionsPanelVM(IViewDataEx viewData, InputOutputViewData ioViewData)
        {
            if (!IoUtils.AmpCorrectionAvailable)
                return;

           // A missing "MeasConfig" entry comes back as null here and ends the method at the next
           // check.
           IMeasConfig configData = viewData.Data.SafeGetIfExists<IMeasConfig>("MeasConfig");
            if (configData == null)
                return;

            if (configData.SupportAmpcor == false)
                return;

            var vm = new CorrectionsPanelViewModel(ioViewData.Corrections, this, ViewLocator.CreateChild("Corrections"), ServiceContext);
            vm.Name.GetFunction = SoftpanelResources.Methods.Corrections;
            AddChild(vm);
        }

        
        #endregion
    }
}
