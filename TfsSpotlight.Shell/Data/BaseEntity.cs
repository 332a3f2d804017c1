using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// Values of T's own properties when the entity was first validated or last marked old.
        /// </summary>
        private Dictionary<string, object> _cleanValues;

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
            _cleanValues = GetValues();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Marks the entity dirty unless the property still has its clean value (a binding writes
        /// back what it was given), validates it and raises PropertyChanged.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            object cleanValue;
            if (_cleanValues == null || !_cleanValues.TryGetValue(propertyName, out cleanValue) || !Equals(cleanValue, GetValues()[propertyName]))
            {
                IsDirty = true;
            }
            Validate();

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Checks the validator attributes and keeps the first message of each failing property;
        /// the first validation of a clean entity records its clean values.
        /// </summary>
        protected bool Validate()
        {
            if (_cleanValues == null && !IsDirty)
            {
                _cleanValues = GetValues();
            }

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

        private Dictionary<string, object> GetValues()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                .ToDictionary(property => property.Name, property => property.GetValue(this, null));
        }

        #endregion
    }
}
