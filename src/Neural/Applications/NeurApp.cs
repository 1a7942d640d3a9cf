/*
 * Sets up the application's single global object and turns its command line into option fields.
 * The static Init methods create the instance once under a lock, after InitApp has run. The
 * overload that takes arguments then parses them on that global instance. Parsing lets the base
 * class go first, then sets a flag for each recognized switch, clears the normal-mode flag for
 * each mode switch, and keeps the first unrecognized argument that names an existing directory.
 * The post-initialization hook ends by printing a framed notice to the console.
 */
using System;
using System.IO;
using LORROTEC.Lib;

namespace LORROTEC.Neural.Applications
{

    /// <summary>
    /// Application main singleton class.
    /// </summary>
    public class NeurApp : ApplicationBase
    {

        /// <summary>
        /// Default constructor of the application main singleton class.
        /// </summary>
        public NeurApp()
            : base("NeurApp", 1, 3, "Release") { }

        #region Initialization and finalization

        protected override void ModuleInitializationBefore()
        {
            base.ModuleInitializationBefore();
            // The base initialization runs first, so these assignments override whatever it set.
            Expires = false;
            AuthorFirstName = "John Doe, Jane Roe";
        }

        protected override void ModuleInitializationAfter()
        {
            base.ModuleInitializationAfter();
            // The notice is printed only after the base class has finished its own
            // post-initialization step.
            LaunchInitNotice();
        }

        #endregion

        // Optional commandline arguments
        public string WorkingDirectory = null;
        protected const string StrVerbose = "-verbose";
        protected const string StrDevelop = "-develop";
        protected const string StrOld = "-old";
        protected const string StrOld1d = "-old1d";
        protected const string StrOld2d = "-old2d";

        // User options from commandline
        public bool IsNormalMode = true;
        public bool IsVerbose = false;
        public bool IsDevelopMode = false;
        public bool IsOldMode = false;
        public bool IsOld1dMode = false;
        public bool IsOld2dMode = false;
        
        /// <summary>
        /// Parse commandline arguments.
        /// </summary>
        public override void ParseCommandlineArguments(string[] args)
        {
            // Let base class parse arguments.
            base.ParseCommandlineArguments(args);

            // Parse arguments and set options accordingly
            int i = 0;
            // Walks the argument list held by the base class after its parse, not the raw args
            // array.
            while(i < NumCommandlineArguments)
            {

                string arg = CommandlineArguments[i];
                // Switches match case-insensitively, so -Verbose and -OLD act like their lowercase
                // forms; the unlowered text is kept for the directory check.
                string lowArg = arg.ToLower();

                if (lowArg == StrVerbose)
                {
                    // Verbose leaves IsNormalMode untouched, so it combines with any mode.
                    this.IsVerbose = true;
                }
                else if (lowArg == StrDevelop)
                {
                    this.IsDevelopMode = true;
                    // Every mode switch clears IsNormalMode, and several may be given together;
                    // the caller picks one by checking them in a fixed order.
                    IsNormalMode = false;
                }
                else if (lowArg == StrOld)
                {
                    this.IsOldMode = true;
                    IsNormalMode = false;
                }
                else if (lowArg == StrOld1d)
                {
                    this.IsOld1dMode = true;
                    IsNormalMode = false;
                }
                else if (lowArg == StrOld2d)
                {
                    this.IsOld2dMode = true;
                    IsNormalMode = false;
                }
                else
                {
                    // Only the first unrecognized argument that names an existing directory is
                    // kept: with args dirA dirB where both exist, WorkingDirectory becomes dirA
                    // and dirB is ignored. An exception during the check is discarded and the
                    // argument is skipped.
                    if (String.IsNullOrEmpty(WorkingDirectory))
                        try
                        {
                            if (Directory.Exists(arg))
                            {
                                WorkingDirectory = arg;
                            }
                        }
                        catch { }
                }

                ++i;
            }
        }

        /// <summary>
        /// Print a notice to the Console output.
        /// </summary>
        public override void LaunchInitNotice()
        {

            const int width = 8;
            const int leftMargin = 2;
            const int rightMargin = 2;
            const int customLength = 0;
            const int blanksTop = 0;

            Console.WriteLine();
            // The frame constants are passed through unchanged, and the blank lines around the
            // frame separate it from other console output.
            Console.WriteLine(Module.DecorationFrameDashed(NoticeShort(), 
                width, leftMargin, rightMargin, customLength, blanksTop));
            Console.WriteLine();
            Console.WriteLine();

        }

        /// <summary>
        /// Initialize the application, create and initialize a main singleton class object.
        /// </summary>
        public static void Init(string[] args)
        {
            // Init must run first so that Global exists. Calling this again skips creation but
            // parses again, and flags set earlier stay true because parsing never resets them.
            Init();
            Global.ParseCommandlineArguments(args);
        }

        /// <summary>
        /// Initialize the application, create and initialize a main singleton class object.
        /// </summary>
        public static new void Init()
        {
            lock (lockGlobal)
            {
                // Checking inside the lock lets concurrent callers create only one instance, and
                // InitApp runs before the constructor.
                if (!InitializedGlobal)
                {
                    InitApp();
                    Global = new NeurApp();
                }
            }
        }

    }

}
