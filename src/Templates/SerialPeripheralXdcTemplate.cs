/*
 * Turns a SerialPortModel into two kinds of text. The first class writes constraint commands that
 * group the port's output and input pins, set IOB TRUE on each group and bound their delays. The
 * second class writes VHDL signal assignments that tie a fixed set of Serial1 signals either to
 * the selected pins or to constant levels. Each class keeps the model passed to its constructor,
 * and its properties read that model again on every access, so TransformText reflects the model as
 * it stands at the moment of the call. TransformText branches on those properties, appends text
 * with Write, and returns the text held in GenerationEnvironment.
 */
#pragma warning disable 1591

namespace NationalInstruments.GalriBex.PeripheralLib.Templates {
    using System.Linq;
    using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
    using NationalInstruments.GalriBex.PeripheralLib.Models;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class SerialPeripheralXdcTemplate : SerialPeripheralXdcTemplateBase
    {
#line hidden
        /// <summary>
        /// Model read by every property. It is never null-checked, so a null model surfaces as a
        /// NullReferenceException at the first property read inside TransformText.
        /// </summary>
        private readonly SerialPortModel model;

        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            // Writes a banner comment naming the port; for example, Name "Uart" gives the line "#
            // Uart" between two rows of hash marks.
            this.Write("\r\n#######################################################################\r\n# ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("\r\n#######################################################################\r\n");
            
            #line 7 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
            // Serial485 chooses between two pin sets. The RS-485 set is TX, TX enable, RX and RX
            // enable; the modem-control set is DTR, RTS, TX, DCD, CTS, DSR, ring indicator and RX.
            // Only one branch writes per call.
            if (Serial485) {
            
            #line default
            #line hidden
            
            #line 8 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    // AnyDriversEnabled re-reads Serial485 itself, so inside this branch it tests only the TX and
    // TX-enable pins.
    if (AnyDriversEnabled) {
            
            #line default
            #line hidden
            // Defines a Tcl variable named after the port, e.g. Name "Uart" gives aUartOutDrivers
            // holding the TX and TX-enable ports. The next two commands refer to it as
            // $aUartOutDrivers, so all three Name writes must produce the same text.
            this.Write("set a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("OutDrivers  [get_ports \"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TxXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Rs485TxEnXDCName));
            this.Write("\"]\r\nset_property IOB TRUE $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            // Bounds the delay from all registers to the output group at 20; the receiver group
            // below uses 10, constrained in the opposite direction (from ports to registers).
            this.Write("OutDrivers\r\nset_max_delay -from [all_registers] -to $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("OutDrivers 20\r\n");
            
            #line 12 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    }
            
            #line default
            #line hidden
            
            #line 13 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    // In RS-485 mode only the RX pin counts as a receiver, so this group holds a single port name.
    if (AnyReceiversEnabled) {
            
            #line default
            #line hidden
            this.Write("set a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers [get_ports \"");
            this.Write(this.ToStringHelper.ToStringWithCulture(RxXDCName));
            this.Write("\"]\r\nset_property IOB TRUE $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers\r\nset_max_delay -from $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers -to [all_registers] 10\r\n");
            
            #line 18 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    }
            
            #line default
            #line hidden
            
            #line 19 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    // RX enable gets its own constraint with no variable and no IOB property. It is written
    // whenever its pin is selected, independent of the driver and receiver checks above.
    if(Rs485RxEnEn) {
            
            #line default
            #line hidden
            this.Write("set_max_delay -from [all_registers] -to [get_ports {");
            this.Write(this.ToStringHelper.ToStringWithCulture(Rs485RxEnXDCName));
            this.Write("}] 20\r\n");
            
            #line 21 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    }}
    else {
            
            #line default
            #line hidden
            
            #line 22 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    // Modem-control drivers: the port list is built from DTR, RTS and TX together whenever any one
    // of them is selected. What an unselected pin contributes to the list is decided by
    // XDCConnectionString.
    if (AnyDriversEnabled) {
            
            #line default
            #line hidden
            this.Write("set a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("OutDrivers  [get_ports \"");
            this.Write(this.ToStringHelper.ToStringWithCulture(DtrXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RtsXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(TxXDCName));
            this.Write("\"]\r\nset_property IOB TRUE $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("OutDrivers\r\nset_max_delay -from [all_registers] -to $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("OutDrivers 20\r\n");
            
            #line 28 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    }
            
            #line default
            #line hidden
            
            #line 29 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    // The receiver list holds DCD, CTS, DSR, ring indicator and RX, in that order, whenever any of
    // the five is selected. The variable name and the delay of 10 match the RS-485 branch.
    if (AnyReceiversEnabled) {
            
            #line default
            #line hidden
            this.Write("set a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers [get_ports \"");
            this.Write(this.ToStringHelper.ToStringWithCulture(DcdXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(CtsXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(DsrXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RingIndicatorXDCName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RxXDCName));
            this.Write("\"]\r\nset_property IOB TRUE $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers\r\nset_max_delay -from $a");
            this.Write(this.ToStringHelper.ToStringWithCulture(Name));
            this.Write("InReceivers -to [all_registers] 10\r\n");
            
            #line 34 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\SerialPeripheralXdcTemplate.tt"
    }}

            
            #line default
            #line hidden
            // Returns the text accumulated in GenerationEnvironment through the Write calls above.
            return this.GenerationEnvironment.ToString();
        }

        /// <summary>
        /// Stores the model without checking it; properties read it on each access rather than
        /// caching values, so model changes show up in the next TransformText call.
        /// </summary>
        public SerialPeripheralXdcTemplate(SerialPortModel model)
        {
            this.model = model;
        }

        public string Name
        {
            get { return model.Name; }
        }

        public bool Serial485
        {
            get { return model.Serial485Support; }
        }

        /// <summary>
        /// Each XDC name property passes the selected pin and string.Empty to XDCConnectionString
        /// and recomputes the result on every read.
        /// </summary>
        public string DtrXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.DTRPinModel.SelectedPin, string.Empty); }
        }

        public string RtsXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.RTSPinModel.SelectedPin, string.Empty); }
        }

        public string TxXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.TXPinModel.SelectedPin, string.Empty); }
        }

        public string CtsXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.CTSPinModel.SelectedPin, string.Empty); }
        }

        public string DcdXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.DCDPinModel.SelectedPin, string.Empty); }
        }

