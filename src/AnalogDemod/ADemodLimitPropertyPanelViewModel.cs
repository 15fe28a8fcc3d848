/*
 * Sets up the analog demod limit property panel. After the base panel is initialized from the view
 * data, it takes the LimitTestTrace enum value from that view data. It marks six of that value's
 * entries as not visible and then adds the value to the panel.
 */
using Agilent.SA.GPSA;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// This class is the view-model definition of AMD limit
    /// view.
    /// </summary>
    [View(typeof(ADemodLimitPropertyPanelView))]
    internal class ADemodLimitPropertyPanelViewModel : LimitPropertyPanelViewModel
    {
        public ADemodLimitPropertyPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            :base(viewData, index, parent, viewLocator, serviceContext)
        {
            // A subclass fails this exact-type check, so it skips this Initialize and has to call
            // it itself.
            if (this.GetType() == typeof(ADemodLimitPropertyPanelViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize(viewData);
            
            // The cast throws InvalidCastException if the LimitTestTrace entry is not a
            // LocalEnumValue<WhichTrace>, and the indexers below need each listed WhichTrace entry
            // to exist.
            var prop = (LocalEnumValue<WhichTrace>)(viewData)["LimitTestTrace"];
            // Hide the trace entries that do not apply to AMD limit testing.
            prop.Values[WhichTrace.Hide].IsVisible = false;
            prop.Values[WhichTrace.Clear].IsVisible = false;
            prop.Values[WhichTrace.AmClear].IsVisible = false;
            prop.Values[WhichTrace.FmClear].IsVisible = false;
            prop.Values[WhichTrace.PmClear].IsVisible = false;
            prop.Values[WhichTrace.AfSpecPhaseClear].IsVisible = false;
            
            AddValue(prop);
        }
    }
}
