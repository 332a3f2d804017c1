// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation: checks the validator attributes on an object's properties.
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public static class Validation
    {
        /// <summary>
        /// Checks every StringLengthValidator attribute on the public instance properties of the
        /// target's runtime type. Each failure gives one result whose Key is the property name.
        /// </summary>
        public static ValidationResults Validate<T>(T target)
        {
            ValidationResults results = new ValidationResults();
            if (target == null)
                return results;

            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                    continue;

                object[] validators = property.GetCustomAttributes(typeof(StringLengthValidatorAttribute), true);
                if (validators.Length == 0)
                    continue;

                object value = property.GetValue(target, null);
                foreach (StringLengthValidatorAttribute validator in validators)
                {
                    if (!validator.IsValid(value))
                        results.Add(new ValidationResult(validator.GetMessage(), property.Name));
                }
            }

            return results;
        }
    }
}
