/*
 * Holds the bar graphs drawn on a graph and keeps their count in step with a list of bar data,
 * reusing existing bars when the count is unchanged.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace Xsa.Presentation.Graph
{
    public class BarCollection
    {
        private readonly List<IBarGraph> _barList = new List<IBarGraph>();

        public BarCollection()
        {
            Visible = true;
        }

        public void DrawAllBars(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (Visible)
            {
                foreach (var bar in _barList)
                {
                    bar.Draw(g, drawEngineAdapter);
                }
            }
        }

        public IBarGraph this[int index]
        {
            get { return _barList[index]; }
            set { _barList[index] = value; }
        }

        public bool Visible { get; set; }

        public void UpdateAllBars(List<BarGraphInfo> bars, Func<IBarGraph> createBarFunc)
        {
            var count = bars.Count;

            // Bars are recreated through createBarFunc only when the count changes, and an empty
            // list clears every bar.
            if (_barList.Count != count)
            {
                _barList.Clear();
                for (var i = 0; i < count; i++)
                {
                    var barGraph = createBarFunc();
                    _barList.Add(barGraph);
                }
            }

            // Each bar gets the entry at its own index, which relies on the list now matching bars
            // in length.
            for (var i = 0; i < _barList.Count; i++)
            {
                _barList[i].Update(bars[i]);
            }
        }
    }
}
