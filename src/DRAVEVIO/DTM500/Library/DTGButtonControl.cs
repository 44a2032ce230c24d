using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Button strip showing up to four standard buttons aligned to the right.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(resFinder),"DRAVEVIO.DTM500.Library.DTGIcon.bmp")]
    public sealed class DTGButtonControl : System.Windows.Forms.UserControl, IRegUnregister
	{
        /// <summary>
        /// Layout constants in pixels. With Top_Space 5, Btn_Height 23 and the control height fixed
        /// at 33, each button has 5 pixels above and 5 below.
        /// </summary>
        private const int Btn_Right_Space = 10;
        private const int Min_ButtonSpaceWidth = 4;
        private const int Spl_ButtonSpaceWidth = 16;
        private const int Top_Space = 5;
        private const int Btn_Height = 23;
        private const int Btn_Width = 80;

        /// <summary>
        /// Visibility flags start false, so no button exists until one of the ShowButton properties
        /// is set to true.
        /// </summary>
        private bool blnBtn2 = false;
        private bool blnBtn1 = false;
        private bool blnBtn3 = false;
        private bool blnBtn4 = false;

        /// <summary>
        /// These are resource keys, not captions; they become readable text only after lookup
        /// through the registered parent.
        /// </summary>
        private string strBtn1Txt = "DTGBUTTONCONTROL_CLOSE";
        private string strBtn2Txt = "DTGBUTTONCONTROL_OK";
        private string strBtn3Txt = "DTGBUTTONCONTROL_CANCEL";
        private string strBtn4Txt = "DTGBUTTONCONTROL_APPLY";

        private Button btn1;
        private Button btn2;

        private Button btn4;
        private Button btn3;
        /// <summary>
        /// Set only by SetButtonForEasySetup and never cleared; selects the wider gap next to the
        /// rightmost button.
        /// </summary>
        private bool blnFromEasySetup = false;
        /// <summary>
        /// Set by Register and cleared by UnRegister; while null, the text setters show the raw
        /// key.
        /// </summary>
        private IResource objParent;
        #region Public Members
        /// <summary>
		/// Constructor 
		/// </summary>
        public DTGButtonControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public string Button1Text
        {
            get { return strBtn1Txt; }
            set
            { 
                // The key is always stored, but the caption changes only if the button exists now.
                // A button created later takes its caption from the stored key.
                this.strBtn1Txt = value;
                if (this.btn1 != null)
                {
                    // Without a registered parent the key itself is shown as the caption.
                    if (objParent !=null)
                        this.btn1.Text= objParent.GetTextFromResource(this.strBtn1Txt);
                    else
                        this.btn1.Text = this.strBtn1Txt;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public string Button3Text
        {
            get { return strBtn3Txt; }
            set
            {
                this.strBtn3Txt = value;
                if (this.btn3 != null)
                {
                    if (objParent != null)
                        this.btn3.Text = objParent.GetTextFromResource(this.strBtn3Txt);
                    else
                        this.btn3.Text = this.strBtn3Txt;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public string Button4Text
        {
            get { return strBtn4Txt; }
            set
            {
                this.strBtn4Txt = value;
                if (this.btn4 != null)
                {
                    if (objParent != null)
                        this.btn4.Text = objParent.GetTextFromResource(this.strBtn4Txt);
                    else
                        this.btn4.Text = this.strBtn4Txt;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public string Button2Text
        {
            get { return strBtn2Txt; }
            set
            {
                this.strBtn2Txt = value;
                if (this.btn2 != null)
                {
                    if (objParent != null)
                        this.btn2.Text = objParent.GetTextFromResource(this.strBtn2Txt);
                    else
                        this.btn2.Text = this.strBtn2Txt;
                }
            }
        }
        
        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool ShowButton2
        {
            get { return this.blnBtn2; }
            set
            {
                // Every change lays out all four buttons again, creating or removing this one as
                // needed.
                this.blnBtn2 = value;
                ResizeStausBarControl();
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool ShowButton1
		{
            get { return this.blnBtn1; }
			set 
			{
                this.blnBtn1 = value;
                ResizeStausBarControl();
			}
		}

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool ShowButton3
		{
            get { return this.blnBtn3; }
			set 
			{
                this.blnBtn3 = value;
                ResizeStausBarControl();
			}
		}

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool ShowButton4
        {
            get { return this.blnBtn4; }
            set
            {
                this.blnBtn4 = value;
                ResizeStausBarControl();
            }
        }

        /// <summary>
        /// Switches to the Easy Setup spacing for good; no call switches it back.
        /// </summary>
        public void SetButtonForEasySetup()
        {
            blnFromEasySetup = true;
            ResizeStausBarControl();
        }
        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool Button1Enabled
        {
            get
            {
                // Reads false while the button is hidden, because the button object does not exist
                // then.
                return ((this.btn1 != null) && (this.btn1.Enabled));
            }

            set
            {
                // Ignored while the button is hidden. A button created by showing it again starts
                // enabled, so this must be set again after ShowButton1 turns true.
                if (this.btn1 != null)
                {
                    this.btn1.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool Button2Enabled
        {
            get
            {
                return ((this.btn2 != null) && (this.btn2.Enabled));
            }

            set
            {
                if (this.btn2 != null)
                {
                    this.btn2.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool Button3Enabled
        {
            get
            {
                return ((this.btn3 != null) && (this.btn3.Enabled));
            }

            set
            {
                if (this.btn3 != null)
                {
                    this.btn3.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Custom property of DTG ButtonControl.
        /// </summary>
        [Category("DTM Buttons")]
        public bool Button4Enabled
        {
            get
            {
                return ((this.btn4 != null) && (this.btn4.Enabled));
            }

            set
            {
                if (this.btn4 != null)
                {
                    this.btn4.Enabled = value;
                }
            }
        }
        #endregion      //Public Members

        /// <summary>
        /// This Function will set the Dimension to the Buttons in the status bar
        /// </summary>
        /// <param name="btnObj">Buttons on the status bar</param>
        /// <param name="intNoBtn">Total no of buttons on the status bar</param>
        private void SetButtonDimension(ref Button btnObj , int intNoBtn)
        {
            // label1 is hidden and serves only as the vertical reference, so every button sits at
            // Top_Space.
            btnObj.Top = label1.Top;
            btnObj.Width = Btn_Width;
            // intNoBtn is this button's position counted from the right edge, 1 being the
            // rightmost.
            if (blnFromEasySetup)
            {
                int iRightSpace = Btn_Right_Space;
                if (intNoBtn == 2)
                {
                    iRightSpace += Spl_ButtonSpaceWidth;
                }
                else if (intNoBtn > 2)
                {
                    // Easy Setup puts 16 pixels between the two rightmost buttons and 4 between
                    // the others. Width 824, three buttons: 824 - 90 = 734, 824 - (160 + 26) =
                    // 638, 824 - (240 + 30) = 554.
                    iRightSpace += (((intNoBtn - 2) * Min_ButtonSpaceWidth) + Spl_ButtonSpaceWidth);
                }

                btnObj.Left = this.Width - ((intNoBtn * Btn_Width) + iRightSpace);
            }
            else
            {
                // Uniform 4 pixel gaps and a 10 pixel right margin. Width 824, position 3: 824 -
                // (240 + 8 + 10) = 566, then 650 and 734, so the rightmost button ends at 814.
                btnObj.Left = this.Width -((intNoBtn * Btn_Width)+((intNoBtn-1)*Min_ButtonSpaceWidth) + Btn_Right_Space);
            }
        }

        /// <summary>
        /// This Function will Add the Buttons to the Controls
        /// </summary>
        /// <param name="objButton">Button objecct to be added</param>
        /// <param name="sBtnName">Buttons's Name</param>
        /// <param name="iIndex">Button's Index in the Status Bar</param>
        /// <param name="sBtnText">Button's Text</param>
        private void AddButton(ref Button objButton, string sBtnName, int iIndex, string sBtnText)
        {
            try
            {
                // Assigned through ref so the caller's field holds the new button.
                objButton = new Button();
                // Placeholder position; ResizeStausBarControl always calls SetButtonDimension
                // right after adding.
                objButton.Location = new System.Drawing.Point(352, 8);
                objButton.Name = sBtnName;
                objButton.Size = new System.Drawing.Size(Btn_Width, Btn_Height);
                objButton.BackColor = Color.FromArgb(240, 240, 240);
                // The strip's own back color is set again on every add.
                this.BackColor = Color.FromArgb(240, 240, 240);
                objButton.TabIndex = iIndex;
                // The key is resolved through the registered parent when one is set; otherwise the
                // raw key is used until the text setters or RefreshStrings replace it.
                objButton.Text = (objParent != null) ? objParent.GetTextFromResource(sBtnText) : sBtnText;
                // Captions wider than the fixed 80 pixel width are cut off with an ellipsis.
                objButton.AutoEllipsis = true;
                objButton.UseVisualStyleBackColor = true;
                this.Controls.Add(objButton);
            }
            catch (NullReferenceException exNullRef)
            {
                System.Diagnostics.Trace.WriteLine("Exception occured: " + exNullRef.Message);
            }
        }

        /// <summary>
        /// This function will remove the Button from the Control
        /// </summary>
        /// <param name="objButton">Button Object to be removed</param>
        private void RemoveButton(ref Button objButton)
        {
            try
            {
                if (objButton != null)
                {
                    this.Controls.Remove(objButton);
                    // Clearing the field makes the next show create a new button with one fresh
                    // Click handler.
                    objButton = null;
                }
            }
            catch (NullReferenceException exNullRef)
            {
                System.Diagnostics.Trace.WriteLine("Exception occured: " + exNullRef.Message);
            }
        }

        /// <summary>
        /// This function will check which of the buttons have to be shown on
        /// the ButtonControl
        /// </summary>
        /// <returns>No of Buttons on the Status Bar</returns>
        private int CheckStdBts()
       {
           int intBtnCount = 0;
           if (this.blnBtn2)
           {
               intBtnCount +=1;
           }
           if (this.blnBtn1)
           {
               intBtnCount +=1;
           }
           if (this.blnBtn4)
           {
               intBtnCount +=1;
           }
           if (this.blnBtn3)
           {
               intBtnCount +=1;
           }
           
           return intBtnCount ;
        }

        /// <summary>
        /// This function will Resize the btnControl based upon the Buttons on it.
        /// </summary>
        private void ResizeStausBarControl()
		{
			try
			{
			    // Buttons are placed in the order 1, 2, 3, 4 while the position counts down from
			    // the total. Button 1 is therefore leftmost and button 4 ends at the right margin,
			    // so reordering these blocks reorders the strip.
			    int intNoBtn = CheckStdBts();

                    if (this.blnBtn1)
                    {
						// The Click handler is attached only when the button is created, so a
						// button kept across layouts never gets a second handler.
						if (btn1 == null) 
						{
                            AddButton(ref btn1,"btn1",1,strBtn1Txt);
                            this.btn1.Click += new System.EventHandler(Button1_Click);
						}
                        SetButtonDimension(ref this.btn1, intNoBtn);
                        intNoBtn--;
                    }
                    else
                    {
                        RemoveButton(ref btn1);
                    }                 

                    if (this.blnBtn2)
                    {
						if (btn2 == null) 
						{
							AddButton(ref btn2,"btn2",2,this.strBtn2Txt); 
                            this.btn2.Click += new System.EventHandler(Button2_Click);
						}
                        SetButtonDimension(ref this.btn2, intNoBtn);
                        intNoBtn--;
                    }
                    else
                    {
                        RemoveButton(ref btn2);
                    }

                    if (this.blnBtn3)
					{
						if (btn3 == null) 
						{
							AddButton(ref btn3,"btn3",3,this.strBtn3Txt); 
                            this.btn3.Click += new System.EventHandler(Button3_Click);
						}
                        SetButtonDimension(ref this.btn3, intNoBtn);
                        intNoBtn--;
					}
					else
					{
                        RemoveButton(ref btn3);
					}

                    if (this.blnBtn4)
                    {
						if (btn4 == null) 
						{
							AddButton(ref btn4,"btn4",4,this.strBtn4Txt); 
                            this.btn4.Click += new System.EventHandler(Button4_Click);
						}
                        // This is the last button, so the counter is not decremented.
                        SetButtonDimension(ref btn4, intNoBtn);
                    }
                    else
                    {
						RemoveButton(ref btn4);
                    }

			}
			catch(NullReferenceException exNullRef)
			{
				// A NullReferenceException ends the layout at the current button; the buttons not
				// yet reached keep their previous position.
				Trace.WriteLine(exNullRef.Message);
			}
		}

        /// <summary>
        /// This is the Button2's Event handler. Raise the OnButton2Clicked event
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">Event Information</param>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            OnButton2Clicked(e);
        }

        /// <summary>
        /// This is the Button3's Event handler. Raise the OnButton3Clicked event
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">Event Information</param>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            OnButton3Clicked(e);
        }

        /// <summary>
        /// This is the Button4's Event handler. Raise the OnButton4Clicked event
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">Event Information</param>
        private void Button4_Click(object sender, System.EventArgs e)
        {
            OnButton4Clicked(e);
        }

        /// <summary>
        /// This is the Button1's Event handler. Raise the OnButton1Clicked event
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">Event Information</param>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            OnButton1Clicked(e);
        }

        #region Events
        /// <summary>
        /// Button2's Click event. This event is raised when Button2 is clicked.
        /// </summary>
        public event EventHandler Button2Click;

        /// <summary>
        /// Button1's Click event. This event is raised when Button1 is clicked.
        /// </summary>
        public event EventHandler Button1Click;

        /// <summary>
        /// Button3's Click event. This event is raised when Button3 is clicked.
        /// </summary>
        public event EventHandler Button3Click;

        /// <summary>
        /// Button4's Click event. This event is raised when Button4 is clicked.
        /// </summary>
        public event EventHandler Button4Click;
        #endregion      //Events

        #region OnButtonchanged

        /// <summary>
        /// This function will raise the Button2Clicked event.
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void OnButton2Clicked(EventArgs e)
        {
            if (Button2Click != null)
                Button2Click(this, e);
        }

        /// <summary>
        /// This function will raise the Button1Clicked event.
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void OnButton1Clicked(EventArgs e)
        {
            if (Button1Click != null)
                Button1Click(this, e);
        }

        /// <summary>
        /// This function will raise the Button3Clicked event.
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void OnButton3Clicked(EventArgs e)
        {
            if (Button3Click != null)
                Button3Click(this, e);
        }

        /// <summary>
        /// This function will raise the Button4Clicked event.
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void OnButton4Clicked(EventArgs e)
        {
            if (Button4Click != null)
                Button4Click(this, e);
        }

        #endregion OnButtonchanged

        #region ButtonControl Event Handling
        /// <summary>
        /// This function will handle the resize event of ButtonControl
        /// </summary>
        /// <param name="sender">Not Used </param>
        /// <param name="e">Not Used </param>
        private void ButtonControl_Resize(object sender, System.EventArgs e)
        {
            // The layout follows the new width. Setting Height raises Resize again only when it
            // differs from 33, so the second pass stops there.
            ResizeStausBarControl();
            this.Height = 33;
        }
        #endregion ButtonControl Event Handling

        #region Interface Functions
        /// <summary>
        /// The strip holds no parameter data, so commit and discard always succeed and the state
        /// always reads Unchanged.
        /// </summary>
        bool IRegUnregister.CommitParameterChange()
        {
            return true;
        }
        DataState IRegUnregister.ControlDataChanged()
        {
            return DataState.VALID_DATA_NOT_MODIFIED;
        }
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }
        bool IRegUnregister.RefreshResourceString()
        {
            RefreshStrings();
            return true;
        }
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            objParent = Parent;
            // The parent is stored before this check, so later text setters still resolve keys.
            // Only a string Tag equal to "2" skips the refresh.
            if (this.Tag != null && this.Tag.Equals("2"))
                return GeneralCodes.S_OK;
            RefreshStrings();
            return GeneralCodes.S_OK;
        }
        /// <summary>
        /// Requires objParent to be set, which holds after Register and before UnRegister. Hidden
        /// buttons are skipped and get their caption when they are created again.
        /// </summary>
        private void RefreshStrings()
        {
            if (btn1 != null)
            {
                btn1.Text = this.objParent.GetTextFromResource(this.strBtn1Txt);
            }
            if (btn2 != null)
            {
                btn2.Text = this.objParent.GetTextFromResource(this.strBtn2Txt);
            }
            if (btn3 != null)
            {
                btn3.Text = this.objParent.GetTextFromResource(this.strBtn3Txt);
            }
            if (btn4 != null)
            {
                btn4.Text = this.objParent.GetTextFromResource(this.strBtn4Txt);
            }
        }
        GeneralCodes IRegUnregister.UnRegister()
        {
            objParent = null;
            return GeneralCodes.S_OK;
        }
        #endregion Interface Functions

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(Btn_Right_Space, Top_Space);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 12);
            this.label1.TabIndex = 0;
            this.label1.Visible = false;
            // 
            // DTGButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Name = "DTGButtonControl";
            this.BackColor = Color.FromArgb(240, 240, 240);
			this.Size = new System.Drawing.Size(824, 33);
            this.Resize += new System.EventHandler(this.ButtonControl_Resize);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
