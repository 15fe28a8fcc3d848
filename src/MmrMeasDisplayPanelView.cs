/*
 * Builds the measurement display settings panel and a matching view data class, each registering
 * five values bound by name to parameters on Data: display mode, display unit, ratio reference,
 * ratio reference on/off and ratio mode. The panel first pulls values by name from its view data
 * and then adds its own copies. The two lists use the same names, labels and units, so they have
 * to be changed together to keep the panel and the view data describing the same parameters.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.XFramework;


namespace Xsa.Presentation
{
	[View(typeof(MmrMeasDisplayPanelView))]
	public class MmrMeasDisplayPanelViewModel : SettingsPanelViewModelEx
	{
		/// <summary>Initializes a new instance of the MmrMeasDisplayPanelViewModel class.</summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">The service context.</param>
		public MmrMeasDisplayPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
		                                  : base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only when the object is exactly this type, so a derived panel skips
			// it here and has to call Initialize itself.
			if (GetType() == typeof(MmrMeasDisplayPanelViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>Initializes the instance.</summary>
		protected void Initialize()
		{
			// Base initialization runs before any values are added to this panel.
			base.Initialize();
			this.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
			ValueUtils.AddValuesByName(this, ViewData);

			// Parsed once and given to RatioReference, so that value is shown and edited in
			// frequency units.
			Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

			// Each enum value is identified only by its parameter name, and its label comes from
			// the resource method assigned next.
			var valueViewModel = new EnumParamValue(Data, "DisplayMode", null, null);
			valueViewModel.LabelFunc = SoftpanelResources.Methods.DisplayMode;
			this.AddValue(valueViewModel);

			valueViewModel = new EnumParamValue(Data, "DisplayUnit", null, null);
			valueViewModel.LabelFunc = SoftpanelResources.Methods.DisplayUnit;
			this.AddValue(valueViewModel);


			var numericViewModel = new NumericParamValue(Data, "RatioReference", null, true);
			numericViewModel.LabelFunc = SoftpanelResources.Methods.RatioReference;
			numericViewModel.Units = freqUnits;
			this.AddValue(numericViewModel);

			// RatioReferenceMode uses an On/Off label style and, unlike the other four values,
			// gets no label function.
			var viewModel = new BooleanParamValue(Data, "RatioReferenceMode", BoolLabelType.OnOff);
			this.AddValue(viewModel);

			valueViewModel = new EnumParamValue(Data, "RatioMode", null, null);
			valueViewModel.LabelFunc = SoftpanelResources.Methods.RatioMode;
			this.AddValue(valueViewModel);
		}
	}

	/// <summary>
	/// Registers the same five parameter values as the panel view model above, in the same order
	/// and with the same labels and units.
	/// </summary>
	public class MmrMeasDisplayViewData : ViewData
	{

		/// <summary>Initializes a new instance of the class.</summary>
		/// <param name="meas">The measurement.</param>
		/// <param name="info">The value information.</param>
		/// <param name="serviceContext">The service context.</param>
		public MmrMeasDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) 
			: base(meas, info, serviceContext)
		{
			// Same frequency unit set as the panel uses for RatioReference.
			Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

			var viewModel = new EnumParamValue(Data, "DisplayMode", null, null);
			viewModel.LabelFunc = SoftpanelResources.Methods.DisplayMode;
			this.AddValue(viewModel);

			viewModel = new EnumParamValue(Data, "DisplayUnit", null, null);
			viewModel.LabelFunc = SoftpanelResources.Methods.DisplayUnit;
			this.AddValue(viewModel);

			var numericViewModel = new NumericParamValue(Data, "RatioReference", null, true);
			numericViewModel.LabelFunc = SoftpanelResources.Methods.RatioReference;
			numericViewModel.Units = freqUnits;
			this.AddValue(numericViewModel);
			
			var booleanViewModel = new BooleanParamValue(Data, "RatioReferenceMode", BoolLabelType.OnOff);
			this.AddValue(booleanViewModel);

			viewModel = new EnumParamValue(Data, "RatioMode", null, null);
			viewModel.LabelFunc = SoftpanelResources.Methods.RatioMode;
			this.AddValue(viewModel);
		}
	}
}
