using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using NinjaTrader.Indicator;
using Xunit;

public class RemainingDailyRangeTests
{
    [Fact]
    public void SetUpRegistersTheUpperThenTheLowerBoundPlot()
    {
        var indicator = new dtRemainingDailyRangeV3();
        indicator.SetUp();

        // Plot order fixes the Values index: the upper bound is 0 and the lower bound is 1.
        Assert.Equal(new[] { "RadrUpperBound", "RadrLowerBound" }, indicator.Plots.Select(p => p.Name));
        Assert.Same(indicator.Values[0], indicator.RadrUpperBound);
        Assert.Same(indicator.Values[1], indicator.RadrLowerBound);
    }

    [Fact]
    public void PropertySorterListsPropertiesInPropertyOrder()
    {
        var sorter = new dtRemainingDailyRangeV3.PropertySorter();
        var browsable = new Attribute[] { BrowsableAttribute.Yes };

        var line = sorter.GetProperties(null, new dtRemainingDailyRangeV3.LineSettings(), browsable);
        var bounds = sorter.GetProperties(null, new dtRemainingDailyRangeV3.SecondaryBoundsSettings(), browsable);

        // This is declaration order, not alphabetical. Sorted by name, it would read Color,
        // DashStyle, Show, Width.
        Assert.Equal(new[] { "Show", "Color", "DashStyle", "Width" }, line.Cast<PropertyDescriptor>().Select(p => p.Name));
        // Sorted by name, this would read LowerBound, Multiplier, UpperBound.
        Assert.Equal(new[] { "Multiplier", "UpperBound", "LowerBound" }, bounds.Cast<PropertyDescriptor>().Select(p => p.Name));
    }

    [Fact]
    public void SettingsSurviveAWorkspaceRoundTrip()
    {
        var indicator = new dtRemainingDailyRangeV3();
        // An alpha of 128 checks that transparency survives, not just the RGB channels.
        indicator.RemainingRangeBounds.UpperBound.Color = Color.FromArgb(128, 10, 20, 30);
        indicator.SecondaryBounds2.Multiplier = 3.25;
        indicator.TimeRangesToExclude.Add(new dtRemainingDailyRangeV3.DateTimeRange(new DateTime(2026, 12, 24), new DateTime(2026, 12, 27)));
        // The second range crosses a year change.
        indicator.TimeRangesToExclude.Add(new dtRemainingDailyRangeV3.DateTimeRange(new DateTime(2026, 12, 31), new DateTime(2027, 1, 2)));

        var serializer = new XmlSerializer(typeof(dtRemainingDailyRangeV3));
        var xml = new StringWriter();
        serializer.Serialize(xml, indicator);
        var loaded = (dtRemainingDailyRangeV3)serializer.Deserialize(new StringReader(xml.ToString()));

        Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), loaded.RemainingRangeBounds.UpperBound.Color.ToArgb());
        Assert.Equal(3.25, loaded.SecondaryBounds2.Multiplier);
        Assert.Equal(new[] { new DateTime(2026, 12, 31), new DateTime(2027, 1, 2) },
            new[] { loaded.TimeRangesToExclude[1].StaringDateTime, loaded.TimeRangesToExclude[1].EndingDateTime });
        Assert.Equal(2, loaded.TimeRangesToExclude.Count);
        // Both counts must be 2: each range is written once and is not doubled on reading.
        Assert.Equal(2, XDocument.Parse(xml.ToString()).Root.Element("TimeRangesToExclude").Elements("DateTimeRange").Count());
    }

    [Fact]
    public void LinePreviewPaintsTheLineColour()
    {
        // The three-channel FromArgb gives alpha 255, so the pixel check compares an opaque
        // colour.
        var line = new dtRemainingDailyRangeV3.LineSettings(true, Color.FromArgb(0, 128, 255), System.Drawing.Drawing2D.DashStyle.Solid, 1);
        using (var bitmap = new Bitmap(20, 14))
        using (var graphics = Graphics.FromImage(bitmap))
        {
            new dtRemainingDailyRangeV3.LineSettingsEditor().PaintValue(new PaintValueEventArgs(null, line, graphics, new Rectangle(0, 0, 20, 14)));

            // Pixel (0, 5) lies on the left edge of the 20×14 preview box.
            Assert.Equal(line.Color.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
        }
    }
}
