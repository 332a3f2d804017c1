// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Validators: the string length check put on properties.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    /// <summary>
    /// Checks the length of the property's text (null counts as length 0) against both bounds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class StringLengthValidatorAttribute : Attribute
    {
        private readonly int lowerBound;
        private readonly RangeBoundaryType lowerBoundType;
        private readonly int upperBound;
        private readonly RangeBoundaryType upperBoundType;

        public StringLengthValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        /// <summary>
        /// Message of a failed check, used as it is.
        /// </summary>
        public string MessageTemplate { get; set; }

        internal bool IsValid(object value)
        {
            int length = Convert.ToString(value).Length;

            if ((lowerBoundType == RangeBoundaryType.Inclusive && length < lowerBound) ||
                (lowerBoundType == RangeBoundaryType.Exclusive && length <= lowerBound))
                return false;

            if ((upperBoundType == RangeBoundaryType.Inclusive && length > upperBound) ||
                (upperBoundType == RangeBoundaryType.Exclusive && length >= upperBound))
                return false;

            return true;
        }

        internal string GetMessage()
        {
            // The template is returned as it is, whereas the library fills placeholders such as
            // {0} in it with the checked value and other details.
            if (MessageTemplate != null)
                return MessageTemplate;

            string lower = lowerBoundType == RangeBoundaryType.Ignore ? null
                : (lowerBoundType == RangeBoundaryType.Inclusive ? "at least " : "more than ") + lowerBound;
            string upper = upperBoundType == RangeBoundaryType.Ignore ? null
                : (upperBoundType == RangeBoundaryType.Inclusive ? "at most " : "less than ") + upperBound;

            return "The length of the value must be " + (lower != null && upper != null ? lower + " and " + upper : lower ?? upper) + ".";
        }
    }
}
