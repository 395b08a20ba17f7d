/*
 * Starts the client console. It parses the command line and runs the offline updater when a deploy
 * marker exists or a local database file is missing. It then builds the shared services into
 * static fields, sets the culture and clears old event files from the watch folder. Unless an
 * immediate update or tech support is requested, it collects system issues and may stop at a
 * pre-launch dialog. run=fd and run=ts start external programs, the first after the broadcast
 * banner. A named mutex lets only the first instance run FormMain, and a later instance signals it
 * through .ev marker files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Net;

using TalneVan.Helpers;
using IxvoTia;

using ValsaVex.Core;

using LANDAVEL.Client;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.EntityModel;

using Landavel.Client.Console.Controllers;
using Landavel.Client.Console.Model;

using LANDAVEL.Client.Config;

using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Framework.LocalDataControllers;

namespace Landavel.Client.Console
{
    /// <summary>
    /// The static fields hold process-wide state that Main sets before FormMain runs, and other
    /// classes read it directly.
    /// </summary>
    static class Program
    {
        static internal System.Globalization.CultureInfo culture;
        static internal OemInfo OEM;
        static internal TalneVan.ClientWrapper ClientWrp;
        static internal TalneVan.WebAPIWrapper WebAPIWrp;
        static internal string ActivationKey;

        static internal GlobalConfigInfo CONFIG;
        static internal DBStatServices DBStatServices;
        static internal AccountServices AccountServices;



        static internal FormProgress formProgress;

        // Begin new services
        static internal ConnectivityCheckService WebConCheckService;
        static internal RegistrationService RegistraionService;
        static internal ClientWSServiceHoster ClientWSServiceHoster;

        static internal IAuthenticationService AuthenticationService;
        static internal IBroadcastMessageService BroadcastMessageService;



        // # End new services

        static internal ResourceManager InCodeResourceManager;

        static internal List<RegionInfo> Countries;


        /// <summary>
        /// Filled by ActionBlockController in Main and passed to FormStartupBanner; for run=fd the
        /// broadcast block is removed once the banner has been shown.
        /// </summary>
        static internal List<ActionBlock> ActionBlocks;


        static internal void Exit()
        {
            // Asks every message loop to end, which closes the open forms and lets the
            // Application.Run calls in Main return.
            System.Windows.Forms.Application.Exit();
        }

        static internal class Parameters
        {
            public static string PackageFileName = string.Empty;
            public static string Username = string.Empty;
            public static string Password = string.Empty;
            public static bool Help = false;
            public static bool ImmediateUpdate = false;
            public static bool PatchApplied = false;
            public static bool RunFD = false;
            public static bool RunTechSupport = false;
            public static bool Deploy = false;
            public static _updatemode UPDATE_MODE;
            public static WebProxy Proxy = null;
            public static bool StartRegistration = false;
            public static bool StartMinimized = false;

            /// <summary>
            /// Each argument is split on '='. The key is compared case-insensitively but the value
            /// as given, so run=FD matches neither fd nor ts. Unknown keys are ignored and later
            /// arguments overwrite earlier ones, so "iu fu" ends in online_full.
            /// </summary>
            public static void Parse(string[] args)
            {
                foreach (var argument in args)
                {
                    string[] key = argument.Split('=');

                    switch (key[0].ToLower())
                    {
                        case "patchapplied":
                            {
                                PatchApplied = true;
                                break;
                            }
                        case "package":
                            {
                                // A value key given without '=' makes key[1] throw
                                // IndexOutOfRangeException, which Main's outer catch reports; a
                                // value containing '=' is cut at it. Quotes are stripped, so
                                // package="C:\a.pkg" gives C:\a.pkg.
                                PackageFileName = key[1].Replace("\"", "");
                                break;
                            }
                        case "username":
                            {
                                Username = key[1];
                                break;
                            }
                        case "password":
                            {
                                Password = key[1];
                                break;
                            }
                        case "iu":
                            {
                                ImmediateUpdate = true;
                                UPDATE_MODE = _updatemode.online_incremental;
                                break;
                            }
                        case "fu":
                            {
                                ImmediateUpdate = true;
                                UPDATE_MODE = _updatemode.online_full;
                                break;
                            }
                        case "deploy":
                            {
                                Deploy = true;
                                break;
                            }
                        case "run":
                            {
                                switch (key[1])
                                {
                                    case "fd":
                                        {
                                            RunFD = true;
                                            break;
                                        }
                                    case "ts":
                                        {
                                            RunTechSupport = true;
                                            break;
                                        }
                                }
                                break;
                            }
                        case "/?":
                        case "/h":
                        case "help":
                            {
                                Help = true;
                                break;
                            }
                    }
                }
            }
        }

        internal class SecondUIThreadForm : System.Windows.Forms.Form
        {
            private static void Main2(object state)
            {
                // Runs a separate message loop on the calling thread for the form passed as state.
                System.Windows.Forms.Application.Run((System.Windows.Forms.Form)state);
            }

            public static Thread Create()
            {
                var dummy = new SecondUIThreadForm();

                var uiThread = new System.Threading.Thread(Main2);
                // WinForms controls need a single-threaded apartment, so it is set before the
                // thread starts.
                uiThread.SetApartmentState(System.Threading.ApartmentState.STA);
                // The returned thread keeps running until this FormProgress closes and its loop
                // ends.
                uiThread.Start(new FormProgress());

                return uiThread;
            }

            public SecondUIThreadForm()
            {
                this.Text = "Second UI";
            }
        }


        [STAThread]
        static private void Main(string[] args)
        {
            // Reports unhandled exceptions from any thread, showing only their message.
            AppDomain.CurrentDomain.UnhandledException += (object sender, UnhandledExceptionEventArgs arguments) =>
            {
                MessageBox.Show(((Exception)arguments.ExceptionObject).Message);
            };

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                ClientConfigurationHelper.ApplyConfiguration(null);
                formProgress = new FormProgress("Loading...");

                InCodeResourceManager = new ResourceManager("Landavel.Client.Console.Localization.Incode", System.Reflection.Assembly.GetExecutingAssembly());

                Parameters.Parse(args);

                bool deploy = false;

                // Any one of four conditions forces deployment: a deploy.act marker, or a missing
                // REGDB, CLIENTDB or CUTLOGDB file.
                if (File.Exists(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "deploy.act")))
                {
                    deploy = true;
                }

                if (!File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME)))
                {
                    deploy = true;
                }

                if (!File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDB_FILENAME)))
                {
                    deploy = true;
                }

                if (!File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CUTLOGDB_FILENAME)))
                {
                    deploy = true;
                }

                // Tech support mode skips deployment even when its conditions are met.
                if (deploy & !Parameters.RunTechSupport)
                {
                    try
                    {
                        ValsaVex.Core.UI.FormMain formDcUpdater = new ValsaVex.Core.UI.FormMain(
                           new ValsaVex.Core.RunParameters()
                           {
                               Auto = true, 
                               UpdateMode = ValsaVex.Core.UpdateModes.offline
                           });

                        formDcUpdater.WAIT_TILL_EXIT = 0;

                        // Blocks until the updater form closes; a failure is shown and logged, and
                        // startup continues.
                        Application.Run(formDcUpdater);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Error occured. See application log for details.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Console.ToString());
                    }
                }

                // New services
                var webProvider = new WebApiProvider();

                // One WebApiProvider instance is shared by the authentication and broadcast
                // services, while the registration service gets its own.
                AuthenticationService = new AuthenticationService(webProvider, new UserAccountOLEProvider());

                ActionBlocks = new List<ActionBlock>();


                OEM = new OemInfo(Path.Combine(Application.StartupPath, "oem.txt"));
                ClientWrp = new TalneVan.ClientWrapper();

                DBStatServices = new DBStatServices();
                AccountServices = new AccountServices();
                WebAPIWrp = new TalneVan.WebAPIWrapper();

                RegistraionService = new RegistrationService(AuthenticationService, new WebApiProvider());

                BroadcastMessageService = new BroadcastMessageService(webProvider, new BroadcastMessagesOLEProvider());
                // The hoster receives the broadcast service, so it has to be created after it.
                ClientWSServiceHoster = new ClientWSServiceHoster(BroadcastMessageService);

                
                Countries = new List<RegionInfo>();


                try
                {
                    // On failure the error and stack trace are shown and startup continues in
                    // en-US.
                    culture = TalneVan.ClientWrapper.GetCulture();
                }
                catch (Exception ex)
                {

                    var errMessage = ex.Message + Environment.NewLine + (ex.StackTrace == null ? string.Empty : ex.StackTrace);
                    System.Windows.Forms.MessageBox.Show(errMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    culture = new System.Globalization.CultureInfo("en-US");
                }

                // CurrentCulture changes only for cultures other than en-US, while the UI culture
                // is always set. With Windows on de-DE and GetCulture returning en-US, text is
                // English but numbers and dates keep German formatting.
                if (culture.Name != "en-US")
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }

                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;


                try
                {
                    if (!Directory.Exists(LANDAVELClientFolders.WtatchUpFullPath))
                    {
                        Directory.CreateDirectory(LANDAVELClientFolders.WtatchUpFullPath);
                    }
                    else
                    {
                        // Old *.ev signal files are removed at each start. Only IOException is
                        // reported here; other errors, such as denied access, reach the outer
                        // catch and end startup.
                        var files = Directory.GetFiles(LANDAVELClientFolders.WtatchUpFullPath, "*.ev");
                        foreach (var f in files)
                        {
                            File.Delete(f);
                        }
                    }
                }
                catch (IOException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

                // Skipped for immediate updates and tech support, so ActionBlocks then stays empty
                // and run=fd shows no banner. An update forced later by a package file does not
                // skip this.
                if (!Parameters.ImmediateUpdate & !Parameters.RunTechSupport)
                {
                    //Collect conditions after deployment
                    ActionBlockController.CollectSystemIssues(ActionBlocks, OEM);
                    ActionBlockController.AddCommonBlocks(ActionBlocks);

                    bool exit = false;
                    // When problems remain, the pre-launch dialog decides: OK or Ignore continue,
                    // while Cancel or any other result ends Main before the mutex is taken.
                    if (!ActionBlockController.SystemIsOK(ActionBlocks))
                    {

                        FormPreLounch preLounchForm = new FormPreLounch();

                        switch (preLounchForm.ShowDialog())
                        {
                            case DialogResult.Cancel:
                                exit = true;
                                break;
                            case DialogResult.OK:
                                break;
                            case DialogResult.Ignore:
                                break;
                            default:
                                exit = true;
                                break;
                        }

                        if (exit)
                        {
                            return;
                        }
                    }
                }


                bool mustSilentStart = false;
                string targetFileName = null;
                // The banner is shown modally first, then its block is removed so later readers of
                // ActionBlocks do not show it again. After the executable starts, Main waits 3 s.
                // A missing path throws, which the outer catch reports, and startup ends without
                // FormMain.
                if (Parameters.RunFD)
                {
                    mustSilentStart = true;
                    targetFileName = FDFolders.ObtainFDPath();

                    if (!string.IsNullOrEmpty(targetFileName))
                    {
                        var blockWithBanner = ActionBlocks.FirstOrDefault(x => x.ActionBlockNumber == (int)ClientIssues.BroadcastMessage);
                        if (blockWithBanner != null)
                        {
                            var actualForm = new FormStartupBanner(ActionBlocks);
                            actualForm.ShowDialog();

                            ActionBlocks.RemoveAll(x => x.ActionBlockNumber == (int)ClientIssues.BroadcastMessage);
                        }

                        Process.Start(Path.Combine(targetFileName, FDFolders.ObtainFDExeName()));
                        Thread.Sleep(3000);
                    }
                    else
                    {
                        throw new FileNotFoundException(@"Unable to perform command ""run=fd"". Executable file not found.");
                    }

                    // Both external launches mark the start as silent and minimized, so a second
                    // instance will not write top.ev.
                    Parameters.StartMinimized = true;
                }

                if (Parameters.RunTechSupport)
                {
                    mustSilentStart = true;
                    targetFileName = LANDAVELTechSupportFolders.GetTechSupportActualExePath();

                    // A missing executable throws FileNotFoundException, which the outer catch
                    // shows and logs, ending startup.
                    if (File.Exists(targetFileName))
                    {
                        Process.Start(targetFileName);
                    }
                    else
                    {
                        throw new FileNotFoundException(@"Unable to perform command ""LounchTechSupport"". Executable file not found.");
                    }

                    Parameters.StartMinimized = true;
                }

                CONFIG = new GlobalConfigInfo();

                bool createdNew = true;
                var currentProcess = Process.GetCurrentProcess();

                // An existing package file forces an incremental immediate update and overrides
                // fu: "fu package=x.pkg" ends in online_incremental.
                if (!string.IsNullOrEmpty(Parameters.PackageFileName)
                    && File.Exists(Parameters.PackageFileName))
                {
                    Parameters.UPDATE_MODE = _updatemode.online_incremental;
                    Parameters.ImmediateUpdate = true;
                }

                // The mutex is named after the process name and requested as initially owned.
                // createdNew is false when another process already holds that name. It is disposed
                // when FormMain's loop returns.
                using (var mutex = new Mutex(true, currentProcess.ProcessName, out createdNew))
                {
                    if (createdNew)
                    {
                        try
                        {
                            // Runs the main window on this thread until it closes; exceptions from
                            // it are shown with their stack trace.
                            Application.Run(new FormMain());
                        }
                        catch (Exception ex)
                        {
                            var errMessage = ex.Message + Environment.NewLine + (ex.StackTrace == null ? string.Empty : ex.StackTrace);
                            System.Windows.Forms.MessageBox.Show(errMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // A later instance signals only the first other process of the same name,
                        // skipping itself by Id, and then Main returns.
                        var another = Process.GetProcessesByName(currentProcess.ProcessName);

                        foreach (Process p in another)
                        {
                            if (p.Id != currentProcess.Id)
                            {
                                string eventFileName = null;
                                string eventText = string.Empty;

                                // Non-silent starts recreate top.ev; silent ones (run=fd, run=ts)
                                // leave it alone.
                                if (!mustSilentStart)
                                {
                                    if (File.Exists(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "top.ev")))
                                    {
                                        File.Delete(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "top.ev"));
                                    }
                                    File.Create(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "top.ev"));
                                }

                                if (Parameters.ImmediateUpdate)
                                {
                                    eventFileName = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "iu.ev");
                                }

                                // Without an immediate update there is no further event, so the
                                // loop ends after top.ev.
                                if (string.IsNullOrEmpty(eventFileName))
                                {
                                    break;
                                }

                                // An existing iu.ev is deleted first so the file is created anew
                                // for this launch.
                                if (File.Exists(eventFileName))
                                {
                                    File.Delete(eventFileName);
                                }


                                if (string.IsNullOrEmpty(eventText))
                                {
                                    File.Create(eventFileName);
                                }
                                else
                                {
                                    File.WriteAllText(eventFileName, eventText);
                                }
                                break;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception reaching here is shown, logged under the console application name,
                // and ends Main.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Console.ToString());
            }
        }
    }
}
