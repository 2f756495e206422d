using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The host's part: makes the engine, registers grid&lt;T&gt;, builds the script file named by the
/// first argument and runs the statement given as the second, printing the int it returns.
/// </summary>
internal static class Example
{
    private static unsafe int Main(string[] args)
    {
        asIScriptEngine* engine = Module1.asCreateScriptEngine(23501U);
        Module1.RegisterScriptGrid(engine);
        CScriptBuilder* builder = (CScriptBuilder*)Module1.@new(192U);
        Module1.StartNewModule(builder, engine, (sbyte*)Marshal.StringToHGlobalAnsi("example"));
        byte[] script = File.ReadAllBytes(args[0]);
        int r;
        fixed (byte* code = script)
        {
            r = Module1.AddSectionFromMemory(builder, (sbyte*)Marshal.StringToHGlobalAnsi(args[0]), (sbyte*)code, (uint)script.Length, 0);
        }
        if (r >= 0)
        {
            r = Module1.BuildModule(builder);
        }
        int result = 0;
        if (r >= 0)
        {
            r = Module1.ExecuteString(engine, (sbyte*)Marshal.StringToHGlobalAnsi(args[1]), &result, 4, Module1.GetModule(builder), null);
        }
        Console.WriteLine(r == 0 ? result.ToString() : "error " + r);
        Module1.DestroyBuilder(builder);
        Module1.delete(builder);
        return r == 0 ? 0 : 1;
    }
}
