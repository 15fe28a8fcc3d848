/*
 * View model for the horizontal measurement-bar block. It keeps every value-gathering helper of
 * MeasBarBlockViewModel and binds them to MeasBarBlockHView instead. The base constructor
 * initializes only its own exact type, so this class runs that step itself.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Windows.Controls;
using System.Xaml;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements.Misc;
using FwAdapters = Agilent.SA.Measurements.Adapters.Framework;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Supports MeasBarBlock horizontal annotation.
    /// </summary>
    internal class MeasBarBlockHViewModel : MeasBarBlockViewModel
    {
        #region Construction

        public MeasBarBlockHViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A class deriving from this one fails this test as well, so it must call Initialize
            // from its own constructor.
            if (GetType() == typeof(MeasBarBlockHViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Goes through MeasBarBlockViewModel.Initialize, which forwards to
            // DialogPageViewModelEx.
            base.Initialize();
        }

        #endregion Construction

        #region Values

        protected override Type ViewType { get { return typeof(MeasBarBlockHView); } }

        #endregion // Values
    }

}
