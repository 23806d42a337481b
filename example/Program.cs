// Plays the host's part for one indicator: loads its saved settings, shows them in a property
// grid as the host's indicator dialog does, runs the indicator as a chart does once that window
// is closed, and saves the settings back as a workspace does.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using NinjaTrader.Indicator;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        Type[] indicators = { typeof(dtRemainingDailyRangeV3), typeof(dtFixedMovements) };
        Type type = args.Length == 2 ? Array.Find(indicators, t => t.Name == args[0]) : null;
        if (type == null)
        {
            Console.WriteLine("Usage: Example.exe INDICATOR SETTINGS.xml, where INDICATOR is dtRemainingDailyRangeV3 or dtFixedMovements");
            return 1;
        }

        var serializer = new XmlSerializer(type);
        IndicatorBase indicator;
        if (File.Exists(args[1]))
        {
            using (var file = File.OpenRead(args[1]))
                indicator = (IndicatorBase)serializer.Deserialize(file);
        }
        else
        {
            indicator = (IndicatorBase)Activator.CreateInstance(type);
        }

        var form = new Form { Text = type.Name, Width = 480, Height = 600 };
        form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = indicator });
        Application.Run(form);

        indicator.SetUp();
        foreach (var plot in indicator.Plots)
            Console.WriteLine("Plot: " + plot.Name);
        indicator.StartUp();
        for (int bar = 0; bar < 3; bar++)
            indicator.UpdateBar();

        using (var file = File.Create(args[1]))
            serializer.Serialize(file, indicator);
        return 0;
    }
}
