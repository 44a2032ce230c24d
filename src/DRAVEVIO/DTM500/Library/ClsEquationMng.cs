/*
 * Stores user-defined curve equations, each an ordered list of parts (an expression in x with a
 * start, end and step), and turns the selected one into point arrays for a DTGUserCurve control.
 * Add and AddPart build the equation table, the Get_/Let_ methods read and edit a part by its
 * 1-based number, and SelectEquation samples every part by splicing each x value into the
 * expression text and evaluating it in Calculate, which converts infix to postfix with an operator
 * stack and then evaluates the postfix tokens. When the chosen code has no equation, the control
 * switches to free-curve mode and any points saved earlier for that code are redisplayed; leaving
 * a free curve first saves its points under the code being left. Most lookups scan the table and
 * leave the match in the shared objEqa field, which keeps its previous value when no code matches.
 * CtrlRef must be set before any other call, because the control supplies the culture used to
 * format every key and number.
 */
using System;
using System.Collections;

namespace DRAVEVIO.DTM500.Library
{
    public sealed class ClsEquationMng
    {
        #region Private

        /// <summary>
        /// Read by frndSelectEquation after each Calculate call, where a nonzero value turns the
        /// sample's y into 0. Calculate assigns it only in its catch block, so a normal return
        /// leaves the previous value in place.
        /// </summary>
        private int int_m_SolveError;

        /// <summary>
        /// Scratch token shared by getop and Calculate: the operand getop just read, or the
        /// operator last popped from the stack.
        /// </summary>
        private string str_m_Oper;
        /// <summary>
        /// Stack pointer for str_m_Ostack. Slot 0 is never written, and 0 means empty.
        /// </summary>
        private int int_m_Spoint;
        /// <summary>
        /// Holds operators while Calculate converts to postfix, then operand text while it
        /// evaluates. Only indices 1 to 49 are usable.
        /// </summary>
        private string[] str_m_Ostack = new string[50];
        /// <summary>
        /// Postfix tokens of one expression, at most 50 of them; a longer expression throws
        /// IndexOutOfRangeException, which Calculate does not catch.
        /// </summary>
        private string[] str_m_Output = new string[50];


        /// <summary>
        /// Equation found by the most recent lookup. Until a lookup matches, it is an empty
        /// ClsEquation whose part list is null.
        /// </summary>
        internal ClsEquation objEqa = new ClsEquation();
        /// <summary>
        /// Code of the selected equation, -1 until the first selection. frndSelectEquation compares
        /// against it to skip reselecting the same code.
        /// </summary>
        internal int int_ActEqCode = -1;

        /// <summary>
        /// Keys are codes formatted with the control culture, and each value is a ClsEquation whose
        /// str_mcode equals its key. The table is created by the first Add.
        /// </summary>
        internal Hashtable mHashTableEquation;
        /// <summary>
        /// Values are double[][] point arrays of free-drawn curves. SaveFreeEquationData adds them
        /// under int keys, so frndSelectEquation finds them by comparing each key's ToString with
        /// the formatted code.
        /// </summary>
        internal Hashtable mHashTableEquationFree;

        /// <summary>
        /// Expression text with every x already replaced by the current sample. It is set by
        /// frndSelectEquation immediately before Calculate reads it.
        /// </summary>
        private string str_m_Equation;

        /// <summary>
        /// Buffer that the control fills in SaveFreeEquationData before it is stored in the
        /// free-curve table.
        /// </summary>
        private double[][] dblArr;

        private DTGUserCurve objmCtrl;
        /// <summary>
        /// Write-only. Every other member formats with objmCtrl.objCurrentCultureInfo, so this must
        /// be set first.
        /// </summary>
        internal DTGUserCurve CtrlRef
        {
            set { objmCtrl = value; }
        }

