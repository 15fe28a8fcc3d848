/*
 * Supplies block F of the NR 5G EVM measurement bar. After the base setup it adds, in order, an
 * averaging progress annotation, the number of averages, the averaging on/off state, then IF gain
 * and NFE values. The annotation's text comes from GetAverageHold. Its visibility is set from the
 * NR5GEvmAvgEnable parameter, which is also the parameter behind the averaging state value.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.Evm
{
	using System;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;
    internal class NR5GEvmBlockFViewModel : SoAppsMeasBarBlockFViewModel
    {
        public NR5GEvmBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(NR5GEvmBlockFViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();

            AddEvmAverageHold();
            AddEvmAverageState();
            AddIfGain();
            AddNfe();
        }

        /// <summary>
        /// The view class used to render this block.
        /// </summary>
        protected override Type ViewType => typeof(MeasBarBlockFView);

        private void AddEvmAverageHold()
        {
            // The enable parameter is passed to the modifier as its dependency, and the modifier
            // copies its value into the annotation's visibility.
            IBooleanParameter averageState = Data.SafeGet<IBooleanParameter>($"{nameof(ModulationModel.NR5GEvmAvgEnable)}");

            ResultValueEx evmAverageHoldAnnotation = new ResultValueEx("AverageHoldAnnotation")
            {
                GetFunction = GetAverageHold,
                Modifier = new ValueModifier<ResultValueEx>(rv =>
                {
                    rv.IsVisible = averageState.Value;
                }, averageState)
            };
            AddValue(evmAverageHoldAnnotation);

            // Bound directly to the integer average-count parameter, with a label produced by the
            // resource method.
            NumericParamValue numberOfAvgs = new NumericParamValue(Data.SafeGet<IIntParameter>(nameof(ModulationModel.NR5GEvmNumberOfAverages)))
            {
                LabelFunc = SoftpanelResources.Methods.AverageHoldNumberPipe
            };
            AddValue("Average Number", numberOfAvgs);
        }

        /// <summary>
        /// Builds the annotation text. When averaging is off it returns an empty string; otherwise
        /// it prefixes the progress parameter's formatted value, so a formatted value of "40" gives
        /// "Avg|Hold: 40".
        /// </summary>
        private string GetAverageHold()
        {
            // Looked up by name on every call rather than captured, so each call reads the current
            // parameter from Data.
            IBooleanParameter averageState = Data.SafeGet<IBooleanParameter>($"{nameof(ModulationModel.NR5GEvmAvgEnable)}");
            string str = string.Empty;
            if (averageState.Value)
            {
                IDoubleParameter avgHoldProgress = Data.SafeGet<IDoubleParameter>($"{nameof(ModulationModel.NR5GEvmProgressPercentage)}");
                str = $"Avg|Hold: {avgHoldProgress.FormattedValue}";
            }
            return str;
        }

        /// <summary>
        /// Averaging on/off toggle shown with Off/On labels and bound to the same enable parameter
        /// that controls the annotation.
        /// </summary>
        private void AddEvmAverageState()
        {
            BooleanParamValue averageState = new BooleanParamValue(Data.SafeGet<IBooleanParameter>($"{nameof(ModulationModel.NR5GEvmAvgEnable)}"))
            {
                InitLabelType = BoolLabelType.OffOn,
                LabelFunc = SoftpanelResources.Methods.Averaging
            };
            AddValue("Average State", averageState);
        }
    }
}
