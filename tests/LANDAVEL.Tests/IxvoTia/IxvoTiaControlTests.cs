/*
 * Drives eight library controls through their own handlers or through a UI-thread pump, then
 * checks what a user would see: a star rating, a tree view filled from a second thread, a restored
 * window position, a text box length limit, a counting-down message box, a location editor, a
 * description editor and a panel set from a worker thread. Two nested subclasses reach protected
 * paint and mouse handlers, so a control can be drawn into an off-screen bitmap and clicked
 * without a screen. RunWorker and All are shared helpers used by several tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxvoTia;
using IxvoTia.Admin;
using IxvoTia.Controls;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.UI.Controls;
using Xunit;

namespace LANDAVEL.Tests.IxvoTia
{
	/// <summary>
	/// The library controls of IxvoTia (008) and TextBoxExt (004) that the example program (examples/UILibraryExample) opens.
	/// They create windows: run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class IxvoTiaControlTests
	{
		/// <summary>
		/// Subclass whose only purpose is to reach StarRating's protected OnPaint and OnMouseDown.
		/// </summary>
		private class TestStarRating : StarRating
		{
			/// <summary>
			/// Paints once into a throwaway bitmap the size of the control, then sends one
			/// left-button press at (x, y). The paint comes first, so the click reaches a control
			/// that has already drawn itself.
			/// </summary>
			public void PaintAndClick(int x, int y)
			{
				using (var bitmap = new Bitmap(this.Width, this.Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					this.OnPaint(new PaintEventArgs(g, this.ClientRectangle));
				}
				// Left button, one click, wheel delta 0.
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			}
		}

		private class TestTreeView : LANDAVELTreeView
		{
			/// <summary>
			/// Calls the protected OnDrawNode into an off-screen bitmap. It passes the Selected
			/// state only when the node is the tree's SelectedNode, then returns the pixel the node
			/// was painted with.
			/// </summary>
			public Color DrawnBackColor(TreeNode node)
			{
				using (var bitmap = new Bitmap(this.Width, this.Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					this.OnDrawNode(new DrawTreeNodeEventArgs(g, node, node.Bounds, node == this.SelectedNode ? TreeNodeStates.Selected : 0));
					// Samples the left edge of the node at half its height. For bounds (20, 16,
					// 40, 16) that is pixel (20, 24).
					return bitmap.GetPixel(node.Bounds.X, node.Bounds.Y + node.Bounds.Height / 2);
				}
			}
		}

		/// <summary>
		/// Runs the work on a new thread while this thread keeps handling window messages. Any call
		/// the worker sends to the UI thread therefore gets processed. Without the pump, such a
		/// call would wait and the loop would never see the worker end. The loop spins without
		/// sleeping.
		/// </summary>
		private static void RunWorker(ThreadStart work)
		{
			var worker = new Thread(work);
			worker.Start();
			while (worker.IsAlive)
			{
				Application.DoEvents();
			}
		}

		private static IEnumerable<T> All<T>(Control parent) where T : Control
		{
			// Direct children of type T come first, then the matches under each child, searched
			// recursively in child order. For a panel holding button A and a sub-panel holding
			// button B, the result is A, then B.
			return parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(All<T>));
		}

		[Fact]
		public void StarRating_RatesTheStarClickedUnlessReadOnly()
		{
			using (var rating = new TestStarRating())
			{
				int clicks = 0;
				rating.OnStarClicked += (s, e) => clicks++;
				// Clicks 8 + 3 * 20 = 68 px from the left at mid-height. The test expects that
				// point to give a rating of 4 and to raise OnStarClicked exactly once.
				rating.PaintAndClick(8 + 3 * 20, rating.Height / 2);
				Assert.Equal(4, rating.Rating);
				Assert.Equal(1, clicks);

				// Once ReadOnly is set, a click near the left edge must neither change the rating
				// of 4 nor raise the event again.
				rating.ReadOnly = true;
				rating.PaintAndClick(8, rating.Height / 2);
				Assert.Equal(4, rating.Rating);
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void LANDAVELTreeView_IsFilledFromAWorkerAndShowsTheSelection()
		{
			using (var form = new Form())
			{
				var tree = new TestTreeView { Dock = DockStyle.Fill };
				form.Controls.Add(tree);
				form.Show();
				var root = new TreeNode("Patterns");
				var ford = new TreeNode("Ford");
				// Every change to the tree happens on the worker thread. The assertions after
				// RunWorker check that the changes reached the tree on this thread, in order, with
				// Ford before Audi.
				RunWorker(() =>
				{
					tree.TreeAddNode(root);
					tree.NodeAddChild(root, ford);
					tree.NodeAddChild(root, new TreeNode("Audi"));
					tree.NodeExpand(root);
					tree.NodeSelect(ford);
				});

				Assert.Equal(new[] { "Ford", "Audi" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.True(root.IsExpanded);
				Assert.Same(ford, tree.SelectedNode);
				form.Hide();
				// Colours are compared as ARGB values because Color equality also compares names,
				// and a named system colour would then differ from an equal literal. The selected
				// Ford must be drawn in the highlight colour and the unselected Audi in the tree's
				// BackColor.
				Assert.Equal(SystemColors.Highlight.ToArgb(), tree.DrawnBackColor(ford).ToArgb());
				Assert.Equal(tree.BackColor.ToArgb(), tree.DrawnBackColor(root.Nodes[1]).ToArgb());

				// TreeClear with a null argument must leave the tree with no nodes at all.
				RunWorker(() => tree.TreeClear(null));
				Assert.Empty(tree.Nodes);
			}
		}

		[Fact]
		public void WindowStateInfo_PutsTheWindowBackWhereItWas()
		{
			// Manual start position makes the form open exactly at (40, 30) with size 320 x 200.
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 30), Size = new Size(320, 200) })
			{
				form.Show();
				// The state is captured after Show and before the move. SetState must bring the
				// bounds back from (200, 150, 500, 400) to the captured values.
				var state = new WindowStateInfo(form);
				form.SetBounds(200, 150, 500, 400);
				state.SetState(form);

				Assert.Equal(new Rectangle(40, 30, 320, 200), form.Bounds);
				Assert.Equal(FormWindowState.Normal, form.WindowState);
			}
		}

		[Fact]
		public void TextBoxExt_CutsSetAndAppendedTextToMaxLength()
		{
			using (var textBox = new TextBoxExt { MaxLength = 8 })
			{
				// The 14-character text is cut to its first 8 characters.
				textBox.Text = "FILM-ROLL-2024";
				Assert.Equal("FILM-ROL", textBox.Text);

				textBox.Text = "FILM-";
				// "FILM-" (5 characters) plus "XYZW" (4) makes 9, so only "XYZ" fits. Once the
				// text is at 8 characters, a further append adds nothing.
				textBox.AppendText("XYZW");
				Assert.Equal("FILM-XYZ", textBox.Text);
				textBox.AppendText("Q");
				Assert.Equal("FILM-XYZ", textBox.Text);
			}
		}

		/// <summary>
		/// A null button means nobody clicks, and the box must close itself with the default OK.
		/// "Cancel" clicks that button as soon as the box is shown.
		/// </summary>
		[Theory]
		[InlineData(null, DialogResult.OK)]
		[InlineData("Cancel", DialogResult.Cancel)]
		public void MessageBox_CountsDownAndClosesWithTheDefaultOrTheButtonClicked(string button, DialogResult expected)
		{
			using (var parent = new Form())
			{
				parent.Show();
				var results = new List<DialogResult>();
				// Text and caption carry a {0} placeholder, and the timeout is 2000 ms with OK as
				// the default. The callback collects every result the box reports.
				using (var box = new LANDAVELMessageBox("Cutting starts in {0} seconds.", "Cutting in {0}", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 2000, DialogResult.OK, parent, (s, e) => results.Add(e.Result)))
				{
					string shownTitle = null;
					// Reads the caption at Shown, before any countdown step, which is why it must
					// read "Cutting in 2". The button is then found by its exact text.
					box.Shown += (s, e) =>
					{
						shownTitle = box.Text;
						if (button != null)
						{
							All<Button>(box).First(b => b.Text == button).PerformClick();
						}
					};

					// Measures how long ShowForm blocks. In the timeout case it must block at
					// least 1900 ms, leaving a 100 ms margin under the 2000 ms timeout.
					var watch = System.Diagnostics.Stopwatch.StartNew();
					Assert.Equal(expected, box.ShowForm());
					Assert.Equal("Cutting in 2", shownTitle);
					Assert.True(button != null || watch.ElapsedMilliseconds >= 1900);
					// The callback must fire exactly once, with the same result ShowForm returned.
					Assert.Equal(expected, Assert.Single(results));
				}
			}
		}

		[Fact]
		public void FormLocationEdit_SavesTheBillingAddressOnlyWhenComplete()
		{
			var texas = new RegionStateInfo { StateID = 2, RegionID = 1, Code = "TX", Name = "Texas" };
			// The country and its single state share RegionID 1, which links Texas to the United
			// States.
			var usa = new RegionInfo { RegionID = 1, ISO2 = "US", CountryName = "United States", States = new List<RegionStateInfo> { texas } };
			// LocationType 1 gives the window the title "Billing info", as the assertion below
			// expects.
			using (var form = new FormLocationEdit { LocationType = 1, LocationInstance = new LocationInfo(), Countries = new List<RegionInfo> { usa } })
			{
				form.Show();
				Assert.Equal("Billing info", form.Text);
				var boxes = All<TextBox>(form).ToDictionary(t => t.Name);
				boxes["textBoxCompanyName"].Text = "Clear Film Shop";
				boxes["textBoxAddressLine1"].Text = "12 Main St";
				boxes["textBoxCity"].Text = "Austin";
				Button save = All<Button>(form).First(b => b.Text == "Save");
				// The zip code, country and state are still empty, so Save must not close the form
				// with OK.
				save.PerformClick();
				Assert.NotEqual(DialogResult.OK, form.DialogResult);

				boxes["textBoxZip"].Text = "78701";
				ComboBox[] combos = All<ComboBox>(form).ToArray();
				// Selects the first entry of the first two combo boxes in All's order. The
				// expected address below shows these give Texas and the United States.
				combos[0].SelectedIndex = 0;
				combos[1].SelectedIndex = 0;
				save.PerformClick();

				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.True(form.ChangesOccured);
				Assert.Equal("12 Main St, Austin, TX 78701, United States", form.LocationInstance.ToString());
				Assert.Equal("Clear Film Shop", form.LocationInstance.CompanyName);
			}
		}

		[Fact]
		public void FormDescription_TicksEveryWordOfTheSavedDescriptionAgain()
		{
			// TintExt1 and TintExt2 each hold two words separated by a space.
			var saved = new DescriptionInfo { TintDoors = "4 DR", BodyType = "PICKUP", TintExt1 = "EXT LONG", TintExt2 = "CREW CARGO", RollWidth = 24 };
			using (var form = new FormDescription("S", 24) { Description = saved })
			{
				form.Show();
				// Finds exactly one check box or radio button with the given text and returns
				// whether it is ticked. Single throws if there is none or more than one, so each
				// word must name a single control.
				Func<string, bool> ticked = text => All<CheckBox>(form).Where(c => c.Text == text).Select(c => c.Checked)
					.Concat(All<RadioButton>(form).Where(r => r.Text == text).Select(r => r.Checked)).Single();

				// Every word of both two-word fields must be ticked on its own control.
				Assert.True(new[] { "4 DR", "PICKUP", "EXT", "LONG", "CREW", "CARGO" }.All(ticked));
				Assert.False(ticked("SUPER") || ticked("QUAD") || ticked("2 DR"));
				// Pressing OK without any change must rebuild the same two-word strings.
				All<Button>(form).First(b => b.Text == "OK").PerformClick();
				Assert.Equal("EXT LONG", form.Description.TintExt1);
				Assert.Equal("CREW CARGO", form.Description.TintExt2);
			}
		}

		[Fact]
		public void AsyncControl_SetsTheControlsFromAWorkerThread()
		{
			using (var form = new Form())
			{
				// The grid and label are children of the AsyncControl. The worker changes them
				// only through the panel's DataGridAddRow and SetLabel.
				var panel = new AsyncControl { Dock = DockStyle.Fill };
				var grid = new DataGridView { ColumnCount = 2 };
				var label = new Label();
				panel.Controls.AddRange(new Control[] { grid, label });
				form.Controls.Add(panel);
				form.Show();
				RunWorker(() =>
				{
					panel.DataGridAddRow(grid, new object[] { "Ford", "Focus" });
					panel.SetLabel(label, "1 pattern", Color.Green);
				});

				Assert.Equal("Focus", grid.Rows[0].Cells[1].Value);
				Assert.Equal("1 pattern", label.Text);
				Assert.Equal(Color.Green, label.ForeColor);
			}
		}
	}
}
