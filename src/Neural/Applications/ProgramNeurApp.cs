/*
 * Entry point that initializes the global application from the command line and opens one Windows
 * Forms window chosen by its mode flags. The flags are read through the App property, which
 * creates the global object on first use if it is missing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LORROTEC.Lib;
using LORROTEC.Num;
using LORROTEC.Neural;
using LORROTEC.Neural.NetApp;

namespace LORROTEC.Neural.Applications
{
    /// <summary>
    /// Main program for directly running ANN apps assembly application(s).
    /// </summary>
    public class ProgramNeurApp
    {

        /// <summary>
        /// Main function from which the program starts.
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        private static void Main(string[] args)
        {

            NeurApp.Init(args);

            // The banner goes to the console before any window starts; in normal mode the console
            // is hidden right after it.
            if (App.IsVerbose)
            {
                Console.WriteLine(Environment.NewLine + Environment.NewLine
                    + "Application for verification of ANN approximation " + Environment.NewLine
                    + "  capabilities on analytical tests." + Environment.NewLine);
            }

            // Modes are tested in this order, so when both -develop and -old are given, the
            // development window runs. Normal mode hides the console, while development mode keeps
            // it visible.
            if (App.IsNormalMode)
            {
                NeuralDemo nad = new NeuralDemo();
                UtilConsole.HideConsoleWindow();
                Application.Run(nad);
            }
            else if (App.IsDevelopMode)
            {
                NeuralDemo nad = new NeuralDemo();
                Application.Run(nad);
            }
            else if (App.IsOldMode)
            {
                // DemoNeural window instantiation & core code.
                DemoNeuralOld nad = new DemoNeuralOld();
                Application.Run(nad);
            }
            else if (App.IsOld1dMode)
            {
                NeuralApp1D nad = new NeuralApp1D();
                Application.Run(nad);
            }
            else if (App.IsOld2dMode)
            {
                NeuralApp2D nad = new NeuralApp2D(); ;
                Application.Run(nad);
            }
            else
            {
                // Failures while setting visual styles are ignored, so the window still opens.
                try
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                }
                catch { }
                RaltarenFormOld f = new RaltarenFormOld();
                Application.Run(f);
            }

        }

        /// <summary>
        /// Static property to get the application object that shall be available at various places.
        /// </summary>
        public static NeurApp App
        {
            get
            {
                // Double-checked test: the lock is taken only while the global object is missing,
                // and the flag is checked again inside it. The as cast yields null if Global holds
                // an object of another type.
                if (!ApplicationBase.InitializedGlobal)
                    lock (Util.LockGlobal)
                    {
                        if (!ApplicationBase.InitializedGlobal)
                            NeurApp.Init();
                    }
                return ApplicationBase.Global as NeurApp;
            }
        }

    }

}
