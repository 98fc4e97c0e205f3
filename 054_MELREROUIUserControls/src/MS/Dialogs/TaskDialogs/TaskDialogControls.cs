using System;
using System.Collections.ObjectModel;

namespace MELRERO.UI.UserControls.MS.Dialogs.TaskDialogs
{
    /// <summary>A control hosted by a <see cref="WindowsTaskDialog"/>.</summary>
    public abstract class TaskDialogControl
    {
        public string Name { get; set; }
    }

    /// <summary>A clickable button of a task dialog; the dialog raises <see cref="Click"/> when it is pressed.</summary>
    public abstract class TaskDialogButtonBase : TaskDialogControl
    {
        public string Text { get; set; }

        public bool Default { get; set; }

        public event EventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A push button of a task dialog, made from a console <see cref="UserControls.TaskDialogButton"/>.</summary>
    public sealed class TaskDialogButton : TaskDialogButtonBase
    {
        public TaskDialogButton(UserControls.TaskDialogButton button)
        {
            Id = (int)button.ButtonId;
            Name = Id.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            Text = button.PrimaryText;
        }

        public int Id { get; }
    }

    /// <summary>A command link: a large button with a main text and an explanation under it.</summary>
    public sealed class TaskDialogCommandLink : TaskDialogButtonBase
    {
        public TaskDialogCommandLink(string name, string text, string instruction)
        {
            Name = name;
            Text = text;
            Instruction = instruction;
        }

        public string Instruction { get; set; }
    }

    /// <summary>The controls of a task dialog, in the order they are shown.</summary>
    public sealed class TaskDialogControlCollection : Collection<TaskDialogControl>
    {
    }
}
