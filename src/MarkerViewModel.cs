/*
 * View model for one marker, aggregating the per-marker panels added through AddChildVM.
 * Initialize turns the zero-based index into the 1-based MarkerNumber used in the name, short name
 * and tab name. The two lookup methods search the marker's own values first and then go one level
 * down into each child that is a ViewModelBase.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
    public class MarkerViewModel : AggregatingPanelViewModel<IViewData>
    {
        private IDataDictionary DataDictionary { get; set; }

        public int MarkerNumber { get; set; }

        public MarkerViewModel(IDataDictionary dataDictionary, int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(null, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a derived type that skips Initialize keeps
            // MarkerNumber at 0. Initialize also runs before DataDictionary is assigned.
            if (GetType() == typeof(MarkerViewModel))
            {
                Initialize(markerNumber);
            }

            DataDictionary = dataDictionary;
        }

        protected void Initialize(int markerNumber)
        {
            base.Initialize();

            // For example, index 2 gives MarkerNumber 3, so Name reads the marker resource
            // followed by 3.
            MarkerNumber = markerNumber + 1;

            // The lambdas read MarkerNumber on each call, so a later assignment through its public
            // setter changes the displayed names.
            Name.GetFunction = () =>
            {
                return string.Format("{0} {1}", SoftpanelResources.Marker, MarkerNumber);
            };

            ShortName.GetFunction = () =>
            {
                return string.Format("{0} {1}", SoftpanelResources.MarkerShort, MarkerNumber);
            };

            TabName.GetFunction = ShortName.GetFunction;
        }

        public void AddChildVM(IViewModel child)
        {
            AddChild(child, true, false);
        }

        internal IViewValue GetMarkerViewValue(string key)
        {
            var viewvalue = base.Values[key];

            if (viewvalue != null)
            {
                return viewvalue;
            }

            // Children that are not ViewModelBase are skipped. The search goes one level deep only
            // and stops at the first child whose values give a non-null result; if none does, it
            // returns null.
            var valueCollection = ChildViewModels.OfType<ViewModelBase>().Select(child => child.Values);
            
            // If it can't find the view value, it will find next level view model
            foreach (var eachValue in valueCollection)
            {
                viewvalue = eachValue[key];
                if (viewvalue != null)
                {
                    break;
                }
            }
            return viewvalue;
        }

        /// <summary>
        /// Unlike GetMarkerViewValue, this collects every match: the own value first, then the
        /// children's in order. A key present here and in two children gives three entries, and no
        /// match gives an empty list.
        /// </summary>
        internal List<IViewValue> GetMarkerViewValuesList(string key)
        {
            var result = new List<IViewValue>();
            var viewvalue = base.Values[key];
            if (viewvalue != null)
            {
                result.Add(viewvalue);
            }

            var valueCollection = ChildViewModels.OfType<ViewModelBase>().Select(child => child.Values);

            // If it can't find the view value, it will find next level view model
            foreach (var eachValue in valueCollection)
            {
                viewvalue = eachValue[key];
                if (viewvalue != null)
                {
                    result.Add(viewvalue);
                }
            }
            return result;
        }
    }
}
