/*
 * Starts the tool from its command line. Arguments are parsed, and when RunTimeController reports
 * Vista the elevation state is checked. An uninstallghost request copies the update tool to the
 * temp folder and starts ValsaVex.exe there. Otherwise the main form opens, or the program
 * restarts itself elevated.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using ValsaVex.Core;
using TalneVan;

namespace ValsaVex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var runParameters = new RunParameters();
            if (args.Length > 0)
                runParameters.Parse(args);
            //Administrator rights
            var isVista = RunTimeController.IsReallyVista();
            // Defaults to true, so on systems not reported as Vista the main form opens without
            // any elevation check.
            var isElevated = true;
            if (isVista) isElevated = RunTimeController.IsElevated();
            try
            {
                if (runParameters.UninstallGhost)
                {
                    // Only the first case-insensitive uninstallghost argument is rewritten, so the
                    // temp copy receives uninstall instead.
                    for (var index = 0; index < args.Length; index++)
                        if (args[index].ToLower() == "uninstallghost") { args[index] = "uninstall"; break; }
                    var tempPath = Path.GetTempPath();
                    new PatchController(UpdateModes.Uninstall,null,isElevated).CopyUpdateTool(Application.StartupPath, tempPath);
                    Process.Start(Path.Combine(tempPath, "ValsaVex.exe"), String.Join(" ", args));
                    return;
                }
            }
            catch (Exception ex)
            { MessageBox.Show(String.Format("{0} - {1}", ex.Message, ex.StackTrace)); }
            // The form opens in Localize mode or when elevated. The non-short-circuit | still
            // evaluates both operands.
            if ((runParameters.UpdateMode == UpdateModes.Localize)|isElevated)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Core.UI.FormMain(runParameters));
            }
            else if ((isVista) && (!isElevated))
            {
                // Restarts with the same arguments. The runas verb needs UseShellExecute to
                // request elevation.
                ProcessStartInfo procInfo = new ProcessStartInfo(Application.ExecutablePath, String.Join(" ", args));
                procInfo.UseShellExecute = true;
                procInfo.WorkingDirectory = Environment.CurrentDirectory;
                procInfo.Verb = "runas";
                // If the elevated start fails or is declined, the method returns without opening
                // the form.
                try
                {
                    Process.Start(procInfo);
                }
                catch { return; }
                Application.Exit();
                return;
            }
        }
    }
}
