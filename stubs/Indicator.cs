// Stand-in for the trading platform that hosts the indicators. The platform itself can't be had
// here, so this holds only the members the indicators call, and a few public members through
// which the example program and the tests play the host's part.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.Indicator
{
    /// <summary>
    /// What the host knows of every indicator. Members that are not settings are hidden from the
    /// settings grid and from the saved workspace.
    /// </summary>
    public class IndicatorBase
    {
        private readonly List<Plot> plots = new List<Plot>();
        private readonly List<DataSeries> values = new List<DataSeries>();
        private readonly List<KeyValuePair<PeriodType, int>> extraSeries = new List<KeyValuePair<PeriodType, int>>();

        /// <summary>
        /// The plots registered by Add(Plot), in the order added.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<Plot> Plots
        {
            get { return plots; }
        }

        /// <summary>
        /// One series for each plot, in the same order.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<DataSeries> Values
        {
            get { return values; }
        }

        /// <summary>
        /// The extra bars series asked for by Add(PeriodType, int).
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<KeyValuePair<PeriodType, int>> ExtraSeries
        {
            get { return extraSeries; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool CalculateOnBarClose { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public bool DrawOnPricePanel { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public bool AutoScale { get; set; }

        /// <summary>
        /// The host sets the indicator up once its saved settings are loaded.
        /// </summary>
        public void SetUp()
        {
            Initialize();
        }

        /// <summary>
        /// The host starts the indicator before the first bar.
        /// </summary>
        public void StartUp()
        {
            OnStartUp();
        }

        /// <summary>
        /// The host calls this once a bar.
        /// </summary>
        public void UpdateBar()
        {
            OnBarUpdate();
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void OnStartUp()
        {
        }

        protected virtual void OnBarUpdate()
        {
        }

        protected void Add(Plot plot)
        {
            plots.Add(plot);
            values.Add(new DataSeries(this));
        }

        protected void Add(PeriodType periodType, int period)
        {
            extraSeries.Add(new KeyValuePair<PeriodType, int>(periodType, period));
        }

        /// <summary>
        /// The host's output window.
        /// </summary>
        protected void Print(string text)
        {
            Console.WriteLine(text);
        }
    }

    public class Indicator : IndicatorBase
    {
    }

    /// <summary>
    /// The category a setting is listed under in the host's settings grid.
    /// </summary>
    public class GridCategoryAttribute : CategoryAttribute
    {
        public GridCategoryAttribute(string category) : base(category)
        {
        }
    }
}
