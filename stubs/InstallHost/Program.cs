// Stand-in for InstallUtil's part of Windows Installer: loads an installer assembly by its path,
// creates its RunInstaller(true) installers with a Context whose assemblypath is that path, and
// raises BeforeInstall then AfterInstall, or BeforeUninstall with /u, as .NET's Installer does.
// Mono's Installer.Rollback is empty, so each installer runs as a subclass whose Rollback throws
// as .NET's does when called from BeforeInstall.
// Usage: InstallHost.exe [/u] PATH-TO-ASSEMBLY
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace InstallHost
{
    public static class Program
    {
        class RolledBackException : Exception
        {
        }

        public static void Rollback(IDictionary savedState)
        {
            throw new RolledBackException();
        }

        public static int Main(string[] args)
        {
            bool uninstall = args[0] == "/u";
            string path = Path.GetFullPath(args[args.Length - 1]);
            // The installer's dependencies are resolved from its own folder, as for an assembly loaded from a path.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string dependency = Path.Combine(Path.GetDirectoryName(path), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dependency) ? Assembly.LoadFrom(dependency) : null;
            };
            var module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("InstallHostInstallers"), AssemblyBuilderAccess.Run).DefineDynamicModule("InstallHostInstallers");
            var installers = Assembly.LoadFrom(path).GetTypes()
                .Where(t => typeof(Installer).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller))
                .Select(t => (Installer)Activator.CreateInstance(UnderHost(module, t)))
                .ToList();
            var state = new Hashtable();
            try
            {
                foreach (var installer in installers)
                {
                    installer.Context = new InstallContext();
                    installer.Context.Parameters["assemblypath"] = path;
                }
                if (uninstall)
                    installers.ForEach(i => Raise(i, "OnBeforeUninstall", state));
                else
                {
                    installers.ForEach(i => Raise(i, "OnBeforeInstall", state));
                    installers.ForEach(i => Raise(i, "OnAfterInstall", state));
                }
            }
            catch (RolledBackException)
            {
                Console.Error.WriteLine("The install was rolled back.");
                return 1;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine((uninstall ? "Uninstall" : "Install") + " failed: " + ex.Message);
                return 1;
            }
            Console.WriteLine((uninstall ? "Uninstall" : "Install") + " finished.");
            return 0;
        }

        static void Raise(Installer installer, string method, IDictionary state)
        {
            try
            {
                typeof(Installer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { state });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        static Type UnderHost(ModuleBuilder module, Type installer)
        {
            var type = module.DefineType(installer.Name + "UnderHost", TypeAttributes.Public, installer);
            type.DefineDefaultConstructor(MethodAttributes.Public);
            var rollback = type.DefineMethod("Rollback", MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig, typeof(void), new[] { typeof(IDictionary) });
            var il = rollback.GetILGenerator();
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(Program).GetMethod("Rollback"));
            il.Emit(OpCodes.Ret);
            return type.CreateType();
        }
    }
}
