/*
 * Drives the Windows Service Control Manager through advapi32 P/Invoke to install, start, stop,
 * remove and query a service. Each public method runs on the thread pool, because starting and
 * stopping poll with Thread.Sleep. Every operation opens a manager handle, then a service handle,
 * runs its action and closes both in finally blocks, service handle first. Start and stop return
 * at once when the service is already in the target state; otherwise they send the request and
 * poll until the pending state ends. InstallAndStart uses the name it is given, while the other
 * methods use the fixed NomeServico.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace InstallServiceBackup.Utilities
{
    /// <summary>
    /// Flags lets rights be combined, as StartService and StopService do with query plus start or
    /// stop.
    /// </summary>
    [Flags]
    internal enum ServiceAccessRights
    {
        SERVICE_QUERY_STATUS = 0x00004,
        SERVICE_START        = 0x00010,
        SERVICE_STOP         = 0x00020,
        DELETE               = 0x10000,
        SERVICE_ALL_ACCESS   = 0xF01FF,
    }

    /// <summary>
    /// Passed to native calls that fill it, so field order and sizes must match the native
    /// SERVICE_STATUS layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class SERVICE_STATUS
    {
        public int dwServiceType;
        /// <summary>
        /// Typed as ServiceState so the native state value compares directly against its members.
        /// </summary>
        public ServiceState dwCurrentState;
        public int dwControlsAccepted;
        public int dwWin32ExitCode;
        public int dwServiceSpecificExitCode;
        public int dwCheckPoint;
        public int dwWaitHint;
    }

    /// <summary>
    /// Instala, inicia, para e remove o serviço de backup pelo gerenciador de serviços do Windows (advapi32).
    /// </summary>
    internal static class ServiceInstaller
    {
        private const string NomeServico = "BackupDRADATOSystem";
        private const int SERVICE_WIN32_OWN_PROCESS = 0x00000010;

        #region advapi32
        /// <summary>
        /// The ANSI "A" entry points match the default ANSI marshaling of the string parameters.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerA", SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, ScmAccessRights desiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "OpenServiceA", SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr hSCManager, string serviceName, ServiceAccessRights desiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "CreateServiceA", SetLastError = true)]
        private static extern IntPtr CreateService(IntPtr hSCManager, string serviceName, string displayName, ServiceAccessRights desiredAccess,
            int serviceType, ServiceBootFlag startType, ServiceError errorControl, string binaryPathName, string loadOrderGroup,
            IntPtr tagId, string dependencies, string serviceStartName, string password);

        [DllImport("advapi32.dll", EntryPoint = "StartServiceA", SetLastError = true)]
        private static extern bool StartService(IntPtr hService, int numServiceArgs, string[] serviceArgVectors);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ControlService(IntPtr hService, ServiceControl control, SERVICE_STATUS serviceStatus);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool QueryServiceStatus(IntPtr hService, SERVICE_STATUS serviceStatus);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DeleteService(IntPtr hService);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr hSCObject);
        #endregion

        public static Task InstallAndStart(string serviceName, string displayName, string fileName)
        {
            return Task.Run(() =>
            {
                IntPtr scm = AbrirGerenciador(ScmAccessRights.AllAccess);
                try
                {
                    // An existing service is opened rather than created, so running this again on
                    // an installed service only starts it.
                    IntPtr service = OpenService(scm, serviceName, ServiceAccessRights.SERVICE_ALL_ACCESS);
                    // If the service is absent, it is created as an own-process, auto-start
                    // service with fileName as its binary; a null account and password make it run
                    // as LocalSystem.
                    if (service == IntPtr.Zero)
                        service = CreateService(scm, serviceName, displayName, ServiceAccessRights.SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
                            ServiceBootFlag.SERVICE_AUTO_START, ServiceError.SERVICE_ERROR_NORMAL, fileName, null, IntPtr.Zero, null, null, null);
                    // Reached when both opening and creating failed.
                    if (service == IntPtr.Zero)
                        throw new ApplicationException("Não foi possível instalar o serviço " + serviceName + ".");
                    // The inner finally closes the service handle before the outer one closes the
                    // manager, even when starting throws.
                    try
                    {
                        IniciarServico(service);
                    }
                    finally
                    {
                        CloseServiceHandle(service);
                    }
                }
                finally
                {
                    CloseServiceHandle(scm);
                }
            });
        }

        public static Task Uninstall()
        {
            return Task.Run(() => ComServico(ServiceAccessRights.SERVICE_ALL_ACCESS, service =>
            {
                // A service that cannot be stopped throws here, so deletion is never attempted on
                // it.
                PararServico(service);
                if (!DeleteService(service))
                    throw new ApplicationException("Não foi possível desinstalar o serviço " + NomeServico + ".");
            }));
        }

        public static Task StartService()
        {
            // Query access is requested too, because IniciarServico reads the state before
            // starting and while waiting.
            return Task.Run(() => ComServico(ServiceAccessRights.SERVICE_QUERY_STATUS | ServiceAccessRights.SERVICE_START, IniciarServico));
        }

        public static Task StopService()
        {
            return Task.Run(() => ComServico(ServiceAccessRights.SERVICE_QUERY_STATUS | ServiceAccessRights.SERVICE_STOP, PararServico));
        }

        public static Task<ServiceState> GetServiceStatus()
        {
            return Task.Run(() =>
            {
                // Connect access is enough here; a zero handle from OpenService becomes
                // SERVICE_NOT_FOUND instead of an exception, but failing to open the manager still
                // throws.
                IntPtr scm = AbrirGerenciador(ScmAccessRights.SC_MANAGER_CONNECT);
                try
                {
                    IntPtr service = OpenService(scm, NomeServico, ServiceAccessRights.SERVICE_QUERY_STATUS);
                    if (service == IntPtr.Zero)
                        return ServiceState.SERVICE_NOT_FOUND;
                    try
                    {
                        return StatusServico(service);
                    }
                    finally
                    {
                        CloseServiceHandle(service);
                    }
                }
                finally
                {
                    CloseServiceHandle(scm);
                }
            });
        }

        private static IntPtr AbrirGerenciador(ScmAccessRights rights)
        {
            // Null machine and database names select the local computer's active services
            // database.
            IntPtr scm = OpenSCManager(null, null, rights);
            if (scm == IntPtr.Zero)
                throw new ApplicationException("Não foi possível abrir o gerenciador de serviços.");
            return scm;
        }

        /// <summary>
        /// Shared body for Uninstall, StartService and StopService: opens the fixed service with
        /// the given rights and runs the action, throwing if the service cannot be opened.
        /// </summary>
        private static void ComServico(ServiceAccessRights rights, Action<IntPtr> acao)
        {
            IntPtr scm = AbrirGerenciador(ScmAccessRights.SC_MANAGER_CONNECT);
            try
            {
                IntPtr service = OpenService(scm, NomeServico, rights);
                if (service == IntPtr.Zero)
                    throw new ApplicationException("Não foi possível encontrar o serviço " + NomeServico + ".");
                try
                {
                    acao(service);
                }
                finally
                {
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scm);
            }
        }

        private static ServiceState StatusServico(IntPtr service)
        {
            var status = new SERVICE_STATUS();
            // A failed query returns SERVICE_UNKNOWN, which callers treat as neither running nor
            // stopped.
            if (!QueryServiceStatus(service, status))
                return ServiceState.SERVICE_UNKNOWN;
            return status.dwCurrentState;
        }

        private static void IniciarServico(IntPtr service)
        {
            // Starting a service that is already running does nothing.
            if (StatusServico(service) == ServiceState.SERVICE_RUNNING)
                return;
            if (!StartService(service, 0, null))
                throw new ApplicationException("Não foi possível iniciar o serviço " + NomeServico + ".");
            // Throws if the state settles on anything but running, for example when the service
            // stops right after starting.
            if (!AguardarStatus(service, ServiceState.SERVICE_START_PENDING, ServiceState.SERVICE_RUNNING))
                throw new ApplicationException("Não foi possível iniciar o serviço " + NomeServico + ".");
        }

        private static void PararServico(IntPtr service)
        {
            if (StatusServico(service) == ServiceState.SERVICE_STOPPED)
                return;
            // ControlService requires a status buffer, so a fresh one is passed and its contents
            // are ignored.
            if (!ControlService(service, ServiceControl.STOP, new SERVICE_STATUS()))
                throw new ApplicationException("Não foi possível parar o serviço " + NomeServico + ".");
            if (!AguardarStatus(service, ServiceState.SERVICE_STOP_PENDING, ServiceState.SERVICE_STOPPED))
                throw new ApplicationException("Não foi possível parar o serviço " + NomeServico + ".");
        }

        /// <summary>
        /// Espera o serviço sair do estado pendente (até 30 segundos) e diz se chegou ao estado desejado.
        /// </summary>
        private static bool AguardarStatus(IntPtr service, ServiceState pendente, ServiceState desejado)
        {
            ServiceState status = StatusServico(service);
            // At most 120 polls of 250 ms, 30 seconds in all. A state that is not pending on entry
            // skips the wait, and one still pending after the limit returns false.
            for (int i = 0; status == pendente && i < 120; i++)
            {
                Thread.Sleep(250);
                status = StatusServico(service);
            }
            return status == desejado;
        }
    }
}
