// Replacement for XML-RPC.NET (CookComputing.XmlRpc), own code written from its callers: the
// attributes that NORDEVEX.API puts on its interfaces and definitions.
using System;

namespace CookComputing.XmlRpc
{
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public string Description { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class XmlRpcParameterAttribute : Attribute
    {
        public string Description { get; set; }
    }

    public enum MappingAction
    {
        Ignore,
        Error
    }

    /// <summary>
    /// On a property: what a received struct that lacks the member does. Ignore keeps the
    /// property's default; without the attribute a missing member is an error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlRpcMissingMappingAttribute : Attribute
    {
        public XmlRpcMissingMappingAttribute(MappingAction action)
        {
            Action = action;
        }

        public MappingAction Action { get; private set; }
    }
}
