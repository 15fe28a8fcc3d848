/*
 * Extends the standard save view model with a Demod Info child panel for custom OFDM. The base is
 * always constructed with both trailing flags false. The constructor runs Initialize only for this
 * exact type. Initialize does the base setup, then adds a CustomOfdmSaveDemodInfoViewModel that
 * shares this model and service context and gets a child locator named after the panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    public class CustomOfdmSaveViewModel : SaveViewModel
    {
        public CustomOfdmSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool hasLimitLine = false)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            if (GetType() == typeof(CustomOfdmSaveViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddChild(CreateSaveDemodInfoViewModel("Demod Info"));
        }

        /// <summary>
        /// Model goes through an as cast, so a model that is not an IViewDataEx reaches the child
        /// as null.
        /// </summary>
        private IViewModel CreateSaveDemodInfoViewModel(string name)
        {
            return new CustomOfdmSaveDemodInfoViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(name),
                                                  ServiceContext);
        }

    }
}
