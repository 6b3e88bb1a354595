using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TalveTor.Fts.Common.Packets;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// A dialog of labelled fields, each editing one property of a target object by name: a check
    /// box for a flag, a text box for anything else, converted through the property type's
    /// TypeConverter. Nothing is written until OK, which writes every field back and keeps the
    /// dialog open on the first value the type or the property's own setter rejects. The packet
    /// header dialogs, the network dialog and the pages of OptionsForm lay out their fields here.
    /// </summary>
    public class FieldDialog : BaseXtraForm
    {
        protected const int Gap = 8;
        private const int RowHeight = 28;
        private const int LabelWidth = 120;

        private readonly List<Field> fields = new List<Field>();
        private readonly Panel buttons;

        public FieldDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(ContentWidth + 2 * Gap, 200);

            // The body is added before the button bar, so the bar docks first and the body fills
            // what is left.
            Body = new Panel { Dock = DockStyle.Fill, Name = "Body" };
            Controls.Add(Body);
            buttons = new Panel { Dock = DockStyle.Bottom, Height = 40, Width = ClientSize.Width };
            Controls.Add(buttons);

            var btnOK = new Button { Text = "OK", Name = "btnOK", Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var btnCancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel, Anchor = btnOK.Anchor };
            btnCancel.Bounds = new Rectangle(buttons.ClientSize.Width - 75 - 2 * Gap, Gap, 75, 23);
            btnOK.Bounds = new Rectangle(btnCancel.Left - 75 - Gap, Gap, 75, 23);
            btnOK.Click += (sender, e) => { if (ApplyFields()) DialogResult = DialogResult.OK; };
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The area that holds the dialog's own fields.</summary>
        public Panel Body { get; private set; }

        /// <summary>The width that AddFields shares out among its columns.</summary>
        public int ContentWidth { get; set; } = 520;

        /// <summary>The boxed packet header that InitializeHeader shows and the fields edit.</summary>
        protected object Target { get; private set; }

        /// <summary>F1 anywhere on the dialog opens this help topic.</summary>
        public void SetHelp(string keyword)
        {
            AppHelp.SetHelpInfo(keyword, this);
        }

        /// <summary>
        /// Adds one field per caption and property name pair, filling the given number of columns
        /// row by row below the controls the parent already holds.
        /// </summary>
        public void AddFields(Control parent, object target, int columns, params string[] captionsAndNames)
        {
            int top = Gap;
            foreach (Control control in parent.Controls) top = Math.Max(top, control.Bottom + RowHeight - 22);
            int cellWidth = ContentWidth / columns;

            for (int i = 0; i < captionsAndNames.Length / 2; i++)
            {
                var field = new Field(captionsAndNames[2 * i], target, target.GetType().GetProperty(captionsAndNames[2 * i + 1]));
                int left = Gap + (i % columns) * cellWidth, y = top + (i / columns) * RowHeight;
                object value = field.Property.GetValue(target, null);

                if (field.Property.PropertyType == typeof(bool))
                {
                    field.Editor = new CheckBox { Text = field.Caption, Checked = (bool)value };
                }
                else
                {
                    parent.Controls.Add(new Label { Text = field.Caption, Bounds = new Rectangle(left, y + 3, LabelWidth - 4, 20) });
                    field.Editor = new TextBox { Text = field.Converter.ConvertToString(value) };
                }
                field.Editor.Name = field.Property.Name;
                field.Editor.Bounds = new Rectangle(left + LabelWidth, y, cellWidth - LabelWidth - Gap, 22);
                parent.Controls.Add(field.Editor);
                fields.Add(field);
            }
        }

        /// <summary>Sizes the dialog to the fields in its body.</summary>
        public void FitToFields()
        {
            int bottom = 0;
            foreach (Control control in Body.Controls) bottom = Math.Max(bottom, control.Bottom);
            ClientSize = new Size(ContentWidth + 2 * Gap, bottom + Gap + buttons.Height);
        }

        /// <summary>
        /// Shows the fields of a packet header: the zone, net and node that every header type
        /// holds, then the given fields of its own type. The header arrives boxed, and the fields
        /// edit that box, so the caller's own copy stays as it was until it takes Target back.
        /// </summary>
        protected void InitializeHeader(string fileName, IPacketHeader header, string typeName, string helpKeyword, params string[] captionsAndNames)
        {
            Target = header;
            Text = string.Format("Packet header {0} - {1}", typeName, Path.GetFileName(fileName));
            SetHelp(helpKeyword);
            AddFields(Body, Target, 2,
                "Origin zone", "OrigZone", "Destination zone", "DestZone",
                "Origin net", "OrigNet", "Destination net", "DestNet",
                "Origin node", "OrigNode", "Destination node", "DestNode");
            AddFields(Body, Target, 2, captionsAndNames);
            FitToFields();
        }

        /// <summary>
        /// Writes every field back to its target. The first value that can't be converted or that
        /// the setter rejects is reported, its page and box are brought forward, and false keeps
        /// the dialog open.
        /// </summary>
        protected virtual bool ApplyFields()
        {
            foreach (var field in fields)
            {
                try
                {
                    var check = field.Editor as CheckBox;
                    object value = check != null ? check.Checked : field.Converter.ConvertFromString(field.Editor.Text);
                    field.Property.SetValue(field.Target, value, null);
                }
                catch (Exception ex)
                {
                    // A setter's own exception arrives wrapped in a TargetInvocationException.
                    XtraMessageBox.Show(string.Format("{0}: {1}", field.Caption, (ex.InnerException ?? ex).Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (Control control = field.Editor; control != null; control = control.Parent)
                    {
                        var page = control as TabPage;
                        if (page != null) ((TabControl)page.Parent).SelectedTab = page;
                    }
                    field.Editor.Focus();
                    return false;
                }
            }
            return true;
        }

        private class Field
        {
            public Field(string caption, object target, PropertyInfo property)
            {
                Caption = caption;
                Target = target;
                Property = property;
                Converter = TypeDescriptor.GetConverter(property.PropertyType);
            }

            public string Caption { get; private set; }
            public object Target { get; private set; }
            public PropertyInfo Property { get; private set; }
            public TypeConverter Converter { get; private set; }
            public Control Editor { get; set; }
        }
    }
}
