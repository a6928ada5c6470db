using System.Drawing;
using System.Windows.Forms;

namespace WindowSwitcher
{
    /// <summary>
    /// A small modal dialog that asks for one line of text.
    /// </summary>
    public static class InputBox
    {
        /// <summary>Returns the text entered, or "" when the dialog is cancelled.</summary>
        public static string Show(string prompt, string title, string defaultValue)
        {
            // The form is disposed on leaving, so the text is read inside the using block.
            using (Form form = new Form())
            {
                Label label = new Label();
                TextBox textBox = new TextBox();
                Button bOk = new Button();
                Button bCancel = new Button();

                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(360, 100);

                label.Text = prompt;
                label.SetBounds(9, 10, 342, 20);
                textBox.Text = defaultValue;
                textBox.SetBounds(12, 34, 336, 20);
                bOk.Text = "OK";
                bOk.DialogResult = DialogResult.OK;
                bOk.SetBounds(192, 66, 75, 23);
                bCancel.Text = "Cancel";
                bCancel.DialogResult = DialogResult.Cancel;
                bCancel.SetBounds(273, 66, 75, 23);

                form.Controls.AddRange(new Control[] { label, textBox, bOk, bCancel });
                // Enter presses OK and Escape presses Cancel, and each closes the dialog through
                // its button's DialogResult.
                form.AcceptButton = bOk;
                form.CancelButton = bCancel;

                // Cancel, Escape and the close box all give "", so a caller cannot tell a
                // cancelled dialog from an empty entry.
                return form.ShowDialog() == DialogResult.OK ? textBox.Text : "";
            }
        }
    }
}
