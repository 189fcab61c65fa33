// Stand-in for WebActivatorEx, which is not served here: at pre-start it calls the start methods that the
// site's assembly names, and the shutdown methods when the application unloads.
using System;
using System.Linq;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName);
        }

        public MethodInfo Method { get; private set; }
    }

    public sealed class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            var methods = typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>().ToList();
            foreach (var m in methods.Where(m => !(m is ApplicationShutdownMethodAttribute)))
                m.Method.Invoke(null, null);
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                foreach (var m in methods.OfType<ApplicationShutdownMethodAttribute>())
                    m.Method.Invoke(null, null);
            };
        }
    }
}
