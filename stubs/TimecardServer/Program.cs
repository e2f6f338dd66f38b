// Stand-in for the attendance server, a host program that is not rebuilt: it serves ITimecardApi
// over XML-RPC on 127.0.0.1 and keeps everything in memory.
// Usage: TimecardServer.exe PORT USER PASSWORD
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using CookComputing.XmlRpc;
using NORDEVEX.API;

namespace TimecardServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Serving ITimecardApi at http://127.0.0.1:" + args[0] + "/");
            var service = new TimecardService(args[1], args[2]);
            var methods = new[] { typeof(ITimecardApi) }.Concat(typeof(ITimecardApi).GetInterfaces())
                .SelectMany(i => i.GetMethods()).ToDictionary(m => m.Name);
            while (true)
            {
                var context = listener.GetContext();
                byte[] body;
                try
                {
                    string name;
                    var parameters = XmlRpcSerializer.DeserializeRequest(context.Request.InputStream,
                        n => methods[n].GetParameters().Select(p => p.ParameterType).ToArray(), out name);
                    var method = methods[name];
                    object result;
                    try
                    {
                        result = method.Invoke(service, parameters);
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                    body = XmlRpcSerializer.SerializeResponse(result, method.ReturnType);
                }
                catch (XmlRpcFaultException ex)
                {
                    body = XmlRpcSerializer.SerializeFault(ex.FaultCode, ex.FaultString);
                }
                catch (Exception ex)
                {
                    body = XmlRpcSerializer.SerializeFault(1, ex.Message);
                }
                context.Response.ContentType = "text/xml";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
