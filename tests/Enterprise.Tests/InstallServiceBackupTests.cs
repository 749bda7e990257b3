using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static Enterprise.Tests.BackupDRADATOSystemTests;

namespace Enterprise.Tests
{
    /// <summary>006 InstallServiceBackup: the window installs, starts, stops and removes 002's service through the stubs/advapi32 service manager.</summary>
    public class InstallServiceBackupTests
    {
        /// <summary>The installer beside the backup service, and the stand-in service manager's folder (ADVAPI32_DIR) of the test.</summary>
        static string Preparar(string nome)
        {
            // The installer is copied into the service's own test folder, and the first test
            // checks that the path it records is BackupDRADATOSystem.exe in that folder.
            string pasta = BackupDRADATOSystemTests.Preparar(nome);
            File.Copy(Processo.Exe("InstallServiceBackup.exe"), Path.Combine(pasta, "InstallServiceBackup.exe"));
            return pasta;
        }

        /// <summary>
        /// The first line of this file holds the path of the installed program; the file is gone
        /// once the service is removed.
        /// </summary>
        static string Instalado(string pasta) => Path.Combine(pasta, "scm", "BackupDRADATOSystem.service");

        static bool Rodando(string pasta)
        {
            string trava = Path.Combine(pasta, "scm", "BackupDRADATOSystem.lock");
            // A live process has a directory under /proc. A lock file or scm folder that does not
            // exist raises an IOException subclass, which reads as not running.
            try { return Directory.Exists("/proc/" + File.ReadAllText(trava).Trim()); }
            catch (IOException) { return false; }
        }

        static void Encerrar(string pasta)
        {
            string trava = Path.Combine(pasta, "scm", "BackupDRADATOSystem.lock");
            // This runs from each test's finally block, so a started service does not outlive a
            // failed assertion.
            if (Rodando(pasta)) Rodar("kill", File.ReadAllText(trava).Trim());
        }

        static ProcessStartInfo Janela(string pasta, string args, string display)
        {
            var psi = new ProcessStartInfo("mono", "InstallServiceBackup.exe " + args) { WorkingDirectory = pasta, UseShellExecute = false };
            psi.EnvironmentVariables["ADVAPI32_DIR"] = Path.Combine(pasta, "scm");
            psi.EnvironmentVariables["DISPLAY"] = display;
            return psi;
        }

        [Fact]
        public void MenosIInstalaEIniciaOServicoEMenosUParaERemove()
        {
            string pasta = Preparar("install-iu");
            try
            {
                // Without a display the window could not be created, so even the switch-driven run
                // gets the caller's DISPLAY and 60 seconds to finish.
                using (var p = Process.Start(Janela(pasta, "-i", Environment.GetEnvironmentVariable("DISPLAY"))))
                    Assert.True(p.WaitForExit(60000));
                Assert.Equal(Path.Combine(pasta, "BackupDRADATOSystem.exe"), File.ReadLines(Instalado(pasta)).First());
                Assert.True(Rodando(pasta));
                // A dump under bk1 shows that the service really started its work, not just that a
                // PID was written.
                Esperar(() => Dumps(pasta, "bk1").Length == 1, "o dump do serviço iniciado");

                using (var p = Process.Start(Janela(pasta, "-u", Environment.GetEnvironmentVariable("DISPLAY"))))
                    Assert.True(p.WaitForExit(60000));
                Assert.False(File.Exists(Instalado(pasta)));
                Assert.False(Rodando(pasta));
            }
            finally { Encerrar(pasta); }
        }

        [Fact]
        public void BotoesSeguemOStatusInstalarPararIniciarDesinstalar()
        {
            // the window on an X display of its own, clicked with xdotool as a user clicks it
            int n = Enumerable.Range(150, 100).First(i => !File.Exists("/tmp/.X11-unix/X" + i));
            string display = ":" + n, pasta = Preparar("install-botoes");
            var xvfb = Process.Start(new ProcessStartInfo("Xvfb", display + " -screen 0 800x600x24") { UseShellExecute = false, RedirectStandardError = true });
            Process janela = null;
            try
            {
                Esperar(() => File.Exists("/tmp/.X11-unix/X" + n), "o Xvfb", 10);
                janela = Process.Start(Janela(pasta, "", display));
                // The --sync option blocks until a window with that title exists; head -1 keeps
                // only the first window id it prints.
                string w = Rodar("bash", "-c \"DISPLAY=" + display + " xdotool search --sync --name 'InstallSevice Backup' | head -1\"").Trim();
                // The --shell output has lines such as X=10, Y=20, WIDTH=400 and HEIGHT=300, which
                // become a name-to-integer map.
                var geo = Rodar("bash", "-c \"DISPLAY=" + display + " xdotool getwindowgeometry --shell " + w + "\"")
                    .Split('\n').Where(l => l.Contains("=")).ToDictionary(l => l.Split('=')[0], l => int.Parse(l.Split('=')[1]));
                void clicar(int botao)   // the 4 buttons share the bottom row: Instalar, Desinstalar, Iniciar, Parar
                {
                    // The inner width is cut into 8 parts and button b sits at part 2b+1, its
                    // slot's centre. With X=0 and WIDTH=424, b=0 gives 12+400*1/8=62 and b=3 gives
                    // 12+400*7/8=362. Multiplying before dividing keeps the integer maths exact.
                    int x = geo["X"] + 12 + (geo["WIDTH"] - 24) * (2 * botao + 1) / 8, y = geo["Y"] + geo["HEIGHT"] - 28;
                    Rodar("bash", "-c \"DISPLAY=" + display + " xdotool mousemove " + x + " " + y + " click 1\"");
                }

                Thread.Sleep(1000);   // the status is read on Load: only Instalar is enabled
                // Parar is still disabled here, so this click must change nothing; the next step
                // then proves Instalar alone both installs and starts.
                clicar(3);
                clicar(0);
                Esperar(() => Rodando(pasta), "instalado e em execução");
                Assert.True(File.Exists(Instalado(pasta)));
                // Each pause gives the window time to take in the new status before the next
                // click.
                Thread.Sleep(1000);
                clicar(3);
                Esperar(() => !Rodando(pasta), "parado");
                Thread.Sleep(1000);
                clicar(2);
                Esperar(() => Rodando(pasta), "iniciado");
                Thread.Sleep(1000);
                clicar(1);
                Esperar(() => !File.Exists(Instalado(pasta)) && !Rodando(pasta), "desinstalado");

                File.Delete(Path.Combine(pasta, "BackupDRADATOSystem.exe"));   // without the service's program: installed, can't start
                Thread.Sleep(1000);
                clicar(0);
                // Any window id printed means a window titled exactly Erro appeared within 30
                // seconds.
                Assert.NotEqual("", Rodar("bash", "-c \"DISPLAY=" + display + " timeout 30 xdotool search --sync --name '^Erro$'\"").Trim());   // "Não foi possível iniciar o serviço"
                Assert.True(File.Exists(Instalado(pasta)));
                Assert.False(Rodando(pasta));
            }
            finally
            {
                if (janela != null && !janela.HasExited) janela.Kill();
                Process.Start("kill", xvfb.Id.ToString()).WaitForExit();   // SIGTERM: Xvfb removes its socket and lock file, which a kill leaves
                xvfb.WaitForExit(5000);
                // The service is killed last, after the window that could restart it has been
                // closed.
                Encerrar(pasta);
            }
        }
    }
}
