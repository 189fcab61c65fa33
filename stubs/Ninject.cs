// Stand-in for Ninject and Ninject.Web.Common, which are not served here: only what App_Start/NinjectWebCommon calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IServiceProvider, IDisposable
    {
        Binding<T> Bind<T>();
    }

    public class Binding<T>
    {
        private readonly StandardKernel kernel;
        public Binding(StandardKernel k) { kernel = k; }

        public void To<U>() where U : T
        {
            kernel.bindings[typeof(T)] = () => kernel.GetService(typeof(U));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public Binding<T> Bind<T>()
        {
            return new Binding<T>(this);
        }

        // a bound type through its binding, a class through its constructor with the most parameters, else null
        public object GetService(Type type)
        {
            Func<object> binding;
            if (bindings.TryGetValue(type, out binding))
                return binding();
            if (!type.IsClass || type.IsAbstract || type == typeof(string))
                return null;
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return ctor == null ? null : ctor.Invoke(ctor.GetParameters().Select(p => GetService(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel.GetService, t => new object[0]);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    // starts the http module bound in the kernel
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            ((IHttpModule)new Bootstrapper().Kernel.GetService(typeof(IHttpModule))).Init(context);
        }

        public void Dispose() { }
    }

    // nothing is bound in request scope, so nothing is released at the end of a request
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    // no property of the application takes injection
    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }
}
