/*
 * Dialog for editing one location record through an embedded location editor control. The caller
 * sets LocationInstance, LocationType and Countries before showing it. Load passes them to the
 * control. Save writes the edited values back and closes with OK, but only when the control
 * reports valid input. ChangesOccured becomes true on any change the control signals.
 */
using LANDAVEL.Client.EntityModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxvoTia.Admin
{
    public partial class FormLocationEdit : Form
    {
        public bool ChangesOccured { get; set; }
        public LocationInfo LocationInstance { get; set; }
        public int LocationType { get; set; }
        public List<RegionInfo> Countries { get; set; }
        public FormLocationEdit()
        {
            InitializeComponent();

            ctlLocationEdit1.OnControlChnaged += ctlLocationEdit1_OnControlChnaged;
        }

        private void ctlLocationEdit1_OnControlChnaged(object sender, EventArgs e)
        {
            ChangesOccured = true;
        }

        private void FormLocationEdit_Load(object sender, EventArgs e)
        {
            if (LocationInstance != null)
            {
                // The title changes only when a record was supplied: type 1 gives "Billing info"
                // and any other value gives "Shipping details".
                this.Text = LocationType == 1 ? "Billing info" : "Shipping details";
            }
            ctlLocationEdit1.Countries = Countries;
            ctlLocationEdit1.Populate(LocationInstance);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (ctlLocationEdit1.IsValid())
            {
                var locInstance = LocationInstance;
                // Collect takes the record by ref, so it can replace the object. Whatever comes
                // back is stored in LocationInstance.
                ctlLocationEdit1.Collect(ref locInstance);
                locInstance.Deleted = false;
                LocationInstance = locInstance;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
