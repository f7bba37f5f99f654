/*
 * Carries the state of a running task for display through data binding: status text, progress
 * value, error flag and warning flags. Every setter stores the value and then raises
 * PropertyChanged with the property's name, even when the value has not changed.
 */
using System;
using System.ComponentModel;

using Telranix.AddressBook.DataLayer.DataObject;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.Helper;
using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.Import
{
    public class TaskProgressInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Flags, so warnings combine: Duplicate | DateFormatError is 3, and NoWarning (0) means
        /// none is set.
        /// </summary>
        [Flags]
        public enum WarningType
        {
            NoWarning = 0,
            Duplicate = 1,
            DateFormatError = 2
        }

        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropChanged("Status");
            }
        }

        public double Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                RaisePropChanged("Progress");
            }
        }

        public bool MetError
        {
            get
            {
                return _metError;
            }
            set
            {
                _metError = value;
                RaisePropChanged("MetError");
            }
        }

        public WarningType Warning
        {
            get
            {
                return _warning;
            }
            set
            {
                _warning = value;
                RaisePropChanged("Warning");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private string _status = "";
        private double _progress = 0;
        private bool _metError = false;
        private WarningType _warning = WarningType.NoWarning;

        private void RaisePropChanged(string name)
        {
            // The handler is copied first so that a subscriber removed on another thread between
            // the null check and the call cannot cause a null reference.
            var propChanged = PropertyChanged;
            if (null != propChanged)
            {
                propChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
