/*
 * Turns a FaultCode into display text. FlapSwitchDisable and TrimSwitchDisable both read "Switch
 * Disabled", and any code not listed falls to "None", unlike FaultCode.None, which reads "No
 * Fault".
 */
namespace VpxLink.Message
{
	public class FaultCodeHelper
	{
		public static string FaultString(FaultCode code)
		{
		  switch(code)
		  {
				case FaultCode.None:
					return "No Fault";
				case FaultCode.OverVoltage:
					return "Over Voltage";
				case FaultCode.ShortCircuit:
					return "Short Circuit";
				case FaultCode.OverCurrent:
					return "Over Current";
				case FaultCode.CurrentFault:
					return "Current Fault";
				case FaultCode.FlapRunaway:
					return "Flap Runaway";
				case FaultCode.FlapActive:
					return "Flap Active";
				case FaultCode.FlapSwitchDisable:
					return "Switch Disabled";
				case FaultCode.TrimRunaway:
					return "Trim Runaway";
				case FaultCode.TrimActive:
					return "Trim Active";
				case FaultCode.TrimSwitchDisable:
					return "Switch Disabled";
		    default:
		      return "None";
		  }
		}
	}
}
