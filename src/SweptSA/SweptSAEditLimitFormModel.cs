/*
 * Builds the edit-limit form for the swept measurement. The form has a result view model that
 * shows the swept trace with limit-line circles, and a settings page reached through an action.
 * Initialize first fills a ValuesInfo key map that pairs result-view keys with data parameter
 * names. It then creates the result child, publishes it as Result, and adds the settings page and
 * its action.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Graph;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    internal class SweptSAEditLimitFormModel : EditLimitFormModelBase
    {
        public SweptSAEditLimitFormModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this type is initialized here. An instance of a derived
            // class leaves this constructor without Initialize having run.
            if (this.GetType() == typeof(SweptSAEditLimitFormModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            var initialDataDictionary = new ValuesInfo();

            // Each Add pairs a key on the left with a parameter name on the right. The result view
            // model receives the map through initialDataDictionary.
            var viewValueCorrespondence = initialDataDictionary.KeyMap;
            viewValueCorrespondence.Add("ViewCenterFreq", "Center Frequency UI");
            viewValueCorrespondence.Add("ViewSpan", "Span");
            viewValueCorrespondence.Add("ReferenceLevel", "YRefValue");
            viewValueCorrespondence.Add("ScalePerDivision", "YScalePerDiv");
            viewValueCorrespondence.Add("Rbw", "Resolution Band Width");
            viewValueCorrespondence.Add("RbwMode", "RbwMode");
            viewValueCorrespondence.Add("SweepTime", "Sweep Time");
            viewValueCorrespondence.Add("SweepTimeAuto", "Sweep Time Auto");
            viewValueCorrespondence.Add("SweepPoints", "Sweep Points");
            viewValueCorrespondence.Add("SweepTypeHw", "Sweep Type");
            viewValueCorrespondence.Add("Detector", "Detector");
            viewValueCorrespondence.Add("TraceUpdateArray", "Trace Update");
            // Vbw is mapped only when the Video Bandwidth value is visible, and a missing
            // visibility entry counts as visible. VbwMode is mapped either way.
            if (ViewData.ValuesInfo.VisibleState.GetValueWithDefault("Video Bandwidth", true))
            {
                viewValueCorrespondence.Add("Vbw", "Video Bandwidth");
            }
            viewValueCorrespondence.Add("VbwMode", "VbwMode");
            viewValueCorrespondence.Add("YAxisUnit", "Y Axis Unit");
            viewValueCorrespondence.Add("InputZ", "Impedance");
            viewValueCorrespondence.Add("YScaleType", "Y Scale Type");

            // The result view shows limit-line circles and hides its menu drop-down. It becomes
            // both a child and the Result value.
            var resultVm = new SweptResultViewModel(ViewData, initialDataDictionary, this, ViewLocator.CreateChild("SweptTraceResult"), ServiceContext)
                               {
                                   ShowLimitLineCircle = true,
                                   IsMenuDropDownVisible = false
                               };
            AddChild(resultVm);
            this.Result.Value = resultVm;

            AddSettings();
        }

        private void AddSettings()
        {
            // A single settings page is created. The action's lambda captures it, so every use of
            // the action switches to that same page.
            var settingsViewModel = new EditLimitSettingsViewModel(ViewData, this, ViewLocator.CreateChild("EditLimitSettingsViewModel"), ServiceContext);
            AddChild(settingsViewModel);

            ActionValue settingsAction = new ActionValue("SettingsAction");
            settingsAction.LabelFunc = SoftpanelResources.Methods.Settings;
            settingsAction.Action = () => SwitchPage(settingsViewModel);
            AddValue(settingsAction);
        }

        public ActionValue SettingsAction
        {
            // The value under this key is registered only by AddSettings. The cast requires it to
            // be an ActionValue.
            get { return (ActionValue)Values["SettingsAction"]; }
        }
    }
}
