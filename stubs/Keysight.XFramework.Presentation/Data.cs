// <stubgen> Plain stand-in for the host's namespace Data, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Data
{
    public partial class Add
    {
        public Add() { }
    }
    public partial class Contains
    {
        public Contains() { }
    }
    public partial class Name
    {
        public virtual global::System.Func<dynamic> GetFunction { get; set; }
        public virtual void FireChanged() { }
        public virtual dynamic Value { get; set; }
        public virtual dynamic ValueAsString { get; set; }
        public Name() { }
    }
    public partial class Parent
    {
        public static dynamic Name { get; set; }
        public Parent() { }
    }
    public partial class SafeGet
    {
        public SafeGet() { }
    }
    public partial class SafeGet<T0>
    {
        public SafeGet() { }
    }
    public partial class SafeGetIfExists<T0>
    {
        public SafeGetIfExists() { }
    }
    public partial class SafeGetValue<T0>
    {
        public SafeGetValue() { }
    }
}