        // Add one equation
        public bool Add(int equationCode)
        {
            var objEquation = new ClsEquation();
            // The code is formatted outside the try, so an unset control makes Add throw instead
            // of returning false.
            string equationcode = equationCode.ToString(objmCtrl.objCurrentCultureInfo);
            try
            {
                if (mHashTableEquation == null)
                {
                    mHashTableEquation = new Hashtable();
                }
                if (mHashTableEquationFree != null)
                {
                    if (mHashTableEquationFree.ContainsKey(equationCode))
                    {
                        mHashTableEquationFree.Remove(equationcode);
                    }
                }
                objEquation.str_mcode = equationcode;
                // A duplicate code keeps the existing equation and its parts untouched, and Add
                // still returns true.
                if (!mHashTableEquation.ContainsKey(equationCode.ToString(objmCtrl.objCurrentCultureInfo)))
                    mHashTableEquation.Add(equationcode, objEquation);
            }
            catch (NullReferenceException)
            {
                return false;
            }
            return true;
        }

        // Delete an equation

        public void Delete(int equationCode)
        {
            try
            {
                if (mHashTableEquation != null)
                {
                    // Only the equation table changes. Saved free points, int_ActEqCode and objEqa
                    // stay as they are, and a code that is not present is ignored.
                    mHashTableEquation.Remove(equationCode.ToString(objmCtrl.objCurrentCultureInfo));
                }
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Adds one part of an equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="equation">Equation Part to be added</param>
        /// <param name="startPoint">Start point of the equation</param>
        /// <param name="endPoint">End point of the equation</param>
        /// <param name="step">Step</param>
        /// <returns>true if the the equation part is sucessfully added</returns>
        public bool AddPart(int equationCode, string equation, float startPoint, float endPoint, float step)
        {
            string eqc;
            try
            {

                // Every 'E' or 'e' becomes "*10^", so "1.5E3*x" turns into "1.5*10^3*x", which
                // Calculate evaluates with its ^ and * operators.
                string eq = sar(equation, "E", "*10^");

                if (mHashTableEquation != null)
                {
                    eqc = equationCode.ToString(objmCtrl.objCurrentCultureInfo);
                    // Linear scan over the values. objEqa is left holding the match for later
                    // calls.
                    var enumx = mHashTableEquation.GetEnumerator();
                    ClsEquation myObjEquation = null;
                    while (enumx.MoveNext())
                    {
                        myObjEquation = (ClsEquation)enumx.Value;
                        if (eqc == myObjEquation.str_mcode)
                        {
                            objEqa = myObjEquation;
                        }
                        myObjEquation = null;
                    }

                    if (objEqa.AddEquationPart(eq, startPoint, endPoint, step))
                    {
                        return true;
                    }
                }
                else
                {
                    // There is no table until the first Add, so parts cannot be added before it.
                    return false;
                }
            }
            catch (NullReferenceException)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// gets the start point of an equationpart
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <returns>Startpoint</returns>
        public float Get_StartPoint(int equationCode, int partNumber)
        {
            // A local is used here, so unlike the other accessors this getter does not change
            // objEqa. An unmatched code leaves it null, and the Count access below throws
            // NullReferenceException, which the catch turns into 0.
            ClsEquation objEquation = null;
            try
            {
                // Part numbers run from 1 to Count; part n is at ArrayList index n - 1.
                if (mHashTableEquation != null && partNumber > 0)
                {

                    var enumE = mHashTableEquation.GetEnumerator();
                    ClsEquation myObjEquation = null;
                    while (enumE.MoveNext())
                    {
                        myObjEquation = (ClsEquation)enumE.Value;
                        if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                        {
                            objEquation = myObjEquation;
                        }
                        myObjEquation = null;
                    }

                    // A part number above Count falls through to 0; for example, 3 parts and part
                    // 4 return 0.
                    if (!(objEquation.EquationPartCol.Count < partNumber))
                    {
                        var objEquationPart = (ClsEquationPart)objEquation.EquationPartCol[partNumber - 1];
                        return objEquationPart.sng_mStartPoint;
                    }
                }

                return 00;
            }
            catch (NullReferenceException)
            {
                return 0;
            }
        }

        /// <summary>
        /// sets the start point of an equatinpart
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <param name="new_Point">The new point</param>
        public void Let_StartPoint(int equationCode, int partNumber, float new_Point)
        {
            // There is no catch here: if the matched equation has no parts yet, its
            // EquationPartCol is null and the NullReferenceException reaches the caller.
            if (mHashTableEquation != null && partNumber > 0)
            {
                var firstEnum = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (firstEnum.MoveNext())
                {
                    myObjEquation = (ClsEquation)firstEnum.Value;
                    if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                    }
                    myObjEquation = null;
                }

                // An out-of-range part number is ignored without any change.
                if (!(objEqa.EquationPartCol.Count < partNumber))
                {
                    var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[partNumber - 1];
                    objEquationPart.sng_mStartPoint = new_Point;
                }
            }
        }   
        
        /// <summary>
        /// Gets the endpoint of an equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <returns>Endpoint</returns>
        public float Get_EndPoint(int equationCode, int partNumber)
        {
            // Same lookup as Let_StartPoint, also without a catch, so a matched equation with no
            // parts throws to the caller.
            if (mHashTableEquation != null && partNumber > 0)
            {
                var enum1 = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (enum1.MoveNext())
                {
                    myObjEquation = (ClsEquation)enum1.Value;
                    if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                    }
                    myObjEquation = null;
                }

                if (!(objEqa.EquationPartCol.Count < partNumber))
                {
                    var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[partNumber - 1];
                    return objEquationPart.sng_mEndPoint;
                }
            
                    // Reached when partNumber exceeds the part count.
                    return 0;
                }

            // Reached when there is no table yet or partNumber is 0 or negative.
            return 0;
        }

        /// <summary>
        /// Sets the endpoint of an equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <param name="new_Point">The new point</param>
        public void Let_EndPoint(int equationCode, int partNumber, float new_Point)
        {
            if (mHashTableEquation != null && partNumber > 0)
            {
                var enum1 = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (enum1.MoveNext())
                {
                    myObjEquation = (ClsEquation)enum1.Value;
                    if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                    }
                    myObjEquation = null;
                }

                if (!(objEqa.EquationPartCol.Count < partNumber))
                {
                    var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[partNumber - 1];
                    objEquationPart.sng_mEndPoint = new_Point;
                }
            }
        }

