/*
 * Builds the arbitrary-waveform setup dialog: it reads two capability flags from the platform
 * database in the view data and adds its pages in a fixed order. The order is a basic-control
 * page, an optional waveform-sequences page, an optional waveform-utilities page and a
 * header-utilities page, all sharing the same view data.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	internal class InternalSourceArbSetupDialogViewModel : DialogViewModel
	{
		/// <summary>
		/// Held here because the base is constructed with null view data; it must be set before the
		/// child pages below are created.
		/// </summary>
		private IViewDataEx ViewData { get; set; }
		public InternalSourceArbSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(null, parent, viewLocator, serviceContext)
		{
			ViewData = viewData;

			// Runs only for this exact type, so a subclass that hides Initialize can run its own
			// instead of both.
			if (GetType() == typeof(InternalSourceArbSetupDialogViewModel))
			{
				Initialize();
			}

			var platformDB = ViewData.Data.SafeGet<Hashtable>("PlatformDatabase");

			bool listSequenceSupported    = platformDB.SafeGet<bool>("ListSequenceSupported");
			bool multipleSegmentSupported = platformDB.SafeGet<bool>("IntSrcMultiSegmentSupport");

			AddChild(new InternalSourceArbBasicControlViewModel(ViewData, this, viewLocator.CreateChild("BasicControl"), serviceContext), true);
			if (listSequenceSupported)
			{
				AddChild(new InternalSourceWaveformSequencesViewModel(ViewData, this, viewLocator.CreateChild("WaveformSequences"), serviceContext), true);
			}
			if (multipleSegmentSupported)
			{
				AddChild(new InternalSourceWaveformUtilitiesViewModel(ViewData, this, viewLocator.CreateChild("WaveformUtilities"), serviceContext), true);
			}
			AddChild(new InternalSourceHeaderUtilitesViewModel(ViewData, this, viewLocator.CreateChild("HeaderUtilities"), serviceContext), true);
		}

		protected new void Initialize()
		{
			base.Initialize();
			Name.GetFunction = () =>
			{
				return SoftpanelResources.ArbSetup;
			};
		}

		public override DialogKind Kind
		{
			get
			{
				return (DialogKind)3;
			}
		}
	}
}
