using Keysight.XFramework.Presentation;
using System.Windows;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Application.ResourceCatalog;




namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// An extended ResultPanelTitleMenuView.
    /// </summary>
    [View(typeof(OverlayResultPanelTitleMenuView))]
    class OverlayResultPanelTitleMenuViewModel : ResultPanelTitleMenuViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayResultPanelTitleMenuViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="data">The data dictionary holding the trace data type parameters.</param>
        /// <param name="locator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public OverlayResultPanelTitleMenuViewModel(IViewModel parent, IDataDictionary data, Locator locator, ServiceContext serviceContext)
            : base(parent, locator, serviceContext)
        {
            // The exact-type check keeps derived classes from being initialized twice.
            if (GetType() == typeof(OverlayResultPanelTitleMenuViewModel))
            {
                Initialize(data);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize(IDataDictionary data)
        {
            base.Initialize();        
            // This adds one dropdown value per trace data type, for Trace 1 and then Trace 2. The
            // variable is reused for the second value.
            EnumParamValue trace1value = new EnumParamValue(data, NameStrings.Trace1DataType);
            trace1value.LabelFunc = SoftpanelResources.Methods.DropdownPanelData1;
            AddValue(trace1value);
            trace1value = new EnumParamValue(data, NameStrings.Trace2DataType);
            trace1value.LabelFunc = SoftpanelResources.Methods.DropdownPanelData2;
            AddValue(trace1value);

        }

        #region Public Methods
        /// <summary>
        /// Show the dropdown for this menu.
        /// </summary>
        /// <param name="resultTitleControl"></param>
        public void Show(FrameworkElement resultTitleControl)
        {
            DialogService.Show(this, resultTitleControl);
        }
        #endregion

    }
}
