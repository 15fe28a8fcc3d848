using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
	/// <summary>
	/// Base class for the common parts of Measurement Setup data views (i.e., for the carrier setup and scheduled instrument actions data views).
	/// </summary>
	public abstract class MsrMeasSetupViewDataBase : ViewData
    {
        /// <summary>
        /// Key name for the visibility state of the graph on the carrier configuration view.
        /// </summary>
        internal const string GraphOnCarrierConfigVisibleState = "GraphOnCarrierConfigVisibleState";

	    /// <summary>
	    /// Constructor.
	    /// </summary>
	    public MsrMeasSetupViewDataBase(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
			: base(meas, info, context)
		{
		}

        /// <summary>
        /// Allows sub classes to override initialization
        /// </summary>
        protected override void Initialize()
        {
            // Keeps the base initialization; overrides must call base.Initialize.
            base.Initialize();
        }
    }
}
