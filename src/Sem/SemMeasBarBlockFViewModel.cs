/*
 * Measurement bar block F view model for SEM. It swaps the standard averaging entries for
 * SEM-specific ones. After the base setup, it removes three inherited values and re-adds entries
 * under the same keys, bound to SemAverageState, SemAverageNumber and SemAveragePercentage.
 */
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Sem
{   
    /// <summary>
    /// Sem measurement view model.
    /// </summary>
    [View(typeof(MeasBarBlockFView))]
    class SemMeasBarBlockFViewModel : SoAppsMeasBarBlockFViewModel
    {
        public SemMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                                                  ServiceContext serviceContext) 
                                        : base(viewData, parent, viewLocator, serviceContext)
        {
            // This guard runs Initialize only for the exact type, leaving subclasses to control
            // when it runs.
            if (GetType() == typeof(SemMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Removal must come before the SEM values are added, because the replacements reuse
            // the keys AverageHoldAnnotation, Average Number and Average State.
            RemoveStandardAverage();
            AddSemAverageHold();
            AddSemAverageState();
        }

        private void RemoveStandardAverage()
        {
            Values.Remove("AverageHoldAnnotation");
            Values.Remove("Average Number");
            Values.Remove("Average State");
        }

        private void AddSemAverageHold()
        {
            var averageState = Data.SafeGet<IBooleanParameter>("SemAverageState");

            // The annotation is visible only while SemAverageState is on, and the modifier
            // re-evaluates this whenever that parameter changes.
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
        /// Returns a single space when averaging is off. Otherwise it returns the formatted text,
        /// e.g. a percentage shown as 50 and a count of 100 give "Avg|Hold: 50% of 100".
        /// </summary>
        private string GetAverageHold()
        {
            var averageState = Data.SafeGet<IBooleanParameter>("SemAverageState");
            string averageHold = " ";
            if (averageState.Value)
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
