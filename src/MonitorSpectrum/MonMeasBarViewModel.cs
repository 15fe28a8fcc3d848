/*
 * Supplies the measurement bar view models for monitor spectrum. The base class fills slot E with
 * the monitor spectrum block and slot F with the SoApps block. The LTE variant replaces both
 * blocks, and the Bluetooth variant replaces only block F and inherits block E. Each constructor
 * runs Initialize only when the object is its exact type, so the base.Initialize chain runs once.
 */
using Xsa.Presentation.LTEA;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.BluetoothTxAnalysis;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class MonMeasBarViewModel : MeasBarViewModelStandard
    {
        public MonMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived
            if (GetType() == typeof(MonMeasBarViewModel))
                Initialize();
        }

        /// <summary>
        /// Adds nothing of its own; it gives the exact-type check a method to call that chains to
        /// the standard meas bar initialization.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockE()
        {
            // The child locator names the block by its slot. The LTE and Bluetooth overrides reuse
            // the same child names for their replacement blocks.
            return new MonMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE", LocatorTokenFlags.Default), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new SoAppsMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.Default), ServiceContext);
        }
    }

    internal class LteMonMeasBarViewModel : MonMeasBarViewModel
    {
        public LteMonMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived
            if (GetType() == typeof(LteMonMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Both slots are overridden here, so neither monitor spectrum block from the base class
        /// appears on the LTE bar.
        /// </summary>
        protected override IViewModel CreateBlockE()
        {
            return new LTEAMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE", LocatorTokenFlags.Default), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new LTEAMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.Default), ServiceContext);
        }
    }

    internal class BluetoothMonMeasBarViewModel : MonMeasBarViewModel
    {
        public BluetoothMonMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived
            if (GetType() == typeof(BluetoothMonMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Block E is not overridden, so the Bluetooth bar keeps the MonMeasBarBlockEViewModel
        /// created by its base class.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new TxAnalysisMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.Default), ServiceContext);
        }
    }
}
