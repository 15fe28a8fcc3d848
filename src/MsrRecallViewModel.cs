/*
 * Recall panel for Msr measurements that adds a single ParameterSet child on top of the base
 * recall panel and reports whether masks are supported. Masks get an MsrRecallMaskViewModel.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	#region MsrRecallViewModel

	internal sealed class MsrRecallViewModel : RecallViewModel
	{
		public MsrRecallViewModel(IViewDataEx model, Keysight.XFramework.Presentation.ViewModelBase parent, bool hasMasks = false)
			: base(model, parent, parent.ViewLocator.CreateChild("Recall"), parent.ServiceContext, false, true)
		{
			// The flag is stored before Initialize, so HasMasks already returns the caller's value
			// while initialization runs.
			this._hasMasks = hasMasks;
			this.Initialize();
		}
		protected override bool HasMasks
		{
			get 
			{
				return this._hasMasks;
			}
		}

		private void Initialize()
		{
			base.Initialize();
			this.AddParameterSetViewModel();
		}

		private readonly bool _hasMasks;
		/// <summary>
		/// Guards the ParameterSet child so it is added once, whichever path requests it first.
		/// </summary>
		private bool _isParameterSetViewModelAdded = false;

		protected override Xsa.Presentation.SaveRecall.RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
		{
			// Ensures the ParameterSet child exists before the correction child is created; the
			// call does nothing if it was already added.
			this.AddParameterSetViewModel();
			return base.CreateCorrectionViewModel(childName);
		}

		protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
		{
			// Ensures the ParameterSet child exists before the mask recall child is created.
			AddParameterSetViewModel();
			return new MsrRecallMaskViewModel(this.Model as IViewDataEx, this, childName);
		}

		private void AddParameterSetViewModel() 
		{
			// Repeated calls from Initialize and from the create overrides return here after the
			// first one.
			if (this._isParameterSetViewModelAdded)
			{
				return;
			}
			this.AddChild(this.CreateParameterSetViewModel("ParameterSet"), true);
			this._isParameterSetViewModelAdded = true;
		}

		private IViewModel CreateParameterSetViewModel(string childName)
		{
			return new RecallParameterSetViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
		}
	}

	#endregion // MsrRecallViewModel
}
