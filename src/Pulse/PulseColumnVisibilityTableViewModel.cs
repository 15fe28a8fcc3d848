/*
 * Builds a dialog page of on/off toggles, one for each element of the list parameter stored under
 * the given key. The constructor sets the page name from the supplied label function. It then
 * pairs each list index with a ListElementBooleanParamValue bound to that element and labelled
 * with the GUI name of a table metric.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using resultData = Agilent.SA.Measurements.Pulse.ResultData;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulseColumnVisibilityTableView))]
    internal sealed class PulseColumnVisibilityTableViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="key">Key location string.</param>
        /// <param name="labelFunc">Label function.</param>
        public PulseColumnVisibilityTableViewModel(IViewDataEx viewData, ViewModelBase parent, string key, Func<string> labelFunc) 
            : base(viewData, parent, parent.ViewLocator.CreateChild(key), parent.ServiceContext)
        {
            Initialize();

            Name.GetFunction = labelFunc;

            //Store the list parameter used by this view.
            IListParameter list = Data.SafeGet<IListParameter>(key);
            
            for (var index = 0; index < list.Value.Length; index++)
            {
                // List index n maps to metric value n + 2, so index 0 is (TableMetric)2 and index
                // 1 is (TableMetric)3. Because `metric` is declared inside the loop body, each
                // label lambda captures its own value rather than the last one.
                TableMetric metric = (TableMetric)(index + 2);
                AddValue(new ListElementBooleanParamValue(
                    "TableMetric" + index.ToString(),
                    list,
                    index,
                     (IBooleanParameter) new BooleanParameter()) { TrueLabelFunc = () => metric.GetGuiName() });
            }
           
        }
    }
}
