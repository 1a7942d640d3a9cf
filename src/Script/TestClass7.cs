/*
 * Supplies a two-variable scalar function of x and y. The function is described by a value
 * expression string and also by a hand-written evaluation of the same formula. The factory methods
 * create this function, either plain or with an affine transformation passed to its base. Only the
 * value is defined; the gradient and Hessian are not.
 */
using LORROTEC.Num;
using LORROTEC.Lib;

namespace LORROTEC.Script
{
    public class TestClass7 : LoadableScriptScalarFunctionBase, ILoadableScript
    {
        public override LoadableScalarFunctionBase CreateScalarFunction()
        {
            return ( new Container.Function() );
        }

        public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf)
        {
            return ( new Container.Function( transf ) );
        }

        public class Container : LORROTEC.Num.M
        {
            public class Function : LoadableScalarFunctionBase
            {
                public Function()
                { }

                public Function(LORROTEC.Num.IAffineTransformation transf)
                    : base(transf)
                { }

                protected override void InitDynamic()
                {
                    // Two parameters, matching the two independent variable names x and y.
                    _numParam = 2;
                    _independentVariableNames = new string[] { "x", "y" };
                    _returnedValueName = "ret";
                    _functionArgumentParametersName = "parameters";
                    _functionArgumentGradientName = "gradient";
                    _functionArgumentHessianName = "hessian";

                    // At x=0, y=1 this gives 0 + 1·(1 + 0·cos 6) = 1.
                    _valueDefinitionString = "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))";

                    // No gradient or Hessian expressions are given, and the flags below mark only
                    // the value as defined.
                    _gradientDefinitionStrings = null;
                    _hessianDefinitionStrings = null;

                    _valueDefined = true;
                    _gradientDefined = false;
                    _hessianDefined = false;

                }

                public override double ReferenceValue(LORROTEC.Num.IVector parameters)
                {
                    double ret;
                    {
                        var r = parameters;
                        // Writes out the same formula as the definition string, with x read from
                        // r[0] and y from r[1]; the leading 0.0 does not change the result.
                        ret = (0.0 + ((r[0] * r[0]) + ((r[1] * r[1]) * (1 + (M.sin( (2 * r[0]) ) * M.cos( (6 * r[1]) ))))));
                    }
                    return ret;
                }
            }
        }
    }
}
