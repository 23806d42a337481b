// Stand-in for the host's data types: the members the indicators call, no more.
namespace NinjaTrader.Data
{
    public enum PeriodType
    {
        Tick
    }

    /// <summary>
    /// A series of values that belongs to one indicator.
    /// </summary>
    public class DataSeries
    {
        public DataSeries(NinjaTrader.Indicator.IndicatorBase indicator)
        {
        }

        public void Dispose()
        {
        }
    }
}

// Imported by an indicator, nothing in it is used.
namespace NinjaTrader.Cbi
{
}
