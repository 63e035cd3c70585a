/*
 * Hosts the upload either as a Windows service or, when started interactively, as a console app.
 * Both paths start the shared Controller through OnStart. Both stop through ServiceBase's stop
 * handling, which calls OnStop to dispose the timer and flush NLog.
 */
using System;

using System.ServiceProcess;
using NLog;
using SimpleEOD.Logic;

namespace SimpleEOD.WinService
{
    public class Program : ServiceBase
    {
        public Program()
        {
            ServiceName = "EOD Upload Service";
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                TWLogger.Logger.Info(ServiceName + " starting...");
                Controller.Instance.Start();
            }
            catch (Exception ex)
            {
                TWLogger.Logger.Error(ex, ServiceName + ": error starting...");
                // Pending log entries are flushed before rethrowing, so the start failure still
                // reaches the service manager.
                LogManager.Shutdown();
                throw;
            }
        }
        protected override void OnStop()
        {
            TWLogger.Logger.Info(ServiceName + " stopping...");
            Controller.Instance.Stop();
            TWLogger.Logger.Info(ServiceName + " stopped");
            LogManager.Shutdown();
        }
        static void Main(string[] args)
        {
            // This is set before OnStart logs anything, and Controller.Start later replaces it
            // with its own class logger.
            TWLogger.Logger = LogManager.GetCurrentClassLogger();

            using (Program service = new Program())
            {
                if (Environment.UserInteractive)
                {
                    Console.Title = typeof(Program).FullName ?? "";
                    // It is called directly because no service manager invokes it in console mode.
                    service.OnStart(null);
                    TWLogger.Logger.Info(AppDomain.CurrentDomain.FriendlyName + " started in CONSOLE mode. Press any key to exit..." + Environment.NewLine + "(WinService engine will still be running)");
                    Console.ReadKey();
                    service.Stop();
                }
                else
                    Run(service);
            }
        }
    }
}
