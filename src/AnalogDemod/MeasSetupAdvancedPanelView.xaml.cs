/*
 * Defines the advanced measurement setup settings panel for analog demod and its view model. The
 * constructor runs Initialize only for an exact instance. Then, for every instance including
 * subclasses, it sets the panel name to the Advanced resource and adds the values named in the
 * view data. A static flag, exposed through SuppressAddChildCalls, lives alongside the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using PresentationBase = Keysight.XFramework.Presentation.PresentationBase;
using CollectionComponent = Keysight.XFramework.Model.Common.CollectionComponent;
using settingsPanelPresentationBase = Keysight.XFramework.Presentation.SettingsPanelPresentationBase;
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

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	#region View
    /// <summary>
    /// Interaction logic for MeasSetupAdvancedTabView.xaml
    /// </summary>
    [SelectionService.SaAppCitPassByValueAttribute(typeof(SelectionService.SelectionChangedEventArgs))]
    [SelectionService.SaAppCitPassByValueAttribute(typeof(Keysight.XFramework.Model.Common.SelectionChangedEventArgs))]
    [SelectionService.SaAppCitPassByValueAttribute(typeof(ViewLoadedEventArgs))]
    [SelectionService.SaAppCitRequestMarshalDeclaration(typeof(MeasSetupAdvancedPanelViewModel), typeof(Connection_f177d466b39e457590e665081f5f2354))]
    [View("MeasSetupAdvancedPanelView")]
    public partial class MeasSetupAdvancedPanelView : SettingsPanelPresentationBase
    {
        public MeasSetupAdvancedPanelView() : base()
        {
            // Loads the controls declared in the XAML after the base constructor has run.
            InitializeComponent();
        }
    }

	#endregion

	#region ViewModel

    [ViewAttribute(typeof(MeasSetupAdvancedPanelView))]
    public class MeasSetupAdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        #region Static Variables and Constructor

        static MeasSetupAdvancedPanelViewModel()
        {
        }

        #endregion Static Variables and Constructor 

        #region Construction

        /// <summary>
        /// Constructs an instance of this class
        /// </summary>
        public MeasSetupAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            //Suppress further initalization if sub-classed
            if (GetType() == typeof(MeasSetupAdvancedPanelViewModel))
            {
                // Subclasses skip Initialize here and must call it themselves. The two steps below
                // still run for them, because they sit outside this check.
                Initialize();
            }

			// Set after Initialize, so this title replaces any name that Initialize assigns.
			base.Name.GetFunction = () => SoftpanelResources.Advanced;
	        // Uses the constructor argument directly. The values named in it become the panel's
	        // entries.
	        this.AddValuesByName(viewData);
        }

        #endregion Construction

        #region Public Properties

        /// <summary>
        /// Static, so one setting is shared by every instance of this view model and by any code
        /// that reads or writes SuppressAddChildCalls. It starts as false.
        /// </summary>
        private static bool _suppressAddChildCalls = false;

        /// <summary>
        /// Plain get and set over the static field, with no checks and no change notification, so a
        /// new value is not announced to bound views.
        /// </summary>
        public static bool SuppressAddChildCalls
        {
            get { return _suppressAddChildCalls; }
            set { _suppressAddChildCalls = value; }
        }

        #endregion Public Properties

    }

	#endregion
}
