//------------------------------------------------------------------------------
//	Filename:	ToiMeasSetupViewData.cs
//

using System;
using System.Linq;



using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Dsp;
using Keysight.XFramework.Common;



using Agilent.SA.Vsa;


namespace Xsa.Presentation.Toi
{
    class ToiMeasSetupViewData: MeasSetupViewData
    {
        /// <summary>
        /// Builds the setup tree. The settings and global views become children under named tabs,
        /// while the zero-span setup is attached through its property instead of a tab.
        /// </summary>
        public ToiMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
            AddChild(SettingsTab, new MeasSetupSettingsViewData(meas, info, serviceContext));
            AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));

            // Assigning through the property rather than the field is what registers this view
            // data in ViewDataCollection.
            ZeroSpanSetup = new ZeroSpanSetupViewData(meas, info, serviceContext);
        }

        IViewDataEx _zeroSpanSetup;
        public IViewDataEx ZeroSpanSetup
        {
            get
            {
                return _zeroSpanSetup;
            }
            set
            {
                if (value != _zeroSpanSetup)
                {
                    _zeroSpanSetup = value;
                }
                // Runs even when the value is unchanged, so reassigning the same instance still
                // leaves it registered, and the Contains check stops a repeated assignment from
                // adding it twice.
                if (!ViewDataCollection.Contains(_zeroSpanSetup))
                {
                    ViewDataCollection.Add(_zeroSpanSetup);
                }
            }
        }
    }
}
