/*
 * Builds the Preferences dialog page that the RLBC Meas Setup panel opens through its preferences
 * action. The constructor runs Initialize only when the object is exactly this class, so a derived
 * class can run it itself once its own setup is done. Initialize does three things in order. It
 * adds three values owned by this page: two button labels and a string holding the touch-setting
 * text. It then links a fixed list of legacy-compatibility and preset values from the shared view
 * data by name. Finally it sets the dialog title.
 */
using System.Linq;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Rlbc
{
    [Keysight.XFramework.Presentation.View(typeof(Xsa.Presentation.Rlbc.PreferencesView))]
    internal class PreferencesViewModel : DialogPageViewModelEx
    {
        #region Construction / Destruction

        public PreferencesViewModel
        (
            IViewDataEx viewData,
            Keysight.XFramework.Presentation.IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext
        ) : base(viewData, parent, viewLocator, serviceContext)
        {
            //
            // In most circumstances, the following code should not need to be changed.
            //
            if (GetType() == typeof(Xsa.Presentation.Rlbc.PreferencesViewModel))
            {
                // Skipped for derived types, which avoids running Initialize twice when a subclass
                // also calls it.
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            //Add the configuration buttons
            Keysight.XFramework.Presentation.LocalLabel basicConfigButton = new Keysight.XFramework.Presentation.LocalLabel(Agilent.SA.Names.BasicConfig);
            // A method group is assigned, so the label text is fetched from resources each time it
            // is read rather than once here.
            basicConfigButton.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.BasicConfig;
            this.AddValue(basicConfigButton);

            Keysight.XFramework.Presentation.LocalLabel commandConfigButton = new Keysight.XFramework.Presentation.LocalLabel(Agilent.SA.Names.CommandConfig);
            commandConfigButton.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CommandConfig;
            this.AddValue(commandConfigButton);

            Keysight.XFramework.Presentation.LocalStringValue touchString = new Keysight.XFramework.Presentation.LocalStringValue("TouchSetting");
            // TouchSetting() is called once, here, so this stored text is fixed at construction,
            // unlike the label delegates above.
            touchString.Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TouchSetting();
            this.AddValue(touchString);

            //Link in the values we'll use from the Iswp Data Model
            ValueUtils.IncludeValuesByName(this, ViewData,
                new string[] {
                    Agilent.SA.Names.LegacyAttOffset,
                    Xsa.Names.LeagcyAttOffsetEnabled,
                    Agilent.SA.Names.LegacySweepTime,
                    Agilent.SA.Names.LegacyFreqLimits,
                    Agilent.SA.Names.RlbcLimitSwpTime,
                    Xsa.Names.RLCSystemOpt,
                    Xsa.Names.RLCUserOpt,
                    Agilent.SA.Names.KSKToleranceState,
                    Agilent.SA.Names.KSKTolerance,
                    Agilent.SA.Names.ACPresetState,
                    Agilent.SA.Names.AnalogOutPresetState,
                    Agilent.SA.Names.NoTerminatorCommandsState
                });

            #region "Dialog Related Items"

            // The title uses the same delegate pattern as the button labels, so it is fetched from
            // resources on each read.
            this.Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Preferences;

            #endregion
        }
        #endregion
    }
}
