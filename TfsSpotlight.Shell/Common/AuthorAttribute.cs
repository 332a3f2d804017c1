using System;

namespace Lorlatra.Common
{
    /// <summary>
    /// Names the author of a type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class AuthorAttribute : Attribute
    {
        public AuthorAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
