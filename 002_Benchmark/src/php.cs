/// <summary>
/// Entry point that hands TaraiScript.RunScript, the script name php.php and the executable's
/// directory to the PHP runtime.
/// </summary>
internal sealed class Program {
    internal Program() {
    }
    static Program() {
    }
    [System.STAThread]
    public static void Main(string[] args) => PHP.Core.ScriptContext.RunApplication(new PHP.Core.MainRoutineDelegate(App.Benchmark.TaraiScript.RunScript), "php.php", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
}
