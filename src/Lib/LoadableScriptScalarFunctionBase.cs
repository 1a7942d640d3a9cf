using LORROTEC.Num;

namespace LORROTEC.Lib
{

  /// <summary>Base class of loadable scripts that create a scalar function.</summary>
  public abstract class LoadableScriptScalarFunctionBase : ILoadableScript
  {

    /// <summary>Creates the scalar function defined by the script.</summary>
    public abstract LoadableScalarFunctionBase CreateScalarFunction();

    /// <summary>Creates the scalar function defined by the script, whose arguments are first mapped
    /// by the given affine transformation.</summary>
    public abstract LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf);

  }

}
