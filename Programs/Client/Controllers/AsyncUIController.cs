/*
 * Builds a bordered wait panel, 300 by 100 pixels, with a loading animation, a large status line
 * and a smaller description, and then places it inside a parent control. BuildWaitPanel returns
 * the panel unattached and gives it a unique GUID name. ShowPanel then sets its width from the
 * parent, centers it vertically and adds it on top.
 */
using System.ServiceProcess;
using System.Drawing;
using System.Windows.Forms;
using Landavel.Client.Console.Properties;

namespace Landavel.Client.Console.Controllers
{
    public class AsyncUIController
    {
        public static Panel BuildWaitPanel(string status, string description)
        {
            var panel = new Panel();

            panel.Name = System.Guid.NewGuid().ToString();

            panel.Height = 100;
            panel.Width = 300;
            panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            var pictureBox = new PictureBox();

            pictureBox.Image = global::Landavel.Client.Console.Properties.Resources.ajax_loader_big;

            pictureBox.Name = "pictureBox";
            pictureBox.Width = 66;
            pictureBox.Height = 66;
            // Centers the image vertically: 100 / 2 - 66 / 2 = 17.
            pictureBox.Top = panel.Height / 2 - (pictureBox.Height / 2);
            pictureBox.Left = 30;

            panel.Controls.Add(pictureBox);

            var label1 = new Label();

            label1.Name = "label1";
            label1.Text = status;
            // The status label starts at 25 and the description at 60, both to the right of the
            // image.
            label1.Top = panel.Height / 2 - 25;
            label1.Left = 140;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            label1.AutoSize = true;

            panel.Controls.Add(label1);
            //
            // label control
            //
            var label2 = new Label();

            label2.Name = "label2";
            label2.Text = description;
            label2.Top = panel.Height / 2 + 10;
            label2.Left = 140;
            label2.AutoSize = true;

            panel.Controls.Add(label2);


            return panel;
        }

        public static void ShowPanel(Panel panel, Control parent)
        {
            panel.Width = parent.Width - 35;
            panel.Left = 10;
            // Example: a parent 400 pixels high gives 200 - 50 - 10 = 140.
            panel.Top = parent.Height / 2 - (panel.Height / 2) - 10;

            parent.Controls.Add(panel);
            panel.BringToFront();
        }
    }
}