        /// <summary>
        /// Gets the step of an equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <returns>The step</returns>
        public float Get_Step(int equationCode, int partNumber)
        {
            try
            {
                if (mHashTableEquation != null && partNumber > 0)
                {
                    var enum1 = mHashTableEquation.GetEnumerator();
                    ClsEquation myObjEquation = null;
                    while (enum1.MoveNext())
                    {
                        myObjEquation = (ClsEquation)enum1.Value;
                        if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                        {
                            objEqa = myObjEquation;
                        }
                        myObjEquation = null;
                    }

                    // Part n is at ArrayList index n - 1. A larger number falls through to the 0
                    // below.
                    if (!(objEqa.EquationPartCol.Count < partNumber))
                    {
                        var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[partNumber - 1];
                        return objEquationPart.sng_mStep;
                    }
                }

                return 0;
            }
            catch (NullReferenceException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sets the step of an equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <param name="partNumber">Partnumber</param>
        /// <param name="new_Point">The new step</param>
        public void Let_Step(int equationCode, int partNumber, float new_Point)
        {
            if (mHashTableEquation != null && partNumber > 0)
            {
                var enum1 = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (enum1.MoveNext())
                {
                    myObjEquation = (ClsEquation)enum1.Value;
                    if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                    }
                    myObjEquation = null;
                }

                // An out-of-range part number leaves every step unchanged.
                if (!(objEqa.EquationPartCol.Count < partNumber))
                {
                    var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[partNumber - 1];
                    objEquationPart.sng_mStep = new_Point;
                }
            }
        }

        /// <summary>
        /// Parts of the equation
        /// </summary>
        /// <param name="equationCode">Equation Code</param>
        /// <returns>Number of parts an equation</returns>
        public int Parts(int equationCode)
        {
            if (mHashTableEquation != null)
            {
                var enum1 = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (enum1.MoveNext())
                {
                    myObjEquation = (ClsEquation)enum1.Value;
                    if (equationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                    }
                    myObjEquation = null;
                }
                // Counts the parts of objEqa after the scan. An equation with no parts has a null
                // list, so this throws rather than returning 0.
                return objEqa.EquationPartCol.Count;
            }
            
            return 0;
        }

        // Select the required Equation
        public void SelectEquation(int equationCode)
        {
            // When the control's RegisterObjectNameUserCurve returns true, nothing is selected or
            // redrawn.
            if (objmCtrl.RegisterObjectNameUserCurve()) return;
            // Passing false makes reselecting the current code do nothing.
            frndSelectEquation(equationCode, false);
            
        }
       
        // Select the required Equation
        internal void frndSelectEquation(int EquationCode,bool DisplayNew)
        {
            int index1;
            int index2;
            double Y;
            double YXValue;
            string str;
            float startPoint = 0;
            float endPoint = 0;
            float step = 0;
            double[][] data = null;
            double[][] DisData = null;
            int j = 0;
            int i = 0;
            bool isVisible = false;
            string strCheck = string.Empty;
            int iZahl;
            bool found =false ;

            // With DisplayNew true, the same code is resampled and redrawn.
            if (EquationCode == int_ActEqCode && !DisplayNew)
                return;
            // This runs before int_ActEqCode changes, so the drawn points are filed under the code
            // being left; after the assignment they would land under the new code.
            if (objmCtrl.FreeCurve)
                SaveFreeEquationData(int_ActEqCode);
            
            
            int_ActEqCode = EquationCode;
            if (mHashTableEquation != null)
            {
                var firstEnum = mHashTableEquation.GetEnumerator();
                ClsEquation myObjEquation = null;
                while (firstEnum.MoveNext())
                {
                    myObjEquation = (ClsEquation)firstEnum.Value;
                    if (EquationCode.ToString(objmCtrl.objCurrentCultureInfo) == myObjEquation.str_mcode)
                    {
                        objEqa = myObjEquation;
                        found = true;
                    }
                    myObjEquation = null;
                }

                if (found)
                {
                    // A matched equation puts the control into computed-curve mode.
                    objmCtrl.FreeCurve = false;

                    int intUBound = objEqa.EquationPartCol.Count;

                    for (index2 = 0; index2 < intUBound; index2++)
                    {
                        var objEquationPart = (ClsEquationPart)objEqa.EquationPartCol[index2];
                        // Read Parts
                        startPoint = objEquationPart.sng_mStartPoint;
                        endPoint = objEquationPart.sng_mEndPoint;
                        step = objEquationPart.sng_mStep;
                        strCheck = step.ToString(objmCtrl.objCurrentCultureInfo);
                        str = objEquationPart.str_mEquation;
                        iZahl = 1;

                        // The search starts at index 1, so index1 is never 0 and the scaling
                        // always runs. iZahl is 10 raised to the number of characters from the '.'
                        // to the end: step 0.25 gives "0.25", index1 1, iZahl 10^3 = 1000, so
                        // start, end and step are multiplied by 1000 and each x is recovered as Y
                        // / 1000. Without a '.', IndexOf returns -1 and iZahl becomes 10^(Length +
                        // 1); for example, step 2 gives 100.
                        index1 = strCheck.IndexOf(".", 1);
                        if (index1 != 0)
                        {
                            iZahl = strCheck.Length - index1;
                            iZahl = (int)Math.Pow(10, iZahl);
                            step *= iZahl;
                            startPoint *= iZahl;
                            endPoint *= iZahl;
                        }

                        // First pass only counts the points, so the data arrays can be grown
                        // to hold them after the earlier parts' points before the values are
                        // filled in.
                        for (Y = startPoint; Y <= endPoint; Y = Y + step)
                        {
                            // For start 0, end 1 and step 0.25, the scaled loop visits 0, 250,
                            // 500, 750 and 1000, which is 5 points.
                            j++;
                        }
                        // j and i are never reset between parts, so they count the points of all
                        // parts so far, and part 2's points follow part 1's in the same arrays.
                        if (j > 0)
                        {
                            // Array.Resize on a null element allocates it, so the first part with
                            // points creates both rows: row 0 holds x and row 1 holds y.
                            data = data ?? new double[2][];
                            Array.Resize(ref data[0], j);
                            Array.Resize(ref data[1], j);
                        }

                        for (Y = startPoint; Y <= endPoint; Y = Y + step)
                        {
                            // check the equation
                            strCheck = (Y / iZahl).ToString(objmCtrl.objCurrentCultureInfo);
                            // A sample printed in exponent form gets the same "*10^" rewrite that
                            // AddPart applied to the expression.
                            strCheck = sar(strCheck, "E", "*10^");
                            // Every x or X is replaced by the sample's text; for example, "2*x+1"
                            // at x 0.5 becomes "2*0.5+1".
                            str_m_Equation = sar(str, "x", strCheck );
                            // x is stored unscaled, divided back by iZahl.
                            data[0][i] = Y / iZahl;
                            YXValue = Calculate(Y / iZahl);
                            if (int_m_SolveError == 0)
                            {
                                data[1][i] = YXValue;
                            }
                            else
                            {
                                data[1][i] = 0;
                            }
                            i++;
                        }

                    }

                }
                else
                {
                    // No equation has this code, so it is treated as a free-drawn curve.
                    isVisible = true;
                    objmCtrl.FreeCurve = true;
                }
            }
            else
                isVisible = true;
            
            if (isVisible)
            {
                if (mHashTableEquationFree != null)
                {
                    var firstEnum = mHashTableEquationFree.GetEnumerator();
                    while (firstEnum.MoveNext())
                    {
                        // Free-curve keys are ints, so each is compared through its ToString.
                        if (EquationCode.ToString(objmCtrl.objCurrentCultureInfo) == firstEnum.Key.ToString())
                        {
                            DisData = (double[][])firstEnum.Value;
                        }
                    }
                    // The drawing interface is shown and the toolbar is rebuilt for free mode.
                    // None of this happens when no free table exists yet.
                    objmCtrl.VisibleUserInterface = true;
                    objmCtrl.chartControl1.ToolBar.Buttons.Clear();
                    objmCtrl.AddToolBar();
                    // A code with no saved points shows an empty chart.
                    if (DisData == null)
                        objmCtrl.ClearCurve();
                    else
                        objmCtrl.DisplayUserCurve(DisData);
                }
            }
            else
            {
                objmCtrl.VisibleUserInterface = false;
                objmCtrl.chartControl1.ToolBar.Buttons.Clear();
                objmCtrl.AddToolBar();
                // data is passed by reference, so the null check below sees whatever the control
                // leaves in it. It is still null when the equation has no parts or every part
                // yielded no points.
                objmCtrl.GetUserCurvePoints(ref data, true);
                if (data == null)
                {
                    objmCtrl.ClearCurve();
                }
                else
                {
                    objmCtrl.DisplayUserCurve(data);
                }
            }
        }

        // Props
        public int EquationCode
        {
            get { return int_ActEqCode; }
        }

        #endregion

        #region "private functions"

        //is used to save the given equation(refers to ctrl coords)
        private void SaveFreeEquationData(int EquationCode)
        {
            if (mHashTableEquationFree == null)
            {
                mHashTableEquationFree = new Hashtable();
            }
            // Only a non-empty first series is saved. An empty curve leaves any earlier entry for
            // the code in place.
            if (objmCtrl.chartControl1.Series[0].Points.Count > 0)
            {
                objmCtrl.GetUserCurvePoints(ref dblArr, false);
                // Remove then Add replaces the entry stored under the int code.
                mHashTableEquationFree.Remove(EquationCode);
                if (!mHashTableEquationFree.ContainsKey(EquationCode.ToString(objmCtrl.objCurrentCultureInfo)))
                    mHashTableEquationFree.Add(EquationCode, dblArr);
            }
        }

        //searches the string and replaces  if neccessary (used for: 10^ = ^)
        private string sar(string searchString, string findString, string replaceString)
        {
            // Walks the input one character at a time. A character is replaced when it equals
            // findString (case-insensitive, control culture); otherwise it is copied.
            int searchStringIndex = 0;
            // Only single-character findString values can match, because each compared piece is
            // one character; for example, sar("2.5E3", "E", "*10^") yields "2.5*10^3".
            var outputString = new System.Text.StringBuilder();

            try
            {
                while (searchStringIndex < searchString.Length)
                {
                    var searchCharacter = searchString.Substring(searchStringIndex, 1);
                    if (String.Compare(searchCharacter, findString,true, objmCtrl.objCurrentCultureInfo) == 0)
                    {
                        outputString.Append(replaceString);
                    }
                    else
                    {
                        outputString.Append(searchCharacter);
                    }
                    searchStringIndex++;
                }
            }
            catch (NullReferenceException)
            {
            }

            // A null searchString throws on Length, which is caught, and the empty result is
            // returned.
            return outputString.ToString();
        }

        //  Stack operations--------------------------------------

        private void push(string thval)
        {
            // The pointer is incremented before the write, so slot 0 stays unused and a 50th push
            // throws IndexOutOfRangeException.
            int_m_Spoint = int_m_Spoint + 1;
            str_m_Ostack[int_m_Spoint] = thval;
        }

        private string Pop()
        {
            if (int_m_Spoint == 0)
            {
                // "#" marks an empty stack. checkop("#") is 0 and priority("#") is 0, so the
                // sentinel stops both the priority pop loop and the final flush.
                return "#";
            }

            string returnValue = str_m_Ostack[int_m_Spoint];
            int_m_Spoint = int_m_Spoint - 1;
            return returnValue;
        }

        private string Peek()
        {
            if (int_m_Spoint == 0)
            {
                return "#";
            }
            
            return str_m_Ostack[int_m_Spoint];
        }

        // Checkop does two things: it checks if a character is an operator,
        // this returns false for letters and numbers
        // if it is an operator, it gives it a weighting for order

        private static int checkop(string thop)
        {
            // Calculate relies on these codes: 2 marks a possible unary minus, 6 and 7 the
            // brackets, -1 a skipped space, and 0 any operand character such as a digit, '.', ','
            // or letter. A multi-character token also returns 0.
            switch (thop)
            {
                case "+":
                    return 1;
                case "-":
                    return 2;
                case "*":
                    return 3;
                case "/":
                    return 4;
                case "^":
                    return 5;
                case "(":
                    return 6;
                case ")":
                    return 7;
                case " ":
                    return -1;
                default:
                    return 0;
            }
        }

        // this function converts the weighting of the operator into
        // its mathematical priority

        private static int priority(string thop)
        {
            // Operands and the "#" sentinel rank 0, below every operator.
            switch (thop)
            {
                case "+":
                case "-":
                    return 1;
                case "*":
                case "/":
                    return 2;
                case "^":
                    return 3;
                case "(":
                case ")":
                    return 4;
            }
            return 0;
        }

        // this gets the next part of the string up until the next operator

        private void getop(int place)
        {
            // The first character is taken unconditionally, so a '-' at place becomes part of the
            // operand. Reading stops at the next operator or space; for example, "12.5+x" from
            // place 0 gives "12.5".
            str_m_Oper = str_m_Equation.Substring(place, 1);
            place++;

            while (place < str_m_Equation.Length && (checkop(str_m_Equation.Substring(place, 1)) == 0))
            {
                str_m_Oper = str_m_Oper + str_m_Equation.Substring(place, 1);
                place++;
            }
        }

        // This function is Dijkstra's shunting yard algorithm.
        // It takes an infix expression like 10+5 and converts it into reverse Polish notation 10 5 +

        private double Calculate(double xValue)
        {
            string searchCharacter;
            // Starting with "+" makes a leading '-' count as unary.
            string strLastOperator = "+";
            int searchStringIndex = 0;

            int k;
            int lastIndex;

            int solveError = 0;
            int int_m_OELE = 0;
            double valx;
            double valy;
            double value = 0;

            // The stack is emptied at the start of each evaluation.
            int_m_Spoint = 0;

            // selects a character from the string at a time

            try
            {
                while (searchStringIndex < str_m_Equation.Length)
                {
                    searchCharacter = str_m_Equation.Substring(searchStringIndex, 1);

                    // if the character is not an operator, output it straight to output
                    if (checkop(searchCharacter) == 0)
                    {
                        k = searchStringIndex;
                        getop(k);
                        str_m_Output[int_m_OELE] = str_m_Oper;
                        searchStringIndex = searchStringIndex + str_m_Oper.Length;
                        int_m_OELE = int_m_OELE + 1;
                        strLastOperator = str_m_Oper;
                    }
                        // unary negatation
                    else if (checkop(searchCharacter) == 2 && checkop(strLastOperator) > 0 && checkop(strLastOperator) != 7)
                    {
                        // '-' is unary when the previous token was an operator other than ')',
                        // such as "(" or "*"; "3*-2" yields the operand "-2". After an operand,
                        // strLastOperator holds that operand's text, whose checkop is 0, so in
                        // "5-2" the '-' is binary.
                        k = searchStringIndex;
                        // A negated x below zero reads "--2" once x is replaced; the two signs
                        // cancel, so the operand is the number after them.
                        if (str_m_Equation.IndexOf("--", k, StringComparison.Ordinal) == k && k + 2 < str_m_Equation.Length)
                            k = k + 2;
                        getop(k);
                        str_m_Output[int_m_OELE] = str_m_Oper;
                        // Scanning resumes after the operand, measured from k, so any skipped sign
                        // pair is consumed too.
                        searchStringIndex = k + str_m_Oper.Length;
                        int_m_OELE = int_m_OELE + 1;
                        strLastOperator = str_m_Oper;
                    }
                        // if a close bracked, clear stack down to the open bracket
                    else if (checkop(searchCharacter) == 7)
                    {
                        // Operators are moved to the output until '(' is on top. This expects a
                        // matching '(' on the stack.
                        while (checkop(Peek()) != 6)
                        {
                            str_m_Oper = Pop();
                            str_m_Output[int_m_OELE] = str_m_Oper;
                            int_m_OELE = int_m_OELE + 1;
                        }
                        // Discards the '(' itself; brackets never reach the output.
                        str_m_Oper = Pop();
                        searchStringIndex = searchStringIndex + 1;
                        strLastOperator = searchCharacter;
                    }
                        // otherwise the character must be an operator
                    else if (checkop(searchCharacter) > 0)
                    {
                        //clears the stack according to priority

                        while ((priority(Peek()) >= priority(searchCharacter)) && (priority(Peek()) != 4))
                        {
                            str_m_Oper = Pop();
                            str_m_Output[int_m_OELE] = str_m_Oper;
                            int_m_OELE = int_m_OELE + 1;
                        }
                        // Because the loop pops on equal priority, operators of the same rank
                        // group left to right: "2^3^2" becomes "2 3 ^ 2 ^" and evaluates to 64.
                        // '(' ranks 4, so it stops the loop and is pushed without popping
                        // anything.
                        push(searchCharacter);
                        searchStringIndex = searchStringIndex + 1;
                        strLastOperator = searchCharacter;
                    }
                        // default behaviour
                    else
                    {
                        // Spaces (code -1) are skipped.
                        searchStringIndex = searchStringIndex + 1;
                    }
                }

                // clears the rest of the stack into the output and finishes the conversation
                while (!(Peek() == "#"))
                {
                    str_m_Oper = Pop();
                    str_m_Output[int_m_OELE] = str_m_Oper;
                    int_m_OELE = int_m_OELE + 1;
                }

                // lastIndex points to the last valid output element

                lastIndex = int_m_OELE - 1;
                // The same stack now holds operand text during evaluation.
                int_m_Spoint = 0;
                searchStringIndex = 0;

                // goes through the array of output and makes a stack of operations

                while (searchStringIndex <= lastIndex)
                {
                    // For example, "2+3*4" gives the postfix "2 3 4 * +": 3*4 is pushed as 12,
                    // then 2+12 yields 14.
                    str_m_Oper = str_m_Output[searchStringIndex];

                    //if the output element is an operand, put it on the stack

                    if (checkop(str_m_Oper) == 0)
                    {
                        push(str_m_Oper);
                    }
                        // if the output element is an operator, pop two operands from the stack, and
                        // calculate the result. Push the result onto the stack

                    else
                    {
                        // X is the top, the right operand, and Y the one below, the left operand.
                        var strCalculateX = Pop();
                        var strCalculateY = Pop();
                        // A missing operand counts as 0, so "+5" yields the postfix "5 +" and
                        // evaluates to 5.
                        if (strCalculateX == "#")
                            strCalculateX = "0";
                        if (strCalculateY =="#")
                        {
                            strCalculateY = "0";
                        }

                        // A literal x token is replaced by xValue formatted in the control
                        // culture.
                        if (strCalculateX == "x")
                        {
                            strCalculateX = xValue.ToString(objmCtrl.objCurrentCultureInfo);
                        }
                        if (strCalculateY == "x")
                        {
                            strCalculateY = xValue.ToString(objmCtrl.objCurrentCultureInfo);
                        }
                        
                        // Any other operand must parse as a number in the control culture;
                        // otherwise Convert throws FormatException, which is not caught here.
                        valx = Convert.ToDouble(strCalculateX, objmCtrl.objCurrentCultureInfo);
                        valy = Convert.ToDouble(strCalculateY, objmCtrl.objCurrentCultureInfo);
                        if (checkop(str_m_Oper) == 1)
                        {
                            value = valx + valy;
                        }
                        else if (checkop(str_m_Oper) == 2)
                        {
                            // Left minus right: "7-2" pops X = 2 and Y = 7, giving 5.
                            value = valy - valx;
                        }
                        else if (checkop(str_m_Oper) == 3)
                        {
                            value = valx * valy;
                        }
                        else if (checkop(str_m_Oper) == 4)
                        {
                            // Check for Error DivByZero
                            if (valy == 0)
                            {
                                solveError = 2;
                            }
                            // A zero divisor yields 0.
                            if (valx != 0)
                                value = valy/valx;
                            else
                                value = 0;
                        }
                        else if (checkop(str_m_Oper) == 5)
                        {
                            // Check for order negativ
                            if (valx < 0 && (int)valy != valy)
                            {
                                solveError = 3;
                            }
                            // Raises the left operand to the power of the right.
                            value = Math.Pow(valy, valx);
                        }
                        // Results go back on the stack as culture-formatted text and are parsed
                        // again by the next operator.
                        push(value.ToString(objmCtrl.objCurrentCultureInfo));
                    }
                    searchStringIndex = searchStringIndex + 1;
                }
                
                solveError = 0;
                double result = 0;
                // If the popped text does not parse, or the stack is empty ("#"), result stays 0.
                double.TryParse(Pop(), System.Globalization.NumberStyles.Number, objmCtrl.objCurrentCultureInfo, out result);
                return result;
            }
            catch (NullReferenceException)
            {
                // This is the only place int_m_SolveError is written.
                int_m_SolveError = solveError;
                return 0;
            }
        }

        #endregion
    }

