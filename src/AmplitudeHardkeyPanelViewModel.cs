/*
 * Builds the Amplitude hardkey panel by creating child settings panels from an AmplitudeViewData
 * and adding each one with AddChild. Initialize sets the panel name, and then
 * ConstructAmpHKPanelVM adds the Y scale panel first. After it come the attenuation, RF power
 * range, complex-input range and signal path panels, each behind its own availability check. The Y
 * scale panel is reused when the view data's misc items hold one under "AmplitudeYScaleVM";
 * otherwise a new one is created. The RF power range and signal path panels test the same flag in
 * opposite ways, so at most one of the two is added.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;

using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class AmplitudeHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region Properties
        /// <summary>
        /// Subclasses override this to label the Y scale tab differently; it is read when the Y
        /// scale child is added.
        /// </summary>
        protected virtual Func<string> YScaleTabName => SoftpanelResources.Methods.YScale;
        #endregion

        #region Constructor

        public AmplitudeHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class can finish its own
            // construction and then call Initialize itself.
            if (GetType() == typeof(AmplitudeHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

		#region Methods
		protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.Amplitude;

            ConstructAmpHKPanelVM(Measurement, ViewData, ServiceContext);
        }

        protected virtual void ConstructAmpHKPanelVM(IMeasurementEx theMeas, IViewDataEx viewData, ServiceContext serviceContext)
        {
            // The cast throws if the view data is not an AmplitudeViewData, so callers must pass
            // that type.
            AmplitudeViewData amplitudeViewData = (AmplitudeViewData)viewData;

            // The Y scale child is always added; each of the following methods checks its own
            // condition and may add nothing.
            CreateAmplitudeYScaleViewModel(viewData, this, serviceContext);
            CreateAmplitudeAttenuationViewModel(amplitudeViewData);
            CreateAmplitudeRFPowerRangeViewModel(amplitudeViewData);
            CreateAmplitudeRangeViewModel(theMeas, amplitudeViewData);
            CreateAmplitudeSignalPathViewModel(amplitudeViewData);
        }

        private void CreateAmplitudeAttenuationViewModel(AmplitudeViewData amplitudeViewData)
        {
            // Attenuation is offered only when the measurement's data dictionary reports it as
            // available.
            if (AmplitudePanelUtils.IsAttenuationAvailable(Measurement.DataDictionary))
            {
                // add Attenuation
                var attenuationVM = new AmplitudeAttenuationViewModel(amplitudeViewData.Attenuation, this, ViewLocator.CreateChild("Attenuation"), ServiceContext);
                attenuationVM.Name.GetFunction = SoftpanelResources.Methods.Attenuation;
                AddChild(attenuationVM, true);
            }
        }

        private void CreateAmplitudeRFPowerRangeViewModel(AmplitudeViewData amplitudeViewData)
        {
            if (IoUtils.RFInputPowerRangingAvailable)
            {
                // add RF Input Power Range
                var amplitudePowerRangeVM = new AmplitudePowerRangeViewModel(amplitudeViewData.PowerRange, this, ViewLocator.CreateChild("PowerRange"), ServiceContext);
                amplitudePowerRangeVM.Name.GetFunction = SoftpanelResources.Methods.Range;
                AddChild(amplitudePowerRangeVM, true);
            }
        }

        private void CreateAmplitudeRangeViewModel(IMeasurementEx theMeas, AmplitudeViewData amplitudeViewData)
        {
            // The as-cast gives null when the entry is not an ISupportedInputParameter, and then
            // no range panel is added; otherwise the panel appears only when baseband I/Q input is
            // supported.
            var supportedInput = theMeas.DataDictionary["SupportedInputs"] as ISupportedInputParameter;
            if (supportedInput != null && supportedInput.SupportsBBIQ)
            {
                // add Complex inputs Range view-model
                var complexInputsRangeViewModel = new AmplitudeRangeViewModel(amplitudeViewData.Range, this, ViewLocator.CreateChild("Range"), ServiceContext);
                complexInputsRangeViewModel.Name.GetFunction = SoftpanelResources.Methods.Range;
                AddChild(complexInputsRangeViewModel, true);
            }
        }

        private void CreateAmplitudeSignalPathViewModel(AmplitudeViewData amplitudeViewData)
        {
            // This is the inverse of the RF power range check: when RF input power ranging is
            // available, the power range panel is added instead of this one.
            if (IoUtils.RFInputPowerRangingAvailable)
            {
                return;
            }

            // add Signal Path
            var signalPathVM = new AmplitudeSignalPathViewModel(amplitudeViewData.SignalPath, this, ViewLocator.CreateChild("Signal Path"), ServiceContext);
            signalPathVM.Name.GetFunction = SoftpanelResources.Methods.SignalPath;
            AddChild(signalPathVM, true);
        }

        protected virtual void CreateAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, ServiceContext serviceContext)
        {
            AmplitudeViewData amplitudeViewData = (AmplitudeViewData)viewData;
            ValuesInfo info = amplitudeViewData.ValuesInfo;

            // A Y scale panel passed in through the misc items is moved under this panel with
            // ReParent rather than rebuilt; without one, a new panel is created from the YScale
            // view data.
            SettingsPanelViewModelEx yScaleVM = GetYScalePanelIfAvailable(info);
            if (yScaleVM == null)
            {
                yScaleVM = new AmplitudeYScaleViewModel(amplitudeViewData.YScale, this, ViewLocator.CreateChild("YScale"), ServiceContext);
            }
            else
            {
                yScaleVM.ReParent(this, ViewLocator.CreateChild("YScale"));
            }
            // Both branches get the same tab name and are added the same way.
            yScaleVM.Name.GetFunction = YScaleTabName;
            AddChild(yScaleVM, true);
        }

        /// <summary>
        /// Scans the misc items for the key "AmplitudeYScaleVM" and returns its value if it is a
        /// SettingsPanelViewModelEx. It returns null when the misc items are null, when the key is
        /// absent, or when the value is some other type.
        /// </summary>
        protected SettingsPanelViewModelEx GetYScalePanelIfAvailable(ValuesInfo info)
        {
            SettingsPanelViewModelEx yScaleVM = null;
            if (info.MiscItems != null)
            {
                foreach (KeyValuePair<string, object> miscItem in info.MiscItems)
                {
                    if (miscItem.Key == "AmplitudeYScaleVM")
                    {
                        yScaleVM = miscItem.Value as SettingsPanelViewModelEx;
                        break;
                    }
                }
            }

            return yScaleVM;
        }
        #endregion
    }
}
