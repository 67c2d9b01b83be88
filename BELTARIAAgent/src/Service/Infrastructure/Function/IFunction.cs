/*
 * Callable function contract made of a set of names, a description, a parameter count, and a Run
 * method that receives a Stack<object> and an evaluation context.
 */
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Infrastructure.Function
{
	public interface IFunction
	{
		string[] Name { get; set; }
		string Description { get; set; }
		int ParameterNumber { get; set; }

		void Run(Stack<object> parameters, EvaluateContext cxt);
	}
}
