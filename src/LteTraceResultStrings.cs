/*
 * String constants shared across the LTE views. DemodLTELinkType is the dependency name watched by
 * both simplex dialog bases. Most values equal their constant's name, but
 * ResultCascadingInfoViewValueKey holds "ResultCascadingInfo" and ResultIsAlreadyVisible holds a
 * sentence.
 */
namespace Xsa.Presentation
{
	using Agilent.SA.Application.ResourceCatalog;

	public class LteTraceResultStrings
	{
		public const string SelectedCCForTrace = "SelectedCCForTrace";
		public const string ResultCascadingInfoViewValueKey = "ResultCascadingInfo";
		public const string ResultIsAlreadyVisible = "Result is already visible";
		public const string DemodLTELinkType = "DemodLTELinkType";
		public const string WindowTitleString = "WindowTitleString";
		public const string ShowResultMenu = "ShowResultMenu";
		public const string Summary = "Summary";
		public const string Table1 = "Table1";
		public const string Info1 = "Info1";
		public const string Weights1 = "Weights1";
		public const string IsDownlink = "IsDownlink";
	}
}
