/*
 * Measurement bar block G view model for SEM. After the base setup, it adds frequency, SEM
 * averaging, radio standard and device, and the WCDMA, LTE block F and WLAN components, in that
 * order. The averaging entries are bound to the SemAverageState, SemAverageNumber and
 * SemAveragePercentage parameters.
 */
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.ListPowerStep;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Sem measurement view model.
    /// </summary>
    [View(typeof(MeasBarBlockGView))]
    class SemMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public SemMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                                                  ServiceContext serviceContext)
                                        : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a subclass is not initialized twice.
            if (GetType() == typeof(SemMeasBarBlockGViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddFrequency();
            AddSemAverageHold();
            AddSemAverageState();
            AddRadioStandard();
            AddRadioDevice();
            AddWcdmaComponents();
            AddLteBlockFComponents();
            AddWlanComponents();
        }
                
        private void AddSemAverageHold()
        {                                  
            var averageState = Data.SafeGet<IBooleanParameter>("SemAverageState");

            // The hold annotation is visible only while SemAverageState is on; the modifier
            // depends on that parameter.
            var value = new ResultValueEx("AverageHoldAnnotation")
            {
                GetFunction = GetAverageHold,
                Modifier = new ValueModifier<ResultValueEx>(rv => rv.IsVisible = averageState.Value, averageState)
            };
            AddValue(value);
            
            AddValue("Average Number", new NumericParamValue(Data.SafeGet<IIntParameter>("SemAverageNumber"))
            {
                LabelFunc = SoftpanelResources.Methods.AverageHoldNumberPipe
            });
        }

        /// <summary>
        /// Reads the parameters on every call, so the text reflects current values. It gives a
        /// single space when averaging is off, or e.g. "Avg|Hold: 50% of 100" when it is on.
        /// </summary>
        private string GetAverageHold()
        {
            var averageState = Data.SafeGet<IBooleanParameter>("SemAverageState");            
            string averageHold = " ";
            if(averageState.Value)
            {
                var averagePerc = Data.SafeGet<IDoubleParameter>("SemAveragePercentage");
                var averageNumber = Data.SafeGet<IIntParameter>("SemAverageNumber");
                averageHold = string.Format("Avg|Hold: {0}% of {1}", averagePerc.FormattedValue, averageNumber.Value);
            }

            return averageHold;
        }       

        private void AddSemAverageState()
        {
            AddValue("Average State", new BooleanParamValue(Data.SafeGet<IBooleanParameter>("SemAverageState"))
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.Averaging
            });
        }        
    }
}
