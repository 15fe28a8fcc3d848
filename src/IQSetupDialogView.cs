using Keysight.XFramework.Presentation;
using System;

using Keysight.SA.Data;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;


namespace Xsa.Presentation
{
    internal class IQSetupDialogViewModel : DialogViewModel
    {
        public IQSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
           : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check means a derived type does not get this Initialize call from
            // here.
            if (GetType() == typeof(IQSetupDialogViewModel))
            {
                Initialize();
            }
            // viewData must be an InputOutputViewData: the 'as' cast yields null for any other
            // type, and reading IqSetup then throws NullReferenceException. Both pages share the
            // same IqSetup object, and each gets its own child locator.
            AddChild(new ISetupDialogViewModel((viewData as InputOutputViewData).IqSetup, this, ViewLocator.CreateChild("ISetup"), serviceContext), true, false);
            AddChild(new QSetupDialogViewModel((viewData as InputOutputViewData).IqSetup, this, ViewLocator.CreateChild("QSetup"), serviceContext), true, false);
        }
        protected void Initialize()
        {
            base.Initialize();
            // The title comes from a delegate rather than a string stored once.
            Name.GetFunction = () => SoftpanelResources.IQSetupTitle;
        }


    }

    [View(typeof(ISetupDialogView))]
    internal class ISetupDialogViewModel : DialogPageViewModelEx
    {
        public ISetupDialogViewModel(IViewDataEx viewdata, IViewModel parent, Keysight.XFramework.Common.Locator viewlocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(ISetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The probe action and child page are added before the view data's values are copied
            // in by name.
            AddParameters();
            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = () => SoftpanelResources.ISetup;
        }

        private void AddParameters()
        {
            var iProbeDialogViewModel = new IProbeDialogViewModel(ViewData, this,
                ViewLocator.CreateChild("iProbeDialog"), ServiceContext);

            ActionValue iProbeDialogAction = new ActionValue("iProbeDialogAction");
            iProbeDialogAction.LabelFunc = SoftpanelResources.Methods.IProbe;
            // The lambda captures the probe page created above, so every press switches to that
            // same instance.
            iProbeDialogAction.Action = () => SwitchPage(iProbeDialogViewModel);
            AddValue(iProbeDialogAction);

            AddChild(iProbeDialogViewModel, true, false);//Mark the ViewModel for the new window as a child of the present ViewModel                
        }

        public ActionValue iProbeDialogAction
        {
            get { return (ActionValue)Values["iProbeDialogAction"]; }
        }
    }

        [View(typeof(QSetupDialogView))]
    internal class QSetupDialogViewModel : DialogPageViewModelEx
    {
        public QSetupDialogViewModel(IViewDataEx viewdata, IViewModel parent, Keysight.XFramework.Common.Locator viewlocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(QSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddParameters();
            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = () => SoftpanelResources.QSetup;
        }

        private void AddParameters()
        {
            var QProbeDialogViewModel = new QProbeDialogViewModel(ViewData, this,
                ViewLocator.CreateChild("QProbeDialog"), ServiceContext);

            ActionValue QProbeDialogAction = new ActionValue("QProbeDialogAction");
            QProbeDialogAction.LabelFunc = SoftpanelResources.Methods.QProbe;
            // Every press switches to the single QProbeDialogViewModel built above.
            QProbeDialogAction.Action = () => SwitchPage(QProbeDialogViewModel);
            AddValue(QProbeDialogAction);

            AddChild(QProbeDialogViewModel, true, false);//Mark the ViewModel for the new window as a child of the present ViewModel  

            // The key string is also the lookup key used by BbiqIOSetupQSameAsI below, so both
            // strings must stay identical or that cast gets the wrong entry or none.
            EnumParamValue QSameAsI = new EnumParamValue(Data, "BBIQ I/O Setup QSameAsI");
            QSameAsI.LabelFunc = SoftpanelResources.Methods.QSameAsI;
            AddValue(QSameAsI);

        }

        public ActionValue QProbeDialogAction
        {
            get { return (ActionValue)Values["QProbeDialogAction"]; }
        }
        /// <summary>
        /// The property name differs from the stored key; the getter casts whatever is stored under
        /// the key to EnumParamValue.
        /// </summary>
        public EnumParamValue BbiqIOSetupQSameAsI
        {
            get { return (EnumParamValue)Values["BBIQ I/O Setup QSameAsI"]; }
        }
    }

}
