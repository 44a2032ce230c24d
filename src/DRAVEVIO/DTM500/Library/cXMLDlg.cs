using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Text;
using System.Collections;
using System.Globalization;

namespace DRAVEVIO.DTM500.Library
{
  /// <summary>
  /// Builds FDT user message XML from Windows Forms message box settings, shows dialogs from such
  /// XML and writes or reads the user's answer; the file and stream variants share one private
  /// implementation each.
  /// </summary>
  public class cXMLDlg
  {
    #region PRIVATE DATA

    /// <summary>
    /// Suffix appended to a message file name to form the name of its response file.
    /// </summary>
    private const string RESPONSE = "_RES";
    private string      msXMLPath = string.Empty;
    /// <summary>
    /// Created empty at construction; the load calls pass it by reference so the loader can fill
    /// it.
    /// </summary>
    private XmlSchemaSet    mSchemaCache = new XmlSchemaSet();
    /// <summary>
    /// Holds the file name or the XML text of the last message or response that was generated
    /// successfully.
    /// </summary>
    private string      msLink2MessageFile = string.Empty;

    private enum XMLMessageType
    {
      XMLMessageTypeVBMessageBox = 0,
      XMLMessageTypeVBInputDialog = 1
    }

    #endregion PRIVATE DATA

    #region PROPERTY

    /// <summary>
    /// sets the path to the XML schema file (DTM500.xsd)
    /// </summary>
    public string XMLPath
    {
      // Only used when the schema set has to be loaded again, which happens only after it became
      // null.
      set
      {
        msXMLPath = value;
      }
    }

    /// <summary>
    /// identifier when a message from the loader is to be returned
    /// </summary>
    public static string ResponseIdentifier
    {
      get
      {
        return cXMLDlg.RESPONSE;
      }
    }

    /// <summary>
    /// link to (or stream of) the last generated message
    /// </summary>
    public string Link2MessageFile
    {
      get
      {
        return msLink2MessageFile;
      }
    }

    #endregion PROPERTY

    #region PRIVATE METHOD
    
