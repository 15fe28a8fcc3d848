/*
 * Backs the attenuation settings panel: the constructor passes its arguments to the settings-panel
 * base, and then copies a fixed list of named values from the view data onto the panel. It does
 * that copy only when the object is exactly this type. A subclass skips it and must call
 * Initialize itself, so the base setup and the value list are applied once.
 */
using System;

using Keysight.SA.Data;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AmplitudeAttenuationView))]
    internal class AmplitudeAttenuationViewModel : SettingsPanelViewModelEx
    {
        #region Constructor

        public AmplitudeAttenuationViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check keeps Initialize from running before a derived constructor body
            // has run.
            if (GetType() == typeof(AmplitudeAttenuationViewModel))
            {
                Initialize(viewData);
            }
        }
        #endregion

        #region Methods

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // Only the values named here are included from the view data, spaced names as written.
            ValueUtils.IncludeValuesByName(this, viewData, 
                new string[]
                    {
                        "MechanicalAtten",
                        "MechanicalAttenAuto",
                        "MechanicalAttenWithoutAuto",
                        "ElectricalAtten",
                        "ElectricalAttenState",
                        "AdjustAttenMinClip",
                        "AdjustAttenType",
                        "PreAdjustAtten",

                        "MechanicalAttenStepEnum",
                        "MaxMixerLevel",
                        "MaxMixerLevelRule",

                        "Current Scan Range",
                        "AttenScan",
                        "SecondInputAtten",

                        "AttenuatorSummary"
                    });
        }
        #endregion
    }
}
