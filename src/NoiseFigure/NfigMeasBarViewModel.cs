/*
 * Assembles the noise figure measurement bar from six blocks, B through G, that share the same
 * view data. B and C use the common block view models, and D to G use noise figure ones, each
 * under its own child locator. The blocks are created and registered as children in that order.
 * The 4U and 6U layout modes are then set to the noise figure variants.
 */
using Agilent.SA.Instrument;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigMeasBarViewModel : MeasBarViewModel
    {
        public NfigMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type. Because it is protected, a subclass can
            // call it itself.
            if (GetType() == typeof(NfigMeasBarViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            BlockB = new MeasBarBlockBViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block B"), ServiceContext);
            BlockC = new MeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext);
            BlockD = new NfigMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"), ServiceContext);
            BlockE = new NfigMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
            BlockF = new NfigMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F"), ServiceContext);
            BlockG = new NfigMeasBarBlockGViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block G"), ServiceContext);
            AddChild(BlockB);
            AddChild(BlockC);
            AddChild(BlockD);
            AddChild(BlockE);
            AddChild(BlockF);
            AddChild(BlockG);
            MeasBarMode4U = MeasBarMode.Nfig4U;
            MeasBarMode6U = MeasBarMode.Nfig6U;
        }

    }
}
