/*
 * Assembles the real-time analyzer measurement bar from its blocks. After the base setup, if the
 * view data is RtsaViewData and its sweep values include Pause, that Pause value takes the place
 * of any Pause already in Connectivity. Blocks B through F are then created as children: B is the
 * shared block B, and C through F are the real-time variants.
 */
using Xsa.Presentation.SweptSA;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    internal class RtsaMeasBarViewModel : MeasBarViewModel
    {
        public RtsaMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            // Initialize runs here only for this exact class, so a subclass decides for itself
            // when it runs.
            if (GetType() == typeof(RtsaMeasBarViewModel))
            {
                Initialize();
            }

        }

        protected void Initialize()
        {
            base.Initialize();

            RtsaViewData viewData = this.ViewData as RtsaViewData;

            // Any existing Pause entry is removed before the add, which leaves Connectivity with
            // one Pause entry, the one from the sweep.
            if (viewData != null && viewData.Sweep.ValuesInfo.KeyMap.ContainsKey("Pause"))
            {
                if (Connectivity.Values.ContainsKey("Pause"))
                {
                    Connectivity.Values.Remove("Pause");
                }
                Connectivity.AddValue(viewData.Sweep.Values["Pause"]);
            }


            // Each block gets its own child locator and is added with updateParent set to true.
            BlockB = new MeasBarBlockBViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block B"), ServiceContext);
            this.AddChild(BlockB, updateParent: true);

            BlockC = new RtsaMeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext);
            this.AddChild(BlockC, updateParent: true);
            
            BlockD = new RtsaMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"), ServiceContext);
            this.AddChild(BlockD, updateParent: true);

            BlockE = new RtsaMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
            this.AddChild(BlockE, updateParent: true);

            BlockF = new RtsaMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F"), ServiceContext);
            this.AddChild(BlockF, updateParent: true);
        }
    }
}
