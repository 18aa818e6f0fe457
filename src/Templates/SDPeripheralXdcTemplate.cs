using System;
using System.Linq;
using NationalInstruments.GalriBex.ClipWizardApp.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;
using NationalInstruments.GalriBex.PeripheralLib.Models;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "Templates/SDPeripheralXdcTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
    public class SDPeripheralXdcTemplate : SDPeripheralXdcTemplateBase
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            this.Write("\r\n");
            
            #line 23 "Templates/SDPeripheralXdcTemplate.tt"
 if (SDEnabled && ClockPinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("\r\n#---------------------------------------------------------------------------------------------------\r\n#timing constraints for the SDIO interface:\r\n#---------------------------------------------------------------------------------------------------\r\n\r\nset SDIO1_ClkPin { ");
            
            #line 31 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(ClockPinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\n\r\n#Create the clock coming from the PS subsystem\r\n#18.5185Mhz clock.  Set to 18.8679Mhz to account for ppm.\r\nset SDIOPeriod 53\r\nset SDIOHalfPeriod [expr $SDIOPeriod / 2]\r\nset PS_ClkToOut_Min 2\r\nset PS_ClkToOut_Max 12\r\n\r\ncreate_clock -name SDIO1InternalClk -period $SDIOPeriod [get_pins galribexSystemTop_i/sdio_1_clk]\r\n#set jitter to 3% of the period\r\nset_input_jitter SDIO1InternalClk [expr $SDIOPeriod * 0.03]\r\n\r\n#Create a generated clock for the clock going out of the PL from the PS subsystem\r\ncreate_generated_clock -name SDIO1Clk -multiply_by 1 -source [get_pins galribexSystemTop_i/sdio_1_clk] [get_ports $SDIO1_ClkPin]\r\n\r\n#Set Max delay to clock to out time of SD + board propagation to SD for clock + board propagation to Zynq for data/cmd.\r\n#14ns + 4.236ns + 3.269ns = 21.505ns\r\n#assume 0ns for the min time, which is the min clock to out of an SD card in standard mode\r\n#use falling edge for setup and hold as this is standard speed SDIO which launches on the falling edge and latches on rising edge.\r\n\r\n");
            
            #line 54 "Templates/SDPeripheralXdcTemplate.tt"
 if (CmdPinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("set SDIO1_CmdPin { ");
            
            #line 55 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(CmdPinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\nset_input_delay -clock SDIO1Clk -clock_fall -max 21.505 [get_ports $SDIO1_CmdPin]       \r\nset_input_delay -clock SDIO1Clk -clock_fall -min 0 [get_ports $SDIO1_CmdPin]\r\nset_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_CmdPin]      \r\nset_output_delay -clock SDIO1Clk -min -7.001 [get_ports $SDIO1_CmdPin] \r\n");
            
            #line 58 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            
            #line 59 "Templates/SDPeripheralXdcTemplate.tt"
 if (D0PinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("set SDIO1_Data0Pin { ");
            
            #line 60 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(D0PinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\nset_input_delay -clock SDIO1Clk -clock_fall -max 21.505 [get_ports $SDIO1_Data0Pin]       \r\nset_input_delay -clock SDIO1Clk -clock_fall -min 0 [get_ports $SDIO1_Data0Pin]\r\nset_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_Data0Pin]      \r\nset_output_delay -clock SDIO1Clk -min -7.001 [get_ports $SDIO1_Data0Pin] \r\n");
            
            #line 63 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            
            #line 64 "Templates/SDPeripheralXdcTemplate.tt"
 if (D1PinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("set SDIO1_Data1Pin { ");
            
            #line 65 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(D1PinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\nset_input_delay -clock SDIO1Clk -clock_fall -max 21.505 [get_ports $SDIO1_Data1Pin]       \r\nset_input_delay -clock SDIO1Clk -clock_fall -min 0 [get_ports $SDIO1_Data1Pin]\r\nset_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_Data1Pin]      \r\nset_output_delay -clock SDIO1Clk -min -7.001 [get_ports $SDIO1_Data1Pin]  \r\n");
            
            #line 68 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            
            #line 69 "Templates/SDPeripheralXdcTemplate.tt"
 if (D2PinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("set SDIO1_Data2Pin { ");
            
            #line 70 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(D2PinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\nset_input_delay -clock SDIO1Clk -clock_fall -max 21.505 [get_ports $SDIO1_Data2Pin]       \r\nset_input_delay -clock SDIO1Clk -clock_fall -min 0 [get_ports $SDIO1_Data2Pin]\r\nset_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_Data2Pin]      \r\nset_output_delay -clock SDIO1Clk -min -7.001 [get_ports $SDIO1_Data2Pin]    \r\n");
            
            #line 73 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            
            #line 74 "Templates/SDPeripheralXdcTemplate.tt"
 if (D3PinSelected)
{ 
            
            #line default
            #line hidden
            this.Write("set SDIO1_Data3Pin { ");
            
            #line 75 "Templates/SDPeripheralXdcTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(D3PinXdcName));
            
            #line default
            #line hidden
            this.Write(" }\r\nset_input_delay -clock SDIO1Clk -clock_fall -max 21.505 [get_ports $SDIO1_Data3Pin]       \r\nset_input_delay -clock SDIO1Clk -clock_fall -min 0 [get_ports $SDIO1_Data3Pin]      \r\nset_output_delay -clock SDIO1Clk -max 8.236 [get_ports $SDIO1_Data3Pin]     \r\nset_output_delay -clock SDIO1Clk -min -7.001 [get_ports $SDIO1_Data3Pin] \r\n");
            
            #line 78 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n#Manually set min and max delay for the signal coming out of the PS since this is not defined in Vivado automatically.\r\n#These are not valid startpoints, however Vivado will force these to be a timing startpoint when defined below.\r\n#Timing is for standard speed SDIO, therefore we take into account data launching on the falling edge and latching on the rising edge.\r\n#We can't do this with the -clock_fall or -fall_from attribute because Vivado does not recognize the startpoint is from a clock\r\n#synchronous to the EMIOSDIO1CLK pin.\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1CMDO]     [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[0]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[1]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[2]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[3]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\n\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1CMDO]     [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[0]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[1]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[2]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATAO[3]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\n\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1CMDTN]     [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[0]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[1]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[2]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\nset_min_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[3]] [expr -$PS_ClkToOut_Min - $SDIOHalfPeriod]\r\n\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1CMDTN]     [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[0]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[1]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[2]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\nset_max_delay -from [get_pins galribexSystemTop_i/Ps7_i/Ps7_Crio9068_i/processing_system7_1/inst/PS7_i/EMIOSDIO1DATATN[3]] [expr $SDIOHalfPeriod - $PS_ClkToOut_Max]\r\n\r\n");
            
            #line 103 "Templates/SDPeripheralXdcTemplate.tt"
 } 
            
            #line default
            #line hidden
            return this.GenerationEnvironment.ToString();
        }
        
        #line 106 "Templates/SDPeripheralXdcTemplate.tt"

        private readonly SDModel model;

        public SDPeripheralXdcTemplate(SDModel model)
        {
            this.model = model;
        }

        public bool SDEnabled
        {
            get
            {
                return model.Enabled;
            }
        }

        public bool ClockPinSelected
        {
            get
            {
                return model.ClockPinModel.PinIsSelected;
            }
        }

        public bool CmdPinSelected
        {
            get
            {
                return model.CmdPinModel.PinIsSelected;
            }
        }

        public bool D0PinSelected
        {
            get
            {
                return model.Data0PinModel.PinIsSelected;
            }
        }

        public bool D1PinSelected
        {
            get
            {
                return model.Data1PinModel.PinIsSelected;
            }
        }

        public bool D2PinSelected
        {
            get
            {
                return model.Data2PinModel.PinIsSelected;
            }
        }

        public bool D3PinSelected
        {
            get
            {
                return model.Data3PinModel.PinIsSelected;
            }
        }

        public String ClockPinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.ClockPinModel.SelectedPin, string.Empty);
            }
        }


        public String CmdPinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.CmdPinModel.SelectedPin, string.Empty);
            }
        }

        public String D0PinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.Data0PinModel.SelectedPin, string.Empty);
            }
        }

        public String D1PinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.Data1PinModel.SelectedPin, string.Empty);
            }
        }

        public String D2PinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.Data2PinModel.SelectedPin, string.Empty);
            }
        }

        public String D3PinXdcName
        {
            get
            {
                return WizardCommon.XDCConnectionString(model.Data3PinModel.SelectedPin, string.Empty);
            }
        }
    
        #line default
        #line hidden
    }
    
    #line default
    #line hidden
}
