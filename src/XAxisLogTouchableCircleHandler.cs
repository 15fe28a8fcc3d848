/*
 * Touch handler for limit points on a log-frequency X axis. Hit testing compares positions in
 * log10 space against log10 of the stored point, and updates convert X back to linear before the
 * base handler receives them.
 */
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class XAxisLogTouchableCircleHandler : TouchableCircleHandler
    {
        public XAxisLogTouchableCircleHandler(IViewDataEx viewData, string selectedIndexKey, string xarrayKey, string yarrayKey, string xoffsetKey = null, string yoffsetKey = null) : base(viewData, selectedIndexKey, xarrayKey, yarrayKey, xoffsetKey, yoffsetKey)
        {
        }

        public IViewValue StartFrequency { get; set; }
        public IViewValue StopFrequency { get; set; }
        protected override bool IsInXRange(double testValue, int limitIndex)
        {
            if (_xArray.Value == null)
                return false;

            // The hit window is ±1/33 of the log span around the point. For example, 10 Hz to 10
            // MHz spans 6 decades, giving about ±0.18 decade around log10(1000) = 3.
            var start = Math.Log10((double)StartFrequency.Value);
            var stop = Math.Log10((double)StopFrequency.Value);
            var xdata = (stop - start) / 33f;
            var stl = Math.Log10(_xArray.Value.Value[limitIndex]);

            return ((stl - xdata) <= testValue && testValue <= (stl + xdata));
        }

        public override void UpdateValue(double xValue, double yValue)
        {
            // For example, an xValue of 3 becomes 1000.
            xValue = Math.Pow(10, xValue);
            base.UpdateValue(xValue, yValue);
        }
    }
}
