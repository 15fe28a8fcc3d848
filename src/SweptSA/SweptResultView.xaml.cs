/*
 * Keeps the left and right color bars' top margins level with the trace control's grid top
 * whenever the view is resized, changing only the top edge of each margin.
 */
using Keysight.XFramework.Controls;
using System.Windows;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Interaction logic for SweptResultView.xaml
    /// </summary>
    public partial class SweptResultView : View
    {
        public SweptResultView()
        {
            InitializeComponent();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            double gridTopMarginFromActualPerimeter = TraceControl.GetGridTopPerimeter();
            // The comparison is exact, so any difference between the two doubles, however small,
            // replaces the margin.
            if (gridTopMarginFromActualPerimeter != LeftColorBar.Margin.Top)
            {
                LeftColorBar.Margin = SetNewTopMargin(LeftColorBar.Margin, gridTopMarginFromActualPerimeter);
            }

            if (gridTopMarginFromActualPerimeter != RightColorBar.Margin.Top)
            {
                RightColorBar.Margin = SetNewTopMargin(RightColorBar.Margin, gridTopMarginFromActualPerimeter);
            }
        }

        protected Thickness SetNewTopMargin(Thickness currentMargin, double topMarginValue)
        {
            Thickness returnValue = currentMargin;
            // Copies left, right and bottom from the current margin, so margin (4,0,4,2) with top
            // 12 becomes (4,12,4,2).
            returnValue = new Thickness(currentMargin.Left, topMarginValue, currentMargin.Right, currentMargin.Bottom);
            return returnValue;
        }
    }
}
