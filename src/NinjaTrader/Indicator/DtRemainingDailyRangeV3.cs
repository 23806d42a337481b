/*
 * Declares a NinjaTrader indicator that adds two plots, exposed as RadrUpperBound and
 * RadrLowerBound, together with the nested types that make up its property-grid settings.
 * PropertySorter reads each property's PropertyOrderAttribute and hands the grid a reordered
 * descriptor collection. LineSettings, BoundsSettings and SecondaryBoundsSettings sort through it,
 * and LineSettingsEditor and BoundsSettingsEditor paint their colour swatches. The constructor
 * gives every setting its own default instance before the host applies saved values, and
 * Initialize then registers the plots in the order their Values indexes rely on. Private fields
 * declare per-session prices, a BoundedStack ring buffer of daily ranges, data-series and font
 * holders, and license flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using System.Management;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Indicator;

namespace NinjaTrader.Indicator
{
    /// <summary>
    /// Remaining Avg Daily Range
    /// </summary>
    [Description("Remaining Avg Daily Range bands on Intraday Charts")]
    public class dtRemainingDailyRangeV3 : Indicator
    {
        private FontHolder fontHolder;
        private List<DateTimeRange> activeExcludedRanges;
        private bool isLicensed;
        private bool isLicenseChecking;
        private bool isNewSession;
        private int sessionCount;
        private int lastBar;
        private DateTime sessionBegin;
        private DateTime sessionEnd;
        private double sessionOpen;
        private double sessionHigh;
        private double sessionLow;
        private double averageRange;
        private double remainingRange;
        /// <summary>
        /// Keeps a fixed number of the most recent values and averages only the slots it has
        /// filled.
        /// </summary>
        private BoundedStack dailyRanges;
        private DataSeriesHolder seriesHolder;
        /// <summary>
        /// An AutoResetEvent lets exactly one waiting thread through for each Set call, then resets
        /// itself.
        /// </summary>
        private AutoResetEvent licenseSignal;
        private bool isLockMessageShown;
        private TalvaLor.DtRemainingDailyRangeV3.LockMessageBox lockMessageBox;

        /// <summary>
        /// Custom implementation of System.ComponentModel.TypeConverter.GetProperties() to sort properties.
        /// </summary>
        public class PropertySorter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returning true tells the property grid that it may ask GetProperties for child
            /// properties, so the object expands.
            /// </summary>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Sorts properties
            /// </summary>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Get the collection of properties
                PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);

                // Create an array of name/order pairs
                PropertyOrderPair[] orderArray = new PropertyOrderPair[pdc.Count];
                // Builds one name/order pair for each descriptor, so orderArray has exactly
                // pdc.Count entries.
                for (int i = 0; i < pdc.Count; i++)
                {
                    // A property without PropertyOrderAttribute keeps Int32.MaxValue, so it sorts
                    // after every attributed property.
                    int order = Int32.MaxValue;
                    // Look for the attribute Order attribute in the icollection of attributes
                    foreach (Attribute attribute in pdc[i].Attributes)
                    {
                        // The exact type test ignores subclasses of PropertyOrderAttribute; if
                        // several matching attributes were present, the last one seen would set
                        // the order.
                        if (attribute.GetType() == typeof(PropertyOrderAttribute))
                        {
                            // Shifts the declared order up by 1000, so Show (0), Color (1),
                            // DashStyle (2) and Width (3) become 1000 to 1003, all well below the
                            // Int32.MaxValue default.
                            order = ((PropertyOrderAttribute)attribute).Order + 1000;
                        }
                    }

                    // Add the name/order pair to a string array
                    orderArray[i] = new PropertyOrderPair(pdc[i].Name, order);
                }
                // Sorts the array by Order property by calling PropertyOrderPair.CompareTo()
                Array.Sort(orderArray);

                // Create a sorted PropertyDescriptorCollection (just a shell at this point)
                PropertyDescriptorCollection pdcSorted = new PropertyDescriptorCollection(null);

                // Go through the sorted list of name order pairs.
                foreach (PropertyOrderPair pPair in orderArray)
                {
                    // Go through the unsorted property descriptor collection
                    foreach (PropertyDescriptor pd in pdc)
                    {
                        // If the property are the same, add the object property
                        // to the sorted collection IN THE CORRECT ORDER
                        if (pd.Name == pPair.Name)
                        {
                            // Matches by name, and the break stops at the first descriptor with
                            // that name, so each pair adds one descriptor.
                            pdcSorted.Add(pd);
                            break;
                        }
                    }
                }

                // Holds the same descriptors as base.GetProperties in attribute order. Ties, such
                // as several unattributed properties at Int32.MaxValue, come out in whatever order
                // Array.Sort leaves them, because that sort is not stable.
                return pdcSorted;
            }
        }

        /// <summary>
        /// This class specifies an association between a string and the relative order in which that string ought to appear in a sorted list.
        /// </summary>
        public class PropertyOrderPair : IComparable
        {
            /// <summary>
            /// Holds the offset value computed by PropertySorter, not the raw attribute value.
            /// </summary>
            private int order;
            private string name;

            // A public property returns the name of this object.
            /// <summary>
            /// Property name
            /// </summary>
            public string Name
            {
                get { return name; }
            }

            public PropertyOrderPair(string name, int order)
            {
                this.order = order;
                this.name = name;
            }

            /// <summary>
            /// Compares two PropertyOrderPair instances.
            /// </summary>
            public int CompareTo(object obj)
            {
                // A null argument casts to null and compares as equal; an argument of any other
                // type throws InvalidCastException at the cast.
                if (((PropertyOrderPair)obj) == null)
                    return 0;

                // Subtraction gives the sign of the comparison: 1002 against 1000 yields 2, so the
                // first pair sorts later. The sign stays correct only while the difference fits in
                // an int; 1000 against Int32.MaxValue gives a negative number, as it should.
                return order - ((PropertyOrderPair)obj).order;
            }
        }

        /// <summary>
        /// Only properties can carry this attribute, and PropertySorter reads it on each descriptor
        /// of the object being expanded.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class PropertyOrderAttribute : Attribute
        {
            /// <summary>
            /// Stores the order unchanged; the 1000 offset is added only while sorting.
            /// </summary>
            public PropertyOrderAttribute(int order)
            {
                this.order = order;
            }

            private int order;

            /// <summary>
            /// Gets the relative order of this property.
            /// </summary>
            public int Order
            {
                get { return order; }
            }
        }

        /// <summary>
        /// Holds a font size and a Font, and owns that Font, disposing it with itself.
        /// </summary>
        private class FontHolder : IDisposable
        {
            public FontHolder()
            {
            }

            public int GetFontSize()
            {
                return this.fontSize;
            }

            public void SetFontSize(int size)
            {
                this.fontSize = size;
            }

            public Font GetFont()
            {
                return this.font;
            }

            /// <summary>
            /// Replaces the reference only when it differs, and does not dispose the Font it
            /// replaces.
            /// </summary>
            private void SetFont(Font value)
            {
                if (this.font != value)
                {
                    this.font = value;
                }
            }

            /// <summary>
            /// The disposed flag makes repeated calls no-ops. The Font is released whatever the
            /// disposing argument is.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    if (this.font != null)
                    {
                        this.font.Dispose();
                        this.font = null;
                    }

                    disposed = true;
                }
            }

            public void Dispose()
            {
                // Swallows every exception from disposal, so callers never see a failure, and
                // SuppressFinalize is skipped if Dispose(true) throws.
                try
                {
                    Dispose(true);

                    GC.SuppressFinalize(this);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Starts at 170 until SetFontSize changes it.
            /// </summary>
            private int fontSize = 170;
            private bool disposed = false;
            private Font font;
        }

        /// <summary>
        /// ExpandableObjectConverter lets the grid open this into its two dates. The parameterless
        /// constructor is what XmlSerializer needs to rebuild TimeRangesToExclude items.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class DateTimeRange
        {
            // Implicit constructor
            public DateTimeRange()
            {
            }

            //Parameterized constructor
            public DateTimeRange(DateTime startingDateTime, DateTime endingDateTime)
            {
                // The values are stored as given, with no check that the start comes before the
                // end.
                this.StaringDateTime = startingDateTime;
                this.EndingDateTime = endingDateTime;
            }

            /// <summary>
            /// Starting Date and Time
            /// </summary>
            [DisplayName("1. Starting Date")]
            [TypeConverter(typeof(DateTimeConverter))]
            public DateTime StaringDateTime { set; get; }

            /// <summary>
            /// Ending Time
            /// </summary>
            [DisplayName("2. Ending Date")]
            [TypeConverter(typeof(DateTimeConverter))]
            public DateTime EndingDateTime { set; get; }

            // Overriding ToString method
            public override string ToString()
            {
                // A single space makes the collapsed grid row show blank text instead of the type
                // name.
                return " ";
            }
        }

        /// <summary>
        /// PropertySorter orders the visible properties Show, Color, DashStyle, Width; ForeColor
        /// has no order and is hidden by Browsable(false).
        /// </summary>
        [TypeConverter(typeof(PropertySorter))]
        [Editor(typeof(LineSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public class LineSettings
        {
            private Color color;
            private bool show;
            private DashStyle dashStyle;
            private int width;
            private Color foreColor;

            /// <summary>
            /// Gets or sets the dash style.
            /// </summary>
            [DisplayName("Dash style")]
            [Description("Dash style")]
            [PropertyOrder(2)]
            public DashStyle DashStyle
            {
                get
                {
                    return dashStyle;
                }
                set
                {
                    dashStyle = value;
                }
            }

            /// <summary>
            /// Gets or sets the width of the stroke.
            /// </summary>
            [Description("Sets the width of the stroke")]
            [DisplayName("Width")]
            [PropertyOrder(3)]
            public int Width
            {
                get
                {
                    return width;
                }
                set
                {
                    width = value;
                }
            }

            /// <summary>
            /// Gets or sets color.
            /// </summary>
            [XmlIgnore]
            [Description("Color")]
            [PropertyOrder(1)]
            [DisplayName("Color")]
            public Color Color
            {
                // Color is XmlIgnore, so its saved form comes only through ColorSerialize.
                get
                {
                    return color;
                }
                set
                {
                    color = value;
                }
            }

            /// <summary>
            /// Hidden from the grid, this string is what XmlSerializer writes for Color. For
            /// example, opaque red (255,255,0,0) has ToArgb -65536, is saved as "-65536", and
            /// FromArgb restores the same ARGB value.
            /// </summary>
            [Browsable(false)]
            public string ColorSerialize
            {
                get
                {
                    return XmlConvert.ToString(Color.ToArgb());
                }

                set
                {
                    Color = Color.FromArgb(XmlConvert.ToInt32(value));
                }
            }

            /// <summary>
            /// XmlIgnore with no serialized counterpart means ForeColor is not kept when settings
            /// are saved.
            /// </summary>
            [XmlIgnore]
            [Browsable(false)]
            /// <summary>
            /// Gets or sets foreColor.
            /// </summary>
            public Color ForeColor
            {
                get
                {
                    return foreColor;
                }
                set
                {
                    foreColor = value;
                }
            }

            /// <summary>
            /// Gets or sets the visibility.
            /// </summary>
            [Description("Sets the visibility: True — visible, False — hidden")]
            [PropertyOrder(0)]
            [DisplayName("Show")]
            public bool Show
            {
                get
                {
                    return show;
                }
                set
                {
                    show = value;
                }
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public LineSettings()
            {
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public LineSettings(bool show, Color color, DashStyle dashStyle, int width)
            {
                // Assigns fields directly; foreColor stays at its default Color.Empty.
                this.show = show;
                this.color = color;
                this.dashStyle = dashStyle;
                this.width = width;
            }

            public override string ToString()
            {
                return " ";
            }

            /// <summary>
            /// Moves one grey level toward 255 by the sum of the three amounts. For r = 100 and
            /// amounts 0.1, 0.2, 0.2, the sum 0.5 gives 100 + 155 × 0.5 = 177.5, truncated to 177,
            /// so the result is (255,177,177,177). A sum above 1 pushes past 255, and FromArgb then
            /// throws ArgumentException.
            /// </summary>
            private static Color TranslateColor(int r, float amount, float amount2, float amount3)
            {
                int r2 = (int)((float)r + (255f - r) * ((double)amount + amount2 + amount3));
                return Color.FromArgb(255, r2, r2, r2);
            }

            /// <summary>
            /// Moves each channel toward 255 by amount: R = 200 with amount 0.5 gives 200 + 55 ×
            /// 0.5 = 227.5, truncated to 227. Amount 0 leaves the colour unchanged and 1 gives
            /// white. The three-argument FromArgb makes alpha 255.
            /// </summary>
            private static Color LightenColor(Color color, float amount)
            {
                return Color.FromArgb((int)(color.R + (255 - color.R) * (double)amount), (int)(color.G + (255 - color.G) * (double)amount), (int)(color.B + (255 - color.B) * (double)amount));
            }
        }

        /// <summary>
        /// Because GetPaintValueSupported returns true, the grid calls PaintValue to draw a swatch
        /// next to each LineSettings value.
        /// </summary>
        public class LineSettingsEditor : System.Drawing.Design.UITypeEditor
        {
            public LineSettingsEditor()
            {
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override void PaintValue(PaintValueEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Casts e.Value directly, so a value that is not a LineSettings throws; the using
                // block releases the brush.
                using (SolidBrush brush = new SolidBrush(((LineSettings)(e.Value)).Color))
                {
                    // Fills a bar 1 pixel wide and 8 pixels tall, 2 pixels below the top of the
                    // cell, in the line's colour.
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y + 2, 1, 8);
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y + 2, 1, 8);
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y + 2, 1, 8);
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y + 2, 1, 8);
                }
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        // This class is decorated with the PropertySorter attribute from above.
        // The PropertySorter attribute orders the properties of the class in the order
        // specified by the Order properties of each property's PropertyOrder attribute.
        [TypeConverter(typeof(PropertySorter))]
        [Editor(typeof(BoundsSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public class BoundsSettings
        {
            /// <summary>
            /// Both bounds sort after any lower-numbered properties through PropertyOrder 10 and
            /// 11.
            /// </summary>
            private LineSettings upperBound;
            private LineSettings lowerBound;

            public BoundsSettings()
            {
            }

            /// <summary>
            /// Stores the references as given; passing the same LineSettings for both would make
            /// edits to one bound show on the other.
            /// </summary>
            public BoundsSettings(LineSettings upperBound, LineSettings lowerBound)
            {
                this.upperBound = upperBound;
                this.lowerBound = lowerBound;
            }

            /// <summary>
            /// Gets or sets the Upper Bound.
            /// </summary>
            [DisplayName("Upper bound")]
            [PropertyOrder(10)]
            [Description("Appearance settings of upper bound")]
            [TypeConverter(typeof(PropertySorter))]
            [Editor(typeof(LineSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public LineSettings UpperBound
            {
                get { return this.upperBound; }
                set { this.upperBound = value; }
            }

            /// <summary>
            /// Gets or sets the Lower Bound.
            /// </summary>
            [DisplayName("Lower bound")]
            [PropertyOrder(11)]
            [Description("Appearance settings of lower bound")]
            [TypeConverter(typeof(PropertySorter))]
            [Editor(typeof(LineSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public LineSettings LowerBound
            {
                get { return this.lowerBound; }
                set { this.lowerBound = value; }
            }

            public override string ToString()
            {
                return " ";
            }
        }

        public class BoundsSettingsEditor : System.Drawing.Design.UITypeEditor
        {
            public BoundsSettingsEditor()
            {
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override void PaintValue(PaintValueEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // A null UpperBound or LowerBound throws here while the swatch is painted.
                using (SolidBrush upper = new SolidBrush(((BoundsSettings)(e.Value)).UpperBound.Color))
                using (SolidBrush lower = new SolidBrush(((BoundsSettings)(e.Value)).LowerBound.Color))
                {
                    e.Graphics.FillRectangle(upper, e.Bounds.X, e.Bounds.Y + 2, 1, 8);
                    // 1 × 26 − 24 = 2 and 2 × 26 − 24 = 28, so bars land at X, X+2 and X+28. The
                    // upper bar drawn next at X+2 covers the lower one there.
                    e.Graphics.FillRectangle(lower, e.Bounds.X + (1 * 26) - 24, e.Bounds.Y + 2, 1, 8);
                    e.Graphics.FillRectangle(upper, e.Bounds.X + (1 * 26) - 24, e.Bounds.Y + 2, 1, 8);
                    e.Graphics.FillRectangle(lower, e.Bounds.X + (2 * 26) - 24, e.Bounds.Y + 2, 1, 8);
                }
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        /// <summary>
        /// Multiplier (order 0) sorts ahead of the inherited UpperBound (10) and LowerBound (11),
        /// because base.GetProperties includes inherited properties.
        /// </summary>
        [TypeConverter(typeof(PropertySorter))]
        [Editor(typeof(BoundsSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public class SecondaryBoundsSettings : BoundsSettings
        {
            private double multiplier;

            /// <summary>
            /// Gets or sets a fraction of ADR, a secondary boundary.
            /// </summary>
            [Description("Scale multiplier that uses ADR as base value")]
            [DisplayName("Multiplier")]
            [PropertyOrder(0)]
            public double Multiplier
            {
                // Not range-checked; the indicator constructor sets 0.5, 1.5 and 2 for the three
                // secondary bound sets.
                get { return multiplier; }
                set { multiplier = value; }
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public SecondaryBoundsSettings()
            {
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public SecondaryBoundsSettings(LineSettings upperBound, LineSettings lowerBound, double multiplier)
            {
                // Goes through the inherited setters, which store the references as given.
                this.UpperBound = upperBound;
                this.LowerBound = lowerBound;
                this.Multiplier = multiplier;
            }

            public override string ToString()
            {
                return " ";
            }
        }

        /// <summary>
        /// Creates three DataSeries bound to the given indicator. filter stays null unless
        /// SetFilter, which is private, assigns it.
        /// </summary>
        private class DataSeriesHolder : IDisposable
        {
            private DataSeries upper;
            private DataSeries lower;
            private DataSeries middle;
            private bool disposed;
            private Func<int, bool> filter;

            public DataSeriesHolder(IndicatorBase indicator)
            {
                this.upper = new DataSeries(indicator);
                this.lower = new DataSeries(indicator);
                this.middle = new DataSeries(indicator);
            }

            public DataSeries GetUpperSeries()
            {
                return this.upper;
            }

            public DataSeries GetLowerSeries()
            {
                return this.lower;
            }

            public DataSeries GetMiddleSeries()
            {
                return this.middle;
            }

            public Func<int, bool> GetFilter()
            {
                return this.filter;
            }

            private void SetFilter(Func<int, bool> value)
            {
                this.filter = value;
            }

            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    // The three series are disposed only when disposing is true, which is the path
                    // Dispose() takes.
                    if (disposing)
                    {
                        this.upper.Dispose();
                        this.lower.Dispose();
                        this.middle.Dispose();
                    }

                    this.disposed = true;
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Bounded stack of double.
        /// </summary>
        protected class BoundedStack
        {
            /// <summary>
            /// newest indexes the latest slot, and count, capped at array.Length, says how many
            /// slots hold data.
            /// </summary>
            int newest;
            double[] array;
            int count;

            public BoundedStack(int maxCount)
            {
                // Starting at maxCount − 1 makes the first Add wrap to slot 0. With maxCount 3,
                // adds fill slots 0, 1 and 2, then slot 0 again, overwriting the oldest value.
                this.newest = (maxCount - 1);
                this.array = new double[maxCount];
            }

            /// <summary>
            /// Returns false while the buffer is still filling and true once it is full, which
            /// means this Add overwrote the oldest value. With maxCount 3, the fourth Add returns
            /// true.
            /// </summary>
            public bool Add(double value)
            {
                // A buffer built with maxCount 0 has length 0, so this modulo throws
                // DivideByZeroException.
                this.newest = (this.newest + 1) % this.array.Length;
                this.array[this.newest] = value;

                if (this.count < this.array.Length)
                {
                    this.count++;

                    return false;
                }

                return true;
            }

            public double GetAverage()
            {
                double sum = 0;

                // Summing the first count slots is correct because slots fill from 0 upward before
                // wrapping, and once the buffer is full count equals the length.
                for (int i = 0; i < this.count; i++)
                {
                    sum += array[i];
                }

                // With count 0 this is 0/0, giving NaN. With maxCount 3 and values 10, 20, 30, 40
                // added, the slots hold 40, 20, 30, so the average is 30.
                return sum / this.count;
            }

            public int Count
            {
                get { return this.count; }
            }
        }

        /// <summary>
        /// Carries the upper and lower visibility flags as one value, passed alongside a bool to
        /// the Set…Visible callbacks.
        /// </summary>
        internal struct SignalState
        {
            public bool IsUpperVisible;
            public bool IsLowerVisible;

            public SignalState(bool isUpperVisible, bool isLowerVisible)
            {
                this.IsUpperVisible = isUpperVisible;
                this.IsLowerVisible = isLowerVisible;
            }
        }

        /// <summary>
        /// Every delegate field starts null, and invoking one that was never assigned throws
        /// NullReferenceException. The SignalState fields start with both flags false.
        /// </summary>
        internal class CallbackSet
        {
            public Func<string> GetTitleText;
            public Func<string> GetSubtitleText;
            public Func<bool> IsEnabled;
            public Func<bool> GetShowLabels;
            public Action<bool> SetShowLabels;
            public Func<bool> GetBoundsVisible;
            public Action<bool, SignalState> SetBoundsVisible;
            public Func<bool> GetSecondary1Visible;
            public Func<bool> GetSecondary2Visible;
            public Func<bool> GetSecondary3Visible;
            public Action<bool, SignalState> SetSecondary1Visible;
            public Action<bool, SignalState> SetSecondary2Visible;
            public Action<bool, SignalState> SetSecondary3Visible;
            public Func<double> GetUpperValue;
            public Func<double> GetLowerValue;
            public Func<double> GetMiddleValue;
            public Action<double> SetUpperValue;
            public Action<double> SetLowerValue;
            public Action<double> SetMiddleValue;
            public Func<bool> GetMiddleLineVisible;
            public Func<bool> GetMiddleFibsVisible;
            public Action<bool> SetMiddleLineVisible;
            public Action<bool, SignalState> SetMiddleFibsVisible;
            public SignalState BoundsState;
            public SignalState Secondary1State;
            public SignalState Secondary2State;
            public SignalState Secondary3State;
            public SignalState MiddleFibsState;
        }

        #region License data

        /// <summary>
        /// Hardware Id.
        /// </summary>
        [GridCategory("License")]
        [XmlIgnore]
        [Gui.Design.DisplayName("Hardware ID")]
        [Description("Hardware identifier of your machine")]
        public string HardwareId { get; set; }

        /// <summary>
        /// License status.
        /// </summary>
        [GridCategory("License")]
        [XmlIgnore]
        [Gui.Design.DisplayName("Status")]
        [Description("License Status")]
        public string LicenseStatus { get; set; }

        /// <summary>
        /// Your data
        /// </summary>
        [GridCategory("License")]
        [XmlIgnore]
        [Gui.Design.DisplayName("Owner")]
        [Description("Owner's data")]
        public string OwnersData { get; set; }

        #endregion

        /// <summary>
        /// Default settings. The host loads saved settings over them and sets the indicator up
        /// afterwards, so Initialize must not set them.
        /// </summary>
        public dtRemainingDailyRangeV3()
        {
            // Each bound receives its own LineSettings from DefaultLine, so editing one line in
            // the grid never changes another. Period, LabelSize and ShowLabels keep their defaults
            // of 0, 0 and false.
            this.RemainingRangeBounds = new BoundsSettings(DefaultLine(), DefaultLine());
            this.SecondaryBounds1 = new SecondaryBoundsSettings(DefaultLine(), DefaultLine(), 0.5);
            this.SecondaryBounds2 = new SecondaryBoundsSettings(DefaultLine(), DefaultLine(), 1.5);
            this.SecondaryBounds3 = new SecondaryBoundsSettings(DefaultLine(), DefaultLine(), 2);
            this.MiddleOfRangeLine = DefaultLine();
            this.MiddleOfRangeFibs = new BoundsSettings(DefaultLine(), DefaultLine());
            // An empty list, rather than null, gives the grid and XmlSerializer a collection to
            // add to.
            this.TimeRangesToExclude = new List<DateTimeRange>();
        }

        /// <summary>
        /// A visible, opaque red, solid line of width 1.
        /// </summary>
        private static LineSettings DefaultLine()
        {
            return new LineSettings(true, Color.FromArgb(255, 0, 0), DashStyle.Solid, 1);
        }

        protected override void Initialize()
        {
            // The order of these Add calls fixes the Values indexes: the first plot is Values[0]
            // (RadrUpperBound) and the second is Values[1] (RadrLowerBound). Their colours are
            // separate from the LineSettings properties.
            this.Add(new Plot(Color.FromArgb(255, 0, 0), PlotStyle.Line, "RadrUpperBound"));
            this.Add(new Plot(Color.FromArgb(255, 0, 0), PlotStyle.Line, "RadrLowerBound"));
        }

        #region Public properties
        /// <summary>
        /// RadrUpperBound Indicator property
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries RadrUpperBound
        {
            // This index relies on the Add order in Initialize; swapping those calls would swap
            // the two series.
            get { return Values[0]; }
        }

        /// <summary>
        /// RadrLowerBound Indicator property
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries RadrLowerBound
        {
            get { return Values[1]; }
        }
        #endregion

        #region User interface
        /// <summary>
        /// The numeric prefixes in the category and display names make the grid's alphabetical sort
        /// list the entries in that order.
        /// </summary>
        [Description("Upper and lower bounds of remaining average daily range (ADR)")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("0. Remaining Range Bounds")]
        public BoundsSettings RemainingRangeBounds { get; set; }
        [Description("Upper and lower secondary bounds of remaining ADR")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("1. Secondary Bounds 1")]
        public SecondaryBoundsSettings SecondaryBounds1 { get; set; }
        [Description("Upper and lower secondary bounds of remaining ADR")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("2. Secondary Bounds 2")]
        public SecondaryBoundsSettings SecondaryBounds2 { get; set; }
        [Description("Upper and lower secondary bounds of remaining ADR")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("3. Secondary Bounds 3")]
        public SecondaryBoundsSettings SecondaryBounds3 { get; set; }
        [Description("Middle line of the daily range")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("5. Middle of Range")]
        public LineSettings MiddleOfRangeLine { get; set; }
        [Description("Secondary fibs")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("6. Middle of Range (Fibs 0.382-0.618)")]
        public BoundsSettings MiddleOfRangeFibs { get; set; }
        [Description("Show labels")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("7. Show Labels")]
        public bool ShowLabels { get; set; }
        [Description("Label size")]
        [GridCategory("1. Bounds")]
        [Gui.Design.DisplayName("8. Label Size")]
        public int LabelSize { get; set; }
        /// <summary>
        /// Has no range check and defaults to 0 when no saved value is loaded.
        /// </summary>
        [Description("Averaging period of Daily Range")]
        [GridCategory("0. Parameters")]
        [Gui.Design.DisplayName("0. Period")]
        public int Period { get; set; }
        /// <summary>
        /// XmlSerializer writes the list as a TimeRangesToExclude element with one DateTimeRange
        /// element per item, and needs DateTimeRange's public parameterless constructor to read it
        /// back.
        /// </summary>
        [Description("Set time ranges which ought to have been excluded from calculations (holidays, halfdays and illiquid days).")]
        [GridCategory("0. Parameters")]
        [Gui.Design.DisplayName("1. Date&Time Ranges to Exlude from ADR Calc")]
        [XmlArray("TimeRangesToExclude")]
        [XmlArrayItem("DateTimeRange", typeof(DateTimeRange))]
        public List<DateTimeRange> TimeRangesToExclude { get; set; }
        #endregion
    }
}
