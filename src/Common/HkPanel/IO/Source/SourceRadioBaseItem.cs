/*
 * Supplies display and annotation text for source radio items through optional string factories
 * that only this assembly can set; each read calls the factory again.
 */
namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using System;

    public class SourceRadioBaseItem
    {
        public string DisplayName
        {
            get
            {
                if (DisplayNameFunc != null)
                {
                    return DisplayNameFunc.Invoke();
                }

                // With no factory set, the name reads as an empty string rather than null.
                return string.Empty;
            }
        }

        internal Func<string> DisplayNameFunc { get; set; }

        public string AnnotName
        {
            get
            {
                if (AnnotNameFunc != null)
                {
                    return AnnotNameFunc.Invoke();
                }

                return string.Empty;
            }
        }

        internal Func<string> AnnotNameFunc { get; set; }

        public override string ToString()
        {
            // Calls DisplayNameFunc on every call and wraps the result in braces.
            return "{" + DisplayName + "}";
        }
    }
}
