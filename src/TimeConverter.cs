/*
 * Formats and parses time values in seconds along with kilo-, milli-, micro- and nano-prefixed
 * units. Every constructor passes the same unit set and forwards at most one extra setting to the
 * numeric converter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    public class TimeConverter : NumericConverter
    {
        public TimeConverter() : base(new Units("s", "ks", "ms", "µs", "ns")) { }
        public TimeConverter(int precision) : base(new Units("s", "ks", "ms", "µs", "ns"), precision) { }
        public TimeConverter(Format format) : base(new Units("s", "ks", "ms", "µs", "ns"), format) { }
        public TimeConverter(DisplayFormat displayFormat) : base(new Units("s", "ks", "ms", "µs", "ns"), displayFormat) { }
        public TimeConverter(Scaling scaling) : base(new Units("s", "ks", "ms", "µs", "ns"), scaling) { }
    }
}
