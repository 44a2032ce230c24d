/*
 * Defines numeric identifiers, named as help topics, as one enum. Only the first two members have
 * explicit values. Every later member takes the previous value plus one, so the members from
 * HID_Overview onward form an unbroken run from 1001 to 1130.
 */
using System.Windows.Forms;
using System.Resources;

using SolviVo;

namespace CYSAVIK
{
    public enum Enum_HelpIdDefine
    {
        /// <summary>
        /// At 0 this member is the enum's default value, so an uninitialized Enum_HelpIdDefine
        /// field equals it; no member uses the values 1 through 1000.
        /// </summary>
        HID_Overview1 = 0,

        /// <summary>
        /// The whole run counts up from here, so HID_Introduction is 1002 and HID_BasicTerms is
        /// 1003. Inserting, removing or reordering a member shifts the value of every member after
        /// it.
        /// </summary>
        HID_Overview = 1001,
        HID_Introduction,
        HID_BasicTerms,
        HID_FDTDTMApplicationsAndComponents,
        HID_ConnectionModes,
        HID_DataSources,
        HID_UploadsAndDownloads,
        HID_BasicHandlings,
        HID_OperateGtObserve,
        HID_OperateGtTrend,
        HID_Diagnostics,
        HID_DiagnosticsOverview,
        HID_DiagnosticsOverviewSimulation,
        HID_DiagnosticsConfiguration,
        HID_ConfigurationPROFIBUSOnly,
        HID_ModuleSelection,
        HID_PROFIBUSStatusEncoding,
        HID_StandardDatasets,
        HID_FunctionsOfDRAVEVIODeviceDTMs,
        HID_StandardFunctions,
        HID_AdditionalFunctions,
        HID_SingleDTMPagesFunctionsBehaviors,
        HID_IdentificationArea,
        HID_Toolbar,
        HID_NavigationArea,
        HID_ApplicationArea,
        HID_DeviceAndDTMParameters,
        HID_ActionArea,
        HID_StatusBar,
        HID_ConnectionStates,
        HID_DataSource,
        HID_UserRole,
        HID_DTMMainOperMoViewFuncBeha,
        HID_MainOperationMoToolbar,
        HID_MainOperationMoMenuBar,
        HID_DeviceData,
        HID_Edit,
        HID_View,
        HID_Device,
        HID_Extras,
        HID_Help,
        HID_MainOperationMoNavigationArea,
        HID_MainOperationMoApplicationArea,
        HID_Identify,
        /// <summary>
        /// Enum member names must be unique, so names that repeat a topic carry a suffix such as 2
        /// or 3. Each still gets its own value: HID_Device is 1038 and HID_Device2 is 1044.
        /// </summary>
        HID_Device2,
        HID_MeasurementPoint,
        HID_LtOptionalGt,

        /// <summary>
        /// The blank line above does not affect numbering: HID_LtOptionalGt is 1047 and
        /// HID_EasySetUp is 1048.
        /// </summary>
        HID_EasySetUp,
        HID_EasySetupDisplay,
        HID_Language,
        HID_DateAmpTime,
        HID_EasySetupDevice,
        HID_ProbeHardware,
        HID_Oxygen,
        HID_Temperature,
        HID_EasySetupCalibrate,
        HID_FactorySettings,
        HID_NewProbe,
        HID_Parameterize,
        HID_PARM_Overview,
        HID_DeviceSetUp,
        HID_DeviceType,
        HID_OxygenSetup,
        HID_TemperatureSetup,
        HID_SecuritySetup,
        HID_PARM_DISPLAY,
        HID_DisplaySettings,
        HID_OperatorPage1,
        HID_OperatorPage2,
        HID_TimeAmpDate,
        HID_ProcessAlarm,
        HID_Alarm1,
        HID_Alarm2,
        HID_Alarm3,
        HID_Alarm4,
        HID_InputOutput,
        HID_PARM_Relays,
        HID_Assignment,
        HID_InputOutput2,
        HID_PARM_DigitalIO,
        HID_OutputAssignment,
        HID_InputAction,
        HID_PARM_CURRENTOP,
        HID_Communication,
        HID_CyclicOutput,
        HID_Assignments,
        HID_PARM_CALIBRATE,
        HID_TestGases,
        HID_OxygenHold,
        HID_AutoCalHardware,
        HID_ScheduledCalibration,
        HID_CalibrationDiagnostics,
        HID_CellDiagnostics,        
        HID_Operate,
        HID_Observe,
        HID_ObserveValues,
        HID_ProcessAlarms,
        HID_TrendValues,
        HID_Calibration,
        HID_PerformCal,
        HID_StartAutoCal,
        HID_PtAutoCal,
        HID_PtAutoCal2,
        HID_StartManualCal,
        HID_1PtManualCalOffset,
        HID_PtManualCalFactor,
        HID_PtManualCal,
        HID_CalibrationStatus,
        HID_CalibrationResult,       
        HID_Configuration,
        /// <summary>
        /// At 1111 this member is distinct from HID_TestGases, which is 1088.
        /// </summary>
        HID_TestGases2,
        HID_TestGasResponseTime,
        HID_TestGasRecoveryRate,

        HID_StabilityCheck,
        HID_OxygenHold2,
        HID_AutoCalHardware2,
        HID_ScheduledCalibration2,
        HID_CalibrationDiagnostics2,
        HID_CellDiagnostics2,
        HID_Simulation,
        HID_DataSimulation,
        HID_Diagnosis,
        HID_Overview3,
        HID_DiagnosisMonitoring,
        HID_Diagnosis2,
        HID_Measurements,
        HID_DiagnosisMeasurements,
        HID_QualityIndicators,
        HID_PerformanceLog,
        /// <summary>
        /// HID_LogEntries is 1130. The trailing comma is legal, and a member appended after it
        /// would get 1131 without changing any earlier value.
        /// </summary>
        HID_LogEntries,

    }
}
