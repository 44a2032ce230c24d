using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
namespace DRAVEVIO.DTM500.Library
{
	#region Class ClsEquationMngNew

	/// <remarks>
	/// <para>
	/// Description: This class is the core logic of the UserDefindCurve and it is used
	/// for to create and display the user define curve.
	/// </para>
	/// </remarks>
	public sealed class ClsEquationMngNew
	{
		#region Class level declarations

		/// <summary>
		/// holds the array of string for calculating y-axis values.
		/// </summary>
		private string[] strarrStack = new string[50];

		/// <summary>
		///  holds the array of string for calculating y-axis values.
		/// </summary>
		private string[] strarrOutput = new string[50];

		/// <summary>
		/// holds a flag for checking whether the solve error occurs for given equation
		/// </summary>
		bool blnSolveError = new bool();

		/// <summary>
		///  holds the equation that entered by the user.
		/// </summary>
		private string strEquation;

		/// <summary>
		/// holds the count value for which the items have added to array.
		/// </summary>
		private int intStackIndex = new int();

		/// <summary>
		/// holds the operator part of the equation
		/// </summary>
		private string strOperator;

		#endregion

		#region Private Member

		/// <summary>
		/// represent the object of ClsEquationNew
		/// </summary>
		internal ClsEquationNew objEquation = new ClsEquationNew();

		/// <summary>
		/// hold the equations code
		/// </summary>
		internal int intEquationCode = -1;

		/// <summary>
		/// holds the Fixed Equations
		/// </summary>
		internal Hashtable htFixedEquations;

		/// <summary>
		/// represend the object of DTGUserCurveNew
		/// </summary>
		private DTGUserCurveNew objUserCurve;

		/// <summary>
		/// holds whether the free curve has already been created
		/// </summary>
		private bool blnFreeCurveCreated;

		#endregion

		#region Constructors

		#endregion

		#region Properties

		/// <summary>
		/// set the DTGUserCurveNew class
		/// </summary>
		internal DTGUserCurveNew CtrlRef
		{
			set
			{
				objUserCurve = value;
			}
		}

		/// <summary>
		/// returns the code of the currently used equation
		/// </summary>
		public int EquationCode
		{
			get
			{
				return intEquationCode;
			}
		}

		#endregion

		#region Public Methods

		#region AddEquation

		/// <summary>
		/// This method is add a equation
		/// </summary>
		/// <param name="equationCode">Code of the equation</param>
		/// <returns>Returns whether the equation added or not</returns>
		public bool AddEquation(int equationCode)
		{
			// This local hides the objEquation field, so adding an equation never changes the
			// selected one.
			ClsEquationNew objEquation = new ClsEquationNew();
			try
			{
				if (htFixedEquations == null)
					htFixedEquations = new Hashtable();
				objEquation.EquationCode = equationCode;
				// A code that already exists keeps its current equation and parts, and the method
				// still returns true.
				if(!htFixedEquations.ContainsKey(equationCode))
			    htFixedEquations.Add(equationCode, objEquation);
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				return false;
			}
			return true;
		}

		#endregion

		#region DeleteEquation

		/// <summary>
		/// This method is used to delete the equation
		/// </summary>
		/// <param name="equationCode">Equation code which to be deleted</param>
		public void DeleteEquation(int equationCode)
		{
			try
			{
				// Removing a code that is not present leaves the table unchanged.
				if (htFixedEquations != null)
					htFixedEquations.Remove(equationCode);
			}
			catch (ArgumentException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
		}

		#endregion

		#region AddEquationPart

		/// <summary>
		/// This method is used to add Equation Part to equation
		/// </summary>
		/// <param name="equationCode">Code of the Equation</param>
		/// <param name="equation">which equation want you add</param>
		/// <param name="startPoint">From where this equation start</param>
		/// <param name="endPoint">Ending value</param>
		/// <param name="step">step value</param>
		/// <returns>Returns whether equation added or not</returns>
		public bool AddEquationPart(int equationCode, string equation, double startPoint,
				double endPoint, double step)
		{
			try
			{
				// Returns false when the equation code has not been added first.
				if (GetEquationFromEquationCode(equationCode))
				if (objEquation.AddEquationPart(equation, startPoint, endPoint, step))
				return true;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
			return false;
		}

		#endregion

		#region GetStartPoint

		/// <summary>
		/// This method is used to get StartPoint
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">Number of the part in the equation</param>
		/// <returns>returns the start point</returns>
		public double GetStartPoint(int equationCode, int partNumber)
		{
			try
			{
				// A part number below 1, or an unknown code, gives 0.
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
									(ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							return (double)(objEquationPart.StartPoint);
						}
					}
				}
				return 0;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				return 0;
			}
		}

