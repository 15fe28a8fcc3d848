using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Pfer
{
        /// <summary>
        /// Describes the view model that contains general panel settings that are common to any X-Series measurement.
        /// </summary>
        [View(typeof(PferMeasDisplayView))]
        class PferMeasDisplayViewModel : SettingsPanelViewModelEx
        {
                /// <summary>
                /// Class constructor.
                /// </summary>
                /// <param name="meas">Current Measurement.</param>
                /// <param name="parent">Parent ViewModel object.</param>
                /// <param name="viewLocator">View service locator object.</param>
                /// <param name="serviceContext">Service context object.</param>
                public PferMeasDisplayViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                        : base(meas, parent, viewLocator, serviceContext)
                {
                        // Initialize runs only for this exact type, so derived types control when
                        // their own initialization happens.
                        if (GetType() == typeof(PferMeasDisplayViewModel))
                        {
                                Initialize();
                        }
                }

                /// <summary>
                /// Initializes the object.
                /// </summary>
                protected void Initialize()
                {
                        // Base initialization must come first so that Data exists before the
                        // values below are built on it.
                        base.Initialize();

                        EnumParamValue val1 = new EnumParamValue(Data, "VectConstln");
                        val1.LabelFunc = SoftpanelResources.Methods.IqPolarVectorConstellation;
                        // The order of AddValue calls sets the order of items on the panel.
                        AddValue(val1);

                        BooleanParamValue val2 = new BooleanParamValue(Data, "BitDots", BoolLabelType.OnOrOff);
                        val2.LabelFunc = SoftpanelResources.Methods.BitDots;
                        AddValue(val2);

                        Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
                }

                /// <summary>
                /// Called when the selected result is changed.
                /// </summary>
                /// <param name="e">Specifies the event data being passed.</param>
                protected override void OnSelectedResultChanged(SelectionChangeInfo e)
                {
                        // An empty selection carries no leaf token, so visibility stays as it was.
                        if (e.Selection.Tokens.Count == 0)
                        {
                                return;
                        }

                        // The constellation option is meaningful only for the Polar result, and
                        // bit dots only for the phase error and phase-versus-frequency results, so
                        // each is hidden elsewhere.
                        ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "Polar", Values, "VectConstln");
                        ViewModelUtils.ToggleVMVisibility(e.Selection.LeafTokenName == "PhaseError" || e.Selection.LeafTokenName == "PhaseVsFreq", Values, "BitDots");
                }
        }
}
