using System;
using System.Collections.Generic;

namespace Galtenix.Web
{
    /// <summary>
    /// Finds view model types by the content type name of their ContentType attribute.
    /// </summary>
    public interface IModelResolver
    {
        Dictionary<string, Type> GetContentTypes();

        Dictionary<string, Type> GetTypeMap<T>();
    }
}
