// Stand-in for the DevExpress library (DevExpress.XtraEditors.ButtonPanel and custom header buttons), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ButtonPanel
{
    public enum ButtonStyle { PushButton, CheckButton }

    /// <summary>A button shown in a header (group caption, tab header).</summary>
    public interface IButton
    {
        string Caption { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        object Tag { get; set; }
    }

    public class BaseButton : IButton
    {
        public BaseButton() { }
        public BaseButton(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public object Tag { get; set; }
        public int VisibleIndex { get; set; } = -1;
        /// <summary>
        /// Style and GroupIndex only store values here, and nothing flips Checked. In DevExpress, a
        /// check button toggles when clicked, and buttons in the same group uncheck each other.
        /// </summary>
        public ButtonStyle Style { get; set; }
        public int GroupIndex { get; set; } = -1;
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool UseCaption { get; set; } = true;
    }

    public class BaseButtonCollection : CollectionBase, IEnumerable<IButton>
    {
        public IButton this[int index] => (IButton)List[index];
        public int Add(IButton button) { return List.Add(button); }
        public void AddRange(IButton[] buttons) { foreach (var b in buttons) List.Add(b); }
        public void Remove(IButton button) { List.Remove(button); }
        public int IndexOf(IButton button) { return List.IndexOf(button); }
        public new IEnumerator<IButton> GetEnumerator() { foreach (IButton b in List) yield return b; }
    }

    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(IButton button) { Button = button; }
        public IButton Button { get; }
    }
    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
}
