/*
 * Provides the default block view model for the measurement bar and adds no values of its own.
 * Construction runs base initialization only when the runtime type is exactly this class. The view
 * comes from the ViewType override, which returns MeasBarBlockHView.
 */
using Keysight.XFramework.Common;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using System;
using Keysight.SA.Data;

using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// 25.13   All other selections show the common view
    /// </summary>
    internal class MeasBarBlockHDefaultViewModel : DialogPageViewModelEx
    {
        #region Constructors

        public MeasBarBlockHDefaultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLcoator, ServiceContext servicecontext)
            : base(viewData, parent, viewLcoator, servicecontext)
        {
            if (GetType() == typeof(MeasBarBlockHDefaultViewModel))
            {
                Initialize();
            }
        }

        #endregion

        #region Public Methods
        protected void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The view is chosen by this override, not by a View attribute.
        /// </summary>
        protected override Type ViewType { get { return typeof(MeasBarBlockHView); } }
        #endregion

        #region Public Commands

        #endregion

        #region Protected Methods

        #endregion
    }
}
