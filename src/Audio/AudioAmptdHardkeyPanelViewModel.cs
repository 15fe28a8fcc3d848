/*
 * Amplitude hardkey panel for the audio measurement. After base initialization it names itself
 * Amplitude and adds one child panel, the attenuation settings panel, which is fed by the Atten
 * child of its model.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
	public class AudioAmptdHardkeyPanelViewModel: HardkeyPanelViewModel
	{
		public AudioAmptdHardkeyPanelViewModel(IViewDataEx vd, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vd, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(AudioAmptdHardkeyPanelViewModel))
			{
				Initialize();
			}
		}
		protected void Initialize()
		{
			base.Initialize();

			Name.GetFunction = SoftpanelResources.Methods.Amplitude;

			// The cast requires Model to be an AudioAmplitudeViewData; any other view data throws
			// InvalidCastException here.
			var viewData = (AudioAmplitudeViewData)Model;
			AddChild(new AmptdAttenPanelViewModel(viewData.Atten, this, ViewLocator.CreateChild("Atten"), ServiceContext), true);

		}
	}
}
