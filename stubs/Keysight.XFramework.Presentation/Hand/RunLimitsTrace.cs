// Hand-written plain stand-ins (the trace limit view data's setup): the choices a local enumerated value starts with,
// and a label. Plain stand-in: no engine logic.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Linq;

    public partial class LocalEnumMembers<T0>
    {
        /// <summary>An enumeration's value starts with one choice per member of the enumeration.</summary>
        public LocalEnumMembers()
        {
            if (typeof(T0).IsEnum) AddRange(Enum.GetValues(typeof(T0)).Cast<T0>());
        }
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class SoftpanelResources
    {
        public partial class Methods
        {
            public static global::System.Func<string> XAxisUnit { get; set; } = () => "XAxisUnit";
        }
    }
}
