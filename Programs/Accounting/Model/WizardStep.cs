using System.Collections.Generic;

namespace Accounting.Model
{
	/// <summary>A step of the setup wizard and what it still misses.</summary>
	public class WizardStep
	{
		public WizardStepType Type { get; set; }
		public WizardStepStatus Status { get; set; }
		public List<WizardStepMsgType> Messages { get; set; }

		public WizardStep(WizardStepType type)
		{
			this.Type = type;
			this.Messages = new List<WizardStepMsgType>();
		}
	}
}
