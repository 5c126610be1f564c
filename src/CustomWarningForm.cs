using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace MyelvoTor
{
    public class CustomWarningForm : Form
    {
        private Container components; // Required by the Windows Form Designer

        public CustomWarningForm()
        {
            bool fail = false;
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();
                // This flag turns true only once InitializeComponent has returned; if that call
                // throws, the finally below disposes the half-built form before the exception
                // propagates.
                fail = true;
            }
            finally
            {
                if (!fail)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(483, 108);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomWarningForm";
            this.Text = "CustomWarningForm";
            this.ResumeLayout(false);

        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally makes sure the base form is disposed even when releasing the
                // components throws.
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path, managed components are left alone.
                base.Dispose(false);
            }
        }
    }
}
