namespace CYSAVIK
{
    using System.Windows.Forms;
    using DRAVEVIO.DTM500.Library;
    /// <summary>
    /// Designer file for NetworkSettings.cs
    /// </summary>
    public sealed partial class NetworkSettings : UserControl, 
       IView,
       IResource,
       IContextHelp
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DTGCtrlItemeHandler object for device status
        /// </summary>
        private DTGCtrlItemHandler dtgCtrlItemHandler1;
        private DTGCtrlItemHandler dtgCtrlItemHandler2;

        private System.Windows.Forms.GroupBox grpNetworkSettings;
        private DTGLabelTextUnit txtNetworkID;
        private DTGLabel lblWindowName;
        private Panel panel3;
        private Label label2; 
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel3;
        private PictureBox pictureBox1;
        private Label lblWarning;
    }
}
