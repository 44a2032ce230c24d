namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represents a warning zone in gauge.
    /// </summary>
    public class WarningZone
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WarningZone()
        {
            // set default values
            sngZoneBegin = 0;
            // By default a zone covers the whole 0..1000 range in green. The constructor body runs
            // after the field initializers, so these values win.
            sngZoneEnd = 1000;
            colZoneColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ZoneColor
        /// </summary>
        public System.Drawing.Color ZoneColor
        {
            set { colZoneColor = value; }
            get { return colZoneColor; }
        }

        /// <summary>
        /// ZoneEnd
        /// </summary>
        public float ZoneEnd
        {
            set { sngZoneEnd = value; }
            get { return sngZoneEnd; }
        }

        /// <summary>
        /// ZoneBegin
        /// </summary>
        public float ZoneBegin
        {
            set { sngZoneBegin = value; }
            get { return sngZoneBegin; }
        }


        #region private members

        private System.Drawing.Color colZoneColor;
        private float sngZoneBegin = 0;
        private float sngZoneEnd = 0; 
        #endregion
    }
}
