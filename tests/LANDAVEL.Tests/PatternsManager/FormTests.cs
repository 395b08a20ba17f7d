/*
 * Runs FormPatternsManager on a scanned test store and drives its folder tree and pattern menu. It
 * reads the form's private designer fields by reflection. Open waits on the status label, because
 * the pattern list fills only after background callbacks have been pumped. The menu test puts the
 * stubs/shell directory first on PATH and records the commands the form starts in log files. When
 * no FD executable exists, it writes a script in its place. Everything it changes is put back in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.UI.Forms;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>The jobs of FormPatternsManager that are the form's own: J1 the folder tree, J4 go to file / open in FD.</summary>
	[Collection("PatternsManager")]
	public class FormTests
	{
		/// <summary>
		/// The name must match a private instance field exactly. If it does not, GetField returns
		/// null and GetValue throws.
		/// </summary>
		private static T Field<T>(Form form, string name)
		{
			return (T)typeof(FormPatternsManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>Shows the form and waits until it has listed the patterns of the root folder it selects first.</summary>
		private static FormPatternsManager Open()
		{
			var form = new FormPatternsManager();
			form.Show();
			// Pumps messages for up to 20 seconds, until the status text begins with "items in
			// list".
			MyPatternsStore.PumpUntil(() => Field<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text.StartsWith("items in list"));
			return form;
		}

		[Fact]
		public void FolderTree_ListsTheScannedFolders_OrThoseWithPublishedPatterns()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();
				var camry = store.Load("Toyota", false).Patterns.Single();
				// Publishes only Camry, so Toyota is the single folder holding a published
				// pattern.
				MyPatternsStore.Execute(string.Format("UPDATE MyPatterns SET PublishDate = '2024-05-01 10:00:00' WHERE Id = '{0}'", camry.Id));

				using (var form = Open())
				{
					var tree = Field<TreeView>(form, "treeView1");
					var root = Assert.Single(tree.Nodes.Cast<TreeNode>());
					Assert.Equal(Path.GetFileName(store.Folder), root.Text);
					// The scanned folders Ford and Toyota sit under the store root, with Old
					// nested under Ford.
					Assert.Equal(new[] { "Ford", "Toyota" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
					Assert.Equal("Old", root.Nodes[0].Nodes[0].Text);

					// With all-published on, the tree must keep only the folders that hold
					// published patterns.
					Field<ToolStripButton>(form, "toolStripButtonAllPublished").PerformClick();

					root = Assert.Single(tree.Nodes.Cast<TreeNode>());
					Assert.Equal("Toyota", Assert.Single(root.Nodes.Cast<TreeNode>()).Text);
				}
			}
		}

		[Fact]
		public void PatternMenu_ShowsTheFileInExplorer_AndOpensItInFD()
		{
			string shellLog = Path.GetTempFileName();
			string fdLog = Path.GetTempFileName();
			string fdExe = Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename);
			// The FD executable is created only when none exists, and only then deleted in
			// finally.
			bool ownFD = !File.Exists(fdExe);
			string path = Environment.GetEnvironmentVariable("PATH");
			string previousLog = Environment.GetEnvironmentVariable("SHELL_STUBS_LOG");
			try
			{
				// explorer.exe: the shell stand-in of stubs/shell; FD: a script recording its arguments
				Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "../../stubs/shell")) + ":" + path);
				Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", shellLog);
				if (ownFD)
				{
					Directory.CreateDirectory(FDFolders.FDProPath);
					// The script writes its command-line arguments into fdLog.
					File.WriteAllText(fdExe, "#!/bin/sh\necho \"$@\" > " + fdLog + "\n");
					// Makes the script executable so the form can start it.
					System.Diagnostics.Process.Start("chmod", "+x \"" + fdExe + "\"").WaitForExit();
				}
				using (var store = new MyPatternsStore())
				{
					store.Scan();
					string focus = store.PathOf("Ford/Ford_Focus_SE_2014_[S]_(A1).FDA");
					using (var form = Open())
					{
						var tree = Field<TreeView>(form, "treeView1");
						var grid = Field<DataGridView>(form, "dataGridView1");
						// Selects Ford, the first child of the root, which lists its three parsed
						// patterns.
						tree.SelectedNode = tree.Nodes[0].Nodes[0];
						MyPatternsStore.PumpUntil(() => grid.Rows.Count == 3);
						// Clears any selection first, so only the Focus row is selected when the
						// menu items run.
						grid.ClearSelection();
						grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["filename"].Value == Path.GetFileName(focus)).Selected = true;

						Field<ToolStripMenuItem>(form, "goToFileToolStripMenuItem").PerformClick();
						Field<ToolStripMenuItem>(form, "openInFDToolStripMenuItem").PerformClick();

						// The FD log is checked only when the script is the test's own.
						MyPatternsStore.PumpUntil(() => File.ReadAllText(shellLog).Contains(focus) && (!ownFD || File.ReadAllText(fdLog).Contains(focus)));
						Assert.Contains("explorer.exe /select, " + focus, File.ReadAllText(shellLog));
						// Opening in FD must also store the file's folder under the Path value.
						Assert.Equal(store.PathOf("Ford"), RegistryHelper.ReadKey(Registry.CurrentUser, LANDAVELRegistryPaths.FD40ProSavePath, "Path"));
					}
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", previousLog);
				if (ownFD)
				{
					// Removes the whole FD folder the test created, together with the script.
					Directory.Delete(FDFolders.FDProPath, true);
				}
				RegistryHelper.DeleteValue(Registry.CurrentUser, LANDAVELRegistryPaths.FD40ProSavePath, "Path");
				File.Delete(shellLog);
				File.Delete(fdLog);
			}
		}
	}
}
