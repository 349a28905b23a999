/*
 * Maps content type names from ContentTypeAttribute to the classes that carry them, scanning the
 * assemblies that were loaded when the resolver was built. GetContentTypes fills a static
 * dictionary on first use, and all instances share it. GetTypeMap<T> builds a new map on each call
 * from the types that implement T or derive directly from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EPiServer.Content;

namespace Galtenix.Web
{
    public class ModelResolver : IModelResolver
    {
        private static Dictionary<string, Type> _contentTypes = new Dictionary<string, Type>();

        private Assembly[] _assemblies;

        public ModelResolver()
        {
            _assemblies = AppDomain.CurrentDomain.GetAssemblies();
        }

        public Dictionary<string, Type> GetContentTypes()
        {
            // An empty cache is treated as unfilled, so if nothing is found, every call scans
            // again.
            if (_contentTypes != null && _contentTypes.Any())
            {
                return _contentTypes;
            }

            foreach (var type in _assemblies.SelectMany(assembly => assembly.GetTypes()))
            {
                // A class carrying this attribute twice makes GetCustomAttribute throw
                // AmbiguousMatchException, and two classes with the same name make Add throw
                // ArgumentException.
                var attribute = type.GetCustomAttribute<ContentTypeAttribute>();
                if (attribute != null && !string.IsNullOrEmpty(attribute.Name))
                {
                    _contentTypes.Add(attribute.Name, type);
                }
            }

            return _contentTypes;
        }

        private IEnumerable<Type> GetImplementingTypes(Type itype)
        {
            var types = _assemblies.SelectMany(assembly => assembly.GetTypes());

            if (itype.IsInterface)
            {
                return types.Where(type => type.GetInterfaces().Contains(itype));
            }

            // Only the immediate base counts: for C : B : A, asking for A yields B but not C.
            return types.Where(type => type.BaseType != null && type.BaseType.Equals(itype));
        }

        public Dictionary<string, Type> GetTypeMap<T>()
        {
            var implementingTypes = GetImplementingTypes(typeof(T));
            var map = new Dictionary<string, Type>();

            foreach (var type in implementingTypes)
            {
                var attribute = type.GetCustomAttribute<ContentTypeAttribute>();
                if (attribute != null && !string.IsNullOrEmpty(attribute.Name))
                {
                    map.Add(attribute.Name, type);
                }
            }

            return map;
        }
    }
}
