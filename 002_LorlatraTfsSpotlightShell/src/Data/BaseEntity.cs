using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Lorlatra.TfsSpotlight.Shell.Data
{
    /// <summary>
    /// Entity with change notification, a dirty flag and validation by the validator attributes
    /// on T's properties; the errors of the last validation are given through IDataErrorInfo.
    /// </summary>
    public abstract class BaseEntity<T> : IBaseEntity where T : BaseEntity<T>
    {
        #region Fields

        /// <summary>
        /// Error message per property name, from the last validation.
        /// </summary>
        private Dictionary<string, string> _errors = new Dictionary<string, string>();

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties

        [XmlIgnore]
        public bool IsDirty { get; private set; }

        /// <summary>
        /// Validates anew.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            get { return Validate(); }
        }

        public string Error
        {
            get { return string.Join(Environment.NewLine, _errors.Values.ToArray()); }
        }

        public string this[string columnName]
        {
            get
            {
                string error;
                return _errors.TryGetValue(columnName, out error) ? error : string.Empty;
            }
        }

        #endregion

        #region Public Methods

        public void MarkOld()
        {
            IsDirty = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Marks the entity dirty, validates it and raises PropertyChanged.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            IsDirty = true;
            Validate();

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the field and reports the change, only when the value differs.
        /// </summary>
        protected void SetProperty<TValue>(ref TValue field, TValue value, string propertyName)
        {
            if (EqualityComparer<TValue>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Checks the validator attributes and keeps the first message of each failing property.
        /// </summary>
        protected bool Validate()
        {
            var results = Validation.Validate((T)this);
            var errors = new Dictionary<string, string>();

            foreach (var result in results)
            {
                if (!errors.ContainsKey(result.Key))
                {
                    errors.Add(result.Key, result.Message);
                }
            }

            _errors = errors;
            return results.IsValid;
        }

        #endregion
    }
}
