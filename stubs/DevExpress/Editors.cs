// Stand-in for the DevExpress WinForms editors (commercial, served by no registry here):
// only the members that the form, its designer and our own controls call, on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    /// <summary>Colours of a control's look; an owning control takes them at once.</summary>
    public class AppearanceObject
    {
        private readonly Control _owner;
        private Color _backColor;

        public AppearanceObject() { }
        public AppearanceObject(Control owner) { _owner = owner; }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; if (_owner != null) _owner.BackColor = value; }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, Style3D }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        /// <summary>
        /// Only kind and shortcut are kept; caption, width, enabled, visible, image, tooltip and
        /// the other arguments are ignored here, whereas DevExpress applies them to the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            Shortcut = shortcut;
        }

        public ButtonPredefines Kind { get; }
        public KeyShortcut Shortcut { get; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings: its buttons, and for a date editor its calendar's.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        private RepositoryItem _calendarTimeProperties;

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public RepositoryItem CalendarTimeProperties
        {
            get { return _calendarTimeProperties ?? (_calendarTimeProperties = new RepositoryItem()); }
        }

        /// <summary>
        /// Both are empty here, whereas DevExpress suspends and then applies property updates
        /// between BeginInit and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A grid column's drop-down list: GridColumn.ColumnEdit shows these items.</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        public List<object> Items { get; } = new List<object>();
        public TextEditStyles TextEditStyle { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
        public bool EnterMoveNextControl { get; set; }

        public object EditValue
        {
            // Reading gives back the text as a string, whereas a DevExpress TextEdit keeps the
            // object that was assigned, such as an int.
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; }
    }

    /// <summary>A text box with the buttons of Properties.Buttons; a button's shortcut key presses it.</summary>
    public class ButtonEdit : TextEdit
    {
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (var editorButton in Properties.Buttons)
            {
                var pressed = editorButton;
                var button = new Button { Text = pressed.Kind == ButtonPredefines.Combo ? "▼" : "…", Dock = DockStyle.Right, Width = 18, TabStop = false, Cursor = Cursors.Default, FlatStyle = FlatStyle.Flat, Padding = Padding.Empty, Font = new Font(Font.FontFamily, 6f) };
                button.Click += (s, e) => PressButton(pressed);
                Controls.Add(button);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            var pressed = Properties.Buttons.Find(b => b.Shortcut != null && b.Shortcut.Key == e.KeyData);
            if (pressed == null)
            {
                base.OnKeyDown(e);
                return;
            }
            PressButton(pressed);
            e.Handled = true;
        }

        private void PressButton(EditorButton button)
        {
            if (!ReadOnly) OnClickButton(button);
        }

        /// <summary>A subclass opens here what the pressed button stands for.</summary>
        protected virtual void OnClickButton(EditorButton button) { }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd";
        }

        public RepositoryItem Properties { get; } = new RepositoryItem();

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        public object EditValue
        {
            get { return Value; }
            // Null and any other non-DateTime value are ignored and the shown date stays; a
            // DevExpress DateEdit clears its date when EditValue is set to null.
            set { if (value is System.DateTime) Value = (System.DateTime)value; }
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            set { AutoSize = value == LabelAutoSizeMode.Horizontal; }
        }

        public new BorderStyles BorderStyle
        {
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    public class SimpleButton : Button { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
