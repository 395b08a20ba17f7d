using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Helpers
{
    /// <summary>
    /// Accounting's price arithmetic of a job
    /// </summary>
    public static class AccountingHelper
    {
        /// <summary>
        /// Sets the job's labor, revenue, material and total amounts from its labor items and cuts:
        /// labor by car = the items' prices, by time = hours * rate, times the labor multiplier;
        /// revenue = the fixed-price items; material = feet cut (inches / 12) * the roll's price per foot, times the material multiplier;
        /// the total is the fixed price of a job that has one, else material + labor (as Job's Save and Close)
        /// </summary>
        public static void RecalculateCostsWithinJob(JobInfo job)
        {
            if (job == null) return;
            job.LaborCost = 0;
            job.TotalRevenue = 0;
            if (job.Labor != null)
                foreach (LaborInfo labor in job.Labor)
                {
                    if (labor.IsRevenue) job.TotalRevenue += labor.Price;
                    else job.LaborCost += job.LaborType == (int)LaborTypeEnum.ByCar ? labor.Price : labor.Hours * job.LaborRate;
                }
            job.LaborTotal = job.LaborCost * (job.LaborMultiplier == 0 ? 1 : job.LaborMultiplier);

            job.MaterialCost = 0;
            if (job.Cuts != null)
                foreach (CutInfo cut in job.Cuts)
                    if (cut.Material != null)
                        job.MaterialCost += (cut.Length + job.LengthAddition) / 12.0 * cut.Material.PriceFoot;
            job.MaterialTotal = job.MaterialCost * (job.MaterialMultiplier == 0 ? 1 : job.MaterialMultiplier);

            job.TotalCost = job.TotalRevenue > 0 ? job.TotalRevenue : job.MaterialTotal + job.LaborTotal;
            job.Margin = job.TotalCost - job.MaterialCost - job.LaborCost;
        }
    }
}
