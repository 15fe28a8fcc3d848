/*
 * Builds the calibration tab of the noise figure DUT setup dialog on top of the shared setup
 * diagram base. It fixes the diagram mode to calibration, so only the calibration connectors and
 * the calibration diagram show. Initialize runs the base setup first, then sets the tab title,
 * adds values named by the view data, a license-driven visibility flag and the noise source output
 * label.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [Keysight.XFramework.Presentation.View(typeof(CalTabDialogView))]
    public class CalTabDialogViewModel : DutSetupTabDialogViewModelBase
    {
        #region Properties
        public ComputedValue<bool> ProfileCalVisible => (ComputedValue<bool>) Values["ProfileCalVisible"];

        /// <summary>
        /// These overrides switch every base visibility rule into calibration mode.
        /// </summary>
        protected override bool IsMeasDiagram => false;
        protected override bool IsCalDiagram => true;

        public LocalStringValue NsOutputLabel => (LocalStringValue) Values["NsOutputLabel"];
        #endregion

        #region Constructors
        public CalTabDialogViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this class is the most derived type, so a subclass
            // can run the chain once from its own constructor instead of twice.
            if (this.GetType() == typeof(CalTabDialogViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Initialization
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Calibration;
            ValueUtils.AddValuesByName(this, ViewData, null, null);
            AddProfileCalVisible();
            AddValue(new LocalStringValue("NsOutputLabel") {Value = SoftpanelResources.NsOutput});
        }

        private void AddProfileCalVisible()
        {
            // ProfileCalVisible follows this license flag directly, recomputing when the flag
            // changes.
            var twoFP = Data.SafeGet<IBooleanParameter>(NameStrings.NF2FPLicense);

            AddValue(new ComputedValue<bool>(Data, "ProfileCalVisible", true, twoFP)
            {
                GetFunction = () => twoFP.Value
            });
        }
        #endregion
    }
}
