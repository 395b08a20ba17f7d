/*
 * States, step kinds and message codes for a setup wizard covering company settings, labor
 * settings and inventory.
 */
namespace Accounting.Model
{
    public enum WizardStepStatus
    {
        Pending,
        Completed,
        NeedsAttention
    }
    public enum WizardStepType
    {
        CompanySettings, 
        LaborSettings,
        Inventory
    }

    public enum WizardStepMsgType
    {
        LogoIsMissing,
        CompanyInfoIsMissing,
        ShippingInfoIsMissing,
        LaborPricesNotSet,
        InventoryIsEmpty
    }
}
