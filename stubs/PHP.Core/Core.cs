// Stand-in for the Phalanger runtime's PHP.Core (PhpNetCore.dll), which no registry serves:
// only the members that the compiled script calls, written from those calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PHP.Core.Reflection;

namespace PHP.Core {
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ScriptAttribute : Attribute {
        public ScriptAttribute(long timestamp, string relativePath) {
        }
    }

    public interface IPhpScript {
    }

    public delegate object MainRoutineDelegate(ScriptContext context, Dictionary<string, object> localVariables, DObject self, DTypeDesc selfType, bool callMain);

    public delegate object RoutineDelegate(object instance, PhpStack stack);

    public enum CopyReason { Assigned, PassedByCopy }

    public sealed class ScriptContext {
        private readonly Dictionary<string, object> constants = new Dictionary<string, object> { ["STDIN"] = new PhpResource(Console.In) };
        private readonly Dictionary<string, PhpRoutineDesc> functions = new Dictionary<string, PhpRoutineDesc>();

        public static object RunApplication(MainRoutineDelegate mainRoutine, string relativeSourcePath, string sourceRoot) {
            return mainRoutine(new ScriptContext(), new Dictionary<string, object>(), null, null, true);
        }

        // Writes the value as PHP's echo prints it.
        public static void Echo(object value, ScriptContext context) {
            Console.Write(value is bool b ? (b ? "1" : "") : value is double d ? d.ToString("G14", CultureInfo.InvariantCulture) : System.Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public object GetConstantValue(string name, string alternativeName) => constants.GetValueOrDefault(name);

        public void DeclareFunction(PhpRoutineDesc routine, string name) {
            functions[name] = routine;
        }
    }

    // The frame of one call: its context and its arguments, counted from 1.
    public sealed class PhpStack {
        private object[] arguments;

        public PhpStack(ScriptContext context, params object[] arguments) {
            Context = context;
            this.arguments = arguments;
        }

        public string CalleeName { get; set; }
        public ScriptContext Context { get; }

        public object PeekValue(int i) => arguments[i - 1];

        public void RemoveFrame() => arguments = Array.Empty<object>();
    }

    public static class Operators {
        public static void SetVariable(ScriptContext context, Dictionary<string, object> locals, string name, object value) => locals[name] = value;

        public static object GetVariable(ScriptContext context, Dictionary<string, object> locals, string name) => locals.GetValueOrDefault(name);

        public static object Subtract(object x, object y) {
            return x is int a && y is int b ? a - b : (object)(Convert.ObjectToDouble(x) - Convert.ObjectToDouble(y));
        }
    }

    public static class PhpVariable {
        // The values that pass here are scalars, which PHP copies as they are.
        public static object Copy(object value, CopyReason reason) => value;
    }

    public static class Convert {
        public static double ObjectToDouble(object value) => System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    public static class PhpComparer {
        // Numeric comparison: below, equal or above zero.
        public static int CompareOp(object x, object y, bool throwOnError) => Convert.ObjectToDouble(x).CompareTo(Convert.ObjectToDouble(y));
    }

    // A PHP resource; here the one over a text stream, as STDIN is.
    public class PhpResource {
        internal readonly TextReader Reader;

        internal PhpResource(TextReader reader) {
            Reader = reader;
        }
    }

    public static class PhpException {
        public static void InvalidImplicitCast(object value, string typeName, string functionName) {
            Console.Error.WriteLine($"Warning: {functionName}(): cannot convert {value.GetType().Name} to {typeName}");
        }
    }
}
