// Stand-in for the Phalanger runtime's PHP.Core.Reflection: only the members that the compiled script calls.
using System.Reflection;

namespace PHP.Core.Reflection {
    public enum PhpMemberAttributes { Static = 1 }

    public class DObject {
    }

    public class DTypeDesc {
    }

    // Describes a routine: its attributes and the stub that calls it with a PhpStack.
    public sealed class PhpRoutineDesc {
        internal readonly PhpMemberAttributes MemberAttributes;
        internal readonly RoutineDelegate Stub;
        internal PurePhpFunction Function;

        public PhpRoutineDesc(PhpMemberAttributes memberAttributes, RoutineDelegate stub, bool isFunction) {
            MemberAttributes = memberAttributes;
            Stub = stub;
        }
    }

    // A function written in PHP: its name and the method that takes all its arguments, joined to its descriptor.
    public sealed class PurePhpFunction {
        internal readonly string Name;
        internal readonly MethodInfo Method;

        public PurePhpFunction(PhpRoutineDesc routine, string name, MethodInfo method) {
            Name = name;
            Method = method;
            routine.Function = this;
        }
    }
}
