/// <summary>
/// Starts the benchmark with a new script engine's global scope.
/// </summary>
internal static class Program {
    static void Main(string[] args) {
        new TaraiBenchmark(Microsoft.JScript.Vsa.VsaEngine.CreateEngineAndGetGlobalScope()).Run();
    }
}
