/*
 * Class attribute that names a content type, with a base type and an optional Guid id; it can
 * appear several times on one class and is not inherited.
 */
using System;

namespace EPiServer.Content
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ContentTypeAttribute : Attribute
    {
        private string _id;

        public string Id
        {
            get => _id;
            set
            {
                // Null or empty is stored as it is; any other text must parse as a Guid, or
                // FormatException is thrown.
                if (!string.IsNullOrEmpty(value) && !Guid.TryParse(value, out _))
                {
                    throw new FormatException("Id must be a valid GUID string.");
                }

                _id = value;
            }
        }

        public string BaseType { get; set; }

        public string Name { get; set; }
    }
}
