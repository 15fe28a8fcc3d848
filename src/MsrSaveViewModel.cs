/*
 * Save panel for Msr measurements. In place of a measurement report child, it adds a ParameterSet
 * save child that uses the same view data and service context, under the "ParameterSet" locator
 * branch.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	#region MsrSaveViewModel

	internal sealed class MsrSaveViewModel : SaveViewModel
	{
		public MsrSaveViewModel(IViewDataEx model, Keysight.XFramework.Presentation.ViewModelBase parent)
			: base(model, parent, parent.ViewLocator.CreateChild("Save"), parent.ServiceContext, false, true)
		{
			this.Initialize();
		}

		protected override void AddMeasReportViewModel()
		{
			// This override replaces the report hook's body, so the child added is a parameter set
			// save view.
			this.AddChild(this.CreateParameterSetViewModel("ParameterSet"), true);
		}

		private IViewModel CreateParameterSetViewModel(string childName)
		{
			return new SaveParameterSetViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
		}
	}

	#endregion // MsrSaveViewModel
}
