// Replacement for XML-RPC.NET (CookComputing.XmlRpc), own code written from its callers: the
// XML-RPC encoding that the client proxy and the attendance server's stand-in share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace CookComputing.XmlRpc
{
    [Serializable]
    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString)
            : base(faultString)
        {
            FaultCode = faultCode;
            FaultString = faultString;
        }

        public int FaultCode { get; private set; }
        public string FaultString { get; private set; }
    }

    /// <summary>
    /// A value that does not map to the type asked for, such as a struct without a required member.
    /// </summary>
    [Serializable]
    public class XmlRpcTypeMismatchException : Exception
    {
        public XmlRpcTypeMismatchException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// int, bool, double, string, DateTime, byte[], arrays, Nullable of these, and classes as
    /// structs of their public read-write properties. A null member is left out of a struct.
    /// </summary>
    public static class XmlRpcSerializer
    {
        const string DateFormat = "yyyyMMdd'T'HH':'mm':'ss";

        public static byte[] SerializeRequest(string methodName, object[] args, Type[] types)
        {
            var ps = new XElement("params", args.Select((a, i) => new XElement("param", ToValue(a, types[i]))));
            return ToBytes(new XElement("methodCall", new XElement("methodName", methodName), ps));
        }

        /// <summary>
        /// Reads a methodCall; findParameters gives the types of the named method's parameters.
        /// </summary>
        public static object[] DeserializeRequest(Stream stream, Func<string, Type[]> findParameters, out string methodName)
        {
            var call = XDocument.Load(stream).Root;
            methodName = call.Element("methodName").Value.Trim();
            var types = findParameters(methodName);
            var values = Params(call);
            if (values.Count != types.Length)
                throw new XmlRpcTypeMismatchException(methodName + " takes " + types.Length + " parameters, not " + values.Count);
            return values.Select((v, i) => FromValue(v, types[i])).ToArray();
        }

        public static byte[] SerializeResponse(object result, Type type)
        {
            var value = type == typeof(void) ? new XElement("value") : ToValue(result, type);
            return ToBytes(new XElement("methodResponse", new XElement("params", new XElement("param", value))));
        }

        public static byte[] SerializeFault(int faultCode, string faultString)
        {
            var fault = new XElement("struct",
                new XElement("member", new XElement("name", "faultCode"), ToValue(faultCode, typeof(int))),
                new XElement("member", new XElement("name", "faultString"), ToValue(faultString ?? "", typeof(string))));
            return ToBytes(new XElement("methodResponse", new XElement("fault", new XElement("value", fault))));
        }

        /// <summary>
        /// Gives the returned value as the type asked for; a fault is thrown as XmlRpcFaultException.
        /// </summary>
        public static object DeserializeResponse(Stream stream, Type type)
        {
            var response = XDocument.Load(stream).Root;
            var fault = response.Element("fault");
            if (fault != null)
            {
                var members = Members(fault.Element("value").Element("struct"));
                throw new XmlRpcFaultException((int)FromValue(members["faultCode"], typeof(int)), (string)FromValue(members["faultString"], typeof(string)));
            }
            if (type == typeof(void))
                return null;
            var values = Params(response);
            if (values.Count != 1)
                throw new XmlRpcTypeMismatchException("response holds " + values.Count + " values");
            return FromValue(values[0], type);
        }

        static List<XElement> Params(XElement root)
        {
            var ps = root.Element("params");
            return ps == null ? new List<XElement>() : ps.Elements("param").Select(p => p.Element("value")).ToList();
        }

        static byte[] ToBytes(XElement root)
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?>" + root.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// Struct members here are public read-write properties under their .NET names;
        /// XmlRpcMember attributes, which the library uses to rename members, are not looked at.
        /// </summary>
        static IEnumerable<PropertyInfo> StructMembers(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        static Dictionary<string, XElement> Members(XElement structElement)
        {
            var result = new Dictionary<string, XElement>();
            foreach (var m in structElement.Elements("member"))
                result[m.Element("name").Value] = m.Element("value");
            return result;
        }

        static XElement ToValue(object value, Type type)
        {
            if (value == null)
                throw new XmlRpcTypeMismatchException("XML-RPC has no null value (" + type.Name + ")");
            type = Nullable.GetUnderlyingType(type) ?? type;
            XElement typed;
            // Tags are fixed: an int always goes out as i4 and a string always gets a string tag.
            // A null member of a class value is always left out, while the library throws on a
            // null member unless it is marked MappingAction.Ignore.
            if (type == typeof(int))
                typed = new XElement("i4", ((int)value).ToString(CultureInfo.InvariantCulture));
            else if (type == typeof(bool))
                typed = new XElement("boolean", (bool)value ? "1" : "0");
            else if (type == typeof(double))
                typed = new XElement("double", ((double)value).ToString("R", CultureInfo.InvariantCulture));
            else if (type == typeof(string))
                typed = new XElement("string", value);
            else if (type == typeof(DateTime))
                typed = new XElement("dateTime.iso8601", ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture));
            else if (type == typeof(byte[]))
                typed = new XElement("base64", Convert.ToBase64String((byte[])value));
            else if (type.IsArray)
                typed = new XElement("array", new XElement("data",
                    ((Array)value).Cast<object>().Select(o => ToValue(o, type.GetElementType()))));
            else if (type.IsClass)
                typed = new XElement("struct", StructMembers(type)
                    .Select(p => new { p, v = p.GetValue(value, null) })
                    .Where(m => m.v != null)
                    .Select(m => new XElement("member", new XElement("name", m.p.Name), ToValue(m.v, m.p.PropertyType))));
            else
                throw new XmlRpcTypeMismatchException("no XML-RPC mapping for " + type.FullName);
            return new XElement("value", typed);
        }

        static object FromValue(XElement value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            var typed = value.Elements().FirstOrDefault();
            // A value with no type element is a string.
            string tag = typed == null ? "string" : typed.Name.LocalName;
            string text = typed == null ? value.Value : typed.Value;
            if (type == typeof(int) && (tag == "i4" || tag == "int"))
                return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
            if (type == typeof(bool) && tag == "boolean")
                return text.Trim() == "1";
            if (type == typeof(double) && tag == "double")
                return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
            if (type == typeof(string) && tag == "string")
                return text;
            if (type == typeof(DateTime) && tag == "dateTime.iso8601")
                return DateTime.ParseExact(text.Trim(), new[] { DateFormat, "yyyy-MM-dd'T'HH':'mm':'ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            if (type == typeof(byte[]) && tag == "base64")
                return Convert.FromBase64String(text.Trim());
            if (type.IsArray && tag == "array")
            {
                var items = typed.Element("data").Elements("value").ToList();
                var array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(FromValue(items[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsClass && tag == "struct")
            {
                var members = Members(typed);
                var result = Activator.CreateInstance(type);
                foreach (var p in StructMembers(type))
                {
                    XElement member;
                    if (members.TryGetValue(p.Name, out member))
                        p.SetValue(result, FromValue(member, p.PropertyType), null);
                    else if (!IsIgnoredWhenMissing(p))
                        throw new XmlRpcTypeMismatchException("struct mapped to " + type.Name + " has no member " + p.Name);
                }
                return result;
            }
            // Types the library also maps, such as XmlRpcStruct, end here with a mismatch.
            throw new XmlRpcTypeMismatchException("cannot map XML-RPC " + tag + " to " + type.FullName);
        }

        static bool IsIgnoredWhenMissing(PropertyInfo p)
        {
            var attribute = (XmlRpcMissingMappingAttribute)Attribute.GetCustomAttribute(p, typeof(XmlRpcMissingMappingAttribute));
            return attribute != null && attribute.Action == MappingAction.Ignore;
        }
    }
}
