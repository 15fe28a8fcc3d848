/*
 * Holds a radio band value and an optional callback; Apply hands the value to the callback and
 * does nothing when none is set.
 */
namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using System;
    using Agilent.SA.Types;

    public class SourceRadioBandItem : SourceRadioBaseItem
    {
        public ListSequencerRadioBand Value { get; set; }

        public Action<ListSequencerRadioBand> ApplyAction { get; set; }

        internal void Apply()
        {
            if (ApplyAction != null)
            {
                ApplyAction(Value);
            }
        }
    }
}
