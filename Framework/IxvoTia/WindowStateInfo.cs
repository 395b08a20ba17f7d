/*
 * Snapshot of a form's size, position and window state. The constructor captures them from a form
 * and SetState writes them back. They are plain int and enum copies, so a snapshot changes only
 * when GetState is called again.
 */
using System.Windows.Forms;

namespace IxvoTia
{
    public class WindowStateInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }

        public FormWindowState WindowState { get; set; }
        public WindowStateInfo(Form frm)
        {
            GetState(frm);
        }
        public void GetState(Form frm)
        {
            Width = frm.Width;
            Height = frm.Height;
            Left = frm.Left;
            Top = frm.Top;
            WindowState = frm.WindowState;
        }
        public void SetState(Form frm)
        {
            frm.Width = Width;
            frm.Height = Height;
            frm.Left = Left;
            frm.Top = Top;
            frm.WindowState = WindowState;
        }
    }
}
