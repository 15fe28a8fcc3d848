/*
 * Assembles block F of the measurement bar with average and trigger items, and defines an LTEA
 * variant that adds the LTE block F components. The variant overrides AddTrigger with an empty
 * body. When its Initialize chains into the F block's Initialize, the trigger call adds nothing,
 * so the variant ends up with the average item followed by the LTE items.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation
{
    class MeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasBarBlockFViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddAverage();
            AddTrigger();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockFView); }
        }
    }

    class LTEAMeasBarBlockFViewModel :  MeasBarBlockFViewModel
    {
        public LTEAMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LTEAMeasBarBlockFViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddLteBlockFComponents();
        }

        /// <summary>
        /// Left empty, so the AddTrigger call in MeasBarBlockFViewModel.Initialize adds no trigger
        /// item for this variant.
        /// </summary>
        protected override void AddTrigger()
        {
        }

    }
}
