using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The members that work through the script engine. The engine's interfaces are C++ classes: each
/// call goes through the virtual method in its slot, counted from 0 in declaration order.
/// </summary>
internal partial class Module1
{
    internal static unsafe void* Slot(void* obj, int slot)
    {
        return (*(void***)obj)[slot];
    }

    internal static readonly Dictionary<string, IntPtr> nativeTexts = new Dictionary<string, IntPtr>();

    /// <summary>
    /// A zero-terminated copy of text that lives as long as the process.
    /// </summary>
    internal static unsafe sbyte* NativeText(string text)
    {
        IntPtr native;
        if (!Module1.nativeTexts.TryGetValue(text, out native))
        {
            native = Marshal.StringToHGlobalAnsi(text);
            Module1.nativeTexts[text] = native;
        }
        return (sbyte*)native;
    }

    /// <summary>
    /// Raises a script exception on the active context, when there is one.
    /// </summary>
    internal static unsafe void SetScriptException(string message)
    {
        asIScriptContext* ctx = Module1.asGetActiveContext();
        if (ctx != null)
        {
            ((delegate* unmanaged[Cdecl]<void*, sbyte*, byte, int>)Module1.Slot(ctx, 32))(ctx, Module1.NativeText(message), 1);
        }
    }

    internal static unsafe asIScriptEngine* GetTypeEngine(asIObjectType* type)
    {
        return ((delegate* unmanaged[Cdecl]<void*, asIScriptEngine*>)Module1.Slot(type, 0))(type);
    }

    internal static unsafe asIObjectType* GetTypeInfoById(asIScriptEngine* engine, int typeId)
    {
        return ((delegate* unmanaged[Cdecl]<void*, int, asIObjectType*>)Module1.Slot(engine, 55))(engine, typeId);
    }

    internal static unsafe void ReleaseScriptObject(asIScriptEngine* engine, void* obj, asIObjectType* type)
    {
        ((delegate* unmanaged[Cdecl]<void*, void*, void*, void>)Module1.Slot(engine, 64))(engine, obj, type);
    }

    internal static unsafe void AddRefScriptObject(asIScriptEngine* engine, void* obj, asIObjectType* type)
    {
        ((delegate* unmanaged[Cdecl]<void*, void*, void*, void>)Module1.Slot(engine, 65))(engine, obj, type);
    }

    internal static unsafe int AssignScriptObject(asIScriptEngine* engine, void* dst, void* src, asIObjectType* type)
    {
        return ((delegate* unmanaged[Cdecl]<void*, void*, void*, void*, int>)Module1.Slot(engine, 63))(engine, dst, src, type);
    }

    internal static unsafe int GetSizeOfPrimitiveType(asIScriptEngine* engine, int typeId)
    {
        return ((delegate* unmanaged[Cdecl]<void*, int, int>)Module1.Slot(engine, 54))(engine, typeId);
    }

    // ---- script handle: the reference at +0, its type at +4 ----

    internal static unsafe void ReleaseHandle(CScriptHandle* self)
    {
        void* @ref = *(void**)self;
        asIObjectType* type = *(asIObjectType**)((int)self + 4);
        if (@ref != null)
        {
            Module1.ReleaseScriptObject(Module1.GetTypeEngine(type), @ref, type);
        }
        *(void**)self = null;
        *(asIObjectType**)((int)self + 4) = null;
    }

    internal static unsafe void AddRefHandle(CScriptHandle* self)
    {
        void* @ref = *(void**)self;
        asIObjectType* type = *(asIObjectType**)((int)self + 4);
        if (@ref != null)
        {
            Module1.AddRefScriptObject(Module1.GetTypeEngine(type), @ref, type);
        }
    }

    internal static unsafe void CopyHandle(CScriptHandle* self, CScriptHandle* other)
    {
        *(void**)self = *(void**)other;
        *(asIObjectType**)((int)self + 4) = *(asIObjectType**)((int)other + 4);
        Module1.AddRefHandle(self);
    }

