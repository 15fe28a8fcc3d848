namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// Keys of the values that the save and recall pages add and that their subclasses look up.
    /// </summary>
    public static class ValueNames
    {
        /// <summary>The trace selection of a save page.</summary>
        public const string TraceSaveShadow = "TraceSaveShadow";

        /// <summary>The trace selection of a recall page.</summary>
        public const string TraceRecallShadow = "TraceRecallShadow";
    }
}
