/*
 * Holds a job within a project: owner, status, cut lists, labor, customer, vehicle pattern and
 * creation flags. It also carries labor, material, cost, revenue and margin figures. These are
 * stored values only; nothing in this class computes a total or a margin from the others. ToString
 * supplies the display text that DisplayName returns.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class JobInfo : LANDAVELBaseInfo
    {
        public ProjectInfo Project { get; set; }
        public int ProjectId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Username { get; set; }
        public CutsList Cuts { get; set; }
        public CutsList MaterialCuts { get; set; }
        public LANDAVELJobStatus Status { get; set; }
        /// <summary>
        /// Returns ToString(), so any change to the ToString format changes this display text too.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return ToString();
            }
        }

        #region financial info
        public int CusromerID { get; set; }
        public LocationInfo Customer { get; set; }
        public LaborList Labor { get; set; }
        public int LaborType { get; set; }
        public double LaborRate { get; set; }
        public double LaborCost { get; set; }
        public double LaborMultiplier { get; set; }
        public double LaborTotal { get; set; }
        public double MaterialCost { get; set; }
        public double MaterialMultiplier { get; set; }
        public double MaterialTolerance { get; set; }
        public double LengthAddition { get; set; }
        public double MaterialTotal { get; set; }
        public double TotalCost { get; set; }
        public double TotalRevenue { get; set; }
        public double Margin { get; set; }
        #endregion
        #region pattern info
        public PatternInfo VehicleInfo { get; set; }
        public VehicleEntity Vehicle { get; set; }
        #endregion
        #region creation info
        public bool IsSaved { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        #endregion

        /// <summary>
        /// Builds empty cut, material-cut and labor lists with a zero rate, and an empty
        /// PatternInfo, so callers can use them without null checks. IsSaved starts false.
        /// </summary>
        public JobInfo()
        {
            VehicleInfo = new PatternInfo();
            Cuts = new CutsList(0);
            Labor = new LaborList(0);
            MaterialCuts = new CutsList(0);
            IsSaved = false;
        }
        /// <summary>
        /// Chains to this() and then assigns Cuts a new empty CutsList(0) again.
        /// </summary>
        public JobInfo(int id, int projectid, string title, string description, string username, LANDAVELJobStatus status)
            : this()
        {
            Id = id;
            ProjectId = projectid;
            Title = title;
            Description = description;
            Username = username;
            Status = status;
            Cuts = new CutsList(0);
        }

        /// <summary>
        /// With no username, returns just the title. Otherwise, Title "Hood", Username "user1" and
        /// the status give "Hood - user1 [" followed by the enum name and "]".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Username))
            {
                return Title;
            }
            else
            {
                return string.Format("{0} - {1} [{2}]", Title, Username, Status);
            }

        }
    }
}
