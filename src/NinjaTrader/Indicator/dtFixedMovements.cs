using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Xml.Serialization;
using NinjaTrader.Data;

// This namespace holds all indicators and is required. Do not change it.
namespace NinjaTrader.Indicator
{
	/// <summary>
	/// Projects fixed number of points from the high or low of the current session.
	/// </summary>
	[Description("Projects fixed number of points from the high or low of the current session.")]
    [LicenseProvider(typeof(LicenseProviderHost))]
	public class dtFixedMovements : Indicator
	{
		#region Variables
		// Wizard generated variables
            private double distance=400; // Default setting for Distance
            /// <summary>
            /// Defaults to the same value as Distance, so the spacing stays unchanged after the
            /// first distance is reached unless the user changes it.
            /// </summary>
            private double distance2=400; // Default setting for ExtraDistance
            private int markerLineLength=250; // Default setting for MarkerLineLength
            private int markerLineWidth=1; // Default setting for MarkerLineWidth
            private DashStyle markerLineDashStyle=DashStyle.Dash; // Default setting for MarkerLineDashStyle
            private Color boundingAboveColor=Color.DarkGray; // Default setting for BoundingAboveColor
            private Color boundingBelowColor=Color.DarkGray; // Default setting for BoundingBelowColor
            private Font markerTextFont; 
            private bool showPrice=true;
		// User defined variables (add any user defined variables below)
            private bool distanceChanged;
            private double markerValueUp;
            private double markerValueDown;
            private double reverseMarkerUp;
            private double reverseMarkerDown;
            private int markerToAdjust;
            private int reversedBarIndex;
            private double reversedMarkerValue;
            private double markerColorBrightnessRatio;
            private double textColorBrightnessRatio;
            private string lineTagUp;
            private string lineTagDown;
            private int lineTagIndex;
            private int slotIndex;
            private NinjaTrader.Gui.Chart.ILine lineUp;
            private NinjaTrader.Gui.Chart.ILine lineDown;
            private NinjaTrader.Gui.Chart.IText textUp;
            private NinjaTrader.Gui.Chart.IText textDown;
            private bool okUp;
            private bool okDown;
            private AutoResetEvent resetEvent;
            private string lbl;
	    private string licTp;
	    private string msgtd;
	    private bool filesFail;
	    private TalvaLor.DtRemainingDailyRangeV3.LockMessageBox lockMessageBox;
		#endregion

		public override string ToString()
		{
			return "Fixed distance from HoD or LoD";
		}

		private bool ProjectorIsValid()
		{
			return true;
		}


	    private void InitRetries()
	    {
	        // Drawings go outside the price panel, and the chart's scale ignores this indicator's
	        // values.
	        DrawOnPricePanel = false;
	        AutoScale = false;

	        // Both sides start as not done, so the up and down markers are each handled again from
	        // scratch.
	        okUp = okDown = false;
	    }

	    protected override void Initialize()
		{
            // With this off, OnBarUpdate runs on every incoming tick instead of once per closed
            // bar.
            CalculateOnBarClose = false;

			// Cleared at initialization so that only changes made to the distances after this
			// point are tracked.
			distanceChanged=false;
			// Adds a secondary 500-tick series alongside the chart's primary series.
			Add(PeriodType.Tick, 500);

            // Starts as true, so OnBarUpdate takes its early-return branch until something clears
            // this flag.
            filesFail = true;
            resetEvent = new AutoResetEvent(false);
	        
            InitRetries();

            // At this point markerValueDown and markerValueUp still hold their default of 0, so
            // both reverse markers start at 0. Each reverse marker takes the opposite side's
            // marker value.
            reverseMarkerUp=markerValueDown;
			reverseMarkerDown=markerValueUp;
		}


	    protected override void OnStartUp() 
		{
			Print("Check script !!!");
		}

		/// <summary>
		/// Called on each bar update event (incoming tick)
		/// </summary>
		protected override void OnBarUpdate()
		{
            if (filesFail)
            {
                resetEvent.Set();
                return;
            }
		}

        #region Properties
        /// <summary>
        /// Hardware identifier of your machine.
        /// </summary>
        [Description("Hardware identifier of your machine")]
        [GridCategory("License")]
        [Gui.Design.DisplayName("Hardware ID")]
        [XmlIgnore]
        public string HardwareId { get; set; }

        /// <summary>
        /// License status.
        /// </summary>
        [Description("License Status")]
        [GridCategory("License")]
        [Gui.Design.DisplayName("Status")]
        [XmlIgnore]
        public string LicenseStatus { get; set; }

        /// <summary>
        /// Owner's data.
        /// </summary>
        [Description("Owner's data")]
        [GridCategory("License")]
        [Gui.Design.DisplayName("Owner")]
        [XmlIgnore]
        public string OwnersData { get; set; }

