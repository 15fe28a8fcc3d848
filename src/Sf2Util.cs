/*
 * Reports whether disk access is blocked by the license. Every read that finds access disallowed
 * also posts a settings-conflict error to the message service, with the DiskAccessBlocked resource
 * filled with "SF2".
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.Ccl.Api;

namespace Xsa.Presentation
{
	static class Sf2Util
	{
		public static bool DiskAccessBlocked
		{
			get
			{
				if (!LicenseUtil.IsDiskAccessAllowed)
				{
					var messageService = InstrumentServiceProvider.GetService<IMessageService>();
					messageService.PostErrorMsg(ScpiStatusNumber.SettingsConflict,
						ApplicationResourceHelper.GetResourceManager(CommonResources.DiskAccessBlocked),
						CommonResources.DiskAccessBlocked,
						new object[] { "SF2" });
					// True is returned after posting, so callers can stop and leave the error
					// shown to the user.
					return true;
				}

				return false;
			}
		}
	}
}
