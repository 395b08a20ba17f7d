// PLACEHOLDER, to be deleted: the client's menu Settings (FormMain) opens LANDAVEL.Client.Framework.FormGlobalSettings,
// the dialog of 004 (004_.../LANDAVEL.Client.Framework.UI/FormGlobalSettings.cs) that issue 19 builds into this library.
// Until then this empty dialog lets the client compile; once 004's dialog is compiled here the two clash (CS0101).
using System.Windows.Forms;

namespace LANDAVEL.Client.Framework
{
    public class FormGlobalSettings : Form
    {
        public FormGlobalSettings()
        {
            this.Text = "Global settings";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public bool ChangesOccured { get; set; }
    }
}
