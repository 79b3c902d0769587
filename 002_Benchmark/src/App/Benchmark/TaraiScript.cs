/*
 * Times one evaluation of a recursive function named tarai. It stores the start time in the script
 * variable atime, computes tarai(12, 6, 0), echoes the result, stores ztime, and prints the
 * difference in seconds to three decimals. DeclareFunctions runs first and registers tarai with
 * the context, building its descriptor once and caching it in a static field. The stack-based
 * tarai overload takes three arguments from the call stack and forwards them to the typed
 * overload, which does the recursion. The script ends by reading a line from STDIN.
 */
namespace App.Benchmark
{
	[global::System.Runtime.CompilerServices.SpecialName]
	[global::PHP.Core.ScriptAttribute(635422638338972286L, "php.php")]
	public sealed class TaraiScript : global::PHP.Core.IPhpScript
	{
		/// <summary>
		/// Built on the first DeclareFunctions call and reused by every later context in the
		/// process.
		/// </summary>
		private static global::PHP.Core.Reflection.PhpRoutineDesc taraiDesc;

		internal TaraiScript() { }

		[global::System.Runtime.CompilerServices.SpecialName]
		public static object RunScript(global::PHP.Core.ScriptContext context, global::System.Collections.Generic.Dictionary<string, object> localVariables, global::PHP.Core.Reflection.DObject self, global::PHP.Core.Reflection.DTypeDesc selfType, bool callMain)
		{
			// Registers tarai by name in this context before the script body runs.
			DeclareFunctions(context);
			global::PHP.Core.Operators.SetVariable(context, localVariables, "atime", global::PHP.Library.PhpDateTime.MicroTime(true));
			object result = global::PHP.Core.PhpVariable.Copy(tarai(context, 12, 6, 0), global::PHP.Core.CopyReason.PassedByCopy);
			global::PHP.Core.ScriptContext.Echo(result, context);
			global::PHP.Core.ScriptContext.Echo("\n", context);
			global::PHP.Core.Operators.SetVariable(context, localVariables, "ztime", global::PHP.Library.PhpDateTime.MicroTime(true));
			// Both times are float seconds, so their difference is elapsed seconds; for example,
			// atime 100.25 and ztime 101.5 give "1.250".
			string elapsed = global::PHP.Library.PhpStrings.FormatNumber(global::PHP.Core.Convert.ObjectToDouble(global::PHP.Core.Operators.Subtract(global::PHP.Core.Operators.GetVariable(context, localVariables, "ztime"), global::PHP.Core.Operators.GetVariable(context, localVariables, "atime"))), 3);
			global::PHP.Core.ScriptContext.Echo("Time:", context);
			global::PHP.Core.ScriptContext.Echo(elapsed, context);
			global::PHP.Core.ScriptContext.Echo("[s]\n", context);

			object stdin = context.GetConstantValue("STDIN", null);
			global::PHP.Core.PhpResource stdinResource = null;
			// If STDIN is defined but is not a resource, this raises a cast warning. If it is
			// undefined, stdinResource stays null and the else branch still runs.
			if (stdin != null && (stdinResource = stdin as global::PHP.Core.PhpResource) == null)
			{
				global::PHP.Core.PhpException.InvalidImplicitCast(stdin, "resource", "fscanf");
			}
			else
			{
				global::PHP.Library.PhpFile.ReadLineFormat(stdinResource, "");
			}
			return 1;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private static void DeclareFunctions(global::PHP.Core.ScriptContext context)
		{
			// Only the first call builds the descriptor; the declaration below runs for each
			// context.
			if (taraiDesc == null)
			{
				taraiDesc = new global::PHP.Core.Reflection.PhpRoutineDesc(global::PHP.Core.Reflection.PhpMemberAttributes.Static, new global::PHP.Core.RoutineDelegate(tarai), true);
				new global::PHP.Core.Reflection.PurePhpFunction(taraiDesc, "tarai", new global::System.Func<global::PHP.Core.ScriptContext, object, object, object, object>(tarai).Method);
			}
			context.DeclareFunction(taraiDesc, "tarai");
		}

		/// <summary>
		/// A stub for optimalized dispatching.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static object tarai(object instance, global::PHP.Core.PhpStack stack)
		{
			stack.CalleeName = "tarai";
			global::PHP.Core.ScriptContext scriptContext = stack.Context;
			// Argument positions start at 1, so position 1 is x.
			object x = stack.PeekValue(1);
			object y = stack.PeekValue(2);
			object z = stack.PeekValue(3);
			// The frame is removed before the recursive call, which then takes its arguments
			// directly.
			stack.RemoveFrame();
			return tarai(scriptContext, x, y, z);
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static object tarai(global::PHP.Core.ScriptContext context, object x, object y, object z)
		{
			// Copying gives the function its own values, as PHP by-value parameters require.
			x = global::PHP.Core.PhpVariable.Copy(x, global::PHP.Core.CopyReason.Assigned);
			y = global::PHP.Core.PhpVariable.Copy(y, global::PHP.Core.CopyReason.Assigned);
			z = global::PHP.Core.PhpVariable.Copy(z, global::PHP.Core.CopyReason.Assigned);
			// Base case: when x is not greater than y, the result is y. For example, tarai(6, 12,
			// 0) returns 12.
			if (!(global::PHP.Core.PhpComparer.CompareOp(x, y, false) > 0))
			{
				return y;
			}
			// All three inner calls run before the outer call. Each one lowers one argument by 1
			// and rotates the order. Trace for tarai(1, 0, 0): the inner calls give 0, 0 and 1,
			// then tarai(0, 0, 1) returns 0.
			return global::PHP.Core.PhpVariable.Copy(tarai(context,
				global::PHP.Core.PhpVariable.Copy(tarai(context, global::PHP.Core.Operators.Subtract(x, 1), y, z), global::PHP.Core.CopyReason.PassedByCopy),
				global::PHP.Core.PhpVariable.Copy(tarai(context, global::PHP.Core.Operators.Subtract(y, 1), z, x), global::PHP.Core.CopyReason.PassedByCopy),
				global::PHP.Core.PhpVariable.Copy(tarai(context, global::PHP.Core.Operators.Subtract(z, 1), x, y), global::PHP.Core.CopyReason.PassedByCopy)),
				global::PHP.Core.CopyReason.PassedByCopy);
		}
	}
}
