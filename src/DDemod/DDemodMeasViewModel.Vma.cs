/*
 * Configures the digital demodulation measurement view model for VMA. It hides a set of settings,
 * maps one key onto another, builds the measurement setup panel with its own flags and adds no
 * decode view.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// DDemod meas ViewModel for VMA.
    /// </summary>
    public class VmaDDemodMeasViewModel : DDemodMeasViewModel
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public VmaDDemodMeasViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // First VmaDDemodViewModel Initialization 
            if (GetType() == typeof(VmaDDemodMeasViewModel))
            {
                // Initialize runs only when this exact type is constructed, so building a derived
                // type does not run it from here.
                Initialize();
            }
        }
        #endregion

        protected override ValuesInfo ConfigMeasViewDataValuesInfo()
        {
            // Keys in ExcludeKeys are left out of this measurement's view data, and XAxisUnit is
            // mapped onto XScaleTimeUnitEvm.
            var valuesInfo = new ValuesInfo();

            valuesInfo.ExcludeKeys.Add("SupportMeasStandard");
            valuesInfo.ExcludeKeys.Add("SupportDecode");
            valuesInfo.ExcludeKeys.Add("EnableArbitrarySampleRate");
            valuesInfo.ExcludeKeys.Add("AntiAliasingFilterState");
            valuesInfo.ExcludeKeys.Add("UseClientCodeWords");
            valuesInfo.ExcludeKeys.Add("Interpolation");

            valuesInfo.KeyMap.Add("XAxisUnit", "XScaleTimeUnitEvm");
            return valuesInfo;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // The four trailing flags (true, false, true, true) are what set this panel apart from
            // the ZigBee one (true, true, false, false).
            AddChild(new MeasSetupMainPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext, true, false, true, true));
        }

        /// <summary>
        /// This is left empty, so no decode view or layout handler is added.
        /// </summary>
        protected override void AddDecodeView(EventHandler<LayoutEventArgs> layoutChangedHandler)
        {
            
        }
    }
}
