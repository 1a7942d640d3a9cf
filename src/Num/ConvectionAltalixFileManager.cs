/*
 * Exchanges data with an external solver through plain text files in RootDirectory: input
 * parameters go out one per line, and output values come back from a comma-separated file. The
 * executable, input and output paths are cached in backing fields. Each path is rebuilt from a
 * directory and a file name when first read after its setter clears it. The one-argument
 * WriteInputParameters checks the vector and passes it to the path overload. The one-argument
 * ReadOutputValues returns null until the output file exists and parses, then checks the count.
 * Nearly every member runs under Lock.
 */
using System;
using System.Globalization;
using System.IO;
using LORROTEC.Lib;
using LORROTEC.Num;



namespace LORROTEC.Num
{
    /// <summary>
    /// Every member except the constructor and the one-argument WriteInputParameters takes Lock.
    /// Getters such as ExecutablePath read other locked properties while already holding Lock. That
    /// nesting relies on C# lock being re-entrant for the same thread.
    /// </summary>
    public class ConvectionAltalixFileManager : SimCastingAltalixFileManager, IResponseEvaluatorVectorSimple, ILockable
    {

        public string _executableFilename = "2DNatConvCavity.exe";

        public string OptInputJsonFilename = "input.txt";
        public string OptOutputJsonFilename = "output.txt"; // output file

        protected int _numInputParameters = 2;
        protected int _numOutputValues = 3;
        protected int _numProcessors = 1;

        /// <summary>
        /// Only the root directory comes from the caller; the two name strings passed to the base
        /// constructor are fixed.
        /// </summary>
        public ConvectionAltalixFileManager(string rootDirectory)
            : base(rootDirectory, "DummyPNm", "DummySNm")
        { }




        public virtual string ExecutableFilename
        {
            get
            {
                lock (Lock)
                {
                    return _executableFilename;
                }
            }

            set
            {
                lock (Lock)
                {
                    _executableFilename = value;
                }
            }
        }

        public override string ExecutablePath
        {
            get
            {
                lock (Lock)
                {
                    if (_executablePath == null)
                    {
                        // The path is built once and cached. For example, a root of C:\run gives
                        // C:\run\2DNatConvCavity.exe, and that value stays until the setter or
                        // ExecutableDirpath's setter resets _executablePath.
                        _executablePath = Path.Combine(ExecutableDirpath, ExecutableFilename);
                    }
                    return _executablePath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Only the file-name part of the given path is kept, and its directory is
                        // dropped. Clearing the cache makes the next get recombine that name with
                        // ExecutableDirpath. A null or empty value just clears the cache and keeps
                        // the current name.
                        ExecutableFilename = Path.GetFileName(value);
                    }
                    _executablePath = null;
                }
            }
        }

