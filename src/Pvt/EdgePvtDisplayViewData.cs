namespace Xsa.Presentation.Pvt
{
	using Keysight.XFramework.Common;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.Application.ResourceCatalog;


	/// <summary>
	/// Exposes the data to be manipulated through the display settings view.
	/// </summary>
	class EdgePvtDisplayViewData : DisplayViewData
	{
		public EdgePvtDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) 
			: base(meas, info, serviceContext)
		{ }

		protected override void AddParameters()
		{
			base.AddParameters();

			// Adds an on/off value for the limit mask to the display settings after the base
			// parameters.
			AddOnOffValue("PVT_LimitMaskState", SoftpanelResources.Methods.LimitMask);
		}
	}
}
