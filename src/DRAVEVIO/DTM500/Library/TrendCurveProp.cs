/*
 * Holds the settings of one trend curve: its name, status, unit, min, max, caption id and cycle
 * time as text, plus shadow, precision and output-current values. The string properties drop null
 * assignments, while the bool and int properties accept any value.
 */
namespace DRAVEVIO.DTM500.Library
{
	internal class TrendCurveProp
	{
		private string strObjectName;
		private string strObjectStatus;
		private string strObjectUnit;
		private string strObjectMin;
		private string strObjectMax;
		private string strObjCaptionId;
		private string strCycleTime;
		private bool blnShadow;
		/// <summary>
		/// The output-current flag starts false and precision starts at 0 until a caller sets them.
		/// </summary>
		private bool blnOutputCurrent = false;
		private int intPrecision = 0;
		private const string CURVE = "Curve";

		public TrendCurveProp()
		{
			
		}

		/// <summary>
		/// As with every string property here, a null assignment is ignored and the earlier value
		/// is kept, so the getter returns null only until a non-null value is first set.
		/// </summary>
		public string ObjectNameValue
		{
			get
			{
				return this.strObjectName;
			}
			set
			{
				if (value != null)
				{
					this.strObjectName = value;
				}
			}
		}
		public string ObjectNameStatus
		{
			get
			{
				return this.strObjectStatus;
			}
			set
			{
				if (value != null)
				{
					this.strObjectStatus = value;
				}
			}
		}
		public string ObjectNameUnit
		{
			get
			{
				return this.strObjectUnit;
			}
			set
			{
				if (value != null)
				{
					this.strObjectUnit = value;
				}
			}
		}
		public string ObjectNameMin
		{
			get
			{
				return this.strObjectMin;
			}
			set
			{
				if (value != null)
				{
					this.strObjectMin = value;
				}
			}
		}
		public string ObjectNameMax
		{
			get
			{
				return this.strObjectMax;
			}
			set
			{
				if (value != null)
				{
					this.strObjectMax = value;
				}
			}
		}
		public string ObjectCaptionId
		{
			get
			{
				return this.strObjCaptionId;
			}
			set
			{
				if (value != null)
				{
					this.strObjCaptionId = value;
				}
			}
		}
		public string CycleTimeValue
		{
			get
			{
				return this.strCycleTime;
			}
			set
			{
				if (value != null)
				{
					this.strCycleTime = value;
				}
			}
		}
		
		public bool Shadow
		{
			get
			{
				return this.blnShadow;
			}
			set
			{
				this.blnShadow = value;
			}
		}
		
		public int Precision
		{
			get
			{
				return this.intPrecision;
			}
			set
			{
				this.intPrecision = value;
			}
		}
		
		public bool IsOutputCurrent
		{
			get
			{
				return this.blnOutputCurrent;
			}
			set
			{
				this.blnOutputCurrent = value;
			}
		}
		
		/// <summary>
		/// Returns the same text "Curve" for every instance, whatever its property values.
		/// </summary>
		public override string ToString()
		{
			return CURVE;
		}
		
	}
}
