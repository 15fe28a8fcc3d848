/*
 * View model for the two-window zone span layout: result 1 is the bar window and result 2 is the
 * zoom window. On activation it manually attaches both windows' values and selects the zoom
 * window. It then cycles the "Zone Span" window-number parameter. Parameter fields are fetched in
 * Initialize, which the handlers here depend on.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using System.Linq.Expressions;
using Agilent.SA.Dsp;
using Agilent.SA.Utils;
using Xsa.Presentation;
using Xsa.Presentation.Graph;
using System.Collections.Concurrent;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    public class ZoneSpanViewModel : DualHorizontalResultViewModel
    {		
        #region Construction

        public ZoneSpanViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The guard runs Initialize only when this exact type is constructed. A subclass must
            // call Initialize itself, so it runs once after the whole object is built.
            if (GetType() == typeof(ZoneSpanViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Must run before any handler fires, because SelectionChange and Activated dereference the
        /// fields set here.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            _zoneSpanViewOn = Data.SafeGet<IBooleanParameter>("ZoneSpanViewOn");
            _zoneSpanZoomWindowOn = Data.SafeGet<IBooleanParameter>("ZoneSpanZoomWindowOn");
            _zoneSpanWindowNumber = Data.SafeGet<IIntParameter>("Zone Span");
        }
        #endregion
      
        #region Event Handlers

        protected override void SelectionChange(SelectionChangeInfo info)
        {
            base.SelectionChange(info);

            // Nothing past the base handling happens while the zone span view is off.
            if (_zoneSpanViewOn.Value == false)
                return;

            if (info.Selection.Count > 0)
            {
            }
        }

        protected override void SelectionChanged(Locator oldSelection, Locator newSelection)
        {
            base.SelectionChanged(oldSelection, newSelection);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            var win1 = GetResultByOrdinal(1);
            var win2 = GetResultByOrdinal(2);

            var win1Result = win1 as ZoneSpanBarWindowVM;
            var win2Result = win2 as ZoneSpanZoomWindowVM;

            // Both ordinals must hold the expected window types; otherwise activation does nothing
            // beyond the base call.
            if (win1Result != null && win2Result != null)
            {
                // AttachValues marks the zoom window as manually attached. Its next Activated then
                // detaches before running base activation.
                win1Result.AttachValues();
                win2Result.AttachValues();

                // The parameter ends at 2, matching the selected zoom window. The write of 1 in
                // between makes the final write a change from 1 to 2 rather than a repeat of 2.
                _zoneSpanWindowNumber.Value = 2;

                NavigationService.SelectedResult = win2Result;

                _zoneSpanWindowNumber.Value = 1;

                _zoneSpanWindowNumber.Value = 2;
            }
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
        }

        #endregion

        #region Data Members

        IBooleanParameter _zoneSpanViewOn;
        IBooleanParameter _zoneSpanZoomWindowOn;
        IIntParameter _zoneSpanWindowNumber;
        #endregion

    }
}
