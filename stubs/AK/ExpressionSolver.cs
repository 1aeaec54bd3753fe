// Stand-in for AK.ExpressionSolver (a math-expression parser): arithmetic such as "3+4*2" handed to System.Data's DataTable.Compute.
using System;
using System.Data;

namespace AK
{
	public class ExpressionSolver
	{
		public double EvaluateExpression(string formula)
		{
			return Convert.ToDouble(new DataTable().Compute(formula, null));
		}
	}
}
