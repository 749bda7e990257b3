/*
 * Registers the service to run as LocalSystem and start automatically, using the settings in the
 * designer part of this class.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace BackupDRADATOSystem
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
