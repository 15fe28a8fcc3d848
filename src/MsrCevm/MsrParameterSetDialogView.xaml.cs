/*
 * View class for the parameter set dialog page, with only a default constructor.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.MsrCevm
{
    public class MsrParameterSetDialogView : View
    {
        public MsrParameterSetDialogView() : base()
        {
        }
    }
}
