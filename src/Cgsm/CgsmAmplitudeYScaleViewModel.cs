/*
 * Shows or hides the amplitude Y-scale values whenever the selected result changes. When the newly
 * selected view model is a marker trace result, the reference level and scale-per-division values
 * are made visible, pointed at zero-span parameters of Data and given dBm and dB units. For any
 * other selection, both values are hidden. The constructor runs Initialize only for this exact
 * type, so a derived class is left to call it itself.
 */
using System.Linq.Expressions;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cgsm
{
    [View(typeof(AmplitudeYScaleView))]
    internal class CgsmAmplitudeYScaleViewModel : AmplitudeYScaleViewModel
    {
        //----------------------------------------------------------------------
        public CgsmAmplitudeYScaleViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // GetType returns the runtime type, so this is false for a derived class, and
            // Initialize is skipped here.
            if (this.GetType() == typeof(CgsmAmplitudeYScaleViewModel))
            {
                Initialize(viewData);
            }
        }


		#region Protected Methods

		//----------------------------------------------------------------------
		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
			// The base OnSelectedResultChanged is not called; the selection handling is replaced
			// entirely by SwitchContexts.
			SwitchContexts(e);
		}


		#endregion ############################################ Protected Methods #


		#region Private Methods

		//----------------------------------------------------------------------
		private void SwitchContexts(SelectionChangeInfo e)
		{
			// Both casts assume that Values holds these keys as NumericParamValue entries; a value
			// of another type makes the cast throw InvalidCastException.
			NumericParamValue paramValRefLvl = (NumericParamValue)Values["ReferenceLevel"];
			NumericParamValue paramValYscale = (NumericParamValue)Values["ScalePerDivision"];

			IViewModel selectionViewModel = NavigationService.GetViewModel(e.Selection);

			// The parameters are swapped again on every selection of a marker trace result, not
			// just the first.
			if ((selectionViewModel is MarkerTraceResultViewModel))
			{
				paramValRefLvl.IsVisible = true;
                // Points the reference level value at the ZeroSpanRefValue parameter of Data and
                // restricts its units to dBm.
                paramValRefLvl.SafeSwapParam<DoubleParameter>(Data, "ZeroSpanRefValue");
                paramValRefLvl.Units = UnitTerminations.DbmOnlyUnits;

				paramValYscale.IsVisible = true;
                paramValYscale.SafeSwapParam<DoubleParameter>(Data, "ZeroSpanScalePerDiv");
                paramValYscale.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
			}
			else
			{
				// The values are only hidden; their parameter binding from an earlier marker trace
				// selection stays as it was.
				paramValRefLvl.IsVisible = false;
				paramValYscale.IsVisible = false;
			}
		}


		#endregion ########################################### Private Methods #
    }
}
