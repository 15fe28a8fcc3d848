/*
 * Builds the settings-panel view model for the measurement display. It first registers the values
 * supplied by the view data. It then adds a local boolean for constellation-state visibility,
 * which defaults to true, and a label whose text comes from the resource catalog and whose
 * visibility is taken from that boolean. Finally it sets the panel's name function.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
	/// <summary>
	/// The view model for the DDemod Meas Disply settings panel.
	/// </summary>
    [View(typeof(DDemodMeasDisplayView))]
	internal sealed class DDemodMeasDisplayViewModel : SettingsPanelViewModelEx
	{
        #region Properties

        #region Public

        public LocalBoolValue ConstellationStateVisible
        {
            get { return (LocalBoolValue) Values["ConstellationStateVisible"]; }
        }
        #endregion Public

        #endregion Properties

        #region Constructors

        public DDemodMeasDisplayViewModel(IViewDataEx viewData, ViewModelBase parent) : base(viewData, parent, parent.ViewLocator.CreateChild("MeasDisplay", LocatorTokenFlags.ReplaceExisting), parent.ServiceContext)
		{
			Initialize();

			ValueUtils.AddValuesByName(this, viewData);

            #region XFramework values

            var ConstellationStateVisibleValue = new LocalBoolValue("ConstellationStateVisible")
            {
                Default = true,
                Value = true
            };
            // The boolean must be added before the label below, because the label reads it through
            // the ConstellationStateVisible property, which looks it up in Values.
            AddValue(ConstellationStateVisibleValue);

            // IsVisible copies the boolean's value once, here at construction, so it starts true;
            // this assignment does not track later changes.
            var constellationStateLabel = new LocalLabel("ConstellationStateLabel")
            {
                LabelFunc = SoftpanelResources.Methods.ConstellationState,
                IsVisible = ConstellationStateVisible.Value
            };
            AddValue(constellationStateLabel);
            #endregion

            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

        }
        #endregion Constructors
    }
}
