using System.ServiceProcess;

namespace BackupDRADATOSystem
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        static void Main()
        {
            // Hands the single backup service to the service control manager; Run blocks until it
            // stops.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new BackupService()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
