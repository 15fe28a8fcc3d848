/*
 * Builds the advanced measurement setup dialog from two tab pages, settings/sync/time and channel
 * layer. Initialize creates one view data from the dialog's measurement and the given values info.
 * It hands that same instance to both tabs, so they share one set of values, and then registers
 * both tabs as children.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Rho
{
    internal class RhoMeasSetupAdvancedDialogViewModel : DialogViewModelEx
    {
        #region Constructors

        public RhoMeasSetupAdvancedDialogViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact class; a derived class must call it.
            if (this.GetType() == typeof(RhoMeasSetupAdvancedDialogViewModel))
            {
                this.Initialize(valuesInfo);
            }
        }

        #endregion

        #region Properties

        public IViewModel RhoSettingsSyncTimeTabViewModel { get; set; }

        public IViewModel RhoChanLayerTabViewModel { get; set; }

        #endregion
      #region Methods       

        protected void Initialize(ValuesInfo valuesInfo)
        {
            this.Initialize();

            // This one instance is shared by both tabs below.
            var advancedData = new RhoMeasSetupAdvancedDialogViewData(this.Measurement, valuesInfo, ServiceContext);

            // Initialize the tabpages

            //Settings / Sync / Time
            this.RhoSettingsSyncTimeTabViewModel = new RhoSettingsSyncTimeTabViewModel(advancedData, this, ViewLocator.CreateChild("SettingsSyncTime"), ServiceContext);
          
            //Channel Layer
            this.RhoChanLayerTabViewModel = new RhoChanLayerTabViewModel(advancedData, this, ViewLocator.CreateChild("ChannelLayer"), ServiceContext);


            // Children are added only after both tabs exist, with the settings tab first.
            this.AddChild(this.RhoSettingsSyncTimeTabViewModel);
            this.AddChild(this.RhoChanLayerTabViewModel);
        }

        #endregion
    }
}
