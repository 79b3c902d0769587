// Stand-in for the JScript .NET runtime's Microsoft.JScript.Vsa: the engine and its stack of scopes.
using System.Collections.Generic;

namespace Microsoft.JScript.Vsa {
    public sealed class VsaEngine {
        private readonly Stack<ScriptObject> scopes = new Stack<ScriptObject>();

        // Makes an engine whose scope stack holds its new global scope, and returns that scope.
        public static GlobalScope CreateEngineAndGetGlobalScope() {
            VsaEngine engine = new VsaEngine();
            GlobalScope scope = new GlobalScope(null, engine);
            engine.scopes.Push(scope);
            return scope;
        }

        public ScriptObject ScriptObjectStackTop() => scopes.Peek();
    }
}
