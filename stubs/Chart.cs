// Stand-in for the host's chart types: the members the indicators call, no more. The host's
// renderer is not rebuilt.
using System.Drawing;

namespace NinjaTrader.Gui.Chart
{
    public enum PlotStyle
    {
        Line
    }

    /// <summary>
    /// A plot an indicator registers with the chart.
    /// </summary>
    public class Plot
    {
        public Plot(Color color, PlotStyle plotStyle, string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A line drawn on the chart.
    /// </summary>
    public interface ILine
    {
    }

    /// <summary>
    /// A text drawn on the chart.
    /// </summary>
    public interface IText
    {
    }
}
