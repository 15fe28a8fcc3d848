using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Shapes;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    [View(typeof(DanMeasDisplayView))]
    public class DanMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DanMeasDisplayViewModel"/> class.
        /// </summary>
        /// <param name="meas">The meas.</param>
        /// <param name="info">The info.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public DanMeasDisplayViewModel(IMeasurementEx meas,
                                        ValuesInfo info,
                                        IViewModel parent,
                                        Locator viewLocator,
                                        ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a derived class can finish its own setup
            // before calling Initialize.
            if( GetType() == typeof(DanMeasDisplayViewModel) )
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Initializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();

            AddParameters();

            // The panel title is set after the parameters are added and is looked up through a
            // function, so it follows the current language.
            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }

        /// <summary>
        /// Adds the parameters.
        /// </summary>
        private void AddParameters()
        {
            // Line
            //
            BooleanParamValue distLineBox = new BooleanParamValue(Data, NameStrings.DistIndicatorLine, BoolLabelType.OnOff)
            {
                LabelFunc = SoftpanelResources.Methods.DistIndicatorLine
            };
            AddValue(distLineBox);
            //
            // End Line
        }
    }    // end class
}    // end namespace