        /// <summary>
        /// Distance measured from the extreme of the day or measured as a pullback i. e. from the last extreme that occurs after an opposite marker had been reached.
        /// </summary>
        [Description("Distance measured from the extreme of the day or measured as a pullback i. e. from the last extreme that occurs after an opposite marker had been reached.")]
        [GridCategory("1. Parameters")]
	    [Gui.Design.DisplayName("1. Distance")]
        public double Distance
        {
            get { return distance; }
            // The flag is raised only when the value really differs, so assigning 400 to a
            // distance that is already 400 leaves distanceChanged as it was.
            set { if(distance!=value) 
					{
						distance=value;
						distanceChanged=true;
					} }
        }

        /// <summary>
        /// New distance value that will be used instead the first one after the first distance was reached.
        /// </summary>
        [Description("New distance value that will be used instead the first one after the first distance was reached.")]
        [GridCategory("1. Parameters")]
		[Gui.Design.DisplayName("2. Extra distance")]
        public double Distance2
        {
            get { return distance2; }
			// Shares the distanceChanged flag with Distance, so a change to either distance raises
			// the same signal.
			set { if(distance2!=value) 
					{
						distance2=value;
						distanceChanged=true;
					} }
        }

        /// <summary>
        /// Scope lengths of the marker level lines.
        /// </summary>
        [Description("Scope lengths of the marker level lines.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("1. Level line length")]
        public int MarkerLineLength
        {
            get { return markerLineLength; }
            set { markerLineLength = value; }
        }

        /// <summary>
        /// Thickness of the marker level lines.
        /// </summary>
        [Description("Thickness of the marker level lines.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("2. Level line thickness")]
        public int MarkerLineWidth
        {
            get { return markerLineWidth; }
            // Clamped so a line is always at least one pixel thick; 0 or -3 becomes 1.
            set { markerLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// Dash style of the marker level lines.
        /// </summary>
        [Description("Dash style of the marker level lines.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("3. Level line style")]
        public DashStyle MarkerLineDashStyle
        {
            get { return markerLineDashStyle; }
            set { markerLineDashStyle = value; }
        }

        /// <summary>
        /// Color of the bounding above markers.
        /// </summary>
        [Description("Color of the bounding above markers.")]
        [GridCategory("2. Appearance")]
       	[Gui.Design.DisplayName("4. 'Bounding above' markers color")]
        [XmlIgnore]
        public Color BoundingAboveColor
        {
            get { return boundingAboveColor; }
            set { boundingAboveColor = value; }
        }

		/// <summary>
		/// Color cannot go through XML serialization, so BoundingAboveColor is XmlIgnore and this
		/// hidden string copy carries the colour when settings are saved and loaded.
		/// </summary>
		[Browsable(false)]
        public string BoundingAboveColorSerialize
        {
            get { return Gui.Design.SerializableColor.ToString(boundingAboveColor); }
            set { boundingAboveColor = Gui.Design.SerializableColor.FromString(value); }
        }
        
        /// <summary>
        /// Color of the bounding below markers.
        /// </summary>
        [Description("Color of the bounding below markers.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("5. 'Bounding below' markers color")]
        [XmlIgnore]
        public Color BoundingBelowColor
        {
            get { return boundingBelowColor; }
            set { boundingBelowColor = value; }
        }
        
		/// <summary>
		/// Hidden string copy that saves and loads BoundingBelowColor, for the same reason as the
		/// above-colour pair.
		/// </summary>
		[Browsable(false)]
        public string BoundingBelowColorSerialize
        {
            get { return Gui.Design.SerializableColor.ToString(boundingBelowColor); }
            set { boundingBelowColor = Gui.Design.SerializableColor.FromString(value); }
        }

        /// <summary>
        /// Font of the marker text.
        /// </summary>
        [Description("Font of the marker text.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("6. Markers text font")]
        [XmlIgnore]
        public Font MarkerTextFont
        {
            get { return markerTextFont; }
            set { markerTextFont = value; }
        }

		/// <summary>
		/// Font is XmlIgnore for the same reason, and this hidden string copy saves and loads it.
		/// markerTextFont has no default here, so it stays null until a value is assigned.
		/// </summary>
		[Browsable(false)]
        public string MarkerTextFontSerialize
        {
            get { return Gui.Design.SerializableFont.ToString(markerTextFont); }
            set { markerTextFont = Gui.Design.SerializableFont.FromString(value); }
        }

        /// <summary>
        /// Visibility of the level price info with the markers.
        /// </summary>
        [Description("Visibility of the level price info with the markers.")]
        [GridCategory("2. Appearance")]
		[Gui.Design.DisplayName("7. Show level price")]
        public bool ShowPrice
        {
            get { return showPrice; }
            set { showPrice = value; }
        }
        #endregion
	}
}
