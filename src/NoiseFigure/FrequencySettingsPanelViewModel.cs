/*
 * Frequency settings panel view model that exposes the view data's values and adds an Edit
 * Frequency List action. The dialog view model is built once, from the list-mode part of the view
 * data, and kept as a child, so every press of the action opens that same instance. The action is
 * visible only while the frequency mode is user mode, and its modifier re-evaluates this whenever
 * the frequency mode parameter changes.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(FrequencySettingsPanelView))]
    class FrequencySettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public FrequencySettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(FrequencySettingsPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);

            // Used only as the parameter that triggers the visibility modifier below.
            IEnumParameter freqMode = Data.SafeGet<IEnumParameter>(NameStrings.FrequencyMode);

            // The cast requires this panel's view data to be FrequencyViewData; the dialog
            // receives only its list-mode view data.
            var listModeViewData = ((FrequencyViewData)ViewData).ListModeViewData;
            var editFreqListPage = new EditFreqListDialogViewModel(listModeViewData, this, ViewLocator.CreateChild("EditFreqListDialog"), ServiceContext);

            ActionValue av_EditUserFreqList = new ActionValue("EditFreqList", null)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.EditFreqListTitle,
                Action = () => NavigationService.OpenDialog(editFreqListPage),
                Modifier = new ValueModifier<ActionValue>(av =>
                         {
                             av.IsVisible = IsFixedMode();
                         }, freqMode)
            };
            AddValue(av_EditUserFreqList);
            AddChild(editFreqListPage);

            Name.GetFunction = SoftpanelResources.Methods.Settings;
        }
        
        /// <summary>
        /// Returns true only when the frequency mode is UserMode; every other mode gives false.
        /// </summary>
        private bool IsFixedMode()
        {
            var frequencyMode = Data.SafeGet<IEnumParameter>(NameStrings.FrequencyMode);
            return (NoiseFigureEnums.FreqMode)frequencyMode.Value == NoiseFigureEnums.FreqMode.UserMode ? true : false;
        }
    }
}