        public override string ExecutableDirpath
        {
            get
            {
                lock (Lock)
                {
                    if (_executableDirpath == null)
                    {
                        // With no directory cached, the executable is looked for in RootDirectory
                        // itself.
                        _executableDirpath = RootDirectory;
                    }
                    return _executableDirpath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        char lastChar = value[value.Length - 1];
                        // A trailing separator is added first so that GetDirectoryName returns the
                        // folder itself rather than its parent. For example, /a/b becomes /a/b/,
                        // GetDirectoryName gives /a/b, and GetFileName gives b.
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                        {
                            value += Path.DirectorySeparatorChar;
                        }
                        _executableDirname = Path.GetFileName(Path.GetDirectoryName(value));

                    }
                    // The given path is not stored here; only its last folder name is kept in
                    // _executableDirname, and the cached directory is cleared so the getter
                    // recomputes it.
                    _executableDirpath = null;
                    RootDirectoryContainingFilepath = null;
                    // This goes through the ExecutablePath setter with null, which clears the
                    // cached executable path but keeps ExecutableFilename.
                    ExecutablePath = null;
                }
            }
        }

        public string InputPath
        {
            get
            {
                lock (Lock)
                {
                    throw new NotImplementedException();
                }
            }
            set
            {
                lock (Lock)
                {
                    throw new NotImplementedException();
                }
            }
        }

        public string OutputPath
        {
            get
            {
                lock (Lock)
                {
                    throw new NotImplementedException();
                }
            }
            set
            {
                lock (Lock)
                {
                    throw new NotImplementedException();
                }
            }
        }


        public override string OptInputJsonPath
        {
            get
            {
                lock (Lock)
                {
                    if (_optInputJsonPath == null)
                    {
                        // Same lazy pattern as ExecutablePath: the path is RootDirectory combined
                        // with OptInputJsonFilename, and it is cached until the setter sets it to
                        // null.
                        _optInputJsonPath = Path.Combine(RootDirectory, OptInputJsonFilename);
                    }
                    return _optInputJsonPath;
                }

            }
            protected set
            {
                lock (Lock)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        OptInputJsonFilename = Path.GetFileName(value);
                    }
                    _optInputJsonPath = null;
                }
            }
        }

        /// <summary>
        /// No lock is held here; each property read below takes Lock on its own.
        /// </summary>
        public override void WriteInputParameters(IVector inputParameters)
        {
            if (inputParameters == null)
                throw new ArgumentNullException("Vector of input parameters not specified (null reference).");

            if (inputParameters.Length < 1)
                throw new ArgumentException("Invalid vector of input parameters: dimension is 0.");

            // If the count were zero or negative, it would be adopted from the vector. With this
            // class's setter, that assignment succeeds only for a length of 2 and throws for any
            // other.
            if (NumInputParameters != inputParameters.Length)
            {
                if (NumInputParameters <= 0)
                    NumInputParameters = inputParameters.Length;
                else
                    throw new ArgumentException("Invalid number of input parameters to be written: " + inputParameters.Length +
                            ", should be " + NumInputParameters + ".");
            }

            // The overload checks the vector again, this time under Lock, and requires an exact
            // length match before writing.
            WriteInputParameters(inputParameters, OptInputJsonPath);

        }


        public override string OptOutputJsonPath
        {
            get
            {
                lock (Lock)
                {
                    if (_optOutputJsonPath == null)
                    {
                        _optOutputJsonPath = Path.Combine(RootDirectory, OptOutputJsonFilename);
                    }
                    return _optOutputJsonPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        OptOutputJsonFilename = Path.GetFileName(value);
                    }
                    _optOutputJsonPath = null;
                }
            }
        }


        public override void ReadOutputValues(ref IVector outputValues)
        {
            lock (Lock)
            {
                // A missing output file gives a null vector instead of an exception, so callers
                // can poll until the solver has written its results.
                if (!File.Exists(OptOutputJsonPath))
                {
                    outputValues = null;
                    return;
                }

                try
                {
                    // Any failure in parsing, such as a half-written file or too few lines, is
                    // caught and also turns into a null vector.
                    ReadOutputValues(ref outputValues, OptOutputJsonPath);
                }
                catch
                {
                    // We ignore these errors, since some actions are performed in parallel,
                    // and it is a question of luck whether the files will be ready to be read.
                    outputValues = null;
                    return;
                }

                // These checks run only after a successful parse, so their exceptions reach the
                // caller.
                if (outputValues == null)
                    throw new InvalidDataException("The read-in vector of output values is null.");

                if (outputValues.Length < 1)
                    throw new InvalidDataException("The read-in vector of output values has dimension less than 1.");

                if (NumOutputValues != outputValues.Length)
                {
                    if (NumOutputValues <= 0)
                        NumOutputValues = outputValues.Length;
                    else
                        throw new ArgumentException("Invalid number of read-in output values: " + outputValues.Length +
                                ", should be " + NumOutputValues + ".");
                }


            }
        }

        public override int NumInputParameters
        {
            get
            {
                lock (Lock)
                {
                    return _numInputParameters;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Only 2 is accepted; any other value, including 0, throws and leaves the
                    // count unchanged.
                    if (value != 2)         
                        throw new ArgumentException("Number of input parameters must be 2.");
                    _numInputParameters = value;
                }
            }
        }



        public override int NumOutputValues
        {
            get
            {
                lock (Lock)
                {
                    return _numOutputValues;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Only 3 is accepted, matching the three lines read back from the output file.
                    if (value != 3)
                        throw new ArgumentException("Number of output values must be 3.");
                    _numOutputValues = value;
                }
            }
        }



        public virtual int NumProcessors
        {
            get
            {
                lock (Lock)
                {
                    return _numProcessors;
                }
            }
            set
            {
                lock (Lock)
                {
                    // The count is written as the last line of the input file, so it must be at
                    // least 1.
                    if (value < 1)
                        throw new ArgumentException("Number of processors can not be less than 1.");
                    _numProcessors = value;
                }
            }

        }

        public override void ReadInputParameters(ref IVector inputParameters)
        {
            lock (Lock)
            {
                throw new NotImplementedException("Reading input parameters is not implemented.");
            }
        }

        

        
        public virtual void WriteInputParameters(IVector inputParameters, string inputPath)
        {
            lock (Lock)
            {
                if (inputParameters == null)
                    throw new ArgumentNullException("Vector of input parameters not specified (null reference).");

                // The vector must have exactly NumInputParameters entries; a longer vector is
                // rejected too.
                if ((inputParameters.Length != NumInputParameters))
                    throw new ArgumentException("Invalid vector of input parameters: dimension is less than " + NumInputParameters + ".");

                // StreamWriter replaces any existing file, and disposing it at the end of the
                // using block flushes the lines to disk.
                using (TextWriter txtwr = new StreamWriter(inputPath))
                {
                    // Writing input parameters, one per line:
                    for (int i = 0; i < NumInputParameters; i++)
                    {
                        // Invariant culture keeps a dot as the decimal separator whatever the
                        // machine locale, so 0.5 is written as 0.5, not 0,5.
                        txtwr.WriteLine(inputParameters[i].ToString(CultureInfo.InvariantCulture));
                    }


                    txtwr.WriteLine(NumProcessors.ToString());

                }
            }
        }


        public virtual void DeleteOutputFiles()
        {
            lock (Lock)
            {
                // ReadOutputValues treats an existing output file as ready to read, so deleting it
                // before a new run keeps the previous run's values from being picked up.
                if (File.Exists(OptOutputJsonPath))
                    File.Delete(OptOutputJsonPath);



            }
        }

       
       

        public virtual void ReadOutputValues(ref IVector outputValues, string outputPath)
        {
            lock (Lock)
            {
               
                // The result is indexed by line, then by comma-separated field; only the first
                // field of each of the first NumOutputValues lines is used.
                string[][] outputParametersAsLines = UtilCsv.LoadCsv(outputPath);

                // A vector passed in with the right length is filled in place; a null or wrongly
                // sized one is replaced by a new Vector.
                bool resize = true;
                if (outputValues != null)
                    if (outputValues.Length == NumOutputValues)
                        resize = false;

                if (resize)
                    outputValues = new Vector(NumOutputValues);

                // Reading output values:
                for (int i = 0; i < NumOutputValues; i++)
                {
                    // We read the first element of each line only:
                    outputValues[i] = double.Parse(outputParametersAsLines[i][0], CultureInfo.InvariantCulture);
                }
                
            }
        }

        public override void WriteOutputValues(IVector outputValues)
        {
            lock (Lock)
            {
                throw new NotImplementedException("Writing output parameters is not implemented.");
            }
        }




    }
}
