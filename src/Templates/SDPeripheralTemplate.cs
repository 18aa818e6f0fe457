using System;
using System.CodeDom.Compiler;
using NationalInstruments.GalriBex.PeripheralLib.Models;
using NationalInstruments.GalriBex.ClipWizardApp.Utilities;

namespace NationalInstruments.GalriBex.PeripheralLib.Templates
{
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "11.0.0.0")]
	public class SDPeripheralTemplate : SDPeripheralTemplateBase
	{
		private readonly SDModel model;
		public SDPeripheralTemplate(SDModel model)
		{
			this.model = model;
		}

		#region Enabled and port name properties
		public bool SDEnabled
		{
			get { return model.Enabled; }
		}

		public String BPPortName
		{
			get { return "sdio_1_buspow"; }
		}

		public String WPPortName
		{
			get { return "sdio_1_wp"; }
		}

		public String CDPortName
		{
			get { return "sdio_1_cd"; }
		}

		public String ClockPortName
		{
			get { return "sdio_1_clk"; }
		}

		public String ClockFBPortName
		{
			get { return "sdio_1_clk_fb"; }
		}

		public String LedPortName
		{
			get { return "sdio_1_led"; }
		}

		public String CmdInPortName
		{
			get { return "sdio_1_cmd_i"; }
		}

		public String CmdOutPortName
		{
			get { return "sdio_1_cmd_o"; }
		}

		public String CmdEnPortName
		{
			get { return "sdio_1_cmd_t"; }
		}

		public String D0InPortName
		{
			get { return "sdio_1_data_i(0)"; }
		}

		public String D0OutPortName
		{
			get { return "sdio_1_data_o(0)"; }
		}

		public String D0EnPortName
		{
			get { return "sdio_1_data_t(0)"; }
		}

		public String D1InPortName
		{
			get { return "sdio_1_data_i(1)"; }
		}

		public String D1OutPortName
		{
			get { return "sdio_1_data_o(1)"; }
		}

		public String D1EnPortName
		{
			get { return "sdio_1_data_t(1)"; }
		}

		public String D2InPortName
		{
			get { return "sdio_1_data_i(2)"; }
		}

		public String D2OutPortName
		{
			get { return "sdio_1_data_o(2)"; }
		}

		public String D2EnPortName
		{
			get { return "sdio_1_data_t(2)"; }
		}

		public String D3InPortName
		{
			get { return "sdio_1_data_i(3)"; }
		}

		public String D3OutPortName
		{
			get { return "sdio_1_data_o(3)"; }
		}

		public String D3EnPortName
		{
			get { return "sdio_1_data_t(3)"; }
		}
		#endregion

		#region Pin selected properties
		public bool BPPinSelected
		{
			get { return model.BPPinModel.PinIsSelected; }
		}

		public bool WPPinSelected
		{
			get { return model.WPPinModel.PinIsSelected; }
		}

		public bool CDPinSelected
		{
			get { return model.CDPinModel.PinIsSelected; }
		}

		public bool ClockPinSelected
		{
			get { return model.ClockPinModel.PinIsSelected; }
		}

		public bool LedPinSelected
		{
			get { return model.LedPinModel.PinIsSelected; }
		}

		public bool CmdPinSelected
		{
			get { return model.CmdPinModel.PinIsSelected; }
		}

		public bool D0PinSelected
		{
			get { return model.Data0PinModel.PinIsSelected; }
		}

		public bool D1PinSelected
		{
			get { return model.Data1PinModel.PinIsSelected; }
		}

		public bool D2PinSelected
		{
			get { return model.Data2PinModel.PinIsSelected; }
		}

		public bool D3PinSelected
		{
			get { return model.Data3PinModel.PinIsSelected; }
		}
		#endregion

		#region VHDL I/O names
		public String BPEnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.BPPinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String BPHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.BPPinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String ClockInHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.ClockPinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String ClockEnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.ClockPinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String ClockHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.ClockPinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String WPHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.WPPinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String CDHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.CDPinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String LedHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.LedPinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String LedEnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.LedPinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String CmdInHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.CmdPinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String CmdOutHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.CmdPinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String CmdEnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.CmdPinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String D0InHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data0PinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String D0OutHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data0PinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String D0EnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data0PinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String D1InHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data1PinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String D1OutHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data1PinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String D1EnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data1PinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String D2InHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data2PinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String D2OutHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data2PinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String D2EnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data2PinModel.SelectedPin, String.Empty, "_enable"); }
		}

		public String D3InHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data3PinModel.SelectedPin, String.Empty, "_in"); }
		}

		public String D3OutHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data3PinModel.SelectedPin, String.Empty, "_out"); }
		}

		public String D3EnHDLName
		{
			get { return WizardCommon.VHDLConnectionString(model.Data3PinModel.SelectedPin, String.Empty, "_enable"); }
		}
		#endregion

		#region Text generation
		public virtual String TransformText()
		{
			this.Write("\r\n\r\n");
			if (SDEnabled)
			{
				if (BPPinSelected)
				{
					WriteAssignment(BPEnHDLName, " <= ", "'1'");
					WriteAssignment(BPHDLName, " <= ", BPPortName);
				}
				this.Write("\r\n");
				if (ClockPinSelected)
				{
					WriteAssignment(ClockFBPortName, " <= ", ClockInHDLName);
					WriteAssignment(ClockEnHDLName, " <= ", "'1'");
					WriteAssignment(ClockHDLName, " <= ", ClockPortName);
				}
				this.Write("\r\n");
				if (WPPinSelected)
				{
					WriteAssignment(WPPortName, " <= ", WPHDLName);
				}
				this.Write("\r\n");
				if (CDPinSelected)
				{
					this.Write("-- upstream logic will invert it back. Vivado drives unassigned signals to '0'.\r\n");
					WriteAssignment(CDPortName, " <= not ", CDHDLName);
				}
				this.Write("\r\n");
				if (LedPinSelected)
				{
					WriteAssignment(LedEnHDLName, " <= ", "'1'");
					WriteAssignment(LedHDLName, " <= ", LedPortName);
				}
				this.Write("\r\n");
				if (CmdPinSelected)
				{
					WriteBidirectional(CmdInPortName, CmdInHDLName, CmdOutHDLName, CmdOutPortName, CmdEnHDLName, CmdEnPortName);
				}
				this.Write("\r\n");
				if (D0PinSelected)
				{
					WriteBidirectional(D0InPortName, D0InHDLName, D0OutHDLName, D0OutPortName, D0EnHDLName, D0EnPortName);
				}
				this.Write("\r\n");
				if (D1PinSelected)
				{
					WriteBidirectional(D1InPortName, D1InHDLName, D1OutHDLName, D1OutPortName, D1EnHDLName, D1EnPortName);
				}
				this.Write("\r\n");
				if (D2PinSelected)
				{
					WriteBidirectional(D2InPortName, D2InHDLName, D2OutHDLName, D2OutPortName, D2EnHDLName, D2EnPortName);
				}
				this.Write("\r\n");
				if (D3PinSelected)
				{
					WriteBidirectional(D3InPortName, D3InHDLName, D3OutHDLName, D3OutPortName, D3EnHDLName, D3EnPortName);
				}
			}
			else
			{
				WriteAssignment(CDPortName, " <= ", "'0'");
				WriteAssignment(WPPortName, " <= ", "'1'");
				WriteAssignment(CmdInPortName, " <= ", "'1'");
				WriteAssignment(D0InPortName, " <= ", "'1'");
				WriteAssignment(D1InPortName, " <= ", "'1'");
				WriteAssignment(D2InPortName, " <= ", "'1'");
				WriteAssignment(D3InPortName, " <= ", "'1'");
				this.Write("\r\n");
			}
			return this.GenerationEnvironment.ToString();
		}

		private void WriteAssignment(String target, String assignment, String source)
		{
			this.Write(this.ToStringHelper.ToStringWithCulture(target));
			this.Write(assignment);
			this.Write(this.ToStringHelper.ToStringWithCulture(source));
			this.Write(";\r\n");
		}

		private void WriteBidirectional(String inPortName, String inHDLName, String outHDLName, String outPortName, String enHDLName, String enPortName)
		{
			WriteAssignment(inPortName, " <= ", inHDLName);
			WriteAssignment(outHDLName, " <= ", outPortName);
			WriteAssignment(enHDLName, "  <= not ", enPortName);
		}
		#endregion
	}
}
