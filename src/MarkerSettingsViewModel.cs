using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System.Linq;

namespace Xsa.Presentation
{
    /// <summary>
    /// ViewModel for Marker Value
    /// </summary>
    /// <seealso cref="Xsa.Presentation.MarkerViewModelBase" />
    [View(typeof(MarkerSettingsView))]
    internal class MarkerSettingsViewModel : MarkerViewModelBase
    {
        /// <summary>
        /// The settings diagram key.
        /// </summary>
        public const string SettingsDiagramKey = "SettingsDiagram";

        /// <summary>
        /// The callback function to be called when the panel is activated.
        /// Argument: IViewModel of the previously - selected panel.
        /// </summary>
        private Action<IViewModel> _activationCallback;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerSettingsViewModel"/> class.
        /// </summary>
        /// <param name="markerNumber">The marker number.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="activationCallback">The callback function to be called when the panel is activated.</param>
        /// Argument: IViewModel of the previously - selected panel.
        public MarkerSettingsViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, Action<IViewModel> activationCallback = null)
            : base(markerNumber, parent, viewLocator, serviceContext)
        {
            // Optional; when null, Refresh skips the callback.
            _activationCallback = activationCallback;
            if (GetType() == typeof(MarkerSettingsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddSettingsDiagramValue();

            Name.GetFunction = () => SoftpanelResources.Settings;
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();

            // "MarkerX" is required here, while "MarkerY" is optional and checked before use.
            var markerXValue = (ParamValue)Values["MarkerX"];
            markerXValue.NotifyChange();

            if (Values.Keys.Contains("MarkerY"))
            {
                var markerYValue = (ParamValue)Values["MarkerY"];
                markerYValue.NotifyChange();
            }

            // Receives the navigation's current selection so the settings view can react to which
            // panel was showing before.
            if (_activationCallback != null)
            {
                // Let the marker panel specific method of associated MarkerSettingView check the change and respond
                _activationCallback(NavigationService.SelectedResult);
            }
        }

        /// <summary>
        /// Adds value settings diagram pop-up dialog
        /// </summary>
        private void AddSettingsDiagramValue()
        {
            var settingsDiagram = new ActionValue(SettingsDiagramKey);
            settingsDiagram.LabelFunc = SoftpanelResources.Methods.MarkerSettingsDiagram;
            settingsDiagram.Action = ShowSettingsDiagram;
            AddValue(settingsDiagram);
        }

        /// <summary>
        /// Opens the marker settings dialog. If the marker setting dialog is already open this has no effect.
        /// </summary>
        private void ShowSettingsDiagram()
        {
            // Does nothing when this panel is not under a markers hardkey panel.
            var parentMarkersHktVm = FindAncestor<MarkersHardkeyPanelViewModel>();

            if (parentMarkersHktVm == null)
                return;

           // Goes through the ancestor's ShowSettingsDiagram, which also checks for a null dialog
           // view model.
           parentMarkersHktVm.ShowSettingsDiagram();
        }

        /// <summary>
        /// Finds the first ancestor of this ViewModel.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T FindAncestor<T>() where T : class
        {
            // Starts from the parent, so this instance itself is never returned.
            for (var parent = Parent; parent != null; parent = parent.Parent)
            {
                var ancestor = parent as T;

                if (ancestor != null)
                    return ancestor;
            }

            return null;
        }
    }
}
