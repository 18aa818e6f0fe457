using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.GalriBex.PeripheralLib.Localization
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    public class DialogStrings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal DialogStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("NationalInstruments.GalriBex.PeripheralLib.Localization.DialogStrings", typeof(DialogStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string CANDescription
        {
            get { return ResourceManager.GetString("CANDescription", resourceCulture); }
        }

        public static string CANRXSignalError
        {
            get { return ResourceManager.GetString("CANRXSignalError", resourceCulture); }
        }

        public static string CANTXSignalError
        {
            get { return ResourceManager.GetString("CANTXSignalError", resourceCulture); }
        }

        public static string CANTypeName
        {
            get { return ResourceManager.GetString("CANTypeName", resourceCulture); }
        }

        public static string CommonDataLinesText
        {
            get { return ResourceManager.GetString("CommonDataLinesText", resourceCulture); }
        }

        public static string CommonEnabledSignalsText
        {
            get { return ResourceManager.GetString("CommonEnabledSignalsText", resourceCulture); }
        }

        public static string CommonFlowControlText
        {
            get { return ResourceManager.GetString("CommonFlowControlText", resourceCulture); }
        }

        public static string CommonModemLinesText
        {
            get { return ResourceManager.GetString("CommonModemLinesText", resourceCulture); }
        }

        public static string Eth2Description
        {
            get { return ResourceManager.GetString("Eth2Description", resourceCulture); }
        }

        public static string Eth2RequiredPinsText
        {
            get { return ResourceManager.GetString("Eth2RequiredPinsText", resourceCulture); }
        }

        public static string Eth2TypeName
        {
            get { return ResourceManager.GetString("Eth2TypeName", resourceCulture); }
        }

        public static string EthernetLedGreenText
        {
            get { return ResourceManager.GetString("EthernetLedGreenText", resourceCulture); }
        }

        public static string EthernetLedYellowText
        {
            get { return ResourceManager.GetString("EthernetLedYellowText", resourceCulture); }
        }

        public static string NotConnectedText
        {
            get { return ResourceManager.GetString("NotConnectedText", resourceCulture); }
        }

        public static string RXEnable
        {
            get { return ResourceManager.GetString("RXEnable", resourceCulture); }
        }

        public static string RxSignalNotConnectedText
        {
            get { return ResourceManager.GetString("RxSignalNotConnectedText", resourceCulture); }
        }

        public static string SDActivityLed
        {
            get { return ResourceManager.GetString("SDActivityLed", resourceCulture); }
        }

        public static string SDBusPower
        {
            get { return ResourceManager.GetString("SDBusPower", resourceCulture); }
        }

        public static string SDCardDetect
        {
            get { return ResourceManager.GetString("SDCardDetect", resourceCulture); }
        }

        public static string SDClock
        {
            get { return ResourceManager.GetString("SDClock", resourceCulture); }
        }

        public static string SDClockSignalNotConnected
        {
            get { return ResourceManager.GetString("SDClockSignalNotConnected", resourceCulture); }
        }

        public static string SDCmdSignalNotConnected
        {
            get { return ResourceManager.GetString("SDCmdSignalNotConnected", resourceCulture); }
        }

        public static string SDCommand
        {
            get { return ResourceManager.GetString("SDCommand", resourceCulture); }
        }

        public static string SDData0
        {
            get { return ResourceManager.GetString("SDData0", resourceCulture); }
        }

        public static string SDData0SignalNotConnected
        {
            get { return ResourceManager.GetString("SDData0SignalNotConnected", resourceCulture); }
        }

        public static string SDData1
        {
            get { return ResourceManager.GetString("SDData1", resourceCulture); }
        }

        public static string SDData1SignalNotConnected
        {
            get { return ResourceManager.GetString("SDData1SignalNotConnected", resourceCulture); }
        }

        public static string SDData2
        {
            get { return ResourceManager.GetString("SDData2", resourceCulture); }
        }

        public static string SDData2SignalNotConnected
        {
            get { return ResourceManager.GetString("SDData2SignalNotConnected", resourceCulture); }
        }

        public static string SDData3
        {
            get { return ResourceManager.GetString("SDData3", resourceCulture); }
        }

        public static string SDData3SignalNotConnected
        {
            get { return ResourceManager.GetString("SDData3SignalNotConnected", resourceCulture); }
        }

        public static string SDWriteProtect
        {
            get { return ResourceManager.GetString("SDWriteProtect", resourceCulture); }
        }

        public static string Serial1Description
        {
            get { return ResourceManager.GetString("Serial1Description", resourceCulture); }
        }

        public static string Serial1LongDescription
        {
            get { return ResourceManager.GetString("Serial1LongDescription", resourceCulture); }
        }

        public static string Serial1SecurityErrorLine1Text
        {
            get { return ResourceManager.GetString("Serial1SecurityErrorLine1Text", resourceCulture); }
        }

        public static string Serial1SecurityErrorLine2Text
        {
            get { return ResourceManager.GetString("Serial1SecurityErrorLine2Text", resourceCulture); }
        }

        public static string Serial232Description
        {
            get { return ResourceManager.GetString("Serial232Description", resourceCulture); }
        }

        public static string Serial485Description
        {
            get { return ResourceManager.GetString("Serial485Description", resourceCulture); }
        }

        public static string SerialPortDescriptionText
        {
            get { return ResourceManager.GetString("SerialPortDescriptionText", resourceCulture); }
        }

        public static string TXEnable
        {
            get { return ResourceManager.GetString("TXEnable", resourceCulture); }
        }

        public static string TxSingalNotConnectedText
        {
            get { return ResourceManager.GetString("TxSingalNotConnectedText", resourceCulture); }
        }
    }
}