        public string DsrXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.DSRPinModel.SelectedPin, string.Empty); }
        }

        public string RingIndicatorXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.RingIndicatorPinModel.SelectedPin, string.Empty); }
        }

        public string RxXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.RXPinModel.SelectedPin, string.Empty); }
        }

        /// <summary>
        /// True when the RS-485 RX-enable pin is selected; only the RS-485 branch of TransformText
        /// consults it.
        /// </summary>
        public bool Rs485RxEnEn
        {
            get { return model.RS485RXEnablePinModel.PinIsSelected; }
        }

        /// <summary>
        /// Decides whether an output group is written. Serial485 false with only RTS selected gives
        /// true, and the group then lists the DTR, RTS and TX names.
        /// </summary>
        public bool AnyDriversEnabled
        {
            get
            {
                // In RS-485 mode, DTR and RTS are ignored even when selected.
                if (Serial485)
                {
                    return model.TXPinModel.PinIsSelected || model.RS485TXEnablePinModel.PinIsSelected;
                }
                // Any one of the three modem-mode outputs is enough; all three names are then
                // written together.
                return model.DTRPinModel.PinIsSelected || model.RTSPinModel.PinIsSelected || model.TXPinModel.PinIsSelected;
            }
        }

        /// <summary>
        /// Decides whether an input group is written, using the same mode split as
        /// AnyDriversEnabled.
        /// </summary>
        public bool AnyReceiversEnabled
        {
            get
            {
                // Only RX is an input in RS-485 mode; DCD, CTS, DSR and ring indicator are not
                // checked.
                if (Serial485)
                {
                    return model.RXPinModel.PinIsSelected;
                }
                // With Serial485 false, selecting only the ring indicator pin gives true, and the
                // full five-name receiver list is written.
                return model.DCDPinModel.PinIsSelected || model.CTSPinModel.PinIsSelected || model.DSRPinModel.PinIsSelected || model.RingIndicatorPinModel.PinIsSelected || model.RXPinModel.PinIsSelected;
            }
        }

        /// <summary>
        /// Written only by the separate RX-enable constraint, never inside a port group.
        /// </summary>
        public string Rs485RxEnXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.RS485RXEnablePinModel.SelectedPin, string.Empty); }
        }

        public string Rs485TxEnXDCName
        {
            get { return WizardCommon.XDCConnectionString(model.RS485TXEnablePinModel.SelectedPin, string.Empty); }
        }
    }
    
    #line default
    #line hidden
}
namespace NationalInstruments.GalriBex.PeripheralLib.Templates {
    using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
    using NationalInstruments.GalriBex.PeripheralLib.Models;
    
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class TecateCustomSerial1PeripheralTemplate : TecateCustomSerial1PeripheralTemplateBase
    {
#line hidden
        /// <summary>
        /// Model read afresh by each property; a null model fails at the first check in
        /// TransformText.
        /// </summary>
        private readonly SerialPortModel model;

        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            
            #line 3 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
 // A disabled port ties all four inputs to constants and writes no DTR or RTS assignment.
 if(!IsEnabled) {
            
            #line default
            #line hidden
            // CTS, DSR and DCD are driven '0' and ring indicator '1'. The enabled branch passes
            // VHDLZeroString as the fallback for the first three and VHDLOneString for ring
            // indicator.
            this.Write("aSerial1Cts_n <= \'0\';\r\naSerial1Dsr_n <= \'0\';\r\naSerial1Ri_n <= \'1\';\r\naSerial1D" +
                    "cd_n <= \'0\';\r\n");
            
            #line 6 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
}else {
            
            #line default
            #line hidden
            // When enabled, each input is assigned from its pin's HDL name in the order CTS, DSR,
            // ring indicator, DCD, each statement ending with a semicolon and CRLF.
            this.Write("aSerial1Cts_n <= ");
            
            #line 7 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
 this.Write(this.ToStringHelper.ToStringWithCulture(CtsHDLName)); 
            
            #line default
            #line hidden
            this.Write(";\r\naSerial1Dsr_n <= ");
            
            #line 8 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(DsrHDLName)); 
            
            #line default
            #line hidden
            this.Write(";\r\naSerial1Ri_n <= ");
            
            #line 9 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(RingIndicatorHDLName)); 
            
            #line default
            #line hidden
            this.Write(";\r\naSerial1Dcd_n <= ");
            
            #line 10 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(DcdHDLName)); 
            
            #line default
            #line hidden
            this.Write(";\r\n");
            
            #line 11 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
 // Outputs run the other way (pin signal <= aSerial1Dtr_n) and are written only when the pin is
 // selected, so an unselected DTR or RTS leaves no statement.
 if(DtrPinSelected){ 
            
            #line default
            #line hidden
            // DtrHDLName carries the _out suffix added by VHDLConnectionString.
            this.Write(this.ToStringHelper.ToStringWithCulture(DtrHDLName));
            this.Write(" <= aSerial1Dtr_n;\r\n");
            
            #line 12 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
}
            
            #line default
            #line hidden
            
            #line 13 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
// RTS follows the same rule as DTR, independent of it; either, both or neither may be written.
if(RtsPinSelected){
            
            #line default
            #line hidden
            this.Write(this.ToStringHelper.ToStringWithCulture(RtsHDLName));
            this.Write(" <= aSerial1Rts_n;\r\n");
            
            #line 14 "H:\builds\Infrastructure_Workspaces\Continuous_Integration_2009_SP1_GALRIBEX_Release_Candidate\Source\FileIO\Serial\ScriptTemplates\TecateCustomSerial1PeripheralTemplate.tt"
}
}

            
            #line default
            #line hidden
            // Returns the accumulated text; both branches end here.
            return this.GenerationEnvironment.ToString();
        }

