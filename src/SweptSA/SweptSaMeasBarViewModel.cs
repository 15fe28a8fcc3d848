/*
 * Assembles the Swept SA measurement bar from six block view models, B through G. Each block gets
 * a child locator and is registered as a child in that order. Block F comes from an overridable
 * factory, so a subclass can supply its own block F and reuse the rest.
 */
using DO = Keysight.XFramework.Common.DiagOut;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Instrument.Shared;
using System.Windows;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Vsa;


using Agilent.SA.Application.ResourceCatalog;

using Agilent.SA.Types;
using Agilent.SA.Measurements.Rtsa;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// MeasBarViewModel for Swept SA
    /// </summary>
    class SweptSaMeasBarViewModel : MeasBarViewModel
    {
        #region constructors

        public SweptSaMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
           : base(viewData, parent, viewLocator, servicecontext)
        {
            // Only the exact type initializes here, so a derived type's own fields are set before
            // Initialize makes the virtual CreateBlockFViewMode call.
            if (GetType() == typeof(SweptSaMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.BlockB = new MeasBarBlockBViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block B"), base.ServiceContext);
            base.AddChild(this.BlockB);
            this.BlockC = new MeasBarBlockCViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block C"), base.ServiceContext);
            base.AddChild(this.BlockC);
            this.BlockD = new SweptSAMeasBarBlockDVm(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block D"), base.ServiceContext);
            base.AddChild(this.BlockD);
            this.BlockE = new SweptSaMeasBarBlockEViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block E"), base.ServiceContext);
            base.AddChild(this.BlockE);
            this.BlockF = CreateBlockFViewMode();
            base.AddChild(this.BlockF);
            // Block G holds a detector block, but its locator is named "MeasBar Block H".
            this.BlockG = new DetectorMeasBarBlockViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block H"), base.ServiceContext);
            base.AddChild(this.BlockG);
        }

        /// <summary>
        /// Default block F for swept SA; override this to use another block F view model.
        /// </summary>
        protected virtual IViewModel CreateBlockFViewMode()
        {
            return new SweptSaMeasBarBlockFViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBar Block F"), base.ServiceContext);
        }

        #endregion constructors
    }
}
