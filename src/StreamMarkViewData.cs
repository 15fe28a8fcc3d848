/*
 * Trigger view data for stream mark settings, limited to the trigger sources in SupportedTriggers.
 * The constructor adds the stream mark bit values, copies the values info, replaces the copy's
 * TriggerSource entry with a filtered one and passes that copy to AddParameters.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class StreamMarkViewData : TriggerViewData
    {
        public StreamMarkViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext, false)
        {
            OutputViewData.AddStreamMarkBitValues(this, Data);

            var backinfo = info.Clone();

            // TriggerSource may be a map from source to label or a plain list; anything that is
            // not such a map is cast to a list.
            IDictionary<object, LabelProvider> triglabs = info.MiscItems["TriggerSource"] as IDictionary<object, LabelProvider>;
            if (triglabs != null)
            {
                var filtered = new Dictionary<object, LabelProvider>();
                // Filtering walks SupportedTriggers, so the result follows its order: a list of
                // Line, Free and External1 becomes External1, Free, Line, and any source not in
                // the array is dropped.
                foreach (TriggerSource ts in SupportedTriggers)
                {
                    if (triglabs.ContainsKey(ts)) filtered.Add(ts, triglabs[ts]);
                }

                // Remove followed by Add replaces the entry on the copy.
                backinfo.MiscItems.Remove("TriggerSource");
                backinfo.MiscItems.Add("TriggerSource", filtered);
            }
            else
            {
                var triglist = (List<object>)info.MiscItems["TriggerSource"];
                var filtered = new List<object>();
                foreach (TriggerSource ts in SupportedTriggers)
                {
                    if (triglist.Contains(ts)) filtered.Add(ts);
                }

                backinfo.MiscItems.Remove("TriggerSource");
                backinfo.MiscItems.Add("TriggerSource", filtered);
            }

            AddParameters(backinfo);
        }

        /// <summary>
        /// The SupportedTriggers property hands out this same seven-entry array instance, shared by
        /// all instances.
        /// </summary>
        protected static TriggerSource[] s_supportedTriggers = new TriggerSource[] { TriggerSource.External1,
             TriggerSource.Free, TriggerSource.External2, TriggerSource.Video, TriggerSource.Line, TriggerSource.RfBurst, TriggerSource.FastFrame };

        public static TriggerSource[] SupportedTriggers
        {
            get { return s_supportedTriggers; }
        }
    }
}
