using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Indicator;
using Xunit;

public class FixedMovementsTests
{
    [Fact]
    public void SettingsSurviveAWorkspaceRoundTrip()
    {
        var indicator = new dtFixedMovements
        {
            Distance = 250,
            Distance2 = 125,
            MarkerLineWidth = 0,
            MarkerLineDashStyle = DashStyle.DashDot,
            BoundingAboveColor = Color.FromArgb(100, 1, 2, 3),
            MarkerTextFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold),
        };

        var serializer = new XmlSerializer(typeof(dtFixedMovements));
        var xml = new StringWriter();
        serializer.Serialize(xml, indicator);
        var loaded = (dtFixedMovements)serializer.Deserialize(new StringReader(xml.ToString()));

        Assert.Equal(250, loaded.Distance);
        Assert.Equal(125, loaded.Distance2);
        // A width of 0 is expected to come back as 1, so the round trip raises the width to at
        // least 1.
        Assert.Equal(1, loaded.MarkerLineWidth);
        Assert.Equal(DashStyle.DashDot, loaded.MarkerLineDashStyle);
        // Compared through ToArgb because Color equality also weighs the name and known-colour
        // state, not only the channels.
        Assert.Equal(indicator.BoundingAboveColor.ToArgb(), loaded.BoundingAboveColor.ToArgb());
        Assert.Equal(indicator.MarkerTextFont.Name, loaded.MarkerTextFont.Name);
        Assert.Equal(11f, loaded.MarkerTextFont.Size);
        Assert.Equal(FontStyle.Bold, loaded.MarkerTextFont.Style);
    }

    [Fact]
    public void HostRunsTheIndicatorBehindItsShutLicenceGate()
    {
        var indicator = new dtFixedMovements();
        var output = new StringWriter();
        // The indicator writes its message to Console.Out, so the writer is swapped in here and
        // restored in finally even if a call throws.
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            indicator.SetUp();
            indicator.StartUp();
            // Two bars but one expected line: the message must appear once, not once per bar.
            indicator.UpdateBar();
            indicator.UpdateBar();
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal("Check script !!!" + Environment.NewLine, output.ToString());
        // Exactly one extra series, and it is a 500-tick one.
        Assert.Equal(PeriodType.Tick, Assert.Single(indicator.ExtraSeries).Key);
        Assert.Equal(500, indicator.ExtraSeries[0].Value);
    }

    [Fact]
    public void LicenceProviderRefusesTheIndicator()
    {
        Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(dtFixedMovements)));
    }
}
