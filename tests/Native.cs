using System.Runtime.InteropServices;

/// <summary>
/// Native memory and engine calls that the tests share.
/// </summary>
internal static unsafe class Native
{
    internal static sbyte* Text(string text)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(text);
    }

    /// <summary>
    /// A string object on memory from the mapped operator new.
    /// </summary>
    internal static std.String* Str(string text)
    {
        std.String* s = (std.String*)Module1.@new(28U);
        Module1.ConstructString(s);
        Module1.StringReplace(s, 0U, 0U, Text(text));
        return s;
    }

    internal static string Read(std.String* s)
    {
        return new string(Module1.StringData(s), 0, *(int*)((int)s + 16));
    }

    internal static asIScriptEngine* Engine()
    {
        asIScriptEngine* engine = Module1.asCreateScriptEngine(23501U);
        Module1.RegisterScriptGrid(engine);
        return engine;
    }

    internal static void ShutDown(asIScriptEngine* engine)
    {
        ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(engine, 2))(engine);
    }

    /// <summary>
    /// A builder whose module holds code, built; gives the build result through r.
    /// </summary>
    internal static CScriptBuilder* Build(asIScriptEngine* engine, string code, out int r)
    {
        CScriptBuilder* builder = (CScriptBuilder*)Module1.@new(192U);
        Module1.StartNewModule(builder, engine, Text("test"));
        Module1.AddSectionFromMemory(builder, Text("test"), Text(code), (uint)code.Length, 0);
        r = Module1.BuildModule(builder);
        return builder;
    }

    internal static asIObjectType* TypeByDecl(asIScriptEngine* engine, string decl)
    {
        return ((delegate* unmanaged[Cdecl]<void*, sbyte*, asIObjectType*>)Module1.Slot(engine, 57))(engine, Text(decl));
    }

    /// <summary>
    /// A new instance of the script class name of the builder's module; its count is 1.
    /// </summary>
    internal static void* NewObject(asIScriptEngine* engine, CScriptBuilder* builder, string name, out asIObjectType* type)
    {
        asIScriptModule* module = Module1.GetModule(builder);
        type = ((delegate* unmanaged[Cdecl]<void*, sbyte*, asIObjectType*>)Module1.Slot(module, 27))(module, Text(name));
        return ((delegate* unmanaged[Cdecl]<void*, void*, void*>)Module1.Slot(engine, 59))(engine, type);
    }

    /// <summary>
    /// The reference count of a script object, read by adding a reference and dropping it.
    /// </summary>
    internal static int RefCount(void* obj)
    {
        ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(obj, 0))(obj);
        return ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(obj, 1))(obj);
    }

    internal static void Release(void* obj)
    {
        ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(obj, 1))(obj);
    }

    internal static int TypeId(void* type)
    {
        return ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(type, 12))(type);
    }
}
