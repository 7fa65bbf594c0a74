using System;
using System.Windows.Forms;

namespace TSM1000HD_C
{
    static class Program
    {
        /// <summary>
        /// The main window is the MDI parent; the overview and update windows open inside it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MDIParent1());
        }
    }
}
