/*
 * Defines the dialog page that summarizes the analog demod measurement setup, along with its view
 * model. The view model's constructor always runs Initialize. Initialize names the page, adds two
 * labeled local string entries for demod and filter settings, and then pulls values from the
 * frequency, measurement setup, bandwidth and sweep groups of the view data. The DemodSettings and
 * FiltersSettings properties read those two entries back from the value collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using CollectionComponent = Keysight.XFramework.Model.Common.CollectionComponent;
using PresentationBase = Keysight.XFramework.Presentation.PresentationBase;
using ValueCollection = Keysight.XFramework.Presentation.ValueCollection;
using DialogPagePresentationBase = Keysight.XFramework.Presentation.DialogPagePresentationBase;
using IListDataObjConvertRule = Keysight.XFramework.Presentation.IListDataObjConvertRule;
using SelectionService = Keysight.XFramework.Model.Common.SelectionService;
using SetAction = Keysight.XFramework.Interpreter.SetAction;
using ViewLoadedEventArgs = Keysight.XFramework.Presentation.ViewLoadedEventArgs;
using master = Keysight.XFramework.Common.master;
using ViewParameter = Keysight.XFramework.Presentation.ViewParameter;
using LocalBoolCommand = Keysight.XFramework.Presentation.LocalBoolCommand;
using ParameterChangeExtension = Keysight.XFramework.Presentation.ParameterChangeExtension;
using IViewController = Keysight.XFramework.Presentation.IViewController;
using IViewIterator = Keysight.XFramework.Common.IViewIterator;
using LocalNumericValue = Keysight.XFramework.Presentation.LocalNumericValue;
using LogicalOperatorParamValue = Keysight.XFramework.Presentation.LogicalOperatorParamValue;
using Action = System.Action;

using Agilent.SA.Types;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	#region View

	/// <summary>
	/// Interaction logic for MeasSetupDialogPage.xaml
	/// </summary>
	[SelectionService.SaAppCitPassByValueAttribute(typeof(SelectionService.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(Keysight.XFramework.Model.Common.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(ViewLoadedEventArgs))] [ServedType("SaPresentationBase")]
    [SelectionService.SaAppCitRequestMarshalDeclaration(typeof(ADemodMeasSetupSummaryTableViewModel), typeof(Connection_bf56174be85b457f9442fef725c74b55))]
	[View("ADemodMeasSetupSummaryTableView")]
	public partial class ADemodMeasSetupSummaryTableView : DialogPagePresentationBase
	{
		public ADemodMeasSetupSummaryTableView()
		{
			this.InitializeComponent();
		}
	}

	#endregion

	#region ViewModel

    [ViewAttribute(typeof(ADemodMeasSetupSummaryTableView))]
    internal class ADemodMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {

		#region Construction
		/// <summary>
		/// Constructs an instance of this class
		/// </summary>
		public ADemodMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
			// Unlike the panel view models beside it, this one has no subclass check, so
			// Initialize runs for subclasses as well.
			Initialize();
        }

        protected void Initialize()
        {
			base.Initialize();
			base.Name.GetFunction = SoftpanelResources.Methods.DemodAnalysisSetupTableOneLine;

			#region Demod Setting
			// A local entry that is not looked up from the view data by name. Its caption comes
			// from the resource method set as LabelFunc, and its key must match the one the
			// DemodSettings property reads.
			LocalStringValue demodSettings = new LocalStringValue("DemodSettings");
			demodSettings.LabelFunc = SoftpanelResources.Methods.DemodSettings;
			this.AddValue(demodSettings);
			#endregion

			#region Filters Setting
			// The key "FiltersSettings" is what the FiltersSettings property looks up, so the two
			// must stay in step.
			LocalStringValue filters = new LocalStringValue("FiltersSettings");
			filters.LabelFunc = SoftpanelResources.Methods.FiltersSettings;
			this.AddValue(filters);
			#endregion

			// Direct cast, so this page needs a MeasurementViewData; any other view data type
			// throws InvalidCastException here.
			MeasurementViewData viewData = (MeasurementViewData)this.ViewData;
			// Values from all four groups land in the same value collection as the two local
			// entries.
			this.AddValuesByName(viewData.Frequency);
			this.AddValuesByName(viewData.MeasSetup);
			this.AddValuesByName(viewData.BandWidth);
			this.AddValuesByName(viewData.Sweep);
			
		}
		#endregion Construction

		public LocalStringValue DemodSettings
		{
			// Returns the entry added by Initialize. The cast assumes that this key still holds a
			// LocalStringValue.
			get { return (LocalStringValue)this.Values["DemodSettings"]; }
		}

		public LocalStringValue FiltersSettings
		{
			get { return (LocalStringValue)this.Values["FiltersSettings"]; }
		}
	}
	
	#endregion
}
