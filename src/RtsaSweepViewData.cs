/*
 * Sweep panel for the Rtsa measurement. It keeps the common sweep controls and adds a pause/resume
 * entry. The entry's OnPause handler flips the m_isPausing flag in the measurement data.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
	public class RtsaSweepViewData :  SweepViewData
	{
		public RtsaSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
		}

		protected override void AddSweepControlParameters()
		{
			AddCommonSweepControlParameters();
			AddPauseResume(ValuesInfo, OnPause);
		}

		public override void OnPause()
		{
			// toggle IsPausing and set ResumeIO bit if were resuming
			var reg = this.Data.SafeGet("m_isPausing") as IBooleanParameter;

			if (reg != null)
			{
				bool pause = !reg.Value;
				// The ResumeIO flag is set only on the paused-to-running transition, and only if
				// that parameter exists. If m_isPausing is missing, OnPause does nothing.
				var resume = Data.Contains(PropertyNames.ResumeIO) ? Data.SafeGet<IBooleanParameter>(PropertyNames.ResumeIO) : null;
				if (!pause && resume != null)
				{
					resume.Value = true;
				}

				// Toggle Pausing
				reg.Value = pause;    // Toggle register
			}
		}
	}
}
