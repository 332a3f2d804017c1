// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation: the outcome of validating an object.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public bool IsValid
        {
            get { return results.Count == 0; }
        }

        internal void Add(ValidationResult result)
        {
            results.Add(result);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One failed check: Key is the name of the property that failed.
    /// </summary>
    public class ValidationResult
    {
        public string Message { get; private set; }
        public string Key { get; private set; }

        internal ValidationResult(string message, string key)
        {
            Message = message;
            Key = key;
        }
    }
}
