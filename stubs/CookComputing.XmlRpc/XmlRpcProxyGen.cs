// Replacement for XML-RPC.NET (CookComputing.XmlRpc), own code written from its callers: the
// client proxy. Each call goes out as a methodCall named by the .NET method name, by HTTP POST to Url.
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace CookComputing.XmlRpc
{
    public interface IXmlRpcProxy
    {
        /// <summary>
        /// Url is the only member of this stub's IXmlRpcProxy; the library's interface also carries
        /// settings such as Timeout, Credentials and UserAgent, none of which exist here.
        /// </summary>
        string Url { get; set; }
    }

    public static class XmlRpcProxyGen
    {
        /// <summary>
        /// Returns an object that implements T and IXmlRpcProxy.
        /// </summary>
        public static T Create<T>()
        {
            // The library builds a proxy type with Reflection.Emit, while this stub answers every
            // call through a remoting transparent proxy.
            return (T)new XmlRpcRealProxy(typeof(T)).GetTransparentProxy();
        }

        class XmlRpcRealProxy : RealProxy, IRemotingTypeInfo
        {
            readonly Type type;
            string url;

            public XmlRpcRealProxy(Type type)
                : base(type)
            {
                this.type = type;
            }

            public string TypeName
            {
                get { return type.FullName; }
                set { }
            }

            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsAssignableFrom(type) || fromType == typeof(IXmlRpcProxy);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object result = null;
                try
                {
                    if (method.DeclaringType == typeof(IXmlRpcProxy))
                    {
                        if (method.Name == "set_Url")
                            url = (string)call.Args[0];
                        else
                            result = url;
                    }
                    else
                        result = Call(method, call.Args);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            object Call(MethodInfo method, object[] args)
            {
                var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                var body = XmlRpcSerializer.SerializeRequest(method.Name, args, types);
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                    return XmlRpcSerializer.DeserializeResponse(stream, method.ReturnType);
            }
        }
    }
}
