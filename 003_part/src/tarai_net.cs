/// <summary>
/// Times one evaluation of the recursive tarai function inside a JScript engine scope and prints
/// both its result and the elapsed time. Run first imports System and registers the tarai
/// declaration, with its typed parameter and return fields, on the engine. It then reads getTime
/// from a new Date, calls the static tarai with 12, 6 and 0, and reads getTime from a second Date.
/// The two readings are kept in the shared static fields atime and ztime, combined through the
/// minus and divide binaries with 1000, and printed with an [s] label.
/// </summary>
[System.Runtime.CompilerServices.CompilerGlobalScope]
public class TaraiBenchmark : Microsoft.JScript.GlobalScope {
    public static Microsoft.JScript.ScriptFunction TaraiFunction;
    public static object atime;
    public static object ztime;

    /// <summary>
    /// The new scope reuses the engine of the parent scope it is given.
    /// </summary>
    public TaraiBenchmark(Microsoft.JScript.GlobalScope e) : base(e, e.engine) {
    }

    public object Run() {
        Microsoft.JScript.Import.JScriptImport("System", this.engine);
        TaraiBenchmark.TaraiFunction = Microsoft.JScript.FunctionDeclaration.JScriptFunctionDeclaration(
                        typeof(TaraiBenchmark).TypeHandle,
                        "tarai",
                        "tarai",
                        new string[] {
                          "x",
                          "y",
                          "z"
                        },
                        new Microsoft.JScript.JSLocalField[] {
                          new Microsoft.JScript.JSLocalField("x", typeof(int).TypeHandle, 0),
                          new Microsoft.JScript.JSLocalField("y", typeof(int).TypeHandle, 1),
                          new Microsoft.JScript.JSLocalField("z", typeof(int).TypeHandle, 2),
                          new Microsoft.JScript.JSLocalField("return value", typeof(double).TypeHandle, 3)
                        },
                        false,
                        false,
                        "function tarai(x:int,y:int,z:int){\r\n\tif(x<=y){\r\n\t\treturn y;\r\n\t}\r\n\telse{\r\n\t\treturn tarai(tarai(x-1,y,z),tarai(y-1,z,x),tarai(z-1,x,y));\r\n\t}\r\n}",
                        null,
                        this.engine);
        Microsoft.JScript.LateBinding startGetTime = new Microsoft.JScript.LateBinding("getTime");
        Microsoft.JScript.LateBinding endGetTime = new Microsoft.JScript.LateBinding("getTime");
        Microsoft.JScript.NumericBinary minus = new Microsoft.JScript.NumericBinary(0x2f);
        Microsoft.JScript.NumericBinary divide = new Microsoft.JScript.NumericBinary(0x41);
        Microsoft.JScript.DateObject startDate = Microsoft.JScript.GlobalObject.Date.CreateInstance(new object[0]);
        startGetTime.obj = startDate;
        // The start reading is stored before the tarai call, so the measured interval covers that
        // evaluation and the writing of its result.
        atime = Microsoft.JScript.LateBinding.CallValue(startDate, startGetTime.GetNonMissingValue(), new object[0], false, false, this.engine);
        Microsoft.JScript.ScriptStream.WriteLine(Microsoft.JScript.Convert.ToString(TaraiBenchmark.tarai(((Microsoft.JScript.IActivationObject) this.engine.ScriptObjectStackTop()).GetDefaultThisObject(), this.engine, 12, 6, 0), true));
        Microsoft.JScript.DateObject endDate = Microsoft.JScript.GlobalObject.Date.CreateInstance(new object[0]);
        endGetTime.obj = endDate;
        ztime = Microsoft.JScript.LateBinding.CallValue(endDate, endGetTime.GetNonMissingValue(), new object[0], false, false, this.engine);
        System.Console.WriteLine("Time:" + Microsoft.JScript.Convert.ToString(divide.EvaluateNumericBinary(minus.EvaluateNumericBinary(ztime, atime), 1000), true) + "[s]");
        // Blocks until a line is read from the console, then returns null.
        System.Console.ReadLine();
        return null;
    }

    /// <summary>
    /// Each call takes the default this object from the top of the engine's script object stack and
    /// passes it, with the engine, to its recursive calls.
    /// </summary>
    [Microsoft.JScript.JSFunction(Microsoft.JScript.JSFunctionAttributeEnum.HasThisObject | Microsoft.JScript.JSFunctionAttributeEnum.HasEngine)]
    public static double tarai(object obj, Microsoft.JScript.Vsa.VsaEngine e, int x, int y, int z) {
        double d;
        // Base case returns y as a double. For example, tarai(1,0,0) evaluates tarai(0,0,0)=0,
        // tarai(-1,0,1)=0 and tarai(-1,1,0)=1, then returns tarai(0,0,1)=0.
        if (x <= y) {
            d = y;
        } else {
            // Every inner result comes from a base case that returns an int y, so the casts back
            // to int keep its value. Inside checked, an overflowing x-1, y-1 or z-1 throws
            // OverflowException instead of wrapping.
            d = checked(TaraiBenchmark.tarai(((Microsoft.JScript.IActivationObject) e.ScriptObjectStackTop()).GetDefaultThisObject(), e, (int) Microsoft.JScript.Convert.CheckIfDoubleIsInteger(TaraiBenchmark.tarai(((Microsoft.JScript.IActivationObject) e.ScriptObjectStackTop()).GetDefaultThisObject(), e, x - 1, y, z)), (int) Microsoft.JScript.Convert.CheckIfDoubleIsInteger(TaraiBenchmark.tarai(((Microsoft.JScript.IActivationObject) e.ScriptObjectStackTop()).GetDefaultThisObject(), e, y - 1, z, x)), (int) Microsoft.JScript.Convert.CheckIfDoubleIsInteger(TaraiBenchmark.tarai(((Microsoft.JScript.IActivationObject) e.ScriptObjectStackTop()).GetDefaultThisObject(), e, z - 1, x, y))));
        }
        return d;
    }
}
