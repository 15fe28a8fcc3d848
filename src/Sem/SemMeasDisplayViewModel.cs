/*
 * Builds the SEM Meas Display settings panel. The panel always has a LimitLine checkbox, and it
 * also gets a carrier frequency type selector with Offset and Absolute choices when the data store
 * defines CarrierFreqType. The constructor runs Initialize only for this exact type. Initialize
 * sets the panel name, then adds the limit line before the optional selector.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Sem
{
    [View(typeof(SemMeasDisplayView))]
    internal class SemMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        #region CONSTRUCTORS AND INITIALIZATION
        /// <summary>
        /// Create Class.
        /// </summary>
        /// <param name="meas">The meas paramter</param>
        /// <param name="parent">The parent reference</param>
        /// <param name="viewLocator">The view locator paramter</param>
        /// <param name="serviceContext">The service context paramter</param>
        public SemMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                 : base(meas, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SemMeasDisplayViewModel))
            {
                this.Initialize();
            }
        }
        #endregion


        #region Internal Function

        /// <summary>
        /// initial function.
        /// </summary>
        protected void Initialize()
        {
            // The base initialization runs first so that Name and AddValue work on a ready panel.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
            this.AddLimitLine();
            this.AddParameters();
        }

        /// <summary>
        /// Add LimitLine.
        /// </summary>
        private void AddLimitLine()
        {
            // Binds to the LimitLine parameter and draws it as a checkbox instead of the default
            // boolean label style.
            var limitLine = new BooleanParamValue(this.Data, "LimitLine")
            {
                InitLabelType = BoolLabelType.Checkbox,      // override default
                LabelFunc = SoftpanelResources.Methods.LimitLines
            };
            this.AddValue(limitLine);
        }

        /// <summary>
        /// Add parameters if exist.
        /// </summary>
        private void AddParameters()
        {
            // Variants whose data has no CarrierFreqType show only the limit-line control.
            if (this.Data.Contains("CarrierFreqType"))
            {
                // Maps each McCarrierFreqType value to the label the selector shows for it.
                var freqType = new Dictionary<object, LabelProvider>
                {
                    { McCarrierFreqType.Offset, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Offset } },
                    { McCarrierFreqType.Absolute, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Absolute } }
                };

                var carFreqType = this.Data.SafeGet<IEnumParameter>("CarrierFreqType");

                // Wraps the enum parameter with the label map so that choosing an entry writes
                // that enum value back to CarrierFreqType.
                var freqTypeVal = new EnumParamValue(carFreqType, freqType, "CarrierFreqType")
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierFreqType
                };
                this.AddValue(freqTypeVal);
            }
        }
        #endregion
    }
}
