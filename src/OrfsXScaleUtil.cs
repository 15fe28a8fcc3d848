/*
 * Derives an X reference level and a per-division scale from a start value and a stop value.
 */
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    public static class OrfsXScaleUtil
    {
        public static void UpdateXRefLevelAndXScalePerDiv(NumericParamValue refLevel, NumericParamValue scalePerDiv,
            EnumParamValue scaleRefPos, double xStart, double xStop)
        {
            // Example with xStart 100 and xStop 600: LEFT gives 100, RIGHT gives 600 and CENTER
            // gives 350. Any other position leaves refLevel unchanged.
            switch ((XRefPositionIQ) scaleRefPos.Value)
            {
                case XRefPositionIQ.LEFT:
                    refLevel.Value = xStart;
                    break;
                case XRefPositionIQ.RIGHT:
                    refLevel.Value = xStop;
                    break;
                case XRefPositionIQ.CENTER:
                    refLevel.Value = (xStop + xStart)/2;
                    break;
            }
            // The span is split into ten divisions and set for every position, for example (600 -
            // 100)/10 = 50.
            scalePerDiv.Value = (xStop - xStart)/10;
        }
    }
}
