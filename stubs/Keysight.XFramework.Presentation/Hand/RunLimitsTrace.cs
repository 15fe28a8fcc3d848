// Hand-written plain stand-ins (the limit view data's setup): the engine's entries the digital demod trace limits read
// as present, the choices a local enumerated value starts with, and a label. Plain stand-in: no engine logic.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool TraceLimits = Add(data =>
        {
            // The digital demod measurement has six trace limits, with a description and a comment line for each
            // (these replace the one-line lists of RunEmi.cs, which is seeded before this file).
            if (data.Name == "DDEMod")
            {
                ((Keysight.SA.Data.IParameterArray)data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>("LimitDisplay")).Size = 6;
                data["LimitDescription"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "", "", "", "", "", "" }) };
                data["LimitComment"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "", "", "", "", "", "" }) };
            }
        });
    }
}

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
