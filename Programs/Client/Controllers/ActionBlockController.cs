/*
 * Builds the list of notices (action blocks) that the client shows, each with buttons or links, by
 * checking the installed edition, a pending upgrade package, license and customer data, the login
 * token, deployment files and services, license expiry, agreement acceptance, the thumbnail count
 * and broadcast messages. Every new block goes through AddBlock, which replaces the first block
 * with the same number, so a list passed in again on a later run is updated rather than grown.
 * Later checks read blocks added by earlier ones: the deployment and expiry checks are skipped
 * while a RegistrationAlert block is in the list, so the order of the checks matters. Registry
 * values under the current user store "do not show" timestamps and agreement acceptance.
 * SystemIsOK counts the blocks that are still visible and pending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using Landavel.Client.Console.Model;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Helpers;
using TalneVan;
using TalneVan.Helpers;
using Microsoft.Win32;
using Action = Landavel.Client.Console.Model.Action;

namespace Landavel.Client.Console.Controllers
{
#pragma warning disable 1591
    public class ActionBlockController : BaseWrapper
#pragma warning restore 1591
    {
        /// <summary>
        /// Every lookup passes the current thread's CurrentCulture, so messages follow the culture
        /// of the calling thread.
        /// </summary>
        private static ResourceManager resourceManager;

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds one value per "do not show" key name, written
        /// by SaveDoNotShow and read by LoadDoNotShow.
        /// </summary>
        private static string rootPath;

        /// <summary>
        /// Runs once, before any static member is first used, so both fields are set before any
        /// check builds a block.
        /// </summary>
        static ActionBlockController()
        {
            rootPath = @"Software\LANDAVELSoftware\Client\ControlState";
            resourceManager = new ResourceManager("Landavel.Client.Console.Localization.ActionBlockCtl", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Opens the subkey for writing and creates it when it is missing, then stores the current
        /// time under keyName.
        /// </summary>
        public static void SaveDoNotShow(string keyName, bool doNotShow)
        {
            var software = Registry.CurrentUser.OpenSubKey(rootPath, true);

            if (software == null)
                software = Registry.CurrentUser.CreateSubKey(rootPath, RegistryKeyPermissionCheck.ReadWriteSubTree);

            // The value is the decimal text of a Windows file time (100-nanosecond ticks since
            // 1601 UTC), which LoadDoNotShow can parse back as a long.
            software.SetValue(keyName, DateTime.Now.ToFileTime().ToString(), RegistryValueKind.String);
        }


        /// <summary>
        /// Returns true for any stored value that parses as a long. A missing subkey, a missing
        /// value or text that is not a number gives false. The stored time is not compared with
        /// anything.
        /// </summary>
        public static bool LoadDoNotShow(string keyName)
        {
            var software = Registry.CurrentUser.OpenSubKey(rootPath);

            if (software != null)
            {
                var fileTime = 0L;

                var value = software.GetValue(keyName);

                if (value != null && long.TryParse(value.ToString(), out fileTime))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds, replaces or removes blocks in actionBlocks in place. Returns false at once when no
        /// edition name is found. Otherwise the result comes from the registration check, and the
        /// deployment check overwrites it whenever that check runs.
        /// </summary>
        public static bool CollectSystemIssues(List<ActionBlock> actionBlocks, OemInfo oem)
        {
            var systemIsOK = true;

            var fdFolderPath = FDFolders.ObtainFDPath();
            var fdEditionName = FDFolders.ObtainFDEditionName();
            var fdEdition = FDAppController.ObtainFDEdition();

            var sysIssues = new List<string>();
            var customerController = new ClientCustomerOLEController();
            var customer = new CustomerInfo();

            customerController.LoadCustomer(ref customer);

            // With no edition name, the method adds a critical install block whose download Tag is
            // oem.Url followed by "/my-cabinet" and returns false, so none of the later checks
            // run.
            if (string.IsNullOrEmpty(fdEditionName))
            {
                var ab02 = new ActionBlock();
                ab02.ActionBlockNumber = (int)ActionBlockNumbers.InstallCutlog;
                ab02.ActionBlockID = Guid.NewGuid();
                ab02.BlockType = ActionBlockType.Critical;
                ab02.Title = resourceManager.GetString("msgInstallTitle", Thread.CurrentThread.CurrentCulture);
                ab02.Description = resourceManager.GetString("msgInstallText", Thread.CurrentThread.CurrentCulture);

                ab02.Actions.Add(new Action()
                {
                    ActionType = ActionType.Download,
                    Title = resourceManager.GetString("buttonDownload.Text", Thread.CurrentThread.CurrentCulture),
                    Tooltip = string.Concat(resourceManager.GetString("msgInstallToolTip", Thread.CurrentThread.CurrentCulture), oem.Url),
                    Tag = string.Format(@"{0}/my-cabinet", oem.Url),
                });

                AddBlock(actionBlocks, ab02);

                return false;
            }


            //
            // CS upgrade check
            //
            var updatedSoftware = new DirectoryInfo(LANDAVELGlobal.SoftwareUpgradeCurrent);

            // The upgrade check runs only when the folder exists and holds exactly one .exe file.
            // Zero files or several files are left alone.
            if (updatedSoftware.Exists)
            {
                var packageFiles = updatedSoftware.GetFiles("*.exe");

                if (packageFiles.Length == 1)
                {
                    var install = false;

                    //
                    // versioning file name mask: "main-control-panel-1-0-0-0-0.exe"
                    //
                    var fileNameParts = Path.GetFileNameWithoutExtension(packageFiles[0].Name).Split('-');

                    // Any non-negative result from UpdateRequired shows the install block. The
                    // package's full path goes into the action Tag.
                    install = SoftwareUpdater.UpdateRequired(Program.OEM.CodeName, fileNameParts[4].Replace("_", "."), fileNameParts[3].Replace("_", ".")) >= 0;


                    if (install)
                    {
                        var ab05 = new ActionBlock();
                        ab05.ActionBlockNumber = (int)ActionBlockNumbers.UpgradeAvailable;
                        ab05.ActionBlockID = Guid.NewGuid();
                        ab05.BlockType = ActionBlockType.Warning;
                        ab05.Title = resourceManager.GetString("msgUpgrade", Thread.CurrentThread.CurrentCulture);
                        ab05.Description = resourceManager.GetString("msgUpgradeDescr", Thread.CurrentThread.CurrentCulture);

                        ab05.Actions.Add(new Action()
                        {
                            ActionType = ActionType.Install,
                            Title = resourceManager.GetString("buttonInstall.Text", Thread.CurrentThread.CurrentCulture),
                            Tooltip = resourceManager.GetString("msgUpgradeToolTip", Thread.CurrentThread.CurrentCulture),
                            Tag = packageFiles[0].FullName,
                        });

                        AddBlock(actionBlocks, ab05);
                    }
                    else
                    {
                        // When no install is needed, the package is copied into the "previous"
                        // folder only if a file with that name is not already there, and is then
                        // deleted from the current folder in both cases, so the next run does not
                        // find it. Errors are reported and the remaining checks still run.
                        try
                        {
                            var targetExeFile = Path.Combine(LANDAVELGlobal.SoftwareUpgradePrevious, packageFiles[0].Name);

                            if (!File.Exists(targetExeFile))
                                File.Copy(packageFiles[0].FullName, targetExeFile, true);

                            File.Delete(packageFiles[0].FullName);
                        }
                        catch (Exception ex)
                        {
                            ExcHandler.ProcessException(ex, LANDAVELApplications.UI.ToString());
                        }
                    }
                }

            }

            //
            //  Registration check
            //
            if (!string.IsNullOrEmpty(fdFolderPath) && Directory.Exists(fdFolderPath))
            {
                // Starts an empty issue list, so the registration block lists only the issues
                // found here.
                sysIssues = new List<string>();
                var newLicFolderPath = FDFolders.ObtainFDLicFolderPath();
                var newCreatedLicFilePath = string.IsNullOrEmpty(newLicFolderPath) ? null : Path.Combine(newLicFolderPath, LANDAVELClientFolders.CLIENTDATA_LICFILENAME);

                if (!string.IsNullOrEmpty(newCreatedLicFilePath))
                {
                    // A missing license file counts as an issue only when the customer has a
                    // license number that does not start with "71".
                    if (!File.Exists(newCreatedLicFilePath) && customer != null && customer.License != null && !string.IsNullOrEmpty(customer.License.Number) && !customer.License.Number.StartsWith("71"))
                    {
                        systemIsOK = false;
                        sysIssues.Add(resourceManager.GetString("msgLicNotFound", Thread.CurrentThread.CurrentCulture));
                    }
                }

                // An empty license number or an empty username adds the "customer not found"
                // issue.
                if (string.IsNullOrEmpty(customer.License.Number) || string.IsNullOrEmpty(customer.Username))
                {
                    systemIsOK = false;
                    sysIssues.Add(resourceManager.GetString("msgCustomerNotFound", Thread.CurrentThread.CurrentCulture));
                }

                var badTokenRefreshRequired = false;

                // The token is checked only when the server answers, so an offline client does not
                // report an invalid token.
                if (NetworkHelper.ServerIsOnlineCheck() && !Program.AuthenticationService.TokenIsValid())
                {
                    systemIsOK = false;
                    sysIssues.Add(resourceManager.GetString("msgTokenInvalid", Thread.CurrentThread.CurrentCulture));
                    badTokenRefreshRequired = true;
                }

                // Example: issues A and B give the description "<msgRegistration1>:" followed by
                // "\n - A\n - B". The Tag "token_refresh" is set only when the token check failed.
                if (!systemIsOK)
                {
                    var ab06 = new ActionBlock();
                    ab06.ActionBlockNumber = (int)ActionBlockNumbers.RegistrationAlert;
                    ab06.ActionBlockID = Guid.NewGuid();
                    ab06.BlockType = ActionBlockType.Critical;
                    ab06.Title = resourceManager.GetString("buttonRegister.Text", Thread.CurrentThread.CurrentCulture);
                    ab06.Description = string.Format("{0}:{1} - {2}", resourceManager.GetString("msgRegistration1", Thread.CurrentThread.CurrentCulture), Environment.NewLine, string.Join(string.Format("{0} - ", Environment.NewLine), sysIssues.ToArray()));
                    ab06.Tag = badTokenRefreshRequired ? "token_refresh" : (object)null;

                    ab06.Actions.Add(new Action()
                    {
                        ActionType = ActionType.Register,
                        Title = resourceManager.GetString("buttonRegister.Text", Thread.CurrentThread.CurrentCulture),
                    });

                    AddBlock(actionBlocks, ab06);
                }
                else
                {
                    // When the registration check passes, a RegistrationAlert left from an earlier
                    // run is removed. That lets the deployment and expiry checks below run.
                    var index = actionBlocks.FindIndex(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert);

                    if (index >= 0)
                    {
                        actionBlocks.RemoveAt(index);
                    }
                }

            }

            if (!string.IsNullOrEmpty(fdEditionName))
            {
                // Skipped while any RegistrationAlert block is present, whether it was added above
                // or left in the list from an earlier expiry check.
                if (actionBlocks.Find(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert) == null)
                {
                    var evidenceFolder = FDFolders.ObtainFDCutLogPath();
                    var testFile = string.IsNullOrEmpty(evidenceFolder) ? null : Path.Combine(evidenceFolder, FDFolders.CUTLOGFILENAME);

                    // A missing cut log folder and a missing cut log file both add the same issue.
                    if (string.IsNullOrEmpty(testFile) || (!string.IsNullOrEmpty(testFile) && !File.Exists(testFile)))
                    {
                        sysIssues.Add(resourceManager.GetString("msgDeployErr1", Thread.CurrentThread.CurrentCulture));
                    }

                    // The license file and the registry Lic key are required only for license
                    // numbers that do not start with "71".
                    if (customer != null && customer.License != null && !string.IsNullOrEmpty(customer.License.Number) && !customer.License.Number.StartsWith("71"))
                    {
                        if (!File.Exists(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME)))
                        {
                            sysIssues.Add(resourceManager.GetString("msgDeployErr2", Thread.CurrentThread.CurrentCulture));
                        }

                        if (Registry.CurrentUser.OpenSubKey(string.Format(@"Software\Norrinex\{0}\Lic", fdEditionName), false) == null)
                        {
                            sysIssues.Add(resourceManager.GetString("msgDeployErr3", Thread.CurrentThread.CurrentCulture));
                        }
                    }
                    //
                    // LANDAVELLog and LANDAVELUpdate services
                    //

                    var elevationRequired = false;

                    // If this check throws, the issue is added with the exception message, but
                    // elevation is not marked as required.
                    try
                    {
                        if (IssueResolverController.IsFixPlotterUSBVisibilityRequired())
                        {
                            sysIssues.Add(resourceManager.GetString("msgDeployErr4", Thread.CurrentThread.CurrentCulture));
                            elevationRequired = true;
                        }
                    }
                    catch (Exception ex2) //it is a non-important check, just in case
                    {
                        sysIssues.Add(string.Concat(resourceManager.GetString("msgDeployErr4", Thread.CurrentThread.CurrentCulture), ": ", ex2.Message));
                    }

                    // `ok` here means a problem was found: either service is not running, or
                    // reading its status throws (for example when the service is not installed).
                    // In both cases elevation is marked as required.
                    var svcLog = new System.ServiceProcess.ServiceController("LANDAVELLog");
                    var svcUpdate = new System.ServiceProcess.ServiceController("LANDAVELUpdate");
                    var ok = false;

                    try
                    {
                        if (svcLog.Status != System.ServiceProcess.ServiceControllerStatus.Running || svcUpdate.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            ok = true;
                        }
                    }
                    catch
                    {
                        ok = true;
                    }

                    if (ok)
                    {
                        elevationRequired = true;
                        sysIssues.Add(resourceManager.GetString("msgDeployErr5", Thread.CurrentThread.CurrentCulture));
                    }

                    // Overwrites the earlier result. In this branch the list holds only the
                    // deployment issues.
                    systemIsOK = sysIssues.Count == 0;
                    //
                    // CutLog requires deployment fix
                    //
                    if (!systemIsOK)
                    {
                        // The Deploy action carries ElevationRequired, which the USB visibility
                        // check or the service check set.
                        var ab17 = new ActionBlock();
                        ab17.ActionBlockNumber = (int)ActionBlockNumbers.DeploymentIncomplete;
                        ab17.ActionBlockID = Guid.NewGuid();
                        ab17.BlockType = ActionBlockType.Critical;
                        ab17.Title = resourceManager.GetString("msgDeploy");
                        ab17.Description = string.Format("{0}:{1} - {2}", resourceManager.GetString("msgDeployDescr", Thread.CurrentThread.CurrentCulture), Environment.NewLine, string.Join(string.Format("{0} - ", Environment.NewLine), sysIssues.ToArray()));


                        ab17.Actions.Add(new Action()
                        {
                            ActionType = ActionType.Deploy,
                            Title = resourceManager.GetString("buttonDeploy.Text", Thread.CurrentThread.CurrentCulture),
                            Tooltip = resourceManager.GetString("msgDeployToolTip", Thread.CurrentThread.CurrentCulture),
                            ElevationRequired = elevationRequired
                        });

                        AddBlock(actionBlocks, ab17);
                    }
                }


            }


            //
            // Demo version
            //
            if (fdEdition != LANDAVELApplications.Launcher && oem != null && customer != null && customer.License != null && !string.IsNullOrEmpty(customer.License.Number) && oem.CodeName.ToLower() == "landavel" && customer.License.Number.StartsWith("71"))
            {
                // The demo block is created only once. An existing DemoVersion block is kept with
                // its ID. The block Tag holds the customer, and the upgrade action's Tag is the
                // website pay address with the license number.
                if (actionBlocks.Find(b => b.ActionBlockNumber == (int)ActionBlockNumbers.DemoVersion) == null)
                {
                    var ab22 = new ActionBlock();
                    ab22.ActionBlockNumber = (int)ActionBlockNumbers.DemoVersion;
                    ab22.ActionBlockID = Guid.NewGuid();
                    ab22.BlockType = ActionBlockType.Info;
                    ab22.Title = resourceManager.GetString("msgDemoTitle", Thread.CurrentThread.CurrentCulture);
                    ab22.Description = resourceManager.GetString("msgDemoDescr", Thread.CurrentThread.CurrentCulture);
                    ab22.Tag = customer;

                    ab22.Actions.Add(new Action()
                    {
                        ActionType = ActionType.DemoUpgrade,
                        Title = resourceManager.GetString("buttonDemoUpgrade.Text", Thread.CurrentThread.CurrentCulture),
                        Tag = string.Format("{0}/pay?lic={1}", Singleton<ClientConfiguration>.Instance.WebsiteURL, customer.License.Number),
                    });

                    AddBlock(actionBlocks, ab22);
                }
            }
            //
            // expiration date
            //
            else if (fdEdition != LANDAVELApplications.Launcher && !string.IsNullOrEmpty(customer.License.Number) && !customer.License.Number.StartsWith("71"))
            {
                if (actionBlocks.Find(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert) == null)
                {
                    // Days left in local time, rounded up. Examples: 2.3 days ahead gives 3, half
                    // a day past gives 0, and 1.2 days past gives -1.
                    var preExpDays = Convert.ToInt32(Math.Ceiling(customer.ExpDate.ToLocalTime().Subtract(DateTime.Now).TotalDays));

                    var bypassExpiration = false;

                    // A bypass is possible only before expiry: a non-empty BillingPlan, or a saved
                    // "preexpiration" do-not-show value, hides the alert. Once preExpDays is below
                    // 0, the alert always shows.
                    if (preExpDays >= 0)
                    {
                        //
                        // bypass license expiration alert for active "Year Subscribers"
                        //
                        if (!string.IsNullOrEmpty(customer.BillingPlan))
                        {
                            bypassExpiration = true;
                        }

                        if (!bypassExpiration)
                        {
                            bypassExpiration = LoadDoNotShow("preexpiration");
                        }
                    }

                    // Example: 7 days left, no plan and no flag shows the alert. 12 days left
                    // shows nothing and removes any old alert in the else branch.
                    if ((preExpDays <= 10 && !bypassExpiration) || preExpDays < 0)
                    {
                        // A value of 0 or less uses the "expired" texts. Only a positive value
                        // puts the day count into the description.
                        var title = preExpDays <= 0 ? resourceManager.GetString("msgExpire", Thread.CurrentThread.CurrentCulture) : resourceManager.GetString("msgCloseToExpiration", Thread.CurrentThread.CurrentCulture);

                        var description = preExpDays > 0 ? string.Format(resourceManager.GetString("msgCloseToExpirationDescr", Thread.CurrentThread.CurrentCulture), preExpDays, customer.ExpDate.ToLocalTime().ToShortDateString()) : string.Format(resourceManager.GetString("msgExpireDescr", Thread.CurrentThread.CurrentCulture), customer.ExpDate.ToLocalTime().ToShortDateString(), Environment.NewLine);

                        var ab06 = new ActionBlock();
                        ab06.ActionBlockNumber = (int)ActionBlockNumbers.RegistrationAlert;
                        ab06.ActionBlockID = Guid.NewGuid();
                        // Example: 2 days left or fewer (including expired) is Critical, and 3 to
                        // 10 days is Warning.
                        ab06.BlockType = preExpDays <= 2 ? ActionBlockType.Critical : ActionBlockType.Warning;
                        ab06.Title = title;
                        ab06.Description = description;
                        // The day count is passed as the only element of an object array.
                        ab06.Tag = new object[] { preExpDays };

                        // Code names are compared in lower case. These three get a renew action
                        // and a pay link. Others get a contact action only when oem.Url is not
                        // empty.
                        if (oem.CodeName.ToLower() == "landavel" || oem.CodeName.ToLower() == "tint world" || oem.CodeName.ToLower() == "talsavan")
                        {
                            ab06.Actions.Add(new Action()
                            {
                                ActionType = ActionType.RenewSubscription,
                                Title = resourceManager.GetString("buttonRenewSubscription.Text", Thread.CurrentThread.CurrentCulture)
                            });

                            ab06.Links.Add(resourceManager.GetString("button_RenewLink.Text", Thread.CurrentThread.CurrentCulture), string.Format(@"{0}/pay?lic={1}",
                                Singleton<ClientConfiguration>.Instance.WebsiteURL, customer.License.Number)
                            );
                        }
                        else if (!string.IsNullOrEmpty(oem.Url))
                        {
                            ab06.Actions.Add(new Action()
                            {
                                ActionType = ActionType.ContactDistributor,
                                Title = resourceManager.GetString("buttonContactDistributor.Text", Thread.CurrentThread.CurrentCulture)
                            });
                        }

                        ab06.Actions.Add(new Action()
                        {
                            ActionType = ActionType.Register,
                            Title = resourceManager.GetString("buttonRegister.Text", Thread.CurrentThread.CurrentCulture),
                            Tooltip = resourceManager.GetString("msgExpireToolTip", Thread.CurrentThread.CurrentCulture)
                        });

                        // ControlType "checkbox" marks this action to be shown as a checkbox, not
                        // as a button.
                        ab06.Actions.Add(new Action()
                        {
                            ControlType = "checkbox",
                            ActionType = ActionType.DoNotShow,
                            Title = resourceManager.GetString("checkBoxDoNotShow.Text", Thread.CurrentThread.CurrentCulture)
                        });


                        AddBlock(actionBlocks, ab06);
                    }
                    else
                    {
                        // Removing the alert here clears an earlier expiry or registration alert
                        // once it is bypassed or more than 10 days remain.
                        var index = actionBlocks.FindIndex(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert);

                        if (index >= 0)
                        {
                            actionBlocks.RemoveAt(index);
                        }
                    }
                }
            }

            // Runs only when no critical AgreementLink block exists. The block is added when the
            // registry has no acceptance value for "company_responsibility".
            if (actionBlocks.FindIndex(b => b.BlockType == ActionBlockType.Critical && b.ActionBlockNumber == (int)ActionBlockNumbers.AgreementLink) < 0)
            {
                if (!CheckAgreement("company_responsibility"))
                {
                    var ab11 = new ActionBlock();
                    ab11.ActionBlockNumber = (int)ActionBlockNumbers.AgreementLink;
                    ab11.ActionBlockID = Guid.NewGuid();
                    ab11.BlockType = ActionBlockType.Critical;
                    ab11.Title = resourceManager.GetString("msgAgreementTitle", Thread.CurrentThread.CurrentCulture);
                    ab11.Description = resourceManager.GetString("msgAgreementDescr", Thread.CurrentThread.CurrentCulture);

                    ab11.Actions.Add(new Action()
                    {
                        ActionType = ActionType.Agreement,
                        Title = resourceManager.GetString("buttonRead.Text", Thread.CurrentThread.CurrentCulture),
                        Tooltip = resourceManager.GetString("msgAgreementTooltip", Thread.CurrentThread.CurrentCulture)
                    });


                    AddBlock(actionBlocks, ab11);
                }
            }

            //
            // cutlog compress check
            //
            var destinationBasePath = FDFolders.ObtainFDCutLogPath();
            var needsCompress = false;

            if (Directory.Exists(destinationBasePath))
            {
                var thumbsPath = Path.Combine(destinationBasePath, "Thumbnails");

                if (Directory.Exists(thumbsPath))
                {
                    try
                    {
                        var logConfigFile = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "LogService", "fvdlogcfg.xml");

                        if (File.Exists(logConfigFile))
                        {
                            var logSettings = new System.Xml.XmlDocument();
                            logSettings.Load(logConfigFile);

                            var navigator = logSettings.CreateNavigator();
                            var logPathNode = navigator.SelectSingleNode(@"/logservice/configuration/cutlogpath/text()");

                            // The path is rewritten only when the stored path is not blank and
                            // differs ignoring case. A missing node or an unreadable file ends in
                            // the catch, and the counting below still runs.
                            if (!string.IsNullOrWhiteSpace(logPathNode.Value) && string.Compare(destinationBasePath, logPathNode.Value, true) != 0)
                            {
                                logPathNode.SetValue(destinationBasePath);
                                logSettings.Save(logConfigFile);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        ExcHandler.ProcessException(ex, LANDAVELApplications.UI.ToString());
                    }

                    var entriesCounter = 0;

                    // Stops at the 3001st .jpg, so a large folder is not fully enumerated. The
                    // same limit of 3000 is passed into the description.
                    foreach (var sfi in FastDirectoryEnumerator.EnumerateFiles(thumbsPath, "*.jpg"))
                    {
                        entriesCounter++;

                        if (entriesCounter > 3000)
                        {
                            needsCompress = true;
                            break;
                        }
                    }
                }
            }

            if (needsCompress)
            {
                var ab06 = new ActionBlock()
                {
                    ActionBlockNumber = (int)ActionBlockNumbers.CutlogCompress,
                    ActionBlockID = Guid.NewGuid(),
                    BlockType = ActionBlockType.Warning,
                    Title = resourceManager.GetString("msgCutlogCompressTitle", Thread.CurrentThread.CurrentCulture),
                    Description = string.Format(resourceManager.GetString("msgCutlogCompressDescr", Thread.CurrentThread.CurrentCulture), 3000, Environment.NewLine)
                };

                ab06.Actions.Add(new Action()
                {
                    ActionType = ActionType.CutlogCompress,
                    Title = resourceManager.GetString("buttonCompress.Text", Thread.CurrentThread.CurrentCulture),
                    Tooltip = resourceManager.GetString("msgCutlogCompressToolTip", Thread.CurrentThread.CurrentCulture)
                });


                AddBlock(actionBlocks, ab06);
            }

            // Show = false keeps this block out of the SystemIsOK count. The messages travel in
            // the action Tag.
            var broadcastMessages = Program.BroadcastMessageService.BroadcastMesagesSelect(null, true);

            if (broadcastMessages.Any())
            {
                var ab23 = new ActionBlock
                {
                    ActionBlockNumber = (int)ActionBlockNumbers.StartupBanner,
                    ActionBlockID = Guid.NewGuid(),
                    BlockType = ActionBlockType.Info,
                    Show = false
                };

                ab23.Actions.Add(new Action
                {
                    ActionType = ActionType.StartupBanner,
                    Tag = broadcastMessages
                });

                AddBlock(actionBlocks, ab23);
            }

            return systemIsOK;
        }

        #region " ValidateAgreement "

        /// <summary>
        /// True when the value "Agreement_" plus code exists under SOFTWARE\LANDAVELSoftware. For
        /// example, "company_responsibility" looks up "Agreement_company_responsibility". Any value
        /// counts, whatever its content.
        /// </summary>
        internal static bool CheckAgreement(string code)
        {
            var value = RegistryHelper.ReadKey(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", string.Format("Agreement_{0}", code));

            return value != null;
        }

        /// <summary>
        /// Stores the current short date under the same value name, and CheckAgreement then sees it
        /// as accepted.
        /// </summary>
        internal static void SaveAgreement(string code)
        {
            RegistryHelper.WriteKey(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", string.Format("Agreement_{0}", code), DateTime.Now.ToShortDateString());
        }

        #endregion

        /// <summary>
        /// Does nothing for the Launcher edition. Otherwise it adds a patterns update warning when
        /// the last sync is more than 15 days old or missing.
        /// </summary>
        public static void AddCommonBlocks(List<ActionBlock> actionBlocks)
        {
            if (FDAppController.ObtainFDEdition() == LANDAVELApplications.Launcher)
            {
                return;
            }

            var customer = new CustomerInfo();
            new ClientCustomerOLEController().LoadLastSyncDate(ref customer);

            // The sync date is cut to midnight before it is converted to local time. A missing
            // date counts as 999 days. Example: a sync 20 days ago gives 20, which is above 15, so
            // the block is added.
            var daysSinceLast = customer.LastSyncDateUTC != null ? DateTime.Now.Subtract(customer.LastSyncDateUTC.Value.Date.ToLocalTime()).Days : 999;

            if (daysSinceLast > 15)
            {
                //  Software needs to be updated
                var ab10 = new ActionBlock
                {
                    ActionBlockNumber = (int)ActionBlockNumbers.PatternsUpdate,
                    ActionBlockID = Guid.NewGuid(),
                    BlockType = ActionBlockType.Warning,
                    Title = resourceManager.GetString("msgPatternsUpdate", Thread.CurrentThread.CurrentCulture),
                    Description = customer.LastSyncDateUTC != null
                        ? string.Format(resourceManager.GetString("msgPatternsUpdateDescr2", Thread.CurrentThread.CurrentCulture), DateHelper.FormatShort(customer.LastSyncDateUTC), daysSinceLast)
                        : resourceManager.GetString("msgPatternsUpdateDescr", Thread.CurrentThread.CurrentCulture)
                };

                ab10.Actions.Add(new Action
                {
                    ActionType = ActionType.UpdateInc,
                    Title = resourceManager.GetString("msgPatternsUpdateAction", Thread.CurrentThread.CurrentCulture),
                    Tooltip = resourceManager.GetString("msgPatternsUpdateTooltip", Thread.CurrentThread.CurrentCulture)
                });

                AddBlock(actionBlocks, ab10);

            }
        }

        /// <summary>
        /// Removes only the first block with the same number and then appends the new block. A
        /// replaced block therefore moves to the end of the list with a new ID.
        /// </summary>
        private static void AddBlock(List<ActionBlock> actionBlocks, ActionBlock block)
        {
            //
            // remove if exists already
            //
            var index = actionBlocks.FindIndex(b => b.ActionBlockNumber == block.ActionBlockNumber);

            if (index >= 0)
            {
                actionBlocks.RemoveAt(index);
            }

            actionBlocks.Add(block);
        }

        /// <summary>
        /// True when no block is shown, not skipped and not completed. An empty list gives true.
        /// </summary>
        public static bool SystemIsOK(List<ActionBlock> actionBlocks)
        {
            var count = 0;
            foreach (ActionBlock block in actionBlocks)
            {
                if (!block.Skipped && !block.Completed && block.Show)
                {
                    count++;
                }
            }

            return count == 0;
        }
    }
}
