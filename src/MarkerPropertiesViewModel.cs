using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// View model for Marker Value
    /// </summary>
    [View(typeof(MarkerPropertiesView))]
    internal class MarkerPropertiesViewModel : MarkerViewModelBase
    {
        /// <summary>
        /// The settings diagram key.
        /// </summary>
        public const string SettingsDiagramKey = "SettingsDiagram";

        /// <summary>
        /// Add the settings diagram value to view model if true (by default).
        /// </summary>
        private bool _addSettingsDiagram = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerPropertiesViewModel"/> class.
        /// </summary>
        /// <param name="markerNumber">The marker number.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="addSettingsDiagram">True to add the settings diagram value to view model.</param>
        public MarkerPropertiesViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool addSettingsDiagram = true)
            : base(markerNumber, parent, viewLocator, serviceContext)
        {
            // Set before Initialize, which reads it to decide whether to add the settings diagram
            // action.
            _addSettingsDiagram = addSettingsDiagram;
            if (GetType() == typeof(MarkerPropertiesViewModel))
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

            // When false, the panel has no "SettingsDiagram" action value.
            if (_addSettingsDiagram)
                AddSettingsDiagramValue();
            
            Name.GetFunction = () => SoftpanelResources.Properties;
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();

            // Assumes the base class added a "MarkerX" value; the indexer and cast fail otherwise.
            // NotifyChange makes the view refresh the displayed X value.
            var markerXValue = (ParamValue)Values["MarkerX"];
            markerXValue.NotifyChange();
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

            var settingsDiagramViewModel = parentMarkersHktVm.GetSettingDiagramViewModel();
            // Opens the shared dialog view model owned by the ancestor panel.
            NavigationService.OpenDialog(settingsDiagramViewModel);
        }

        /// <summary>
        /// Finds the first ancestor of this ViewModel.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T FindAncestor<T>() where T : class
        {
             // Starts from the parent, so this instance itself is never returned.
             for(var parent = Parent;parent != null; parent = parent.Parent )
            {
                var ancestor = parent as T;

                if (ancestor != null)
                    return ancestor;
            }

            return null;
        }
    }
}
