/*
 * Defines the two-variable scalar function x² + y²·(1 + sin(2x)·cos(6y)) twice: as a definition
 * string for a loadable function, and as a directly coded reference evaluation. The script's
 * factory methods create the nested Function, optionally passing an affine transformation to its
 * base. InitDynamic fills in the variable and argument names and marks only the value as defined.
 */
using System;

using LORROTEC.Num;
using LORROTEC.Lib;
using M = LORROTEC.Num.M;
using IVector = LORROTEC.Num.IVector;
using IVectorString = LORROTEC.Num.IVector<System.String>;
using IDoubleFunctionParametric = LORROTEC.Num.IFunctionParametric<System.Double>;

namespace LORROTEC.Script
{
    public class TestClass6 : LoadableScriptScalarFunctionBase, ILoadableScript
    {
        public override LoadableScalarFunctionBase CreateScalarFunction() { return new Container.Function(); }

        public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf) { return new Container.Function(transf); }

        public class Container : M
        {
            public class Function : LoadableScalarFunctionBase
            {
                public Function() : base() { }
                public Function(IAffineTransformation transf) : base(transf) { }

                protected override void InitDynamic()
                {
                    // The count of 2 must match the two names set next and the indices 0 and 1
                    // read in ReferenceValue.
                    this._numParam = 2;
                    this._independentVariableNames = new String[] { "x", "y" };
                    this._returnedValueName = "ret"; this._functionArgumentParametersName = "parameters"; this._functionArgumentGradientName = "gradient"; this._functionArgumentHessianName = "hessian";
                    this._valueDefinitionString = "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))";
                    this._gradientDefinitionStrings = null;
                    this._hessianDefinitionStrings = null;
                    // The false gradient and Hessian flags agree with their null definition
                    // strings above.
                    this._valueDefined = true; this._gradientDefined = false; this._hessianDefined = false;
                }

                public override double ReferenceValue(IVector parameters)
                {
                    double x = parameters[0]; double y = parameters[1];
                    // Computes the same expression as the definition string, so both should agree;
                    // for x=0, y=1, sin(0)=0 gives ret = 0 + 1·(1+0) = 1.
                    double ret = (zero + x * x + y * y * (1 + sin(2 * x) * cos(6 * y)));
                    return ret;
                }
            }
        }
    }
}
