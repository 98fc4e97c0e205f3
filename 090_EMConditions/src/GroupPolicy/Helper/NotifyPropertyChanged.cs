/*
 * Base class that raises PropertyChanged for a named property. SetProperty stores a new value and
 * raises the event only when that value differs from the current one.
 */
using System.ComponentModel;

namespace GroupPolicy.Helper
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChangedEvent(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        protected virtual void SetProperty<T>(string propertyName, ref T currentValue, T newValue)
        {
            // A null new value is never stored or announced, so this method cannot reset a
            // property to null.
            if (newValue != null && !newValue.Equals(currentValue))
            {
                currentValue = newValue;
                NotifyPropertyChangedEvent(propertyName);
            }
        }
    }
}
