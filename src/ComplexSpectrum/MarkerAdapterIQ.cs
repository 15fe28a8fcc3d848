using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    public class MarkerAdapterIQ : Xsa.Presentation.Graph.MarkerAdapterIQ
    {
        public MarkerAdapterIQ(IViewDataEx viewData) : base(viewData)
        {
        }

        protected override void InitKeysIQ()
        {
            KeysIQ = new KeyNamesIQ
            {
                I = "SPEC_MarkerIValue",
                Q = "SPEC_MarkerQValue"
            };
        }
    }
}
