// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Model.Common, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Model.Common
{
    public partial class BooleanMetadata
    {
        public BooleanMetadata() { }
    }
    public partial class CollectionComponent
    {
        public CollectionComponent() { }
    }
    public partial class DoubleMetadata
    {
        public DoubleMetadata() { }
    }
    public partial class Layout
    {
        public static dynamic Double { get; set; }
        public static dynamic Value { get; set; }
        public Layout() { }
    }
    public partial class SelectionChangedEventArgs
    {
        public SelectionChangedEventArgs() { }
    }
    public partial class SelectionService
    {
        public SelectionService() { }
        [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
        public partial class SaAppCitPassByValueAttribute : global::System.Attribute
        {
            public SaAppCitPassByValueAttribute(global::System.Type p0) { }
            public SaAppCitPassByValueAttribute() { }
        }
        [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
        public partial class SaAppCitRequestMarshalDeclaration : global::System.Attribute
        {
            public SaAppCitRequestMarshalDeclaration(global::System.Type p0, global::System.Type p1) { }
            public SaAppCitRequestMarshalDeclaration() { }
        }
        public partial class SelectionChangedEventArgs
        {
            public SelectionChangedEventArgs() { }
        }
    }
}
