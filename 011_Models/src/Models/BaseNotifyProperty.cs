/*
 * Base class for change-notifying models: SetProperty stores a new value only when it differs
 * under the type's default equality comparer, raises PropertyChanged with the caller's property
 * name, then runs an optional follow-up action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace PelriRa.Models
{
    public abstract class BaseNotifyProperty : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Returns true only when the value changed; afterAction runs after the event is raised, so
        /// handlers see the new value first. Equal values do nothing.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, Action afterAction = null, [CallerMemberName] string name = null)
        {
            var change = false;
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(name);
                change = true;
                afterAction?.Invoke();
            }
            return change;
        }
    }
}
