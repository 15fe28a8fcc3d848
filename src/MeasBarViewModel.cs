/*
 * Drives the measurement bar panel. Initialize adds a connectivity column child, built from the
 * measurement and the bar's view data, then stores the normal modes for 4U and 6U displays.
 * MeasBarMode picks one of the two on every read through DisplayUtil.Is4U. Blocks B to G are
 * settable slots that this class never fills.
 */
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Keysight.SA.Data;

using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Anything that subclasses the MeasBar ViewData will use this class for its ViewModel
    /// </summary>
    internal class MeasBarViewModel : AnnotationPanelViewModelEx
    {
        #region Constructors

        public MeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasBarViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Public Methods

        protected void Initialize()
        {
            base.Initialize();
            AddConnectivityColumn();
            MeasBarMode4U = MeasBarMode.Normal4U;
            MeasBarMode6U = MeasBarMode.Normal6U;
        }

        /// <summary>
        /// Virtual, so a derived type can replace the column. Initialize calls it before the two
        /// modes are assigned.
        /// </summary>
        protected virtual void AddConnectivityColumn()
        {
            Connectivity = new ConnectivityColumnViewModel(Measurement, MeasBarViewData, this, ViewLocator.CreateChild("Connections"), ServiceContext);
            AddChild(Connectivity, true);
        }

        #endregion

        #region Public Properties
        protected override Type ViewType
        {
            get { return typeof(MeasBarView); }
        }

        public MeasBarMode MeasBarMode
        {
            // This is checked on every read, so the result follows the current display size
            // without reassigning either mode.
            get { return DisplayUtil.Is4U(ServiceContext) ? MeasBarMode4U : MeasBarMode6U; }
        }

        protected MeasBarMode MeasBarMode4U { get; set; }

        protected MeasBarMode MeasBarMode6U { get; set; }

        protected MeasurementViewData MeasViewData
        {
            get { return ViewData as MeasurementViewData; }
        }

        protected MeasBarViewData MeasBarViewData
        {
            // If ViewData is not a MeasurementViewData, MeasViewData is null and this throws. If
            // MeasBar is some other type, the result is null.
            get { return MeasViewData.MeasBar as MeasBarViewData; }
        }

        public ConnectivityColumnViewModel Connectivity { get; protected set; }
        /// <summary>
        /// These slots are only assigned from outside this class.
        /// </summary>
        public IViewModel BlockB { get; set; }
        public IViewModel BlockC { get; set; }
        public IViewModel BlockD { get; set; }
        public IViewModel BlockE { get; set; }
        public IViewModel BlockF { get; set; }
        public IViewModel BlockG { get; set; }
        #endregion

        #region Public Commands
        #endregion

        #region Protected Methods
        #endregion
    }
}
