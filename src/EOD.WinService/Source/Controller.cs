/*
 * Runs the periodic upload check behind the service through a shared Controller, which owns an
 * UploaderLogic and a thread-pool timer. Start must run before Stop. Each tick, CheckStatus
 * reloads settings and uploads the queue once the current hour reaches the configured upload hour.
 */
using SimpleEOD.Logic;
using System;
using NLog;
using System.Threading;
namespace SimpleEOD.WinService
{
    public class Controller
    {
        private UploaderLogic ulLogic;
        public static Controller Instance;
        private Timer uploadtimer;
        private int checkminutes;
        static Controller()
        {
            Instance = new Controller();
        }
        public Controller()
        {
            ulLogic = new UploaderLogic();
        }
        public void Start()
        {
            TWLogger.Logger = LogManager.GetCurrentClassLogger();
            TWLogger.Logger.Info("Loading control objects...");
            checkminutes = 10;
            // The first tick comes after one second, then one every checkminutes minutes; 10 gives
            // a period of 600000 ms.
            uploadtimer = new Timer(CheckStatus, null, 1000, checkminutes * 60000);
        }
        public void Stop()
        {
            uploadtimer.Dispose();
        }
        public void CheckStatus(object stateInfo)
        {
            try
            {
                // Settings are reloaded on every tick, so a changed upload time applies without a
                // restart.
                if (ulLogic.Load_Settings())
                {
                    TWLogger.Logger.Info("Checking the status of upload");
                    ulLogic.Save_Test_File();
                    var hour = ulLogic.Upload_Time.Hour;
                    // Only the hour is compared, so with an upload time of 18:30, every tick from
                    // 18:00 to midnight uploads.
                    if (DateTime.Now.Hour >= hour)
                    {
                        if (DateTime.Now.Hour < 24)
                        {
                            ulLogic.Load_Queue();
                            ulLogic.Upload_All_Files();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catching here keeps later ticks running.
                TWLogger.Logger.Error(e, "Error in Controller -> CheckStatus");
            }
        }
    }
}