    /// <summary>
    /// Holds ref of type typeId: 0 holds nothing, and with the handle bit ref is the address of a
    /// handle and is read through once. The type comes from the active context's engine.
    /// </summary>
    internal static unsafe void AssignHandle(CScriptHandle* self, void* @ref, int typeId)
    {
        Module1.ReleaseHandle(self);
        if (typeId == 0)
        {
            return;
        }
        if ((typeId & 0x40000000) != 0)
        {
            @ref = *(void**)@ref;
            typeId &= ~0x40000000;
        }
        asIScriptContext* ctx = Module1.asGetActiveContext();
        asIScriptEngine* engine = ((delegate* unmanaged[Cdecl]<void*, asIScriptEngine*>)Module1.Slot(ctx, 2))(ctx);
        *(void**)self = @ref;
        *(asIObjectType**)((int)self + 4) = @ref != null ? Module1.GetTypeInfoById(engine, typeId) : null;
        Module1.AddRefHandle(self);
    }

    // ---- any: reference count at +8, GC flag at +12, engine at +16, the value at +24 (int64,
    // double or object pointer) and its type id at +32; 40 bytes ----

    internal static unsafe void FreeObject(CScriptAny* self)
    {
        int typeId = *(int*)((int)self + 32);
        if ((typeId & 0x5C000000) != 0)
        {
            asIScriptEngine* engine = *(asIScriptEngine**)((int)self + 16);
            void* obj = *(void**)((int)self + 24);
            if (obj != null)
            {
                Module1.ReleaseScriptObject(engine, obj, Module1.GetTypeInfoById(engine, typeId));
            }
            *(void**)((int)self + 24) = null;
        }
        *(int*)((int)self + 32) = 0;
    }

    /// <summary>
    /// Stores the value at ref: a handle keeps the reference and adds one, an object is copied by
    /// the engine, a primitive is copied in.
    /// </summary>
    internal static unsafe void Store(CScriptAny* self, void* @ref, int typeId)
    {
        Module1.FreeObject(self);
        asIScriptEngine* engine = *(asIScriptEngine**)((int)self + 16);
        *(int*)((int)self + 32) = typeId;
        if ((typeId & 0x40000000) != 0)
        {
            void* obj = *(void**)@ref;
            *(void**)((int)self + 24) = obj;
            if (obj != null)
            {
                Module1.AddRefScriptObject(engine, obj, Module1.GetTypeInfoById(engine, typeId));
            }
        }
        else if ((typeId & 0x1C000000) != 0)
        {
            *(void**)((int)self + 24) = ((delegate* unmanaged[Cdecl]<void*, void*, void*, void*>)Module1.Slot(engine, 60))(engine, @ref, Module1.GetTypeInfoById(engine, typeId));
        }
        else
        {
            *(long*)((int)self + 24) = 0L;
            Module1.memcpy((void*)((int)self + 24), @ref, (uint)Module1.GetSizeOfPrimitiveType(engine, typeId));
        }
    }

    /// <summary>
    /// Writes the value to ref when it fits typeId: a handle by a reference cast, an object by the
    /// engine's assignment, a primitive of the same type as stored; int64 and double convert into
    /// each other. False leaves ref as it was.
    /// </summary>
    internal static unsafe bool Retrieve(CScriptAny* self, void* @ref, int typeId)
    {
        asIScriptEngine* engine = *(asIScriptEngine**)((int)self + 16);
        int stored = *(int*)((int)self + 32);
        void* value = (void*)((int)self + 24);
        if ((typeId & 0x40000000) != 0)
        {
            if ((stored & 0x1C000000) == 0)
            {
                return false;
            }
            *(void**)@ref = null;
            ((delegate* unmanaged[Cdecl]<void*, void*, void*, void*, void**, byte, int>)Module1.Slot(engine, 66))(engine, *(void**)value, Module1.GetTypeInfoById(engine, stored), Module1.GetTypeInfoById(engine, typeId), (void**)@ref, 0);
            return *(void**)@ref != null;
        }
        if ((typeId & 0x1C000000) != 0)
        {
            if (stored != typeId)
            {
                return false;
            }
            Module1.AssignScriptObject(engine, @ref, *(void**)value, Module1.GetTypeInfoById(engine, typeId));
            return true;
        }
        if (typeId == 5 && stored == 11)
        {
            *(long*)@ref = (long)*(double*)value;
            return true;
        }
        if (typeId == 11 && stored == 5)
        {
            *(double*)@ref = *(long*)value;
            return true;
        }
        if (stored != typeId)
        {
            return false;
        }
        Module1.memcpy(@ref, value, (uint)Module1.GetSizeOfPrimitiveType(engine, typeId));
        return true;
    }