    /// <summary>
    /// One segment of an equation: expression text, the x range from start to end, and the sampling
    /// step, read and written by the manager's accessors and sampled in frndSelectEquation.
    /// </summary>
    internal class ClsEquationPart
    {
        #region "Property"

        private float sngStartPoint;
        private float sngEndPoint;
        private float sngStep;
        private string str_Equation;
        
        internal float sng_mStartPoint
        {
            get { return sngStartPoint; }
            set { sngStartPoint = value; }
        }

        internal float sng_mEndPoint
        {
            get { return sngEndPoint; }
            set { sngEndPoint = value; }
        }
        internal float sng_mStep
        {
            get { return sngStep; }
            set { sngStep = value; }
        }
        internal string str_mEquation
        {
            get { return str_Equation; }
            set { str_Equation = value; }
        }


        #endregion
    }
    /// <summary>
    /// An equation code plus its parts in insertion order; part n sits at index n - 1.
    /// </summary>
    internal class ClsEquation
    {
        private string strCode;

        public string str_mcode
        {
            get { return strCode; }
            set { strCode = value; }
        }

        /// <summary>
        /// Stays null until the first AddEquationPart call.
        /// </summary>
        private ArrayList m_colmcolEquationPart;


        public ArrayList EquationPartCol
        {
            get { return m_colmcolEquationPart; }
        }

        public bool AddEquationPart(string strEquation, float sngStartPoint, float sngEndPoint, float sngStep)
        {
            try
            {
                if (m_colmcolEquationPart == null)
                {
                    m_colmcolEquationPart = new ArrayList();
                }
                // The list was created just above, so this branch always runs and the method
                // returns true unless an exception is caught.
                if (m_colmcolEquationPart != null)
                {
                    ClsEquationPart objEquationPart = new ClsEquationPart();
                    objEquationPart.sng_mStartPoint = sngStartPoint;
                    objEquationPart.sng_mEndPoint = sngEndPoint;
                    objEquationPart.sng_mStep = sngStep;
                    objEquationPart.str_mEquation = strEquation;
                    m_colmcolEquationPart.Add(objEquationPart);
                    return true;
                }
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }
    }
}
