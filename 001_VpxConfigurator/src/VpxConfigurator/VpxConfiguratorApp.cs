using System;
using System.Windows.Forms;
using VpxConfigurator.Log;
using VpxConfigurator.UserInterface;

namespace VpxConfigurator
{
    /// <summary>
    /// Entry point for Windows application
    /// </summary>
    static class VpxConfiguratorApp
    {
        /// <summary>
        /// Defaults: tester mode off and the upgrade step on, unless a switch says otherwise.
        /// </summary>
        static bool _tester = false;
        static bool _upgrade = true;
        
        /// <summary>
        /// True if running as tester firmware using /TESTER parameter
        /// </summary>
        public static bool Tester
        {
        	get { return _tester; }
        }
        
        /// <summary>
        /// True if configurator should run the upgrade step on startup
        /// </summary>
        public static bool Upgrade
        {
        	get { return _upgrade; }
        }
        
        /// <returns>Directory where VPX files are stored</returns>
        public static string GetVpxDirectory()
        {
        	string dir = System.IO.Path.Combine( Environment.GetFolderPath( System.Environment.SpecialFolder.ProgramFiles ), "Common Files", "BraneRia", "vpx" );
        	return dir;
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Runs before anything reads Tester or Upgrade.
            parseArgs(args);

            // VPX_IP points the VP-X address at another machine (e.g. a stand-in on 127.0.0.1)
            string vpxIp = Environment.GetEnvironmentVariable( "VPX_IP" );
            // An unset or empty VPX_IP keeps the built-in address. It is set before the connection
            // dialog can use it.
            if( !String.IsNullOrEmpty( vpxIp ) )
            {
                VpxLink.IpAddress.VPX = vpxIp;
            }
            
            Logger.Initialize();

            MainForm mainForm = new MainForm();
            mainForm.Show();
            // The form is shown first so the connection dialog opens over it.
            mainForm.ShowConnectionDialog();
            
            Application.Run( mainForm );
        }
        
        private static void parseArgs( string[] args )
        {
        	// Switches match in any case and in any position. Repeats do no harm, and other
        	// arguments are ignored.
        	foreach( string arg in args )
        	{
		        if( arg.ToUpper() == "/TESTER" )
		        {
		        	_tester = true;
		        }
        	}

        	foreach( string arg in args )
        	{
        		if( arg.ToUpper() == "/NOUP" )
        		{
        			_upgrade = false;
        		}
        	}
        }
    }
}
