using System;
using System.Reflection;

namespace LORROTEC.Lib
{

  /// <summary>Base class of application objects: name, version and author of the application, its
  /// command-line arguments, its notice, and the global application object.</summary>
  public class ApplicationBase
  {

    #region Construction and initialization

    private string _appName;
    private int _version;
    private int _subVersion;
    private string _release;

    /// <summary>Creates the application object and initializes its module: first
    /// <see cref="ModuleInitializationBefore"/>, then <see cref="ModuleInitializationAfter"/>.</summary>
    public ApplicationBase(string appName, int version, int subVersion, string release)
    {
      _appName = appName;
      _version = version;
      _subVersion = subVersion;
      _release = release;
      ModuleInitializationBefore();
      ModuleInitializationAfter();
    }

    /// <summary>First step of initialization, called once while the object is made; creates the module.</summary>
    protected virtual void ModuleInitializationBefore()
    {
      Module = new ApplicationModule();
    }

    /// <summary>Last step of initialization, called once while the object is made, after
    /// <see cref="ModuleInitializationBefore"/>.</summary>
    protected virtual void ModuleInitializationAfter()
    {
    }

    #endregion Construction and initialization

    #region Data

    /// <summary>Whether this version of the application expires.</summary>
    public bool Expires { get; set; }

    /// <summary>Author(s) of the application, as named in its notice.</summary>
    public string AuthorFirstName { get; set; }

    /// <summary>Module of the application (text decorations for its notices).</summary>
    public ApplicationModule Module { get; protected set; }

    #endregion Data

    #region Command-line arguments

    private string[] _commandlineArguments = new string[0];

    /// <summary>Keeps the command-line arguments of the application.</summary>
    public virtual void ParseCommandlineArguments(string[] args)
    {
      _commandlineArguments = args ?? new string[0];
    }

    /// <summary>Number of the command-line arguments kept by <see cref="ParseCommandlineArguments"/>.</summary>
    public int NumCommandlineArguments
    {
      get { return _commandlineArguments.Length; }
    }

    /// <summary>Command-line arguments kept by <see cref="ParseCommandlineArguments"/>.</summary>
    public string[] CommandlineArguments
    {
      get { return _commandlineArguments; }
    }

    #endregion Command-line arguments

    #region Notices

    /// <summary>Short notice: the application, its version and release, and the author.</summary>
    public virtual string NoticeShort()
    {
      return _appName + " " + _version + "." + _subVersion + " " + _release + Environment.NewLine
        + "by " + AuthorFirstName;
    }

    /// <summary>Prints the notice shown when the application is launched.</summary>
    public virtual void LaunchInitNotice()
    {
      Console.WriteLine(NoticeShort());
    }

    #endregion Notices

    #region Global application object

    /// <summary>Lock for the creation of the global application object.</summary>
    protected static readonly object lockGlobal = Util.LockGlobal;

    /// <summary>The global application object.</summary>
    public static ApplicationBase Global { get; set; }

    /// <summary>Whether the global application object has been initialized.</summary>
    public static bool InitializedGlobal { get; protected set; }

    /// <summary>Marks the application as initialized; called under <see cref="lockGlobal"/> just
    /// before the global application object is made.</summary>
    protected static void InitApp()
    {
      InitializedGlobal = true;
    }

    /// <summary>Creates the global application object, named after the program, unless it exists.</summary>
    public static void Init()
    {
      lock (lockGlobal)
      {
        if (!InitializedGlobal)
        {
          InitApp();
          AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
          Global = new ApplicationBase(name.Name, name.Version.Major, name.Version.Minor, "");
        }
      }
    }

    #endregion Global application object

  }

}
