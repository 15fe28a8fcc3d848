/*
 * A page that exposes LO settings chosen by a key map. Each key becomes the local value name, and
 * the mapped string picks the view data entry. The same page class can therefore show different
 * underlying settings under one set of names. It also adds two description label values whose text
 * comes from resource callbacks.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure 
{
    [ViewAttribute(typeof(ExtLOSetupPageView))]
    internal class ExtLOSetupPageViewModel : DialogPageViewModelEx 
    {

        public ExtLOSetupPageViewModel(IViewDataEx viewData, 
            ValuesInfo info,
            IViewModel parent, 
            Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            if (GetType() == typeof(ExtLOSetupPageViewModel)) {
                Initialize(info);
            }
        }

        private void Initialize(ValuesInfo info) {
            base.Initialize();

            var keyMap = info.KeyMap;
            foreach (string k in keyMap.Keys) {
                // With the entry LOPower mapped to SysLOPower, the ViewData entry named SysLOPower
                // is added under the name LOPower.
                AddValue(k, ViewData[keyMap[k]]);
            }

            // description labels
            LocalStringValueEx viewModelValue;
            viewModelValue = new LocalStringValueEx("LOSettingsLabel");
            viewModelValue.LabelFunc = SoftpanelResources.Methods.LOSettings;
            AddValue(viewModelValue);
            viewModelValue = new LocalStringValueEx("LOCommandLabel");
            viewModelValue.LabelFunc = SoftpanelResources.Methods.LOCommands;
            AddValue(viewModelValue);
        }
    }
}