        /// <summary>
        /// Stores the model unchecked; IsEnabled, the pin flags and the HDL names are all read from
        /// it at transform time.
        /// </summary>
        public TecateCustomSerial1PeripheralTemplate(SerialPortModel model)
        {
            this.model = model;
        }

        public string Name
        {
            get { return model.Name; }
        }

        /// <summary>
        /// Selects between the constant branch and the pin-driven branch of TransformText.
        /// </summary>
        public bool IsEnabled
        {
            get { return model.Enabled; }
        }

        public bool RtsPinSelected
        {
            get { return model.RTSPinModel.PinIsSelected; }
        }

        public bool DtrPinSelected
        {
            get { return model.DTRPinModel.PinIsSelected; }
        }

        /// <summary>
        /// Input names use the suffix _in and a constant fallback from WizardCommon; output names
        /// use _out with VHDLOpenString as the fallback.
        /// </summary>
        public string CtsHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.CTSPinModel.SelectedPin, WizardCommon.VHDLZeroString, "_in"); }
        }

        /// <summary>
        /// Read only when RtsPinSelected is true, after the four input assignments.
        /// </summary>
        public string RtsHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.RTSPinModel.SelectedPin, WizardCommon.VHDLOpenString, "_out"); }
        }

        public string DtrHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.DTRPinModel.SelectedPin, WizardCommon.VHDLOpenString, "_out"); }
        }

        public string DsrHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.DSRPinModel.SelectedPin, WizardCommon.VHDLZeroString, "_in"); }
        }

        /// <summary>
        /// Ring indicator is the one input with VHDLOneString as its fallback; the disabled branch
        /// likewise writes '1' for it and '0' for the others.
        /// </summary>
        public string RingIndicatorHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.RingIndicatorPinModel.SelectedPin, WizardCommon.VHDLOneString, "_in"); }
        }

        /// <summary>
        /// Written last of the four inputs, after ring indicator.
        /// </summary>
        public string DcdHDLName
        {
            get { return WizardCommon.VHDLConnectionString(model.DCDPinModel.SelectedPin, WizardCommon.VHDLZeroString, "_in"); }
        }
    }
    
    #line default
    #line hidden
}

#pragma warning restore 1591
