/*
 * The external LO setup page exposes three actions. Each one builds a child page on first use,
 * adds it as a child, and switches to it. Later calls reuse the stored page. The DUT and system
 * pages share ExtLOSetupPageViewModel and the same twelve local names. The DUT map points each
 * name at the view data entry of the same name, while the system map points it at the Sys-prefixed
 * entry. Both pages therefore lay out the same values against different settings. The LO select
 * action opens a source selection dialog model built over this page's view data.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure 
{
    [ViewAttribute(typeof(ExtLoDialogPageView))]
    internal class ExtLoDialogPageViewModel : DialogPageViewModelEx 
    {
        /// <summary>
        /// Reads the "loStatusTable" entry from Values. The cast throws if that entry is of another
        /// type.
        /// </summary>
        public LocalDataTable LOStatusTable {
            get { return (LocalDataTable)Values["loStatusTable"]; }
        }

        /// <summary>
        /// These three pages stay null until their action first runs, so pages that are never
        /// opened are never built.
        /// </summary>
        ExtLOSetupPageViewModel _dutLOSetupVm = null;
        ExtLOSetupPageViewModel _sysLOSetupVm = null;
        IViewModel _addSourceVm = null;

        public ExtLoDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            if (GetType() == typeof(ExtLoDialogPageViewModel)) {
                Initialize();
            }
        }

        protected void Initialize() {
            base.Initialize();
            // Named view data values are added before the actions. The actions are added
            // afterwards under their own names.
            ValueUtils.AddValuesByName(this, ViewData);

            ActionValue actionValue = new ActionValue("DutLOSetup");
            actionValue.LabelFunc =
                SoftpanelResources.Methods.DUTLOSetupTitle;
            // On the first call the page is created, titled and added as a child. Every call then
            // switches to it, so a second press reuses the same instance.
            actionValue.Action = () => {
                if (_dutLOSetupVm == null) {
                    _dutLOSetupVm = CreateDutLOSetupVm();
                    _dutLOSetupVm.Name.GetFunction = 
                        SoftpanelResources.Methods.DUTLOSetupTitle;
                    AddChild(_dutLOSetupVm,true);
                }
                // This switch runs on every call, including the first, after the page has been
                // added as a child.
                SwitchPage(_dutLOSetupVm);
            };
            AddValue(actionValue);

            actionValue = new ActionValue("SysLOSetup");
            actionValue.LabelFunc = 
                SoftpanelResources.Methods.SysDownconvLOSetupTitle;
            actionValue.Action = () => {
                if (_sysLOSetupVm == null) {
                    _sysLOSetupVm = CreateSysLOSetupVm();
                    _sysLOSetupVm.Name.GetFunction = 
                        SoftpanelResources.Methods.SysDownconvLOSetupTitle;
                    AddChild(_sysLOSetupVm,true);
                }
                SwitchPage(_sysLOSetupVm);
            };
            AddValue(actionValue);

            actionValue = new ActionValue("LOSelect");
            actionValue.LabelFunc = SoftpanelResources.Methods.LOSelect;
            // Same create-once pattern, but no title is set here. The select source model sets up
            // its own name.
            actionValue.Action = () => {
                if (_addSourceVm == null) {
                    _addSourceVm = CreateAddSourceVm();
                    AddChild(_addSourceVm,true);
                }
                SwitchPage(_addSourceVm);
            };
            AddValue(actionValue);

            Name.GetFunction = 
                SoftpanelResources.Methods.ExternalLOSetup;
        }

        /// <summary>
        /// The source selection model shares this page's ViewData and uses a child locator named
        /// "SelectSource".
        /// </summary>
        IViewModel CreateAddSourceVm() {
            return new SelectSourceDialogViewModel(
                ViewData,
                this,
                ViewLocator.CreateChild("SelectSource"),
                ServiceContext);
        }

        /// <summary>
        /// An identity map: each of the twelve names maps to itself. The DUT page therefore shows
        /// the plain view data entries.
        /// </summary>
        ExtLOSetupPageViewModel CreateDutLOSetupVm() {
            ValuesInfo info = new ValuesInfo();
            IDictionary<string, string> keyMap = info.KeyMap;
            keyMap.Add(
                NameStrings.LOPower,
                NameStrings.LOPower);

            keyMap.Add(
                NameStrings.LOSettlingTime,
                NameStrings.LOSettlingTime);

            keyMap.Add(
                NameStrings.MultiplierNumerator,
                NameStrings.MultiplierNumerator);

            keyMap.Add(
                NameStrings.MultiplierDenominator,
                NameStrings.MultiplierDenominator);

            keyMap.Add(
                NameStrings.LOMinFreq,
                NameStrings.LOMinFreq);

            keyMap.Add(
                NameStrings.LOMaxFreq,
                NameStrings.LOMaxFreq);

            keyMap.Add(
                NameStrings.CommandSet,
                NameStrings.CommandSet);

            keyMap.Add(
                NameStrings.PowerPrefix,
                NameStrings.PowerPrefix);

            keyMap.Add(
                NameStrings.PowerSuffix,
                NameStrings.PowerSuffix);

            keyMap.Add(
                NameStrings.FreqPrefix,
                NameStrings.FreqPrefix);

            keyMap.Add(
                NameStrings.FreqSuffix,
                NameStrings.FreqSuffix);

            keyMap.Add(
                NameStrings.Auxiliary,
                NameStrings.Auxiliary);

            // A child locator named "DutLOSetupDialog" keeps this page apart from the system page,
            // even though both use the same class.
            return new ExtLOSetupPageViewModel(
                ViewData,
                info,
                this,
                ViewLocator.CreateChild("DutLOSetupDialog"),
                ServiceContext);
        }

        /// <summary>
        /// The keys match the DUT map, but each one points to a Sys-prefixed entry. For example,
        /// LOPower reads NameStrings.SysLOPower, so the system page reuses the DUT page's value
        /// names.
        /// </summary>
        ExtLOSetupPageViewModel CreateSysLOSetupVm() {
            ValuesInfo info = new ValuesInfo();
            IDictionary<string, string> keyMap = info.KeyMap;
            keyMap.Add(
                NameStrings.LOPower,
                NameStrings.SysLOPower);

            keyMap.Add(
                NameStrings.LOSettlingTime,
                NameStrings.SysLOSettlingTime);

            keyMap.Add(
                NameStrings.MultiplierNumerator,
                NameStrings.SysMultiplierNumerator);

            keyMap.Add(
                NameStrings.MultiplierDenominator,
                NameStrings.SysMultiplierDenominator);

            keyMap.Add(
                NameStrings.LOMinFreq,
                NameStrings.SysLOMinFreq);

            keyMap.Add(
                NameStrings.LOMaxFreq,
                NameStrings.SysLOMaxFreq);

            keyMap.Add(
                NameStrings.CommandSet,
                NameStrings.SysCommandSet);

            keyMap.Add(
                NameStrings.PowerPrefix,
                NameStrings.SysPowerPrefix);

            keyMap.Add(
                NameStrings.PowerSuffix,
                NameStrings.SysPowerSuffix);

            keyMap.Add(
                NameStrings.FreqPrefix,
                NameStrings.SysFreqPrefix);

            keyMap.Add(
                NameStrings.FreqSuffix,
                NameStrings.SysFreqSuffix);

            keyMap.Add(
                NameStrings.Auxiliary,
                NameStrings.SysAuxiliary);

            // This page uses the child locator "SysLOSetupDialog".
            return new ExtLOSetupPageViewModel(
                ViewData,
                info,
                this,
                ViewLocator.CreateChild("SysLOSetupDialog"),
                ServiceContext);
        }
    }
}
