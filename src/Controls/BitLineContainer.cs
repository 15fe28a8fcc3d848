/*
 * Nests plain lists to hold colored text: a BitLineContainer is a list of BitLine rows, each row
 * is a list of BitData strings paired with a Color, and a row can carry a header.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Xsa.Presentation.Controls
{
    public class BitLineContainer : List<BitLine>
    {
        public BitLineContainer()
        {
        }
    }

    public class BitLine : List<BitData>
    {
        public string Header { get; private set; }

        /// <summary>
        /// Chains to the parameterless constructor first. Header stays null when that form is used,
        /// because its setter is private.
        /// </summary>
        public BitLine(string header)
            : this()
        {
            Header = header;
        }

        public BitLine()
        {
        }
    }

    public class BitData
    {
        public string Data { get; private set; }
        public Color Color { get; set; }

        public BitData(string data, Color color)
        {
            Data = data;
            Color = color;
        }
    }
}
