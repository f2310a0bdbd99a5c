using System;
using System.Windows;

namespace IXVEVO.SCCM.PolicyManagement.Example
{
    /// <summary>
    /// The host's part only: opens PolicyListWindow over a PolicyListViewModel and runs it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The Application comes first: the pack URIs of the windows and images need it.
            Application app = new Application();
            PolicyListWindow window = new PolicyListWindow();
            window.DataContext = new PolicyListViewModel();
            app.Run(window);
        }
    }
}
