using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// Remaps setting keys so a power-versus-time pane reads its own settings instead of those
    /// shared with the other panes.
    /// </summary>
    public class PvtResultSetUtil
    {
        static public ValuesInfo GetPvtValuesInfo(ValuesInfo info)
        {
            // Works on a clone, so the KeyMap of the caller's info is left unchanged.
            ValuesInfo pvtInfo = info.Clone();
            pvtInfo.KeyMap["SweepTime"] = "PvtSweepTime";
            return pvtInfo;
        }

        /// <summary>
        /// Unlike GetPvtValuesInfo, this changes the given instance in place and returns that same
        /// object, so any other holder of it sees the new keys as well.
        /// </summary>
        static public ValuesInfo AddAllPvtKeys(ValuesInfo pvtInfo)
        {
            pvtInfo.KeyMap["ReferenceLevel"] = "PvtReferenceLevelUI";
            // The key name is used exactly as spelled; it has to match the stored setting name.
            pvtInfo.KeyMap["ScalePerDivision"] = "PvtScalePerDivison";
            return pvtInfo;
        }
    }

    /// <summary>
    /// Class that provides view models for Power vs Time in Single View
    /// </summary>
    internal class PvtResultSetViewModel : SingleResultMetricsViewModel
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PvtResultSetViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The viewData.</param>
        /// <param name="parent">The parent View Model.</param>
        /// <param name="viewLocator">The viewLocator.</param>
        /// <param name="serviceContext">The serviceContext.</param>
        public PvtResultSetViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass can run it after its
            // own constructor work.
            if (this.GetType() == typeof(PvtResultSetViewModel))
                Initialize();
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

    }

    /// <summary>
    /// Pvt Marker Table + Pvt
    /// </summary>
    internal class PvtDualResultSetViewModel : DualHorizontalResultViewModel
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PvtDualResultSetViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The viewData.</param>
        /// <param name="parent">The parent View Model.</param>
        /// <param name="viewLocator">The viewLocator.</param>
        /// <param name="serviceContext">The serviceContext.</param>
        public PvtDualResultSetViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this is the concrete type, leaving a subclass to call it
            // once it is ready.
            if (this.GetType() == typeof(PvtDualResultSetViewModel))
                Initialize();
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

    }
    /// <summary>
    /// Pvt Trio = Pvt + Marker Trace + Marker Table
    /// </summary>
    public class PvtTriResultSetViewModel : SingleVertDualHorzResultViewModel
    {

        public PvtTriResultSetViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this is the concrete type, leaving a subclass to call it
            // once it is ready.
            if (this.GetType() == typeof(PvtTriResultSetViewModel))
                Initialize();
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

    }
    /// <summary>
    /// Pvt Quad = Pvt + Trace + Marker Trace + Marker Table
    /// </summary>
    public class PvtQuadResultSetViewModel : QuadResultViewModel
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PvtQuadResultSetViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The viewData.</param>
        /// <param name="parent">The parent View Model.</param>
        /// <param name="viewLocator">The viewLocator.</param>
        /// <param name="serviceContext">The serviceContext.</param>
        public PvtQuadResultSetViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when this is the concrete type, leaving a subclass to call it
            // once it is ready.
            if (this.GetType() == typeof(PvtQuadResultSetViewModel))
                Initialize();
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()

        {
            base.Initialize();
        }

    }

}
