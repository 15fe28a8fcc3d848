/*
 * Builds the save menu for the LTE EVM measurement. Initialize runs the base setup, removes the
 * child whose locator leaf token is "ScreenImage", adds an LteEvmSaveDataViewModel child and then
 * calls AddSaveScreenImage, so the data entry is added before the screen-image step. HasMasks and
 * HasMeasData both report false. The constructor calls Initialize only for this exact type, so a
 * subclass must call it after its own construction.
 */
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

using Agilent.SA.Utils;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    internal class LteEvmSaveViewModel : SaveViewModel
    {
        public LteEvmSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            // Derived classes are responsible for calling Initialize
            if (GetType() == typeof(LteEvmSaveViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            IViewModel child = this.ChildViewModels.FirstOrDefault(item => item.ViewLocator.LeafTokenName == "ScreenImage");

            this.RemoveChild(child, false, true);

            this.AddChild(CreateSaveTraceViewModel("Mesurement Data"), true, false);

            this.AddSaveScreenImage();
        }

        private IViewModel CreateSaveTraceViewModel(string childName)
        {
            // The data child shares this model and service context, and its locator is created
            // under this view model's locator with the given name.
            return new LteEvmSaveDataViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }

        protected override bool HasMasks
        {
            get
            {
                return false;
            }
        }

        protected override bool HasMeasData
        {
            get
            {
                return false;
            }
        }
    }
}
