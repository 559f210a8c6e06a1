namespace MercalliProfApplication
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Starts the program. The form reads the files to open from the command line itself.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Runs the main window; the settings it sets while closing are then saved, as nothing
        /// else saves them.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMercalliProfApp());
            Properties.Settings.Default.Save();
        }
    }
}
