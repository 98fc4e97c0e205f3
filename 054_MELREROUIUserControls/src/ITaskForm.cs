namespace MELRERO.UI.UserControls {
  /// <summary>
  /// Marks the console's task windows (<see cref="STForm"/>, <see cref="STToolbarForm"/>).
  /// </summary>
  public interface ITaskForm {
  }
}
