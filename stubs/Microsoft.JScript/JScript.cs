// Stand-in for the JScript .NET runtime's Microsoft.JScript (Microsoft.JScript.dll), which neither .NET, Mono nor a registry here has:
// only the members that the compiled script and its start call, written from those calls.
using System;
using System.Globalization;
using System.Reflection;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript {
    public interface IActivationObject {
        object GetDefaultThisObject();
    }

    public abstract class ScriptObject {
    }

    public class GlobalScope : ScriptObject, IActivationObject {
        public VsaEngine engine;

        // The stand-in keeps no chain of scopes: the compiled script binds its names itself.
        public GlobalScope(GlobalScope parent, VsaEngine engine) {
            this.engine = engine;
        }

        // At global level, 'this' is the global scope itself.
        public object GetDefaultThisObject() => this;
    }

    // A function of the script: the compiled method that runs it.
    public class ScriptFunction {
        internal readonly MethodInfo Method;

        internal ScriptFunction(MethodInfo method) {
            Method = method;
        }

        internal object Call(object thisob, object[] arguments) => Method.Invoke(Method.IsStatic ? null : thisob, arguments);
    }

    // The compiled method keeps its locals itself, so the stand-in needs nothing of their description.
    public sealed class JSLocalField {
        public JSLocalField(string name, RuntimeTypeHandle type, int slot) {
        }
    }

    public static class FunctionDeclaration {
        // The function declared as the static method methodName of the type.
        public static ScriptFunction JScriptFunctionDeclaration(RuntimeTypeHandle handle, string name, string methodName, string[] formalParameters, JSLocalField[] fields, bool saveLocals, bool usesArguments, string text, object declaringObject, VsaEngine engine) {
            return new ScriptFunction(Type.GetTypeFromHandle(handle).GetMethod(methodName));
        }
    }

    public static class Import {
        // The compiled script binds every name itself, so nothing is left to import at run time.
        public static void JScriptImport(string name, VsaEngine engine) {
        }
    }

    public sealed class DateObject {
        private readonly double time;

        internal DateObject(double time) {
            this.time = time;
        }

        // Milliseconds since the Unix epoch, called by name through LateBinding.
        public double getTime() => time;
    }

    public sealed class DateConstructor {
        // new Date(): the date of now, in whole milliseconds.
        public DateObject CreateInstance(object[] args) => new DateObject(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
    }

    public static class GlobalObject {
        public static readonly DateConstructor Date = new DateConstructor();
    }

    // A member looked up by name on obj when the script runs.
    public sealed class LateBinding {
        private readonly string name;
        public object obj;

        public LateBinding(string name) {
            this.name = name;
        }

        public object GetNonMissingValue() => new ScriptFunction(obj.GetType().GetMethod(name));

        public static object CallValue(object thisob, object value, object[] arguments, bool construct, bool brackets, VsaEngine engine) {
            return ((ScriptFunction) value).Call(thisob, arguments);
        }
    }

    public sealed class NumericBinary {
        private const int Minus = 0x2f, Divide = 0x41;
        private readonly int operatorTok;

        public NumericBinary(int operatorTok) {
            this.operatorTok = operatorTok;
        }

        public object EvaluateNumericBinary(object v1, object v2) {
            double x = System.Convert.ToDouble(v1, CultureInfo.InvariantCulture), y = System.Convert.ToDouble(v2, CultureInfo.InvariantCulture);
            // Only minus and divide are handled; any other token throws here, where JScript
            // evaluates every numeric operator.
            return operatorTok switch {
                Minus => x - y,
                Divide => x / y,
                _ => throw new NotSupportedException("operator token " + operatorTok)
            };
        }
    }

    public static class Convert {
        // A number as JScript prints it: the shortest digits that read back the same.
        public static string ToString(object value, bool explicitOK) {
            return value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static double CheckIfDoubleIsInteger(double d) {
            if (d != Math.Truncate(d)) {
                throw new InvalidCastException(ToString(d, true) + " is not an integer");
            }
            return d;
        }
    }

    public static class ScriptStream {
        public static void WriteLine(string text) => Console.Out.WriteLine(text);
    }

    [Flags]
    public enum JSFunctionAttributeEnum { HasThisObject = 1, HasEngine = 2 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JSFunctionAttribute : Attribute {
        public JSFunctionAttribute(JSFunctionAttributeEnum value) {
        }
    }
}