    /// <summary>
    /// assignes message boxes buttons
    /// </summary>
    /// <param name="msgBoxButtons"></param>
    /// <param name="msgBoxDefaultButton"></param>
    /// <param name="fdtMsgBoxDefaultButton"></param>
    /// <returns></returns>
    private static Fdt_messageButton GetMessageButtons(MessageBoxButtons msgBoxButtons
                                                      ,MessageBoxDefaultButton msgBoxDefaultButton
                                                      ,ref Fdt_messageDefault fdtMsgBoxDefaultButton)
    {
      Fdt_messageButton fdtMsgBoxButton;

      switch (msgBoxButtons)
      {
        case MessageBoxButtons.OK:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsOk;
          fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonOk;
          break;
        }
        case MessageBoxButtons.OKCancel:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsOkCancel;
          // A default button with no matching case leaves the ref value as passed in, which the
          // caller sets to an undefined default.
          switch (msgBoxDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonOk;
              break;
            case MessageBoxDefaultButton.Button2:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonCancel;
              break;
          }
          break;
        }
        case MessageBoxButtons.AbortRetryIgnore:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsAbortRetryIgnore;
          switch (msgBoxDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonAbort;
              break;
            case MessageBoxDefaultButton.Button2:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonRetry;
              break;
            case MessageBoxDefaultButton.Button3:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonIgnore;
              break;
          }
          break;
        }
        case MessageBoxButtons.YesNoCancel:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsYesNoCancel;
          switch (msgBoxDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonYes;
              break;
            case MessageBoxDefaultButton.Button2:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonNo;
              break;
            case MessageBoxDefaultButton.Button3:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonCancel;
              break;
          }
          break;
        }
        case MessageBoxButtons.YesNo:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsYesNo;
          switch (msgBoxDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonYes;
              break;
            case MessageBoxDefaultButton.Button2:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonNo;
              break;
          }
          break;
        }
        case MessageBoxButtons.RetryCancel:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsRetryCancel;
          switch (msgBoxDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonRetry;
              break;
            case MessageBoxDefaultButton.Button2:
              fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonCancel;
              break;
          }
          break;
        }
        // Unknown button sets fall back to a single OK button with OK as default.
        default:
        {
          fdtMsgBoxButton        = Fdt_messageButton.fdt_buttonsOk;
          fdtMsgBoxDefaultButton = Fdt_messageDefault.fdt_buttonOk;
          break;
        }
      }
      return fdtMsgBoxButton;
    }

    /// <summary>
    /// get the message box icon
    /// </summary>
    /// <param name="msgType"></param>
    /// <returns></returns>
    private static Fdt_messageType GetMessageType(MessageBoxIcon msgType)
    {
      Fdt_messageType fdtMsgType;

      switch (msgType)
      {
        case MessageBoxIcon.Hand:     // MessageBoxIcon.Stop = MessageBoxIcon.Hand, MessageBoxIcon.Error = MessageBoxIcon.Hand
          fdtMsgType = Fdt_messageType.fdt_messageStop;
          break;
        case MessageBoxIcon.Question:
          fdtMsgType = Fdt_messageType.fdt_messageQuestion;
          break;
        case MessageBoxIcon.Exclamation:  // MessageBoxIcon.Warning = MessageBoxIcon.Exclamation
          fdtMsgType = Fdt_messageType.fdt_messageExclamation;
          break;
        case MessageBoxIcon.Asterisk:     // MessageBoxIcon.Information = MessageBoxIcon.Asterisk
          fdtMsgType = Fdt_messageType.fdt_messageInformation;
          break;
        case MessageBoxIcon.None:
          fdtMsgType = Fdt_messageType.fdt_messageType_Ndef;
          break;
        default:
          fdtMsgType = Fdt_messageType.fdt_messageInformation;
          break;
      }
      return fdtMsgType;
    }

    /// <summary>
    /// return the message button result 
    /// </summary>
    /// <param name="msgBoxResult"></param>
    /// <returns></returns>
    private static Fdt_resultMessage GetMessageButtonResult(DialogResult msgBoxResult)
    {
      Fdt_resultMessage fdtMsgResult = Fdt_resultMessage.fdt_res_buttonOk;

      switch (msgBoxResult)
      {
        case DialogResult.OK:  
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonOk;
          break;
        case DialogResult.Cancel: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonCancel;
          break;
        case DialogResult.Abort: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonAbort;
          break;
        case DialogResult.Retry: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonRetry;
          break;
        case DialogResult.Ignore:  
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonIgnore;
          break;
        case DialogResult.Yes: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonYes;
          break;
        case DialogResult.No: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_buttonNo;
          break;
        case DialogResult.None: 
          fdtMsgResult = Fdt_resultMessage.fdt_res_nobutton;
          break;
      }
      return fdtMsgResult;
    }

    /// <summary>
    /// Reverse of GetMessageButtonResult; a value with no case yields Cancel, and both "no button"
    /// and undefined yield None.
    /// </summary>
    private static DialogResult GetMessageButtonResultLong(Fdt_resultMessage result)
    {
      DialogResult MeasMsgBoxResult = DialogResult.Cancel;
      switch (result)
      {
        case Fdt_resultMessage.fdt_res_buttonAbort:
          MeasMsgBoxResult = DialogResult.Abort;
          break;
        case Fdt_resultMessage.fdt_res_buttonCancel:
          MeasMsgBoxResult = DialogResult.Cancel;
          break;
        case Fdt_resultMessage.fdt_res_buttonIgnore:
          MeasMsgBoxResult = DialogResult.Ignore;
          break;
        case Fdt_resultMessage.fdt_res_buttonNo:
          MeasMsgBoxResult = DialogResult.No;
          break;
        case Fdt_resultMessage.fdt_res_buttonOk:
          MeasMsgBoxResult = DialogResult.OK;
          break;
        case Fdt_resultMessage.fdt_res_buttonRetry:
          MeasMsgBoxResult = DialogResult.Retry;
          break;
        case Fdt_resultMessage.fdt_res_buttonYes:
          MeasMsgBoxResult = DialogResult.Yes;
          break;
        case Fdt_resultMessage.fdt_res_nobutton:
          MeasMsgBoxResult = DialogResult.None;
          break;
        case Fdt_resultMessage.fdt_res_resultMessage_Ndef:
          MeasMsgBoxResult = DialogResult.None;
          break;
      }
      return MeasMsgBoxResult;
    }

    /// <summary>
    /// get the message box buttons from the FDT message buttons
    /// </summary>
    /// <param name="messageButton"></param>
    /// <param name="messageDefault"></param>
    /// <param name="msgBoxDefaultButton"></param>
    /// <returns></returns>
    private static MessageBoxButtons GetMessageButtonsLong(Fdt_messageButton messageButton
                                                          ,Fdt_messageDefault messageDefault
                                                          ,ref MessageBoxDefaultButton msgBoxDefaultButton)
    {
      MessageBoxButtons assignedMsgBoxButton;

      switch (messageButton)
      {
        case Fdt_messageButton.fdt_buttonsAbortRetryIgnore:
        {
          assignedMsgBoxButton = MessageBoxButtons.AbortRetryIgnore;
          switch (messageDefault)
          {
            case Fdt_messageDefault.fdt_buttonAbort:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
              break;
            case Fdt_messageDefault.fdt_buttonRetry:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button2;
              break;
            case Fdt_messageDefault.fdt_buttonIgnore:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button3;
              break;
          }
          break;
        }
        case Fdt_messageButton.fdt_buttonsOk:
        {
          assignedMsgBoxButton = MessageBoxButtons.OK;
          msgBoxDefaultButton  = MessageBoxDefaultButton.Button1;
          break;
        }
        case Fdt_messageButton.fdt_buttonsOkCancel:
        {
          assignedMsgBoxButton = MessageBoxButtons.OKCancel;
          switch (messageDefault)
          {
            // For OK and Cancel the default OK has no case here, so it keeps the caller's Button1.
            case Fdt_messageDefault.fdt_buttonNo:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
              break;
            case Fdt_messageDefault.fdt_buttonCancel:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button2;
              break;
          }
          break;
        }
        case Fdt_messageButton.fdt_buttonsRetryCancel:
        {
          assignedMsgBoxButton = MessageBoxButtons.RetryCancel;
          switch (messageDefault)
          {
            case Fdt_messageDefault.fdt_buttonRetry:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
              break;
            case Fdt_messageDefault.fdt_buttonCancel:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button2;
              break;
          }
          break;
        }
        case Fdt_messageButton.fdt_buttonsYesNo:
        {
          assignedMsgBoxButton = MessageBoxButtons.YesNo;
          switch (messageDefault)
          {
            case Fdt_messageDefault.fdt_buttonYes:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
              break;
            case Fdt_messageDefault.fdt_buttonNo:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button2;
              break;
          }
          break;
        }
        case Fdt_messageButton.fdt_buttonsYesNoCancel:
        {
          assignedMsgBoxButton = MessageBoxButtons.YesNoCancel;
          switch (messageDefault)
          {
            case Fdt_messageDefault.fdt_buttonYes:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
              break;
            case Fdt_messageDefault.fdt_buttonNo:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button2;
              break;
            case Fdt_messageDefault.fdt_buttonCancel:
              msgBoxDefaultButton = MessageBoxDefaultButton.Button3;
              break;
          }
          break;
        }
        // Unknown button sets are shown as a single OK button.
        default:
        {
          assignedMsgBoxButton = MessageBoxButtons.OK;
          msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
          break;
        }

      }
      return assignedMsgBoxButton;
    }

    /// <summary>
    /// Maps the FDT type to an icon; undefined and unknown types show the information icon.
    /// </summary>
    private static MessageBoxIcon GetMessageTypeLong(Fdt_messageType messageType)
    {
      MessageBoxIcon msgType;
      switch (messageType)
      {
        case Fdt_messageType.fdt_messageExclamation:
          msgType = MessageBoxIcon.Exclamation;
          break;
        case Fdt_messageType.fdt_messageInformation:
          msgType = MessageBoxIcon.Asterisk;
          break;
        case Fdt_messageType.fdt_messageQuestion:
          msgType = MessageBoxIcon.Question;
          break;
        case Fdt_messageType.fdt_messageStop:
          msgType = MessageBoxIcon.Hand;
          break;
        default:
          msgType = MessageBoxIcon.Asterisk;
          break;
      }
      return msgType;
    }

    /// <summary>
    /// create array of strings by splitting at carriage returns and line feeds
    /// </summary>
    /// <param name="sString"></param>
    /// <returns></returns>
    private static Array SplitMsg(string sString)
    {
      Array sStringArray;
      char[] sSplitArray = new char[2]{'\r','\n'};

      // Splitting on '\r' and '\n' separately turns a "\r\n" pair into an empty entry, so "A\r\nB"
      // gives three lines: "A", "" and "B".
      sStringArray = sString.Split(sSplitArray);
      return sStringArray;
    }

    /// <summary>
    /// private implementation for GetUserMessage and GetUserMessage4XMLStream
    /// </summary>
    /// <param name="sLinkOrStream"></param>
    /// <param name="bIsStream"></param>
    /// <param name="textBoxResult"></param>
    /// <param name="additionalInformation"></param>
    /// <returns></returns>
    private DialogResult pGetUserMessage(string sLinkOrStream
                                        ,bool bIsStream
                                        ,ref string textBoxResult
                                        ,string additionalInformation)
    {
      DialogResult retDialogResult = DialogResult.None;
      bool bRes = false;

      bRes = false;

      // The schema set is created by the field initializer, so this lazy load runs only if
      // mSchemaCache was set to null elsewhere; setting XMLPath alone does not reload an already
      // existing cache.
      if (mSchemaCache == null)
      {
        if (!string.IsNullOrEmpty(msXMLPath))
        {
          mSchemaCache = CXML_Helper.GetSchemaCache(msXMLPath);
        }
      }
      // Without a schema set the XML is neither loaded nor shown, and the method returns
      // DialogResult.None.
      if (mSchemaCache != null)
      {
        CXMLLoad xmlLoad      = new CXMLLoad();
        CXML_FDT fdtInterface = new CXML_FDT();
        CXML_FDTUserMessage fdtUserMessage = null;

        ArrayList textline = new ArrayList();
        CXML_TextLine txt_line = null;
        string sMsg = string.Empty;
        MessageBoxButtons messageBoxButtons = new MessageBoxButtons();
        MessageBoxDefaultButton messageBoxDefaultBottons = MessageBoxDefaultButton.Button1;
        MessageBoxIcon messageBoxIcon = new MessageBoxIcon();
        MessageBoxOptions messageBoxOptions = MessageBoxOptions.DefaultDesktopOnly;

        ArrayList DtmVariableArray = new ArrayList();
        CXML_DtmVariable DtmVariableEntry = null;

        if (bIsStream)
        {
          try
          {
            // The schema set is passed by reference, so the loader may replace or fill the cached
            // set used by later calls.
            bRes = xmlLoad.LoadXML(sLinkOrStream, ref fdtInterface, ref mSchemaCache);
          }
          catch (XmlException xmlException)
          {
            bRes = false;
            Debugging.gTM_InvalidXMLfile(sLinkOrStream, ref xmlException);
          }
        }
        else
        {
          try
          {
            bRes = xmlLoad.Load(sLinkOrStream, ref fdtInterface, ref mSchemaCache);
          }
          catch (XmlException xmlException)
          {
            bRes = false;
            Debugging.gTM_InvalidXMLfile(sLinkOrStream, ref xmlException);
          }
        }

        // loading XML file succeed
        if (bRes)
        {
          fdtUserMessage = fdtInterface.FDTUserMessage;

          textline = fdtUserMessage.textline;
          StringBuilder sb = new StringBuilder();
          // Each text line is followed by a carriage return, so lines "A" and "B" become "A\rB\r"
          // with a trailing return.
          foreach (object value in textline)
          {
            txt_line = (CXML_TextLine)value;
            sb.Append(txt_line.xml_string);
            sb.Append(Convert.ToString('\r', CultureInfo.CurrentCulture));
            sb.Append(string.Empty);
          }

          if (!string.IsNullOrEmpty(additionalInformation))
          {
            // The additional information is put after one more carriage return, which leaves an
            // empty line between it and the text lines.
            sb.Append(Convert.ToString('\r', CultureInfo.CurrentCulture) + additionalInformation);
          }

          sMsg = sb.ToString();
          
          messageBoxIcon = GetMessageTypeLong(fdtUserMessage.MessageType);
          messageBoxButtons = GetMessageButtonsLong(fdtUserMessage.messageButtons
                                           ,fdtUserMessage.MessageDefault
                                           ,ref messageBoxDefaultBottons);

          // Both branches leave DefaultDesktopOnly, so a help file does not change how the box is
          // shown.
          if (!string.IsNullOrEmpty(fdtUserMessage.helpFile))
          {
            messageBoxOptions = MessageBoxOptions.DefaultDesktopOnly;
          }
          
          // check if there are additional information within a FDT/DtmVariable
          DtmVariableArray = fdtUserMessage.DtmVariable;
          
          // just one DtmVariable element is allowed at the moment
          if (DtmVariableArray.Count > 0)
          {
            // Only the first DtmVariable is used; any further entries are ignored here and when
            // the answer is written back.
            DtmVariableEntry = (CXML_DtmVariable)DtmVariableArray[0];
            
            // just strings are used in this function
            InputBoxResult inputBoxResult = DlgInputBox.Show(sMsg,  // text
                                                           fdtUserMessage.title, //caption
                                                           DtmVariableEntry.Value.XML_Variant.stringdata.xml_string, // default answer
                                                           0,  // x
                                                           0); // y
            // get result out of inputbox class
            textBoxResult = inputBoxResult.Text;

            // dialog canceled
            if (string.Compare(textBoxResult, string.Empty) == 0)
              retDialogResult = DialogResult.Cancel;
            else
				      retDialogResult = DialogResult.OK;
          }
          else
          {
            // The returned DialogResult is the button the user pressed; the default button comes
            // from GetMessageButtonsLong.
            retDialogResult = MessageBox.Show(sMsg  // text
                                              ,fdtUserMessage.title // caption
                                              ,messageBoxButtons  // button
                                              ,messageBoxIcon // icon
                                              ,messageBoxDefaultBottons // default button
                                              ,messageBoxOptions); //options
          }
        }
        else
        {
          // A failed load leaves textBoxResult unchanged and returns DialogResult.None.
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "GetUserMessage: " + xmlLoad.errorString);
        }
      }
      else
      {
        Debugging.TraceMessage(TraceLevel.TRC_ERROR, "GetUserMessage: " + "Invalid schema cache");
      }
      return retDialogResult;
    }

    /// <summary>
    /// private functin to generate the XML user message file
    /// </summary>
    /// <param name="xmlMessageType"></param>
    /// <param name="bIsStream"></param>
    /// <param name="sPath"></param>
    /// <param name="prompt"></param>
    /// <param name="title"></param>
    /// <param name="helpFile"></param>
    /// <param name="context"></param>
    /// <param name="msgBoxButtons"></param>
    /// <param name="msgBoxDefaultBotton"></param>
    /// <param name="msgBoxIcon"></param>
    /// <param name="strAdditionalInformation"></param>
    /// <returns></returns>
    private string SendXMLUserMessage(cXMLDlg.XMLMessageType xmlMessageType
                                     ,bool bIsStream
                                     ,string sPath
                                     ,string prompt
                                     ,string title
                                     ,string helpFile
                                     ,int context
                                     ,MessageBoxButtons msgBoxButtons
                                     ,MessageBoxDefaultButton msgBoxDefaultBotton
                                     ,MessageBoxIcon msgBoxIcon
                                     ,string strAdditionalInformation)
    {
      string retMsgBoxString = string.Empty;
      string lnkXml = string.Empty;

      Array sMsgArray = null;

      // FDT-Interface
      CXMLLoad xmlLoad      = new CXMLLoad();
      CXML_FDT fdtInterface = new CXML_FDT();
      CXML_TextLine fdtText = null;
      CXML_FDTUserMessage fdtUserMessage = null;
      Fdt_messageDefault fdtMessageDefault = Fdt_messageDefault.fdt_messageDefault_Ndef;

      CXML_DtmVariable DtmEntry = new CXML_DtmVariable();
      CXML_Value value = new CXML_Value();
      CXML_Variant variant = new CXML_Variant();
      CXML_StringData stringData = new CXML_StringData();

      retMsgBoxString = "";

      // ******************************************************
      // FDT Interface
      // ******************************************************
      fdtUserMessage = new CXML_FDTUserMessage();
      fdtUserMessage.title = title;
      fdtUserMessage.helpFile = helpFile;
      fdtUserMessage.helpContext = context;

      // VB-Message Box
      if (xmlMessageType == cXMLDlg.XMLMessageType.XMLMessageTypeVBMessageBox)
      {
        fdtUserMessage.MessageType = GetMessageType(msgBoxIcon);
        fdtUserMessage.messageButtons = GetMessageButtons(msgBoxButtons
                                                         ,msgBoxDefaultBotton
                                                         ,ref fdtMessageDefault);
        fdtUserMessage.MessageDefault = fdtMessageDefault;
      }
      // VB-Input Dialog
      else
      {
        // The input dialog ignores the caller's buttons, default button and icon.
        fdtUserMessage.MessageType    = Fdt_messageType.fdt_messageQuestion;
        fdtUserMessage.messageButtons = Fdt_messageButton.fdt_buttonsOkCancel;
        fdtUserMessage.MessageDefault = Fdt_messageDefault.fdt_buttonOk;
      }

      // split message string 
      sMsgArray = SplitMsg(prompt);

      // add each entry of the tring as line 
      foreach (string sMsg in sMsgArray)
      {
        fdtText = new CXML_TextLine();
        fdtText.xml_string = sMsg;
        fdtUserMessage.textline.Add(fdtText);
        fdtText = null;
      }

      // add additional information
      if (xmlMessageType == cXMLDlg.XMLMessageType.XMLMessageTypeVBInputDialog)
      {
        // The additional information is the preset answer that the input box offers.
        stringData.xml_string = strAdditionalInformation;

        variant.dataType = Fdt_dataType.fdt_ascii;
        variant.stringdata = stringData;

        value.readAccess = 1;
        value.writeAccess = 1;
        value.XML_Variant = variant;

        // The variable name is written into the XML; readers of the answer use the first entry,
        // not this name.
        DtmEntry.name = "strUser";
        DtmEntry.Value = value;

        fdtUserMessage.DtmVariable.Add(DtmEntry);
      }

      fdtInterface.FDTUserMessage = fdtUserMessage;

      // link given -> file generated
      if (bIsStream == false)
      {
        // A new GUID gives every message file a unique name, so parallel messages in the same
        // folder do not overwrite each other.
        lnkXml = Guid.NewGuid().ToString();

        // An empty path produces no file and the method returns an empty string.
        if (!string.IsNullOrEmpty(sPath))
        {
          // A separator is added only if the path does not already end with a backslash, so
          // "C:\\Tmp" and "C:\\Tmp\\" give the same file name.
          if (sPath.Substring(sPath.Length - 1) == "\\")
          {
            lnkXml = sPath + lnkXml;
          }
          else
          {
            lnkXml = sPath + "\\" + lnkXml;
          }

          // The last generated link is remembered only on success; on failure Link2MessageFile
          // keeps the previous value.
          if (xmlLoad.Generate(lnkXml, ref fdtInterface))
          {
            msLink2MessageFile = lnkXml;
            retMsgBoxString    = lnkXml;
          }
          else
          {
            Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendXMLUserMessage: " + xmlLoad.errorString + " for " + prompt);
          }
        }
        else
        {
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendXMLUserMessage: XMLPath not defined " + prompt);
        }
      }
      // XML Stream
      else
      {
        // In stream mode sPath is not used and the XML text itself is returned and remembered as
        // Link2MessageFile.
        if (xmlLoad.GenerateXML(ref lnkXml, ref fdtInterface))
        {
          msLink2MessageFile = lnkXml;
          retMsgBoxString    = lnkXml;  // return value is the xml stream
        }
        else
        {
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendXMLUserMessage: " + xmlLoad.errorString + " for " + prompt);
        }
      }
      return retMsgBoxString;
    }

    #endregion PRIVATE METHOD

    #region PUBLIC METHOD
    /// <summary>
    /// Creates the XML file describing a modal input dialog.
    /// </summary>
    /// <param name="sPath">Path where the created XML file is stored</param> 
    /// <param name="prompt">String expression displayed as the prompt the dialog box.</param>
    /// <param name="title">String expression displayed in the title bar of the dialog box.</param>
    /// <param name="msgBoxButtons">MessageBoxButtons; This specifies the action buttons to show on the message box.</param>
    /// <param name="msgBoxDefaultBottons">MessageBoxDefaultButton; This determines the initial focused button.</param>
    /// <param name="msgBoxIcon">MessageBoxIcon; This specifies the icon to show on the message box..</param>
    /// <param name="strAdditionalInformation">String expression which is part of the XML file and can be send back to the application.</param>
    /// <param name="helpFile">String expression identifying the Help file to use to provide context-sensitive Help for the dialog.</param>
    /// <param name="context">Numeric expression identifying the Help context number assigned to the appropriate topic in the Help file.</param>
    /// <returns>XML file name.</returns>
    public string SendUserDialog(string sPath
                                ,string prompt
                                ,string title
                                ,MessageBoxButtons msgBoxButtons
                                ,MessageBoxDefaultButton msgBoxDefaultBottons
                                ,MessageBoxIcon msgBoxIcon
                                ,string strAdditionalInformation
                                ,string helpFile
                                ,int context)
    {
      return SendXMLUserMessage(cXMLDlg.XMLMessageType.XMLMessageTypeVBInputDialog, false,
                                 sPath, prompt, title, helpFile, context, msgBoxButtons, msgBoxDefaultBottons,
                                 msgBoxIcon, strAdditionalInformation);
    }

    /// <summary>
    /// Creates the XML stream describing a modal input dialog.
    /// </summary>
    /// <param name="sPath">Not used for the XML stream</param> 
    /// <param name="prompt">String expression displayed as the prompt the dialog box.</param>
    /// <param name="title">String expression displayed in the title bar of the dialog box.</param>
    /// <param name="msgBoxButtons">MessageBoxButtons; This specifies the action buttons to show on the message box.</param>
    /// <param name="msgBoxDefaultBottons">MessageBoxDefaultButton; This determines the initial focused button.</param>
    /// <param name="msgBoxIcon">MessageBoxIcon; This specifies the icon to show on the message box..</param>
    /// <param name="strAdditionalInformation">String expression which is part of the XML stream and can be send back to the application.</param>
    /// <param name="helpFile">String expression identifying the Help file to use to provide context-sensitive Help for the dialog.</param>
    /// <param name="context">Numeric expression identifying the Help context number assigned to the appropriate topic in the Help file.</param>
    /// <returns>XML stream.</returns>
    public string SendUserDialogAsXMLStream(string sPath
                                           ,string prompt
                                           ,string title
                                           ,MessageBoxButtons msgBoxButtons
                                           ,MessageBoxDefaultButton msgBoxDefaultBottons
                                           ,MessageBoxIcon msgBoxIcon
                                           ,string strAdditionalInformation
                                           ,string helpFile
                                           ,int context)
    {
      return SendXMLUserMessage(cXMLDlg.XMLMessageType.XMLMessageTypeVBInputDialog, true,
                                 sPath, prompt, title, helpFile, context, msgBoxButtons, msgBoxDefaultBottons,
                                 msgBoxIcon, strAdditionalInformation);
    }

    /// <summary>
    /// Creates the XML file describing a message box with specified text, title, style and help file
    /// </summary>
    /// <param name="sPath">Path where the created XML file is stored</param> 
    /// <param name="prompt">String expression displayed as the prompt the dialog box.</param>
    /// <param name="title">String expression displayed in the title bar of the dialog box.</param>
    /// <param name="msgBoxButtons">MessageBoxButtons; This specifies the action buttons to show on the message box.</param>
    /// <param name="msgBoxDefaultBottons">MessageBoxDefaultButton; This determines the initial focused button.</param>
    /// <param name="msgBoxIcon">MessageBoxIcon; This specifies the icon to show on the message box..</param>
    /// <param name="helpFile">String expression identifying the Help file to use to provide context-sensitive Help for the dialog.</param>
    /// <param name="context">Numeric expression identifying the Help context number assigned to the appropriate topic in the Help file.</param>
    /// <returns>XML fie name</returns>
    public string SendUserMessage(string sPath
                                 ,string prompt
                                 ,string title
                                 ,MessageBoxButtons msgBoxButtons
                                 ,MessageBoxDefaultButton msgBoxDefaultBottons
                                 ,MessageBoxIcon msgBoxIcon
                                 ,string helpFile
                                 ,int context)
    {
      return SendXMLUserMessage(cXMLDlg.XMLMessageType.XMLMessageTypeVBMessageBox, false,
                                 sPath, prompt, title, helpFile, context, msgBoxButtons, msgBoxDefaultBottons,
                                 msgBoxIcon, String.Empty);
    }

    /// <summary>
    /// Creates the XML stream describing a message box with specified text, title, style and help file
    /// </summary>
    /// <param name="sPath">Not used for the XML stream</param> 
    /// <param name="prompt">String expression displayed as the prompt the dialog box.</param>
    /// <param name="title">String expression displayed in the title bar of the dialog box.</param>
    /// <param name="msgBoxButtons">MessageBoxButtons; This specifies the action buttons to show on the message box.</param>
    /// <param name="msgBoxDefaultBottons">MessageBoxDefaultButton; This determines the initial focused button.</param>
    /// <param name="msgBoxIcon">MessageBoxIcon; This specifies the icon to show on the message box..</param>
    /// <param name="helpFile">String expression identifying the Help file to use to provide context-sensitive Help for the dialog.</param>
    /// <param name="context">Numeric expression identifying the Help context number assigned to the appropriate topic in the Help file.</param>
    /// <returns>XML stream</returns>
    public string SendUserMessageAsXMLStream(string sPath
                                            ,string prompt
                                            ,string title
                                            ,MessageBoxButtons msgBoxButtons
                                            ,MessageBoxDefaultButton msgBoxDefaultBottons
                                            ,MessageBoxIcon msgBoxIcon
                                            ,string helpFile
                                            ,int context)
    {
      return SendXMLUserMessage(cXMLDlg.XMLMessageType.XMLMessageTypeVBMessageBox, true,
                                 sPath, prompt, title, helpFile, context, msgBoxButtons, msgBoxDefaultBottons,
                                 msgBoxIcon, string.Empty);
    }

    /// <summary>
    /// Shows a modal dialog from an XML Stream
    /// </summary>
    /// <param name="xmlStream">XML stream of the message</param>
    /// <param name="textBoxResult">text which can be modified accorting to the result</param>
    /// <param name="additionalInformation">text used for the dialog</param>
    /// <returns></returns>
    public DialogResult GetUserMessage4XMLStream(string xmlStream
                                                ,ref string textBoxResult
                                                ,string additionalInformation)
    {
      return pGetUserMessage(xmlStream, true, ref textBoxResult, additionalInformation);
    }

    /// <summary>
    /// Shows a modal dialog box from the message file
    /// </summary>
    /// <param name="linkToFile"></param>
    /// <param name="textBoxResult"></param>
    /// <param name="additionalInformation"></param>
    /// <returns></returns>
    public DialogResult GetUserMessage(string linkToFile
                                      ,ref string textBoxResult
                                      ,string additionalInformation)
    {
      return pGetUserMessage(linkToFile, false, ref textBoxResult, additionalInformation);
    }

    /// <summary>
    /// writes the result of the message box into a response file
    /// </summary>
    /// <param name="linkToMessageFile">link to the message file</param>
    /// <param name="msgBoxResult">message box result</param>
    /// <param name="textBoxResult"></param>
    /// <returns>XML file name</returns>
    public string SendUserMessageReturn(string linkToMessageFile
                                       ,DialogResult msgBoxResult
                                       ,string textBoxResult)
    {
      string retMsg = string.Empty;

      CXMLLoad xmlLoad   = new CXMLLoad();
      CXML_FDT fdtInterface = new CXML_FDT();
      CXML_FDTUserMessage fdtUserMessage = null;
      
      string lnk_XmlMsg = string.Empty;

      ArrayList DtmVariableArray = new ArrayList();
      
      retMsg = "";

      if (mSchemaCache == null)
      {
        if (!string.IsNullOrEmpty(msXMLPath))
        {
          mSchemaCache = CXML_Helper.GetSchemaCache(msXMLPath);
        }
      }
      if (mSchemaCache != null)
      {
        if (xmlLoad.Load(linkToMessageFile, ref fdtInterface, ref mSchemaCache))
        {
          fdtUserMessage = fdtInterface.FDTUserMessage;
          fdtUserMessage.resultMessage = GetMessageButtonResult(msgBoxResult);

          DtmVariableArray = fdtUserMessage.DtmVariable;

          // just one Entry is allowed at the moment
          if (DtmVariableArray.Count > 0)
          {
            // The entered text replaces the default value only for OK; for any other button the
            // response keeps the default text that was sent, so a reader cannot tell a cancelled
            // answer by the text alone.
            if (msgBoxResult == System.Windows.Forms.DialogResult.OK)
            {
              CXML_DtmVariable DtmVarEntry = (CXML_DtmVariable)DtmVariableArray[0];
              DtmVarEntry.Value.XML_Variant.stringdata.xml_string = textBoxResult;
            }
          }

          // The response file name is the message file name plus "_RES", so the loader finds the
          // answer next to the request; GetUserMessageReturn must be given this derived name, not
          // the original link.
          lnk_XmlMsg = linkToMessageFile.Substring(0, linkToMessageFile.Length) + RESPONSE;
          if (xmlLoad.Generate(lnk_XmlMsg, ref fdtInterface))
          {
            msLink2MessageFile  = lnk_XmlMsg;
            retMsg              = lnk_XmlMsg;
          }
          else
          {
            Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn: " + xmlLoad.errorString);
          }
        }
        else
        {
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn: " + xmlLoad.errorString);
        }
      }
      else
      {
        Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn: " +"Invalid schema cache");
      }
      return retMsg;
    }

    /// <summary>
    /// reads the result of a user message from the response file and deletes the file
    /// </summary>
    /// <param name="linkToFile"></param>
    /// <param name="textBoxResult"></param>
    /// <returns></returns>
    public DialogResult GetUserMessageReturn(string linkToFile
                                            ,ref string textBoxResult)
    {
      DialogResult retMsgBoxResult;

      CXMLLoad xmlLoad      = new CXMLLoad();
      CXML_FDT fdtInterface = new CXML_FDT();
      CXML_FDTUserMessage fdtUserMessage = null;
      ArrayList DtmVariableArray = new ArrayList();

      retMsgBoxResult = DialogResult.None;

      if (mSchemaCache == null)
      {
        if (!string.IsNullOrEmpty(msXMLPath))
        {
          mSchemaCache = CXML_Helper.GetSchemaCache(msXMLPath);
        }
      }
      if (mSchemaCache != null)
      {
        if (xmlLoad.Load(linkToFile, ref fdtInterface, ref mSchemaCache))
        {
          fdtUserMessage = fdtInterface.FDTUserMessage;

          // check if there are additional information within a FDT/DtmVariable
          DtmVariableArray = fdtUserMessage.DtmVariable;

          // just one DtmVariable element is allowed at the moment
          if (DtmVariableArray.Count > 0)
          {
            CXML_DtmVariable DtmVariableEntry = (CXML_DtmVariable)DtmVariableArray[0];
            // The text is returned for every result, including Cancel, in which case it is the
            // original preset text.
            textBoxResult = DtmVariableEntry.Value.XML_Variant.stringdata.xml_string;
          }

          retMsgBoxResult = GetMessageButtonResultLong(fdtUserMessage.resultMessage);

          // Only the file that was read is deleted, and only after it loaded and was parsed; on a
          // load failure the file stays on disk and the result stays None.
          if (File.Exists(linkToFile))
          {
            File.Delete(linkToFile);
          }
        }
        else
        {
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "GetUserMessageReturn: " + xmlLoad.errorString);
        }
      }
      else
      {
        Debugging.TraceMessage(TraceLevel.TRC_ERROR, "GetUserMessageReturn: " + "Invalid schema cache");
      }
      return retMsgBoxResult;
    }

    /// <summary>
    /// return XML FDT Message box as a stream with the following info
    /// </summary>
    /// <param name="sXML"></param>
    /// <param name="msgBoxResult"></param>
    /// <param name="textBoxResult"></param>
    /// <returns></returns>
    public string SendUserMessageReturn4XMLStream(string sXML
                                                 ,DialogResult msgBoxResult
                                                 ,string textBoxResult)
    {
      string retMsg = string.Empty;

      CXMLLoad xmlLoad      = new CXMLLoad();
      CXML_FDT fdtInterface = new CXML_FDT();
      CXML_FDTUserMessage fdtUserMessage = null;
      
      string sXMLStream     = string.Empty;

      ArrayList DtmVariableArray = new ArrayList();

      retMsg = "";

      if (mSchemaCache == null)
      {
        if (!string.IsNullOrEmpty(msXMLPath))
        {
          mSchemaCache = CXML_Helper.GetSchemaCache(msXMLPath);
        }
      }
      if (mSchemaCache != null)
      {
        if (xmlLoad.LoadXML(sXML, ref fdtInterface, ref mSchemaCache))
        {

          fdtUserMessage = fdtInterface.FDTUserMessage;
          fdtUserMessage.resultMessage = GetMessageButtonResult(msgBoxResult);

          DtmVariableArray = fdtUserMessage.DtmVariable;

          // just one Entry is allowed at the moment
          if (DtmVariableArray.Count > 0)
          {
            // Same rule as the file variant: the text is written back only for OK, otherwise the
            // original default text stays in the stream.
            if (msgBoxResult == DialogResult.OK)
            {
              CXML_DtmVariable DtmVarEntry = (CXML_DtmVariable)DtmVariableArray[0];
              DtmVarEntry.Value.XML_Variant.stringdata.xml_string = textBoxResult;
            }
          }

          if (xmlLoad.GenerateXML(ref sXMLStream, ref fdtInterface))
          {
            retMsg = sXMLStream;
          }
          else
          {
            Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn4XMLStream: " + xmlLoad.errorString);
          }
        }
        else
        {
          Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn4XMLStream: " + xmlLoad.errorString);
        }
      }
      else
      {
        Debugging.TraceMessage(TraceLevel.TRC_ERROR, "SendUserMessageReturn4XMLStream: " + "Invalid schema cache");
      }
      return retMsg;
    }
    #endregion PUBLIC METHOD
  }
}
