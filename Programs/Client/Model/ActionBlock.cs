using System;
using System.Collections.Generic;

namespace Landavel.Client.Console.Model
{
    /// <summary>The numbers of the start-up action blocks (ActionBlockController): one block of a number at a time.</summary>
    public enum ActionBlockNumbers
    {
        InstallCutlog = 2,
        CutlogCompress = 3,
        UpgradeAvailable = 5,
        RegistrationAlert = 6,
        PatternsUpdate = 10,
        AgreementLink = 11,
        DeploymentIncomplete = 17,
        DemoVersion = 22,
        StartupBanner = 23
    }

    /// <summary>Issues the start of the client looks up among the action blocks, by block number.</summary>
    public enum ClientIssues
    {
        BroadcastMessage = (int)ActionBlockNumbers.StartupBanner
    }

    /// <summary>One thing the user can do about an action block: a button, or a check box (ControlType "checkbox").</summary>
    public class Action
    {
        public ActionType ActionType { get; set; }
        public string Title { get; set; }
        public string Tooltip { get; set; }
        public string ControlType { get; set; }
        /// <summary>What the action works on: a link, a file, the broadcast messages.</summary>
        public object Tag { get; set; }
        public bool ElevationRequired { get; set; }
    }

    /// <summary>An issue found at start-up (FormPreLounch lists those to show), with the actions that resolve it.</summary>
    public class ActionBlock
    {
        public ActionBlock()
        {
            this.Actions = new List<Action>();
            this.Links = new Dictionary<string, string>();
            this.Show = true;
        }

        public int ActionBlockNumber { get; set; }
        public Guid ActionBlockID { get; set; }
        public ActionBlockType BlockType { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public List<Action> Actions { get; private set; }
        /// <summary>Links shown with the block: text, address.</summary>
        public Dictionary<string, string> Links { get; private set; }
        public bool Show { get; set; }
        public bool Skipped { get; set; }
        public bool Completed { get; set; }
    }
}