    /// <summary>
    /// Frees the own value and takes other's the way Store stores one.
    /// </summary>
    internal static unsafe CScriptAny* AssignAny(CScriptAny* self, CScriptAny* other)
    {
        int typeId = *(int*)((int)other + 32);
        void* value = (void*)((int)other + 24);
        if ((typeId & 0x5C000000) != 0)
        {
            Module1.Store(self, (typeId & 0x40000000) != 0 ? value : *(void**)value, typeId);
        }
        else
        {
            Module1.FreeObject(self);
            *(long*)((int)self + 24) = *(long*)value;
            *(int*)((int)self + 32) = typeId;
        }
        return self;
    }

    // ---- grid and array: reference count at +4, GC flag at +8, object type at +12, buffer at
    // +16, element size at +20, element type id at +24; 28 bytes. A grid's buffer holds the width
    // at +0, the height at +4 and the cells, row after row, from +8; an array's buffer holds its
    // capacity at +0, its count at +4 and the elements from +8. Object elements are pointers to
    // objects that the engine makes. ----

    internal static unsafe asIObjectType* GetSubType(asIObjectType* type)
    {
        return ((delegate* unmanaged[Cdecl]<void*, uint, asIObjectType*>)Module1.Slot(type, 14))(type, 0U);
    }

