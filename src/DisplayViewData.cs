/*
 * Publishes two selectable enum values to the soft panel: one listing the measurement's built-in
 * views and one listing its user-generated views. The constructor calls the virtual AddParameters,
 * which builds both lists from the measurement's view infos and registers them with AddValue.
 * Because that call is virtual and made from the constructor, an override runs before the body of
 * any subclass constructor.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class DisplayViewData : ViewData
    {
        public DisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddParameters();
        }

        /// <summary>
        /// The built-in list starts on the active view's label, while the user list gets no
        /// starting value. A view info that is not selectable appears in neither list, and every
        /// selectable one lands in exactly one of them, split by IsUserGen.
        /// </summary>
        protected virtual void AddParameters()
        {
            _views = new LocalEnumValueEx<string>("Views");
            _views.Values.AddRange(GetViewNames());

            _views.Value = Measurement.MeasurementInfo.ActiveViewInfo.Label;
            _views.LabelFunc = SoftpanelResources.Methods.View;
            AddValue(_views);

            _userViews = new LocalEnumValueEx<string>("UserViews");
            _userViews.Values.AddRange(GetUserViewNames());
            _userViews.LabelFunc = SoftpanelResources.Methods.UserView;
            AddValue(_userViews);
        }

        private List<string> GetViewNames()
        {
            var layout = new List<string>();

            foreach (IViewInfo vi in Measurement.MeasurementInfo.ViewInfos)
            {
                if (vi.IsSelectable && !vi.IsUserGen)
                    layout.Add(vi.Label);
            }

            return layout;
        }

        private List<string> GetUserViewNames()
        {
            var layout = new List<string>();

            foreach (IViewInfo vi in Measurement.MeasurementInfo.ViewInfos)
            {
                if (vi.IsSelectable && vi.IsUserGen)
                    layout.Add(vi.Label);
            }

            return layout;
        }

        private LocalEnumValueEx<string> _views;
        private LocalEnumValueEx<string> _userViews;
    }
}
