/*
 * A TextBox that keeps its text within MaxLength by cutting excess input from AppendText and the
 * Text setter instead of rejecting it. For example, with MaxLength 10 and 7 characters present,
 * appending "abcdef" adds only "abc".
 */
using System.Windows.Forms;

namespace LANDAVEL.Client.Framework.UI.Controls {
	public class TextBoxExt : TextBox {
		public void AppendText(string text) {
			if (this.Text.Length >= this.MaxLength) {
				return;
			}

			if (this.Text.Length + text.Length > this.MaxLength) {
				base.AppendText(text.Substring(0, this.MaxLength - this.Text.Length));
				return;
			}
			base.AppendText(text);
		}
		public override string Text {
			get {
				return base.Text;
			}
			set {
				if (!string.IsNullOrEmpty(value) && value.Length > this.MaxLength) {
					base.Text = value.Substring(0, this.MaxLength);
					return;
				}
				base.Text = value;
			}
		}
	}
}
