/*
 * Holds one licensed option as three strings, each starting empty, and renders them as one
 * comma-separated line with the name quoted, for example "OPT1, 'Description', 1.0".
 */
namespace Xsa.Presentation.Rlbc {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media.Animation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class LicensedItem {
        public string Option { get; set; }
        public string NameDesc { get; set; }
        public string OptionVer { get; set; }

        public LicensedItem() {
            Option = string.Empty;
            NameDesc = string.Empty;
            OptionVer = string.Empty;
        }

        public override string ToString() {
            return string.Format("{0}, '{1}', {2}", Option, NameDesc, OptionVer);
        }
    }
}
