/*
 * Sets up Ninject dependency injection for the site: WebActivatorEx runs Start before the
 * application starts and Stop at shutdown. Start registers the per-request and Ninject HTTP
 * modules, then hands CreateKernel to one shared Bootstrapper, which builds the kernel and binds
 * each repository interface to its concrete class.
 */
using System;
using System.Web;

using Microsoft.Web.Infrastructure.DynamicModuleHelper;

using Ninject;
using Ninject.Web.Common;
using myZone.Models;
using System.Web.Http;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(myZone.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(myZone.App_Start.NinjectWebCommon), "Stop")]


namespace myZone.App_Start
{
    public static class NinjectWebCommon
    {
        private static readonly Bootstrapper bootstrapper = new Bootstrapper();
        public static void Start()
        {
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            bootstrapper.Initialize(CreateKernel);
           
        }

        public static void Stop()
        {
            bootstrapper.ShutDown();
        }

        /// <summary>
        /// Creates the kernel that will manage your application.
        /// </summary>
        /// <returns>The created kernel.</returns>
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<System.Web.IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // If any binding fails, the half-built kernel is disposed, and the rethrow lets
                // startup fail with the original exception.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
            // No scope is given, so each controller that asks for one of these interfaces gets a
            // new repository instance.
            kernel.Bind<IProduct>().To<ProductRepository>();
            kernel.Bind<ICategory>().To<CategoryRepository>();
            kernel.Bind<Iuser>().To<UserRepository>();
        }
    }
}
