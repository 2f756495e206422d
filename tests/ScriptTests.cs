/*
 * Exercises the script add-ons against a live engine that has the grid type registered, and most
 * tests shut that engine down last. Script objects come from a module built from Code. Reference
 * counts are read after each handle, any or release call to show which holder owns a reference.
 * The array tests skip the engine and build a CScriptArray by hand.
 */
using Xunit;

/// <summary>
/// What works through the real engine: script handles, any, grid, array, and building and
/// running a script.
/// </summary>
public unsafe class ScriptTests
{
    /// <summary>
    /// Obj gives a script class to instantiate, answer returns 42, and fail reads through a null
    /// handle, so running it raises a script exception.
    /// </summary>
    private const string Code = "class Obj { int v; }\nint answer() { return 6 * 7; }\nint fail() { Obj@ o; return o.v; }";

    [Fact]
    public void HandleKeepsScriptObjectAliveAndReleasesIt()
    {
        asIScriptEngine* engine = Native.Engine();
        CScriptBuilder* builder = Native.Build(engine, Code, out int r);
        void* obj = Native.NewObject(engine, builder, "Obj", out asIObjectType* type);
        CScriptHandle* handle = (CScriptHandle*)Module1.@new(8U);
        CScriptHandle* other = (CScriptHandle*)Module1.@new(8U);
        Module1.ConstructHandle(handle);
        Module1.SetHandle(handle, obj, type);
        // NewObject leaves the count at 1, so each holder adds one: the handle here, and the copy
        // next.
        Assert.Equal(2, Native.RefCount(obj));
        Module1.ConstructHandle(other, handle);
        Assert.Equal(3, Native.RefCount(obj));
        Assert.True(Module1.HandleEquals(handle, other));
        // The 0x40000000 bit marks the type id as a handle, the form that RefEquals compares
        // against.
        Assert.True(Module1.RefEquals(handle, &obj, Native.TypeId(type) | 0x40000000));
        Module1.Destruct(other);
        Assert.Equal(2, Native.RefCount(obj));
        // A destroyed handle compares equal to null with type id 0, and AssignHandle can fill it
        // again.
        Assert.True(Module1.RefEquals(other, null, 0));
        Module1.AssignHandle(other, handle);
        Assert.Equal(3, Native.RefCount(obj));
        Module1.Destruct(handle);
        Module1.Destruct(other);
        Assert.Equal(1, Native.RefCount(obj));
        Native.Release(obj);
        Module1.DestroyBuilder(builder);
        Native.ShutDown(engine);
    }

    [Fact]
    public void AnyStoresConvertsCopiesAndHoldsObjects()
    {
        asIScriptEngine* engine = Native.Engine();
        // Neither any object goes through a constructor; the test itself writes the engine pointer
        // at offset 16 and zero at offset 32 of each.
        CScriptAny* any = (CScriptAny*)Module1.@new(40U);
        CScriptAny* copy = (CScriptAny*)Module1.@new(40U);
        *(asIScriptEngine**)((int)any + 16) = engine;
        *(int*)((int)any + 32) = 0;
        *(asIScriptEngine**)((int)copy + 16) = engine;
        *(int*)((int)copy + 32) = 0;
        long integer = -12;
        double real = 0;
        Module1.Store(any, &integer);
        // Retrieve converts between numeric forms: the stored int64 -12 comes back as the double
        // -12.0.
        Assert.True(Module1.Retrieve(any, &real));
        Assert.Equal(-12.0, real);
        real = 2.5;
        Module1.Store(any, &real);
        Assert.Equal(0, Module1.CopyFrom(copy, any));
        // -5 is the engine's invalid-argument code, returned for a null source.
        Assert.Equal(-5, Module1.CopyFrom(copy, null));
        Assert.True(Module1.Retrieve(copy, &integer));
        // Reading the stored 2.5 as int64 drops the fraction and gives 2; the type id 11 is the
        // engine's id for double, and a request with type id 4 (32-bit int) fails.
        Assert.Equal(2L, integer);
        Assert.Equal(11, Module1.GetTypeId(copy));
        int small = 0;
        Assert.False(Module1.Retrieve(copy, &small, 4));

        CScriptBuilder* builder = Native.Build(engine, Code, out int r);
        void* obj = Native.NewObject(engine, builder, "Obj", out asIObjectType* type);
        Module1.Store(any, &obj, Native.TypeId(type) | 0x40000000);
        // The assignment copies any into copy and adds a reference, so the creator, any and copy
        // each hold one: count 3.
        Module1.ScriptAnyAssign(any, copy);
        Assert.Equal(3, Native.RefCount(obj));
        void* back = null;
        Assert.True(Module1.Retrieve(copy, &back, Native.TypeId(type) | 0x40000000));
        Assert.Equal((int)obj, (int)back);
        Native.Release(back);
        // FreeObject and ReleaseAllHandles each drop one reference, which brings the count back to
        // the creator's 1.
        Module1.FreeObject(any);
        Module1.ReleaseAllHandles(copy, engine);
        Assert.Equal(1, Native.RefCount(obj));
        Native.Release(obj);
        Module1.DestroyBuilder(builder);
        Native.ShutDown(engine);
    }

