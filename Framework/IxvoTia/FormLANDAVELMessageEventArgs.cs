/*
 * Carries the DialogResult that a message box closed with to event handlers. The result is set
 * once, in the constructor, and cannot change after that.
 */
using System;
using System.Windows.Forms;

namespace IxvoTia
{
    /// <summary>What a LANDAVELMessageBox closed with.</summary>
    public class FormLANDAVELMessageEventArgs : EventArgs
    {
        public DialogResult Result { get; private set; }

        public FormLANDAVELMessageEventArgs(DialogResult result)
        {
            Result = result;
        }
    }
}
