// Stand-in for the Phalanger runtime's PHP.Core.Reflection: only the members that the compiled script calls.
using System.Reflection;

namespace PHP.Core.Reflection {
    public enum PhpMemberAttributes { Static = 1 }

    public class DObject {
    }

    public class DTypeDesc {
    }

    // Describes a routine by the stub that calls it with a PhpStack.
    public sealed class PhpRoutineDesc {
        internal readonly RoutineDelegate Stub;

        /// <summary>
        /// Drops memberAttributes and isFunction, which Phalanger's descriptor keeps.
        /// </summary>
        public PhpRoutineDesc(PhpMemberAttributes memberAttributes, RoutineDelegate stub, bool isFunction) {
            Stub = stub;
        }
    }

    // A function written in PHP; the stand-in calls it only through its descriptor's stub, so it keeps nothing more.
    public sealed class PurePhpFunction {
        public PurePhpFunction(PhpRoutineDesc routine, string name, MethodInfo method) {
        }
    }
}