    [Fact]
    public void GridMadeByEngineSetsReadsAndRefuses()
    {
        asIScriptEngine* engine = Native.Engine();
        asIObjectType* type = Native.TypeByDecl(engine, "grid<int>");
        // The grid is 3 wide and 2 high, so x runs 0 to 2 and y runs 0 to 1; At(3, 0) and At(0, 2)
        // return null, and unset cells read 0.
        CScriptGrid* grid = Module1.CreateGrid(type, 3U, 2U);
        int value = 42;
        Module1.SetValue(grid, 2U, 1U, &value);
        Assert.Equal(42, *(int*)Module1.At(grid, 2U, 1U));
        Assert.Equal(0, *(int*)Module1.AtConst(grid, 1U, 1U));
        Assert.True(Module1.At(grid, 3U, 0U) == null);
        Assert.True(Module1.At(grid, 0U, 2U) == null);
        // 70000 × 70000 is 4,900,000,000 cells, more than a 32-bit count holds, and CreateGrid
        // returns null; called with no sizes it still returns a grid.
        Assert.True(Module1.CreateGrid(type, 70000U, 70000U) == null);
        Assert.True(Module1.CreateGrid(type) != null);
        Native.ShutDown(engine);
    }

    [Fact]
    public void ScriptUsesRegisteredGrid()
    {
        asIScriptEngine* engine = Native.Engine();
        int result = 0;
        int r = Module1.ExecuteString(engine, Native.Text("grid<int> g(3, 2); g[2, 1] = 5; return g[2, 1] + g[0, 0];"), &result, 4, null, null);
        Assert.Equal(0, r);
        Assert.Equal(5, result);
        // Indexing x = 3 on a grid 3 wide raises a script exception, which ExecuteString reports
        // as 3.
        Assert.Equal(3, Module1.ExecuteString(engine, Native.Text("grid<int> g(3, 2); return g[3, 0];"), &result, 4, null, null));
        Native.ShutDown(engine);
    }

    /// <summary>
    /// Builds the array without the engine: the buffer's first two ints both hold the length and
    /// the elements follow, and the array's words at offsets 4, 20 and 24 get 1, 4 and 4.
    /// </summary>
    private static CScriptArray* IntArray(params int[] values)
    {
        CScriptArray* array = (CScriptArray*)Module1.@new(28U);
        int* buffer = (int*)Module1.@new(8U + 4U * (uint)values.Length);
        buffer[0] = buffer[1] = values.Length;
        for (int i = 0; i < values.Length; i++)
        {
            buffer[2 + i] = values[i];
        }
        *(int*)((int)array + 4) = 1;
        *(int*)((int)array + 16) = (int)buffer;
        *(int*)((int)array + 20) = 4;
        *(int*)((int)array + 24) = 4;
        return array;
    }

    private static int[] Elements(CScriptArray* array)
    {
        int[] values = new int[*(int*)(*(int*)((int)array + 16) + 4)];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = *(int*)Module1.At(array, (uint)i);
        }
        return values;
    }

    [Fact]
    public void ArraySortsRangesFindsAndChecksIndex()
    {
        CScriptArray* array = IntArray(9, 4, -2, 7, 4, 0, 3);
        // Sorting 5 elements from index 1 orders only 4, -2, 7, 4, 0; the 9 before them and the 3
        // after them stay in place.
        Assert.True(Module1.SortAsc(array, 1U, 5U));
        Assert.Equal(new[] { 9, -2, 0, 4, 4, 7, 3 }, Elements(array));
        Assert.True(Module1.SortDesc(array, 0U, 7U));
        Assert.Equal(new[] { 9, 7, 4, 4, 3, 0, -2 }, Elements(array));
        // 5 + 3 = 8 runs past the 7 elements, so the sort is refused.
        Assert.False(Module1.SortAsc(array, 5U, 3U));
        int four = 4;
        Assert.Equal(2, Module1.Find(array, &four));
        Assert.Equal(3, Module1.Find(array, 3U, &four));
        int absent = 5;
        Assert.Equal(-1, Module1.Find(array, &absent));
        void* third = Module1.GetArrayItemPointer(array, 3);
        // FindByRef matches by address: it gives 3 rather than the equal value at index 2, and a
        // search from index 4 starts past it.
        Assert.Equal(3, Module1.FindByRef(array, third));
        Assert.Equal(-1, Module1.FindByRef(array, 4U, third));
        Assert.True(Module1.At(array, 7U) == null);
    }

    [Fact]
    public void BuilderAddsSectionOnceBuildsAndRuns()
    {
        asIScriptEngine* engine = Native.Engine();
        CScriptBuilder* builder = Native.Build(engine, Code, out int r);
        Assert.True(r >= 0);
        // Adding a section with the same name and code again returns 0 and leaves the count at 1.
        Assert.Equal(0, Module1.AddSectionFromMemory(builder, Native.Text("test"), Native.Text(Code), (uint)Code.Length, 0));
        Assert.Equal(1U, Module1.GetSectionCount(builder));
        int result = 0;
        Assert.Equal(0, Module1.ExecuteString(engine, Native.Text("return answer();"), &result, 4, Module1.GetModule(builder), null));
        Assert.Equal(42, result);
        Assert.Equal(3, Module1.ExecuteString(engine, Native.Text("fail();"), Module1.GetModule(builder), null));
        Assert.True(Module1.ExecuteString(engine, Native.Text("return missing();"), &result, 4, Module1.GetModule(builder), null) < 0);
        Module1.DestroyBuilder(builder);

        Native.Build(engine, "int broken( { }", out r);
        Assert.True(r < 0);
        Native.ShutDown(engine);
    }
}
