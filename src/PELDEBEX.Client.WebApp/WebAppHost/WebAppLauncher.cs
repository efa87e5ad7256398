/*
 * Entry point of the web app host. It fixes the working directory, loads configuration and
 * logging, and claims a named mutex so that only one instance runs. It then reads an optional
 * port, builds the Autofac container and starts IWebApiService. After that it blocks until
 * IProcessManageService's token is cancelled. It returns 0 on shutdown, 1 on mutex, container or
 * start failure, and -1 for any other exception.
 */
using System;
using System.Threading;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Strings;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.LogProvider;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Utils.AutoFacDependencyInjection;
using PELDEBEX.Client.WebApp;

namespace WebAppHost
{
	internal class WebAppLauncher
	{
		private static ILogger logger;

		private static int Main(String[] args)
		{
			try
			{
				// Makes relative paths resolve against the executable's folder rather than the
				// launch folder.
				System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

				InitConfiguration();
				logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
				logger.LogInformation(StringResources.QIdkoPcN6(0), IntPtr.Size == 8 ? 64 : 32);
				System.Threading.ThreadPool.SetMaxThreads(4, 4);

				const Int32 defaultPort = 8087;
				// createdNew is false when another process already owns the mutex name, and this
				// process then exits with 1.
				var instanceMutex = new Mutex(true, WebAppInstanceConstants.WebAppMutexName, out Boolean createdNew);
				if (!createdNew)
				{
					logger.LogError("Can't Create Mutex!");
					return 1;
				}

				Int32 port = defaultPort;

				if (args != null)
				{
					Int32 index = 0;
					for (; index < args.Length; index++)
					{
						if (args[index].EqualsInvariant("--WebApp-Port"))
						{
							break;
						}
					}

					// Example: with args {"--WebApp-Port", "9000"}, the flag is found at index 0
					// and the port becomes 9000. If the flag is absent or last, or the value is
					// not a number, or it falls outside 8000–65534, the port stays 8087.
					if (index < args.Length - 1)
					{
						index++;
						if (Int32.TryParse(args[index], out Int32 parsedPort))
						{
							if (parsedPort >= 8000 && parsedPort < 65535)
							{
								port = parsedPort;
							}
						}
					}
				}

				try
				{
					InitDependencyInjection();
				}
				catch (Exception ex)
				{
					logger.LogError(ex, "Init Dependency Injection Failed!");
					return 1;
				}

				logger.LogInformation("Service Port: {Port}", port);
				try
				{
					ApplicationDependencyInjection.ServiceProvider.GetService<IWebApiService>().Start(port);
				}
				catch (Exception ex)
				{
					logger.LogError(ex, "Start WebAppService Failed!");
					return 1;
				}
				
				logger.LogInformation("WebAppService Started!");

				var processManageService = ApplicationDependencyInjection.ServiceProvider.GetService<IProcessManageService>();

				while (!processManageService.Token.IsCancellationRequested)
				{
					Thread.Sleep(100);
				}

				// Keeps the mutex referenced so it can't be collected, and its handle closed,
				// while the service runs.
				GC.KeepAlive(instanceMutex);

				logger.LogInformation("Shutting Down");

				return 0;
			}
			catch (Exception ex)
			{
				// logger is null if the failure happened before it was created.
				logger?.LogError(ex, "Global Exception Occurred");
				return -1;
			}
		}

		private static void InitDependencyInjection()
		{
			var builder = new Autofac.ContainerBuilder();
			// The lambdas read the static ServiceProvider only at resolve time, after it is
			// assigned at the end of this method.
			builder.Register<IExtendServiceProvider>(context => ApplicationDependencyInjection.ServiceProvider).As<IExtendServiceProvider>();
			builder.Register<IExtendServiceProvider>(context => ApplicationDependencyInjection.ServiceProvider).As<IServiceProvider>();

			WebAppDependencies.Init(builder);
			WebApiDependencies.Init(builder);

			ApplicationDependencyInjection.ServiceProvider = new PELDEBEX.Utils.AutoFacDependencyInjection.ServiceProvider(builder);
		}

		private static void InitConfiguration()
		{
			GlobalConfigurationUtils.InitConfiguration(typeof(WebAppLauncher).Assembly, null, "Client.WebApp.Admin.dll.config");
			LogProviderUtils.InitLogging();
		}
	}
}
