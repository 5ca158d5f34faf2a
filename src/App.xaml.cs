/*
 * Installs up to three driver INF files sitting beside the executable and then runs a setup script
 * from the same folder, all before any window is shown. The constructor checks for each file, and
 * only the ones that exist are handled. Each INF is passed to PnPUtil with "-i -a", and the script
 * runs hidden. Every step waits for its process to finish, so they run strictly one after another:
 * Extension.inf, SetupIOC_Component.inf, IOCHid.inf, then setup.cmd.
 */
using System;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Security.Principal;

namespace IOCLauncher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // This process object is used only for setup.cmd; each INF install builds its own.
            Process cp = new Process();
            // StartupPath has no trailing separator, so every path below adds "\\" before the file
            // name.
            string s_path = System.Windows.Forms.Application.StartupPath;
            if (File.Exists(s_path + "\\" + "Extension.inf") == true)
            {
                ProcessStartInfo PSInfo = new ProcessStartInfo();
                PSInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\PNPUtil.exe";
                //PNPUtilを呼ぶ
                PSInfo.UseShellExecute = false;
                // The INF path is quoted so that a startup folder containing spaces still reaches
                // PnPUtil as one argument.
                PSInfo.Arguments = "-i -a " + "\"" + s_path
                                            + "\\" + "Extension.inf" + "\"";
                PSInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // CreateNoWindow only takes effect because UseShellExecute is false.
                PSInfo.CreateNoWindow = true;
                DirectoryInfo DI = new DirectoryInfo(PSInfo.FileName);
                // The parent of the PnPUtil path is the system folder, which becomes the working
                // directory.
                PSInfo.WorkingDirectory = DI.Parent.FullName;
                Process process = new Process();
                process.StartInfo = PSInfo;
                process.Start();
                // The exit code is not read, so the next step runs whether or not this install
                // succeeded.
                process.WaitForExit();
            }
            if (File.Exists(s_path + "\\" + "SetupIOC_Component.inf") == true)
            {
                ProcessStartInfo PSInfo = new ProcessStartInfo();
                PSInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\PNPUtil.exe";
                //PNPUtilを呼ぶ
                PSInfo.UseShellExecute = false;
                PSInfo.Arguments = "-i -a " + "\"" + s_path
                                            + "\\" + "SetupIOC_Component.inf" + "\"";
                PSInfo.WindowStyle = ProcessWindowStyle.Hidden;
                PSInfo.CreateNoWindow = true;
                DirectoryInfo DI = new DirectoryInfo(PSInfo.FileName);
                PSInfo.WorkingDirectory = DI.Parent.FullName;
                Process process = new Process();
                process.StartInfo = PSInfo;
                process.Start();
                process.WaitForExit();
            }
            if (File.Exists(s_path + "\\" + "IOCHid.inf") == true)
            {
                ProcessStartInfo PSInfo = new ProcessStartInfo();
                PSInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\PNPUtil.exe";
                //PNPUtilを呼ぶ
                PSInfo.UseShellExecute = false;
                PSInfo.Arguments = "-i -a " + "\"" + s_path
                                            + "\\" + "IOCHid.inf" + "\"";
                PSInfo.WindowStyle = ProcessWindowStyle.Hidden;
                PSInfo.CreateNoWindow = true;
                DirectoryInfo DI = new DirectoryInfo(PSInfo.FileName);
                PSInfo.WorkingDirectory = DI.Parent.FullName;
                Process process = new Process();
                process.StartInfo = PSInfo;
                process.Start();
                process.WaitForExit();
            }
            if (File.Exists(s_path + "\\" + "setup.cmd") == true)
            {
                cp.StartInfo.FileName = s_path + "\\" + "setup.cmd";
                cp.StartInfo.Arguments = "";
                cp.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cp.Start();
                cp.WaitForExit();
            }
            // Exiting inside the constructor ends the process with code 0 before the WPF
            // application can start or show a window.
            Environment.Exit(0);
        }
    }
}
