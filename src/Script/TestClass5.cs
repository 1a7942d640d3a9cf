/*
 * Supplies a scalar function of two variables, f(x, y) = x² + y²(1 + sin 2x · cos 6y), as a
 * loadable script. The factory methods build a nested Function, optionally with an affine
 * transformation. Its InitDynamic sets the metadata and the value expression as text, and its
 * ReferenceValue evaluates the same formula in code.
 */
using LORROTEC.Num;
using LORROTEC.Lib;

namespace LORROTEC.Script
{
    public class TestClass5 : LoadableScriptScalarFunctionBase, ILoadableScript
    {
        public override LoadableScalarFunctionBase CreateScalarFunction()
        {
            return new Container.Function();
        }

        /// <summary>
        /// Same as the parameterless factory, but the transformation is handed to the base
        /// constructor.
        /// </summary>
        public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf)
        {
            return new Container.Function(transf);
        }

        public class Container : M
        {

            public class Function : LoadableScalarFunctionBase
            {
                public Function()
                    :
                    base()
                { }

                public Function(IAffineTransformation transf)
                    :
                    base(transf)
                { }

                protected override void InitDynamic()
                {
                    // The parameter count of 2 matches the two names in _independentVariableNames.
                    this._numParam = 2;
                    this._independentVariableNames = new string[] { "x", "y" };
                    this._returnedValueName = "ret";
                    this._functionArgumentParametersName = "parameters";
                    this._functionArgumentGradientName = "gradient";
                    this._functionArgumentHessianName = "hessian";                
                    this._valueDefinitionString = @"(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))";
                    // No gradient or Hessian expressions are given, and their flags stay false, so
                    // only the value is defined.
                    this._gradientDefinitionStrings = null;
                    this._hessianDefinitionStrings = null;
                    this._valueDefined = true;
                    this._gradientDefined = false;
                    this._hessianDefined = false;
                }

                public override double ReferenceValue(IVector parameters)
                {
                    // Index 0 is x and index 1 is y, in the same order as
                    // _independentVariableNames.
                    var x = parameters[0];
                    var y = parameters[1];

                    // Matches the value string term for term. For example, x=0, y=1 gives 0 + 1·(1
                    // + 0·cos 6) = 1.
                    return zero + x * x + y * y * (1 + sin(2 * x) * cos(6 * y));
                }
            }
        }
    }

}