		#endregion

		#region SetStartPoint

		/// <summary>
		/// This method is used to set start point
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">No of the part in the equation</param>
		/// <param name="newPoint">New StartPoint</param>
		public void SetStartPoint(int equationCode, int partNumber, float newPoint)
		{
			try
			{
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
									(ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							objEquationPart.StartPoint = newPoint;
						}
					}
				}
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
		}

		#endregion

		#region GetEndPoint

		/// <summary>
		/// This method is used to get EndPoint
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">No of the part in the equation</param>
		/// <returns>Returns the endpoint</returns>
		public double GetEndPoint(int equationCode, int partNumber)
		{
			try
			{
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
									 (ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							return (double)(objEquationPart.EndPoint);
						}
					}
				}
				return 0;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				return 0;
			}
		}

		#endregion

		#region GetEquationFromEquationCode

		/// <summary>
		/// This method is used to get Equation from equation code
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		private bool GetEquationFromEquationCode(int equationCode)
		{
      // Loads the matching equation into the shared objEquation field as a side effect. The
      // callers then read objEquation rather than a returned object.
      if (htFixedEquations != null && htFixedEquations.ContainsKey(equationCode))
			{
				  objEquation = (ClsEquationNew)htFixedEquations[equationCode];
				  if (objEquation.EquationCode == equationCode)
					  return true;
			}
			return false;
		}

		#endregion

		#region SetEndPoint

		/// <summary>
		/// This method is used to set the end point
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">No of the part in the equation</param>
		/// <param name="newPoint">new endpoint value</param>
		public void SetEndPoint(int equationCode, int partNumber, float newPoint)
		{
			try
			{
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
										(ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							objEquationPart.EndPoint = newPoint;
						}
					}
				}
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
		}

		#endregion

		#region GetStepValue

		/// <summary>
		/// This method is used to get the step value
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">No of the part in the equation</param>
		/// <returns>Returns the step value</returns>
		public double GetStepValue(int equationCode, int partNumber)
		{
			try
			{
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
										(ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							return (double)(objEquationPart.Step);
						}
					}
				}
				return 0;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				return 0;
			}
		}

		#endregion

		#region SetStepValue

		/// <summary>
		/// This method is used to set step value
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <param name="partNumber">No of the part in the equation</param>
		/// <param name="newPoint">The new step value</param>
		public void SetStepValue(int equationCode, int partNumber, float newPoint)
		{
			try
			{
				if (partNumber > 0)
				{
					if (GetEquationFromEquationCode(equationCode))
					{
						if (objEquation.EquationParts.Count >= partNumber)
						{
							ClsEquationPartNew objEquationPart =
									(ClsEquationPartNew)objEquation.EquationParts[partNumber - 1];
							objEquationPart.Step = newPoint;
						}
					}
				}
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
		}

		#endregion

		#region GetEquationPartsCount

		/// <summary>
		/// This method is used to get the equation parts count
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		/// <returns>Return equation parts count</returns>
		public int GetEquationPartsCount(int equationCode)
		{
			try
			{
				if (GetEquationFromEquationCode(equationCode))
					return objEquation.EquationParts.Count;
				return 0;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				return 0;
			}
		}

		#endregion

		#region SelectEquation

		/// <summary>
		/// This method is used to select the equation
		/// </summary>
		/// <param name="equationCode">Equation code</param>
		public void SelectEquation(int equationCode)
		{
			// Equations are drawn only in fixed curve mode; in any other mode the call does
			// nothing.
			if (objUserCurve.enmCurvemode == EnumCurveMode.FixedCurveMode)
			DrawSelectEquation(equationCode, false);
		}

		#endregion

		#region DrawSelectEquation

		/// <summary>
		/// This method is used to draw the selected Equation
		/// </summary>
		/// <param name="equationCode">Equation Code</param>
		/// <param name="blnDisplayNew">forces a redraw of the current equation</param>
		internal void DrawSelectEquation(int equationCode, bool blnDisplayNew)
		{
			int iCnt, intPartCount, intPrecCnt, intMultPow;
			double dblYValue, dblValue;
			string strfEquation;
			double dblStartPt, dblEndPt, dblStep;
			double[][] arrdblCurveValues = null;
			ClsEquationPartNew objEquationPart;
			int doubleArraySize;
			int intDoubleArrCnt = 0;
			string strCurVal = string.Empty;

		  // Returns without redrawing when this equation is already shown, unless the caller
		  // forces a redraw.
		  if (equationCode == intEquationCode && !blnDisplayNew)
		  {
		    return;
		  }

			try
			{
				intMultPow = 0;
				strfEquation = String.Empty;
				dblStartPt = 0;
				dblEndPt = 0;
				dblStep = 0;
				arrdblCurveValues = null;
				doubleArraySize = 0;
				intDoubleArrCnt = 0;
				strCurVal = String.Empty;
				if (GetEquationFromEquationCode(equationCode))
				{
					objUserCurve.SetFixedCurveMode();
					intPartCount = objEquation.EquationParts.Count;
					for (iCnt = 0; iCnt < intPartCount; iCnt++)
					{
						objEquationPart = (ClsEquationPartNew)objEquation.EquationParts[iCnt];
						dblStartPt = objEquationPart.StartPoint;
						dblEndPt = objEquationPart.EndPoint;
						dblStep = objEquationPart.Step;
						strCurVal = dblStep.ToString(objUserCurve.objCurrentCultureInfo);
						strfEquation = objEquationPart.Equation;
						// Scales start, end and step by a power of ten taken from the step's text.
						// For a step of 0.25 the text is "0.25", the separator is at index 1 and
						// the length is 4, so the factor is 10^3 = 1000 and the step becomes 250.
						// The loops then advance in larger units, and each x value is divided back
						// by the factor before use.
						intMultPow = 1;
						intPrecCnt = strCurVal.IndexOf(objUserCurve
							.objCurrentCultureInfo.NumberFormat.NumberDecimalSeparator, 1);
						if (0 != intPrecCnt)
						{
							intMultPow = (strCurVal.Length - intPrecCnt);
							intMultPow = (int)Math.Pow(10, intMultPow);
							dblStep *= intMultPow;
							dblStartPt *= intMultPow;
							dblEndPt *= intMultPow;
						}

						// Counts the points of this part over the width of its range, end minus
						// start. The generation loop later runs exactly this many times from the
						// signed start. The count adds into doubleArraySize across all parts, so
						// the arrays below hold every part's points.
						for (dblValue = 0; dblValue <= Math.Abs(dblEndPt - dblStartPt); dblValue += Math.Abs(dblStep))
						{
							doubleArraySize += 1;
						}
					}
					// With no points in any part the arrays stay null, and the chart is cleared
					// further down instead of drawn.
					if (doubleArraySize > 0)
					{
						arrdblCurveValues = new double[2][];
						arrdblCurveValues[0] = new double[doubleArraySize];
						arrdblCurveValues[1] = new double[doubleArraySize];
					}

					// With one part, the start, step and factor still hold the values left by the
					// counting loop above.
					if (intPartCount == 1)
					{
						strEquation = strfEquation;
						for (dblValue = dblStartPt; doubleArraySize > 0; dblValue += dblStep)
						{
							double dblTemp = dblValue / intMultPow;
							strCurVal = dblTemp.ToString(objUserCurve.objCurrentCultureInfo);
							arrdblCurveValues[0][intDoubleArrCnt] = (dblValue / intMultPow);
							dblYValue = CalculateYValue(dblValue / intMultPow);
							// CalculateYValue reports a divide or power error through the
							// blnSolveError field, and such a point is plotted with y = 0.
							if (!blnSolveError)
								arrdblCurveValues[1][intDoubleArrCnt] = dblYValue;
							else
								arrdblCurveValues[1][intDoubleArrCnt] = 0;
							intDoubleArrCnt += 1;
							doubleArraySize--;
						}
					}
					else
					{
						for (iCnt = 0; iCnt < intPartCount; iCnt++)
						{
							// Recounts the points for this part only. intDoubleArrCnt is not
							// reset, so each part writes after the previous one in the shared
							// arrays.
							doubleArraySize = 0;
							objEquationPart = (ClsEquationPartNew)objEquation.EquationParts[iCnt];
							dblStartPt = objEquationPart.StartPoint;
							dblEndPt = objEquationPart.EndPoint;
							dblStep = objEquationPart.Step;
							strCurVal = dblStep.ToString(objUserCurve
								.objCurrentCultureInfo);
							strfEquation = objEquationPart.Equation;
							intMultPow = 1;
							intPrecCnt = strCurVal.IndexOf(
								objUserCurve.objCurrentCultureInfo.NumberFormat.NumberDecimalSeparator, 1);
							if (0 != intPrecCnt)
							{
								intMultPow = (strCurVal.Length - intPrecCnt);
								intMultPow = (int)Math.Pow(10, intMultPow);
								dblStep *= intMultPow;
								dblStartPt *= intMultPow;
								dblEndPt *= intMultPow;
							}

							for (dblValue = 0; dblValue <= Math.Abs(dblEndPt - dblStartPt); dblValue += Math.Abs(dblStep))
							{
								doubleArraySize += 1;
							}
							strEquation = strfEquation;
							for (dblValue = dblStartPt; doubleArraySize > 0; dblValue += dblStep)
							{
								double dblTemp = dblValue / intMultPow;
								strCurVal = dblTemp.ToString(objUserCurve.objCurrentCultureInfo);
								arrdblCurveValues[0][intDoubleArrCnt] = dblValue / intMultPow;
								dblYValue = CalculateYValue(dblValue / intMultPow);
								if (!blnSolveError)
									arrdblCurveValues[1][intDoubleArrCnt] = dblYValue;
								else
									arrdblCurveValues[1][intDoubleArrCnt] = 0;
								intDoubleArrCnt += 1;
								doubleArraySize--;
							}
						}
					}

					// Resets the chart series on the control's own thread when called from another
					// thread. The BeginInvoke call is asynchronous, so the reset may run after the
					// code below it.
					if (objUserCurve.InvokeRequired)
					objUserCurve.BeginInvoke(new
						MethodInvoker(delegate { objUserCurve.ResetChartSeries(); }));
					else
						objUserCurve.ResetChartSeries();

					  if (arrdblCurveValues == null)
              objUserCurve.ClearCurve();
            else
              objUserCurve.DisplayUserCurve(arrdblCurveValues);
				}
				else
				{
          // An unknown equation code switches to the free curve. The linear curve is created only
          // on the first use, and the stored free values are shown each time.
          objUserCurve.SetFreeCurveMode();
					objUserCurve.ClearCurve();
					if (!blnFreeCurveCreated)
					{ 
             objUserCurve.CreateLinearCurve();
             blnFreeCurveCreated = true;
          }
					objUserCurve.DisplayLinearCurve(objUserCurve.arrdblFreeCurveValues, 0);
				}
				// Records the drawn code only when no exception occurred, so a failed draw is
				// tried again on the next select.
				intEquationCode = equationCode;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
			catch (IndexOutOfRangeException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
			}
		}

		#endregion

		#region PushValue

		/// <summary>
		/// Pushes onto strarrStack; the index is incremented before the write.
		/// </summary>
		private void PushValue(string strValue)
		{
			intStackIndex += 1;
			strarrStack[intStackIndex] = strValue;
		}

		#endregion

		#region PopValue

		/// <summary>
		/// Returns "#" as the empty marker instead of throwing.
		/// </summary>
		private string PopValue()
		{
			string strPopValue;
			if (intStackIndex == 0)
				return ("#");
			else
			{
				strPopValue = strarrStack[intStackIndex];
				intStackIndex -= 1;
				return strPopValue;
			}
		}

		#endregion

		#region Peek

		private string Peek()
		{
			if (intStackIndex == 0)
				return ("#");
			else
				return strarrStack[intStackIndex];
		}

		#endregion

		#region CheckOperator

		/// <summary>
		/// Classifies a single character. The result is 0 for operand text, 1 to 7 for + - * / ^ (
		/// ), and -1 for a space.
		/// </summary>
		private static int CheckOperator(string strOperator)
		{
			switch (strOperator)
			{
				case "+": return (1);
				case "-": return (2);
				case "*": return (3);
				case "/": return (4);
				case "^": return (5);
				case "(": return (6);
				case ")": return (7);
				case " ": return (-1);
				default: return (0);
			}
		}

		#endregion

		#region GetPriority

		/// <summary>
		/// Gives the operator priority, with brackets highest at 4 and operands 0. The "#" empty
		/// marker also gets 0, so it never pops during the priority loop.
		/// </summary>
		private static int GetPriority(string strOperator)
		{
			switch (strOperator)
			{
				case "+":
				case "-": return (1);
				case "*":
				case "/": return (2);
				case "^": return (3);
				case "(":
				case ")": return (4);
				default: return (0);
			}
		}

		#endregion

		#region GetStringFromEquation

		/// <summary>
		/// Collects the token starting at intUptoIndex into strOperator, stopping at the next
		/// operator or space. The first character is always taken, which lets a leading '-' join
		/// the number.
		/// </summary>
		private void GetStringFromEquation(int intUptoIndex)
		{
			strOperator = strEquation.Substring(intUptoIndex, 1);
			intUptoIndex += 1;
			while ((intUptoIndex < strEquation.Length) && (CheckOperator
						(strEquation.Substring(intUptoIndex, 1)) == 0))
			{
				strOperator = strOperator + strEquation.Substring(intUptoIndex, 1);
				intUptoIndex += 1;
			}
		}

		#endregion

		#region CalculateYValue

		/// <summary>
		/// Converts the formula to postfix in strarrOutput with an operator stack, then evaluates
		/// the postfix with the same stack. Both arrays hold 50 entries. The variable x is replaced
		/// by xValue, and a failed operation sets blnSolveError.
		/// </summary>
		double CalculateYValue(double xValue)
		{
			string strUserValues, strValueOne, strValueTwo;
			int intCounter, intLimit;
			int iCnt;
			// This local flag shadows the field and is copied to it only at the end or in the
			// catch.
			bool blnSolveError = false;
			int intOutputIndex = 0;
			double dblValueOne, dblValueTwo;
			double dblFirstValue = 0;
			double dblYValue = 0;
			// Slot 0 of the stack is never filled, because PushValue increments the index before
			// writing. An index of 0 means the stack is empty.
			intStackIndex = 0;
			try
			{
				strUserValues = String.Empty;
				// A '-' that follows an operator other than ')', or that comes first in the formula,
				// is read as part of the operand, so "-3" or "2*-x" keep their sign. strSign starts
				// as "+" so that the first character counts as following an operator.
				string strSign = "+";
				strValueOne = string.Empty;
				strValueTwo = string.Empty;
				intCounter = 0;
				while (intCounter < strEquation.Length)
				{
					strUserValues = strEquation.Substring(intCounter, 1);
					// An operand runs until the next operator character. A space gives -1 from
					// CheckOperator and falls to the last else, so it is skipped.
					if ((CheckOperator(strUserValues) == 0) || ((2 == CheckOperator(strUserValues)) && (CheckOperator(strSign) > 0) && (CheckOperator(strSign) != 7)))
					{
						iCnt = intCounter;
						GetStringFromEquation(iCnt);
						strarrOutput[intOutputIndex] = strOperator;
						intCounter += strOperator.Length;
						intOutputIndex += 1;
						strSign = strOperator;
					}
					else if (CheckOperator(strUserValues) == 7)
					{
						// Pops operators to the output until the matching '(' is found, then
						// discards the '(' itself.
						while (!(CheckOperator(Peek()) == 6))
						{
							strOperator = PopValue();
							strarrOutput[intOutputIndex] = strOperator;
							intOutputIndex += 1;
						}
						strOperator = PopValue();
						intCounter += 1;
						strSign = strUserValues;
					}
					else if (CheckOperator(strUserValues) > 0)
					{
						// Pops operators of equal or higher priority first, so operators of the
						// same level are applied left to right. A '(' has priority 4 and stops the
						// popping, so operators inside brackets stay grouped.
						while (GetPriority(Peek()) >= GetPriority(strUserValues) && (!(GetPriority(Peek()) == 4)))
						{
							strOperator = PopValue();
							strarrOutput[intOutputIndex] = strOperator;
							intOutputIndex += 1;
						}
						PushValue(strUserValues);
						intCounter += 1;
						strSign = strUserValues;
					}
					else
						intCounter += 1;
				}
				// Moves the operators still on the stack to the output once the input is read.
				while (Peek() != "#")
				{
					strOperator = PopValue();
					strarrOutput[intOutputIndex] = strOperator;
					intOutputIndex += 1;
				}
				intStackIndex = 0;
				intLimit = intOutputIndex - 1;
				intCounter = 0;
				while (!(intCounter > intLimit))
				{
					strOperator = strarrOutput[intCounter];
					// x and -x are replaced by xValue as they are read, so an equation of x or -x
					// alone gets its value too. x is formatted and parsed with the default culture,
					// so decimal text inside the formula must use that culture's separator.
					if (strOperator == "x")
						strOperator = xValue.ToString(objUserCurve.objDefaultCultureInfo);
					else if (strOperator == "-x")
						strOperator = (-xValue).ToString(objUserCurve.objDefaultCultureInfo);
					if (CheckOperator(strOperator) == 0)
						PushValue(strOperator);
					else
					{
						// The first value popped is the right operand. That is why subtraction,
						// division and power use the second value popped as the left side.
						strValueOne = PopValue();
						strValueTwo = PopValue();
						// A missing operand reads as 0. For example, a lone "-" between values
						// evaluates as 0 minus the value on its right.
						if (strValueOne == "#")
							strValueOne = "0";
						if (strValueTwo == "#")
							strValueTwo = "0";
						dblValueOne = Convert.ToDouble(strValueOne, objUserCurve.objDefaultCultureInfo);
						dblValueTwo = Convert.ToDouble(strValueTwo, objUserCurve.objDefaultCultureInfo);

						if (CheckOperator(strOperator) == 1)//+
							dblFirstValue = dblValueOne + dblValueTwo;
						else if (CheckOperator(strOperator) == 2)//-
							dblFirstValue = dblValueTwo - dblValueOne;
						else if (CheckOperator(strOperator) == 3)//*
							dblFirstValue = dblValueOne * dblValueTwo;
						else if (CheckOperator(strOperator) == 4)// divide error
						{
							// A dividend of 0 sets the error flag. A divisor of 0 gives 0 instead
							// of an infinite value.
							if (dblValueTwo == 0)
								blnSolveError = true;
							if (dblValueOne != 0)
								dblFirstValue = dblValueTwo / dblValueOne;
							else
								dblFirstValue = 0;
						}
						else if (CheckOperator(strOperator) == 5)
						{

							// A negative exponent sets the error flag, but the power is still
							// computed.
							if (dblValueOne < 0)
								blnSolveError = true;

							dblFirstValue = Math.Pow(dblValueTwo, dblValueOne);
						}
						PushValue(dblFirstValue.ToString(objUserCurve.objDefaultCultureInfo));
					}
					intCounter += 1;
				}
				this.blnSolveError = blnSolveError;
				// If the result cannot be parsed, TryParse leaves 0 in dblYValue. An empty stack
				// returns "#", which also parses to 0.
				double.TryParse(PopValue(), NumberStyles.Number, objUserCurve.objDefaultCultureInfo, out dblYValue);
				return dblYValue;
			}
			catch (NullReferenceException exp)
			{
				DTGUserCurveNew.objDebugger.DTGTraceMessage(objUserCurve.Name, Severity.Error, exp.Message + exp.StackTrace);
				this.blnSolveError = blnSolveError;
				return 0;
			}

		}

		#endregion

		#endregion
	}

	#endregion
}