    /// <summary>
    /// Makes a grid of w x h for the grid type ot; null when CheckMaxSize refuses the size.
    /// </summary>
    internal static unsafe CScriptGrid* CreateGrid(asIObjectType* ot, uint w, uint h)
    {
        asIScriptEngine* engine = Module1.GetTypeEngine(ot);
        int typeId = ((delegate* unmanaged[Cdecl]<void*, uint, int>)Module1.Slot(ot, 13))(ot, 0U);
        CScriptGrid* grid = (CScriptGrid*)Module1.@new(28U);
        *(int*)grid = 0;
        *(int*)((int)grid + 4) = 1;
        *(sbyte*)((int)grid + 8) = 0;
        *(asIObjectType**)((int)grid + 12) = ot;
        *(int*)((int)grid + 16) = 0;
        *(int*)((int)grid + 20) = (typeId & 0x5C000000) != 0 ? 4 : Module1.GetSizeOfPrimitiveType(engine, typeId);
        *(int*)((int)grid + 24) = typeId;
        if (!Module1.CheckMaxSize(grid, w, h))
        {
            Module1.delete(grid);
            return null;
        }
        ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(ot, 4))(ot);
        uint bytes = w * h * (uint)*(int*)((int)grid + 20);
        byte* buffer = (byte*)Module1.@new(8U + bytes);
        *(uint*)buffer = w;
        *(uint*)(buffer + 4) = h;
        for (uint i = 0U; i < bytes; i++)
        {
            buffer[8U + i] = 0;
        }
        if ((typeId & 0x5C000000) != 0 && (typeId & 0x40000000) == 0)
        {
            asIObjectType* subType = Module1.GetSubType(ot);
            for (uint i = 0U; i < w * h; i++)
            {
                ((void**)(buffer + 8))[i] = ((delegate* unmanaged[Cdecl]<void*, void*, void*>)Module1.Slot(engine, 59))(engine, subType);
            }
        }
        *(byte**)((int)grid + 16) = buffer;
        if ((((delegate* unmanaged[Cdecl]<void*, uint>)Module1.Slot(ot, 10))(ot) & 4U) != 0U)
        {
            ((delegate* unmanaged[Cdecl]<void*, void*, void*, int>)Module1.Slot(engine, 74))(engine, grid, ot);
        }
        return grid;
    }

    /// <summary>
    /// The address of cell (x, y) as GetDataPointer reads it; out of range, a script exception and
    /// null.
    /// </summary>
    internal static unsafe void* At(CScriptGrid* grid, SGridBuffer* buf, uint x, uint y)
    {
        if (buf == null || x >= *(uint*)buf || y >= *(uint*)((int)buf + 4))
        {
            Module1.SetScriptException("Index out of bounds");
            return null;
        }
        void* cell = (void*)((int)buf + 8 + (int)((y * *(uint*)buf + x) * (uint)*(int*)((int)grid + 20)));
        return Module1.GetDataPointer((CScriptArray*)grid, cell);
    }

    /// <summary>
    /// Stores value in cell (x, y): a handle releases the old reference and adds the new one, an
    /// object is assigned by the engine, a primitive is copied.
    /// </summary>
    internal static unsafe void SetValue(CScriptGrid* grid, SGridBuffer* buf, uint x, uint y, void* value)
    {
        void* ptr = Module1.At(grid, buf, x, y);
        if (ptr == null)
        {
            return;
        }
        int typeId = *(int*)((int)grid + 24);
        asIObjectType* ot = *(asIObjectType**)((int)grid + 12);
        if ((typeId & 0x40000000) != 0)
        {
            asIScriptEngine* engine = Module1.GetTypeEngine(ot);
            asIObjectType* subType = Module1.GetSubType(ot);
            void* old = *(void**)ptr;
            *(void**)ptr = *(void**)value;
            if (*(void**)value != null)
            {
                Module1.AddRefScriptObject(engine, *(void**)value, subType);
            }
            if (old != null)
            {
                Module1.ReleaseScriptObject(engine, old, subType);
            }
        }
        else if ((typeId & 0x1C000000) != 0)
        {
            Module1.AssignScriptObject(Module1.GetTypeEngine(ot), ptr, value, Module1.GetSubType(ot));
        }
        else
        {
            Module1.memcpy(ptr, value, (uint)*(int*)((int)grid + 20));
        }
    }

    /// <summary>
    /// Releases every object and handle that the cells hold and nulls them: the garbage
    /// collector's way to break a cycle.
    /// </summary>
    internal static unsafe void ReleaseGridReferences(CScriptGrid* grid, asIScriptEngine* engine)
    {
        uint* buf = *(uint**)((int)grid + 16);
        if (buf == null || (*(int*)((int)grid + 24) & 0x5C000000) == 0)
        {
            return;
        }
        asIObjectType* subType = Module1.GetSubType(*(asIObjectType**)((int)grid + 12));
        void** cells = (void**)(buf + 2);
        for (uint i = 0U; i < *buf * buf[1]; i++)
        {
            if (cells[i] != null)
            {
                Module1.ReleaseScriptObject(engine, cells[i], subType);
                cells[i] = null;
            }
        }
    }

    /// <summary>
    /// Tells the garbage collector of every object and handle that the cells hold.
    /// </summary>
    internal static unsafe void EnumGridReferences(CScriptGrid* grid, asIScriptEngine* engine)
    {
        uint* buf = *(uint**)((int)grid + 16);
        if (buf == null || (*(int*)((int)grid + 24) & 0x5C000000) == 0)
        {
            return;
        }
        void** cells = (void**)(buf + 2);
        for (uint i = 0U; i < *buf * buf[1]; i++)
        {
            ((delegate* unmanaged[Cdecl]<void*, void*, void>)Module1.Slot(engine, 76))(engine, cells[i]);
        }
    }

    /// <summary>
    /// Drops a reference; the last one frees the cells, the buffer and the grid, and releases the
    /// grid type.
    /// </summary>
    internal static unsafe void ReleaseGrid(CScriptGrid* grid)
    {
        *(sbyte*)((int)grid + 8) = 0;
        if (Module1.asAtomicDec((int*)((int)grid + 4)) == 0)
        {
            asIObjectType* ot = *(asIObjectType**)((int)grid + 12);
            Module1.ReleaseGridReferences(grid, Module1.GetTypeEngine(ot));
            Module1.delete(*(void**)((int)grid + 16));
            ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(ot, 5))(ot);
            Module1.delete(grid);
        }
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate CScriptGrid* GridFactory(asIObjectType* ot);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate CScriptGrid* GridSizeFactory(asIObjectType* ot, uint w, uint h);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void GridAction(CScriptGrid* grid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int GridCount(CScriptGrid* grid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool GridFlag(CScriptGrid* grid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void GridEngineAction(CScriptGrid* grid, asIScriptEngine* engine);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void* GridAt(CScriptGrid* grid, uint x, uint y);

    /// <summary>
    /// The callbacks handed to the engine, kept here so that they live as long as it does.
    /// </summary>
    internal static readonly List<Delegate> gridCallbacks = new List<Delegate>();

    /// <summary>
    /// Registers a behaviour (behaviour &gt;= 0) or a method (behaviour -1) of grid&lt;T&gt;.
    /// </summary>
    internal static unsafe void RegisterGridFunction(asIScriptEngine* engine, int behaviour, string decl, Delegate callback, int callConv)
    {
        Module1.gridCallbacks.Add(callback);
        IntPtr function = Marshal.GetFunctionPointerForDelegate(callback);
        byte* funcPtr = stackalloc byte[32];
        for (int i = 0; i < 32; i++)
        {
            funcPtr[i] = 0;
        }
        Module1.CopyMethodPtr((asSFuncPtr*)funcPtr, &function, 4U);
        funcPtr[28] = 2;
        sbyte* obj = Module1.NativeText("grid<T>");
        if (behaviour < 0)
        {
            ((delegate* unmanaged[Cdecl]<void*, sbyte*, sbyte*, void*, uint, void*, int, byte, int>)Module1.Slot(engine, 21))(engine, obj, Module1.NativeText(decl), funcPtr, (uint)callConv, null, 0, 0);
        }
        else
        {
            ((delegate* unmanaged[Cdecl]<void*, sbyte*, int, sbyte*, void*, uint, void*, int, byte, int>)Module1.Slot(engine, 22))(engine, obj, behaviour, Module1.NativeText(decl), funcPtr, (uint)callConv, null, 0, 0);
        }
    }

    /// <summary>
    /// Registers grid&lt;class T&gt; as a garbage-collected template reference type.
    /// </summary>
    internal static unsafe void RegisterScriptGrid_Native(asIScriptEngine* engine)
    {
        ((delegate* unmanaged[Cdecl]<void*, sbyte*, int, uint, int>)Module1.Slot(engine, 19))(engine, Module1.NativeText("grid<class T>"), 0, 1U | 4U | 64U);
        Module1.RegisterGridFunction(engine, 3, "grid<T>@ f(int&in)", new GridFactory(Module1.CreateGrid), 0);
        Module1.RegisterGridFunction(engine, 3, "grid<T>@ f(int&in, uint, uint)", new GridSizeFactory(Module1.CreateGrid), 0);
        Module1.RegisterGridFunction(engine, 5, "void f()", new GridAction(Module1.AddRef), 5);
        Module1.RegisterGridFunction(engine, 6, "void f()", new GridAction(Module1.ReleaseGrid), 5);
        Module1.RegisterGridFunction(engine, 9, "int f()", new GridCount(Module1.GetRefCount), 5);
        Module1.RegisterGridFunction(engine, 10, "void f()", new GridAction(Module1.SetFlag), 5);
        Module1.RegisterGridFunction(engine, 11, "bool f()", new GridFlag(Module1.GetFlag), 5);
        Module1.RegisterGridFunction(engine, 12, "void f(int&in)", new GridEngineAction(Module1.EnumGridReferences), 5);
        Module1.RegisterGridFunction(engine, 13, "void f(int&in)", new GridEngineAction(Module1.ReleaseGridReferences), 5);
        Module1.RegisterGridFunction(engine, -1, "T &opIndex(uint, uint)", new GridAt(Module1.At), 5);
        Module1.RegisterGridFunction(engine, -1, "const T &opIndex(uint, uint) const", new GridAt(Module1.AtConst), 5);
    }

    internal static unsafe void* AtConst(CScriptArray* self, uint index)
    {
        int buffer = *(int*)((int)self + 16);
        if (buffer == 0 || index >= *(uint*)(buffer + 4))
        {
            Module1.SetScriptException("Index out of bounds");
            return null;
        }
        return Module1.GetDataPointer(self, Module1.GetArrayItemPointer(self, (int)index));
    }

    /// <summary>
    /// Compares two elements given as GetDataPointer gives them: primitives by value, objects and
    /// the objects of handles through their type's opCmp, or its opEquals when equality is asked (0
    /// when equal). A null handle sorts first.
    /// </summary>
    internal static unsafe int CompareElements(CScriptArray* self, void* left, void* right, bool equality)
    {
        int typeId = *(int*)((int)self + 24);
        if ((typeId & 0x5C000000) == 0)
        {
            switch (typeId)
            {
                case 5: return (*(long*)left).CompareTo(*(long*)right);
                case 9: return (*(ulong*)left).CompareTo(*(ulong*)right);
                case 10: return (*(float*)left).CompareTo(*(float*)right);
                case 11: return (*(double*)left).CompareTo(*(double*)right);
                case 8: return (*(uint*)left).CompareTo(*(uint*)right);
                case 1: case 6: return (*(byte*)left).CompareTo(*(byte*)right);
                case 2: return (*(sbyte*)left).CompareTo(*(sbyte*)right);
                case 3: return (*(short*)left).CompareTo(*(short*)right);
                case 7: return (*(ushort*)left).CompareTo(*(ushort*)right);
                default: return (*(int*)left).CompareTo(*(int*)right);
            }
        }
        if ((typeId & 0x40000000) != 0)
        {
            left = *(void**)left;
            right = *(void**)right;
        }
        if (left == null || right == null)
        {
            return (left == null ? 0 : 1) - (right == null ? 0 : 1);
        }
        asIObjectType* subType = Module1.GetSubType(Module1.GetArrayObjectType(self));
        void* func = null;
        if (equality)
        {
            func = ((delegate* unmanaged[Cdecl]<void*, sbyte*, byte, void*>)Module1.Slot(subType, 24))(subType, Module1.NativeText("opEquals"), 1);
        }
        bool byEquals = func != null;
        if (!byEquals)
        {
            func = ((delegate* unmanaged[Cdecl]<void*, sbyte*, byte, void*>)Module1.Slot(subType, 24))(subType, Module1.NativeText("opCmp"), 1);
        }
        if (func == null)
        {
            return 0;
        }
        asIScriptEngine* engine = Module1.GetTypeEngine(subType);
        void* ctx = ((delegate* unmanaged[Cdecl]<void*, void*>)Module1.Slot(engine, 68))(engine);
        ((delegate* unmanaged[Cdecl]<void*, void*, int>)Module1.Slot(ctx, 3))(ctx, func);
        ((delegate* unmanaged[Cdecl]<void*, void*, int>)Module1.Slot(ctx, 12))(ctx, left);
        ((delegate* unmanaged[Cdecl]<void*, uint, void*, int>)Module1.Slot(ctx, 19))(ctx, 0U, right);
        int result = 0;
        if (((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(ctx, 5))(ctx) == 0)
        {
            result = byEquals
                ? (((delegate* unmanaged[Cdecl]<void*, byte>)Module1.Slot(ctx, 23))(ctx) != 0 ? 0 : 1)
                : (int)((delegate* unmanaged[Cdecl]<void*, uint>)Module1.Slot(ctx, 25))(ctx);
        }
        ((delegate* unmanaged[Cdecl]<void*, void*, void>)Module1.Slot(engine, 69))(engine, ctx);
        return result;
    }

    /// <summary>
    /// Sorts the count elements from startAt, up when asc is set, else down. A range past the end
    /// raises a script exception and gives false.
    /// </summary>
    internal static unsafe bool Sort(CScriptArray* self, uint startAt, uint count, bool asc)
    {
        int buffer = *(int*)((int)self + 16);
        uint size = buffer == 0 ? 0U : *(uint*)(buffer + 4);
        if (startAt > size || count > size - startAt)
        {
            Module1.SetScriptException("Index out of bounds");
            return false;
        }
        int elementSize = *(int*)((int)self + 20);
        for (uint i = startAt + 1U; i < startAt + count; i++)
        {
            for (uint j = i; j > startAt; j--)
            {
                byte* before = (byte*)Module1.GetArrayItemPointer(self, (int)j - 1);
                byte* at = (byte*)Module1.GetArrayItemPointer(self, (int)j);
                int order = Module1.CompareElements(self, Module1.GetDataPointer(self, before), Module1.GetDataPointer(self, at), false);
                if (asc ? order <= 0 : order >= 0)
                {
                    break;
                }
                for (int k = 0; k < elementSize; k++)
                {
                    byte b = before[k];
                    before[k] = at[k];
                    at[k] = b;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The index of the first element from startAt equal to the value at value, or -1.
    /// </summary>
    internal static unsafe int Find(CScriptArray* self, uint startAt, void* value)
    {
        int buffer = *(int*)((int)self + 16);
        uint size = buffer == 0 ? 0U : *(uint*)(buffer + 4);
        for (uint i = startAt; i < size; i++)
        {
            if (Module1.CompareElements(self, Module1.GetDataPointer(self, Module1.GetArrayItemPointer(self, (int)i)), value, true) == 0)
            {
                return (int)i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The index of the first element from startAt that is at @ref (for handles: that refers to
    /// it), or -1.
    /// </summary>
    internal static unsafe int FindByRef(CScriptArray* self, uint startAt, void* @ref)
    {
        int buffer = *(int*)((int)self + 16);
        uint size = buffer == 0 ? 0U : *(uint*)(buffer + 4);
        bool handles = (Module1.GetElementTypeId(self) & 0x40000000) != 0;
        for (uint i = startAt; i < size; i++)
        {
            void* element = Module1.GetDataPointer(self, Module1.GetArrayItemPointer(self, (int)i));
            if (handles)
            {
                element = *(void**)element;
            }
            if (element == @ref)
            {
                return (int)i;
            }
        }
        return -1;
    }

    // ---- script builder: 192 bytes. The engine at +0, the module at +4, the found declarations
    // (std.MetadataDeclVector) at +8, the type, function and variable metadata maps
    // (std.IntStringMap) at +20, +32 and +56, the class metadata map (std.IntClassMap) at +44, the
    // metadata strings (std.StringVector) at +68 and the set of included section names
    // (std.StringSet) at +180, whose size at +188 counts the sections. The bytes from +80 to +180
    // are not used by these files. ----

    /// <summary>
    /// Readies the raw storage at self as a builder for the module moduleName, which the engine
    /// makes anew. Gives 0, or -1 when the engine gives no module.
    /// </summary>
    internal static unsafe int StartNewModule(CScriptBuilder* self, asIScriptEngine* engine, sbyte* moduleName)
    {
        *(asIScriptEngine**)self = engine;
        Module1.ConstructVector((std.MetadataDeclVector*)((int)self + 8));
        Module1.TreeConstruct((void*)((int)self + 20), 48U, 44);
        Module1.TreeConstruct((void*)((int)self + 32), 48U, 44);
        Module1.TreeConstruct((void*)((int)self + 44), 72U, 68);
        Module1.TreeConstruct((void*)((int)self + 56), 48U, 44);
        Module1.ConstructVector((std.StringVector*)((int)self + 68));
        Module1.TreeConstruct((void*)((int)self + 180), 44U, 40);
        asIScriptModule* module = ((delegate* unmanaged[Cdecl]<void*, sbyte*, int, asIScriptModule*>)Module1.Slot(engine, 47))(engine, moduleName, 2);
        *(asIScriptModule**)((int)self + 4) = module;
        return module != null ? 0 : -1;
    }

    /// <summary>
    /// Frees what the builder holds; its own storage stays with the caller.
    /// </summary>
    internal static unsafe void DestroyBuilder(CScriptBuilder* self)
    {
        Module1.Tidy((std.MetadataDeclVector*)((int)self + 8));
        Module1.Tidy((std.IntStringMap*)((int)self + 20));
        Module1.Tidy((std.IntStringMap*)((int)self + 32));
        Module1.Tidy((std.IntClassMap*)((int)self + 44));
        Module1.Tidy((std.IntStringMap*)((int)self + 56));
        Module1.DestroyVector((std.StringVector*)((int)self + 68));
        Module1.EraseTreeNodes((std.StringSet*)((int)self + 180), *Module1.GetRoot((std.StringSet*)((int)self + 180)));
        Module1.delete(*(int*)((int)self + 184));
    }

    /// <summary>
    /// True the first time a section name is seen: the name then joins the included set.
    /// </summary>
    internal static unsafe bool IncludeIfNotAlreadyIncluded(CScriptBuilder* self, sbyte* sectionName)
    {
        std.StringSet* included = (std.StringSet*)((int)self + 180);
        byte* name = stackalloc byte[28];
        Module1.ConstructString((std.String*)name);
        Module1.StringReplace((std.String*)name, 0U, 0U, sectionName);
        bool isNew = Module1.FindNode(included, (std.String*)name) == *(int*)((int)included + 4);
        if (isNew)
        {
            void* node = Module1.TreeNode(included, Module1.@new(44U), 40);
            Module1.CopyConstructString((std.String*)name, (std.String*)((int)node + 12));
            Module1.TreeInsert(included, node, 12, 40, 0, null);
        }
        Module1.DestructString((std.String*)name);
        return isNew;
    }

    internal static unsafe int ProcessScriptSection(CScriptBuilder* self, sbyte* scriptCode, uint scriptLength, sbyte* sectionName, int lineOffset)
    {
        asIScriptModule* module = Module1.GetModule(self);
        return ((delegate* unmanaged[Cdecl]<void*, sbyte*, sbyte*, uint, int, int>)Module1.Slot(module, 4))(module, sectionName, scriptCode, scriptLength, lineOffset);
    }

    internal static unsafe int Build(CScriptBuilder* self)
    {
        asIScriptModule* module = Module1.GetModule(self);
        return ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(module, 5))(module);
    }

    /// <summary>
    /// Compiles code as the body of a function of mod (a module of its own when mod is null) that
    /// returns the type refTypeId, runs it on ctx or on a context of the engine's, and writes the
    /// returned value to @ref when it is given. Gives the execution result (0 when finished) or
    /// the negative error of the compiler or of Prepare.
    /// </summary>
    internal static unsafe int ExecuteString(asIScriptEngine* engine, sbyte* code, void* @ref, int refTypeId, asIScriptModule* mod, asIScriptContext* ctx)
    {
        sbyte* decl = ((delegate* unmanaged[Cdecl]<void*, int, byte, sbyte*>)Module1.Slot(engine, 53))(engine, refTypeId, 1);
        IntPtr funcCode = Marshal.StringToHGlobalAnsi(new string(decl) + " ExecuteString() {\n" + new string(code) + "\n;}");
        if (mod == null)
        {
            mod = ((delegate* unmanaged[Cdecl]<void*, sbyte*, int, asIScriptModule*>)Module1.Slot(engine, 47))(engine, Module1.NativeText("ExecuteString"), 2);
        }
        void* func = null;
        int r = ((delegate* unmanaged[Cdecl]<void*, sbyte*, sbyte*, int, uint, void**, int>)Module1.Slot(mod, 6))(mod, Module1.NativeText("ExecuteString"), (sbyte*)funcCode, -1, 0U, &func);
        Marshal.FreeHGlobal(funcCode);
        if (r < 0)
        {
            return r;
        }
        asIScriptContext* execCtx = ctx != null ? ctx : ((delegate* unmanaged[Cdecl]<void*, asIScriptContext*>)Module1.Slot(engine, 68))(engine);
        r = ((delegate* unmanaged[Cdecl]<void*, void*, int>)Module1.Slot(execCtx, 3))(execCtx, func);
        if (r >= 0)
        {
            r = ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(execCtx, 5))(execCtx);
            if (r == 0 && @ref != null)
            {
                if ((refTypeId & 0x40000000) != 0)
                {
                    *(void**)@ref = *(void**)((delegate* unmanaged[Cdecl]<void*, void*>)Module1.Slot(execCtx, 31))(execCtx);
                    if (*(void**)@ref != null)
                    {
                        Module1.AddRefScriptObject(engine, *(void**)@ref, Module1.GetTypeInfoById(engine, refTypeId));
                    }
                }
                else if ((refTypeId & 0x1C000000) != 0)
                {
                    Module1.AssignScriptObject(engine, @ref, ((delegate* unmanaged[Cdecl]<void*, void*>)Module1.Slot(execCtx, 30))(execCtx), Module1.GetTypeInfoById(engine, refTypeId));
                }
                else
                {
                    Module1.memcpy(@ref, ((delegate* unmanaged[Cdecl]<void*, void*>)Module1.Slot(execCtx, 31))(execCtx), (uint)Module1.GetSizeOfPrimitiveType(engine, refTypeId));
                }
            }
        }
        ((delegate* unmanaged[Cdecl]<void*, int>)Module1.Slot(func, 2))(func);
        if (ctx == null)
        {
            ((delegate* unmanaged[Cdecl]<void*, void*, void>)Module1.Slot(engine, 69))(engine, execCtx);
        }
        return r;
    }
}
