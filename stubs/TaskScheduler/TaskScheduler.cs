// Stand-in for Microsoft.Win32.TaskScheduler, the NuGet package TaskScheduler 2.12.2 ("Task Scheduler Managed Wrapper"),
// which drives Windows' Task Scheduler through COM and cannot run here (under Mono its TaskService throws NotSupportedException).
// Only the members the product calls, with the package's names. The scheduler's store is a folder with one XML file
// per registered task (as Windows keeps them in System32\Tasks): TaskScheduler/Tasks under the user's local
// application data. Nothing runs the tasks at their time here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, AllDays = 127
    }

    public sealed class TaskService : IDisposable
    {
        internal static string StoreFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler", "Tasks"); }
        }

        public TaskFolder RootFolder { get { return new TaskFolder(); } }

        /// <summary>The registered task of that name, null when there is none.</summary>
        public Task FindTask(string name, bool searchAllFolders = true)
        {
            string file = TaskFolder.TaskFile(name);
            return File.Exists(file) ? new Task(name, TaskDefinition.Read(XElement.Load(file))) : null;
        }

        public TaskDefinition NewTask() { return new TaskDefinition(); }

        /// <summary>
        /// Nothing is held here to release, unlike the library's TaskService, which holds a
        /// connection to the Task Scheduler.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class TaskFolder
    {
        internal static string TaskFile(string name)
        {
            return Path.Combine(TaskService.StoreFolder, name + ".xml");
        }

        /// <summary>Registers (creates or replaces) the task.</summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            Directory.CreateDirectory(TaskService.StoreFolder);
            definition.Write().Save(TaskFile(path));
            return new Task(path, definition);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            string file = TaskFile(name);
            if (!File.Exists(file) && exceptionOnNotExists)
            {
                throw new FileNotFoundException("The task does not exist.", name);
            }
            File.Delete(file);
        }
    }

    public sealed class Task
    {
        internal Task(string name, TaskDefinition definition)
        {
            this.Name = name;
            this.Definition = definition;
        }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }
    }

    public sealed class TaskDefinition
    {
        public TaskDefinition()
        {
            this.Settings = new TaskSettings { Enabled = true };
            this.Triggers = new TriggerCollection();
            this.Actions = new ActionCollection();
        }

        public TaskSettings Settings { get; private set; }
        public TriggerCollection Triggers { get; private set; }
        public ActionCollection Actions { get; private set; }

        /// <summary>
        /// Only the Enabled setting, the triggers and the actions are stored, so a task read back
        /// from its file keeps nothing else of a definition registered with Windows.
        /// </summary>
        internal XElement Write()
        {
            return new XElement("Task",
                new XElement("Settings", new XElement("Enabled", this.Settings.Enabled)),
                new XElement("Triggers", this.Triggers.Select(t => t.Write())),
                new XElement("Actions", this.Actions.Select(a => a.Write())));
        }

        internal static TaskDefinition Read(XElement task)
        {
            var definition = new TaskDefinition();
            definition.Settings.Enabled = (bool)task.Element("Settings").Element("Enabled");
            foreach (XElement trigger in task.Element("Triggers").Elements())
            {
                definition.Triggers.Add(Trigger.Read(trigger));
            }
            foreach (XElement action in task.Element("Actions").Elements())
            {
                definition.Actions.Add(new ExecAction((string)action.Attribute("Command"), (string)action.Attribute("Arguments"), (string)action.Attribute("WorkingDirectory")));
            }
            return definition;
        }
    }

    public sealed class TaskSettings
    {
        public bool Enabled { get; set; }
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }

        internal XElement Write()
        {
            var element = new XElement(GetType().Name, new XAttribute("StartBoundary", this.StartBoundary.ToString("s", CultureInfo.InvariantCulture)));
            if (this is WeeklyTrigger)
            {
                element.Add(new XAttribute("DaysOfWeek", ((WeeklyTrigger)this).DaysOfWeek));
            }
            return element;
        }

        /// <summary>
        /// Any element other than WeeklyTrigger reads back as a TimeTrigger, and StartBoundary goes
        /// through the sortable "s" format, so fractions of a second are lost on the way.
        /// </summary>
        internal static Trigger Read(XElement element)
        {
            Trigger trigger = element.Name == "WeeklyTrigger"
                ? new WeeklyTrigger((DaysOfTheWeek)Enum.Parse(typeof(DaysOfTheWeek), (string)element.Attribute("DaysOfWeek")))
                : (Trigger)new TimeTrigger();
            trigger.StartBoundary = DateTime.Parse((string)element.Attribute("StartBoundary"), CultureInfo.InvariantCulture);
            return trigger;
        }
    }

    /// <summary>Runs every week on the days, from StartBoundary's time of day.</summary>
    public sealed class WeeklyTrigger : Trigger
    {
        /// <summary>
        /// Unlike the library's WeeklyTrigger, which also takes an interval in weeks, this one has
        /// none, so it always stands for every week.
        /// </summary>
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek = DaysOfTheWeek.Sunday)
        {
            this.DaysOfWeek = daysOfWeek;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }
    }

    /// <summary>Runs once, at StartBoundary.</summary>
    public sealed class TimeTrigger : Trigger
    {
        public TimeTrigger() { }

        public TimeTrigger(DateTime startBoundary)
        {
            this.StartBoundary = startBoundary;
        }
    }

    public sealed class TriggerCollection : IEnumerable<Trigger>
    {
        private readonly List<Trigger> triggers = new List<Trigger>();

        public int Count { get { return triggers.Count; } }
        public Trigger this[int index] { get { return triggers[index]; } }
        public Trigger Add(Trigger trigger) { triggers.Add(trigger); return trigger; }
        public IEnumerator<Trigger> GetEnumerator() { return triggers.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public abstract class Action
    {
        internal abstract XElement Write();
    }

    /// <summary>Starts a program.</summary>
    public sealed class ExecAction : Action
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            this.Path = path;
            this.Arguments = arguments;
            this.WorkingDirectory = workingDirectory;
        }

        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }

        internal override XElement Write()
        {
            return new XElement("Exec", new XAttribute("Command", this.Path ?? ""), new XAttribute("Arguments", this.Arguments ?? ""), new XAttribute("WorkingDirectory", this.WorkingDirectory ?? ""));
        }
    }

    public sealed class ActionCollection : IEnumerable<Action>
    {
        private readonly List<Action> actions = new List<Action>();

        public int Count { get { return actions.Count; } }
        public Action this[int index] { get { return actions[index]; } }
        public Action Add(Action action) { actions.Add(action); return action; }
        public IEnumerator<Action> GetEnumerator() { return actions.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
