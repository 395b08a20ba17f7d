using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using Microsoft.Win32.TaskScheduler;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>The client's scheduled tasks in the Windows Task Scheduler: they start the client with an update switch.</summary>
    public class ConfigurationService
    {
        private const string CLIENT_EXE_FILENAME = "Landavel.Client.Console.exe";

        /// <summary>
        /// The automatic update: one weekly trigger per chosen day at hour:minute, starting the client with "iu"
        /// (immediate incremental update). Disabled, the task keeps its days; without days it is removed.
        /// </summary>
        public void SetupUpdateTask(bool enabled, Dictionary<DaysOfTheWeek, bool> days, int hour, int minute)
        {
            using (TaskService tasks = new TaskService())
            {
                // Only the days marked true count.
                List<DaysOfTheWeek> chosen = days.Where(d => d.Value).Select(d => d.Key).ToList();
                // With no day chosen, enabling is refused and disabling removes the task.
                if (chosen.Count == 0)
                {
                    if (enabled)
                    {
                        throw new ArgumentException("Choose at least one day of the week.");
                    }
                    // false: no error when the task does not exist.
                    tasks.RootFolder.DeleteTask(LANDAVELGlobalSettings.AUTOUPDATE_TASK_NAME, false);
                    return;
                }
                // Registering under the same name replaces the existing task, so its old triggers
                // go.
                TaskDefinition definition = tasks.NewTask();
                definition.Settings.Enabled = enabled;
                foreach (DaysOfTheWeek day in chosen)
                {
                    // The start is today at the given time, e.g. hour 14, minute 30 gives today
                    // 14:30. Hour and minute are not range-checked, so hour 25 lands tomorrow at
                    // 01:00.
                    definition.Triggers.Add(new WeeklyTrigger(day) { StartBoundary = DateTime.Today.AddHours(hour).AddMinutes(minute) });
                }
                definition.Actions.Add(ClientAction("iu"));
                tasks.RootFolder.RegisterTaskDefinition(LANDAVELGlobalSettings.AUTOUPDATE_TASK_NAME, definition);
            }
        }

        /// <summary>
        /// The panic update: when GlobalConfigInfo.EnablePanicModeUpdate is set and the licence expires in the future,
        /// one run at the expiry date starting the client with "fu" (full update); otherwise no such task.
        /// </summary>
        public void SetupPanicUpdateTask(DateTime licenceExpDate)
        {
            GlobalConfigInfo config = new GlobalConfigInfo();
            config.Load();
            using (TaskService tasks = new TaskService())
            {
                // An expiry date now or in the past removes the task, as does a disabled panic
                // mode.
                if (!config.EnablePanicModeUpdate || licenceExpDate <= DateTime.Now)
                {
                    tasks.RootFolder.DeleteTask(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, false);
                    return;
                }
                TaskDefinition definition = tasks.NewTask();
                // A TimeTrigger fires once, at the expiry moment.
                definition.Triggers.Add(new TimeTrigger(licenceExpDate));
                definition.Actions.Add(ClientAction("fu"));
                tasks.RootFolder.RegisterTaskDefinition(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, definition);
            }
        }

        private static ExecAction ClientAction(string arguments)
        {
            // The client starts with the install folder as its working directory.
            return new ExecAction(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, CLIENT_EXE_FILENAME), arguments, LANDAVELClientFolders.INSTALL_FOLDER);
        }
    }
}
