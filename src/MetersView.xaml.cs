/*
 * Lays out the meter graphic on its canvas from the control width alone: three vertical bars, each
 * with a limit rectangle, left and right edge lines, a limit line, a maximum power line, an arrow
 * line and a limit label. MeasureOverride recomputes the layout on every measure pass, so the
 * figures follow any resize.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    /// <summary>
    /// MetersView.xaml の相互作用ロジック
    /// </summary>
    public partial class MetersView : View
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MetersView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ダイアログの図を描くメソッド
        /// </summary>
        private void DrawFigures(Size controlSize)
        {
            // Bars take 15% and margins 13.75% of the width, so three bars and four margins fill
            // exactly 100%. For width 400: bar 60, margin 55, bar lefts at 55, 170 and 285, the
            // last bar ends at 345 and its margin closes at 400.
            double BarWidth = controlSize.Width * 0.150;

            double BarMargin = controlSize.Width * 0.1375;

            //縦棒3本分のプログレスバーの図形を作る
            Bar1.Width = BarWidth;
            Canvas.SetBottom(Bar1, 0);
            Canvas.SetLeft(Bar1, BarMargin);
            Bar2.Width = BarWidth;
            Canvas.SetBottom(Bar2, 0);
            Canvas.SetLeft(Bar2, BarWidth + 2 * BarMargin);
            Bar3.Width = BarWidth;
            Canvas.SetBottom(Bar3, 0);
            Canvas.SetLeft(Bar3, BarWidth * 2 + 3 * BarMargin);

            // Limit rectangles are 2.5 narrower than the bar and shifted right by 1, so they sit
            // inside the bar outline. The clamp keeps the width from going negative when the
            // control is narrower than about 16.7, which WPF would reject.
            Bar1Limit.Width = BarWidth-2.5<0 ? 0 : BarWidth - 2.5;
            Canvas.SetBottom(Bar1Limit, 0);
            Canvas.SetLeft(Bar1Limit, 1 + BarMargin);

            Bar2Limit.Width = BarWidth - 2.5 < 0 ? 0 : BarWidth - 2.5;
            Canvas.SetBottom(Bar2Limit, 0);
            Canvas.SetLeft(Bar2Limit, 1 + BarWidth + 2 * BarMargin);

            Bar3Limit.Width = BarWidth - 2.5 < 0 ? 0 : BarWidth-2.5;
            Canvas.SetBottom(Bar3Limit, 0);
            Canvas.SetLeft(Bar3Limit, 1 + (BarWidth * 2 + 3 * BarMargin));

            //上下左右の図形を作る
            TopLine.X1 = 0;
            TopLine.X2 = controlSize.Width;
            BottomLine.X1 = 0;
            BottomLine.X2 = controlSize.Width;
            // Three bars plus four margins, which is the full control width.
            RightLine.X1 = 3 * (BarWidth + BarMargin) + BarMargin;
            RightLine.X2 = 3 * (BarWidth + BarMargin) + BarMargin;

            //プログレスバーの縦線を描画する
            Bar1LeftVerticalLine.X1 = BarMargin - 0.5;
            Bar1LeftVerticalLine.X2 = BarMargin - 0.5;
            Bar2LeftVerticalLine.X1 = BarWidth + 2 * BarMargin - 0.5;
            Bar2LeftVerticalLine.X2 = BarWidth + 2 * BarMargin - 0.5;
            Bar3LeftVerticalLine.X1 = (BarWidth * 2) + BarMargin * 3 - 0.5;
            Bar3LeftVerticalLine.X2 = (BarWidth * 2) + BarMargin * 3 - 0.5;

            Bar1RightVerticalLine.X1 = (BarMargin + BarWidth) + 0.5;
            Bar1RightVerticalLine.X2 = (BarMargin + BarWidth) + 0.5;
            Bar2RightVerticalLine.X1 = 2 * (BarWidth + BarMargin) + 0.5;
            Bar2RightVerticalLine.X2 = 2 * (BarWidth + BarMargin) + 0.5;
            Bar3RightVerticalLine.X1 = 3 * (BarWidth + BarMargin) + 0.5;
            Bar3RightVerticalLine.X2 = 3 * (BarWidth + BarMargin) + 0.5;

            //リミットラインを描く
            Bar1LimitLine.X1 = BarMargin;
            Bar1LimitLine.X2 = BarMargin + BarWidth;
            Bar2LimitLine.X1 = BarWidth + 2 * BarMargin;
            Bar2LimitLine.X2 = 2 * (BarMargin + BarWidth);
            Bar3LimitLine.X1 = (BarWidth * 2) + BarMargin * 3;
            Bar3LimitLine.X2 = 3 * (BarWidth + BarMargin);

            //最大パワー線を描く
            Bar1MaxPowerLine.X1 = BarMargin;
            Bar1MaxPowerLine.X2 = BarMargin + BarWidth;
            Bar2MaxPowerLine.X1 = BarWidth + 2 * BarMargin;
            Bar2MaxPowerLine.X2 = 2 * (BarMargin + BarWidth);
            Bar3MaxPowerLine.X1 = (BarWidth * 2) + BarMargin * 3;
            Bar3MaxPowerLine.X2 = 3 * (BarWidth + BarMargin);

            //矢印図形を作る
            ArrowLine1.X1 = BarMargin;
            ArrowLine1.X2 = 0;
            ArrowLine2.X1 = BarWidth + 2 * BarMargin;
            ArrowLine2.X2 = 0;
            ArrowLine3.X1 = (BarWidth * 2) + BarMargin * 3;
            ArrowLine3.X2 = 0;

            //制限値の位置変更
            Canvas.SetLeft(Bar1LimitLabel, BarMargin - 21);
            Canvas.SetLeft(Bar2LimitLabel, BarWidth + 2 * BarMargin - 21);
            Canvas.SetLeft(Bar3LimitLabel, (BarWidth * 2) + BarMargin * 3 - 21);
        }

        /// <summary>
        /// MeasureOverride関数
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // An unbounded measure falls back to the rendered size, which is 0 before the first
            // layout and gives zero-width bars. Only the width is read, and the figures are placed
            // before the children are measured.
            DrawFigures(new Size(double.IsInfinity(constraint.Width) ? ActualWidth : constraint.Width, double.IsInfinity(constraint.Height) ? ActualHeight : constraint.Height));
            return base.MeasureOverride(constraint);
        }
    }
}
