/*
 * Low-level helpers that work on the raw memory of breakpoint records, script any and array
 * objects, a script builder, strings, vectors and tree-based maps and sets, reading every field at
 * a fixed byte offset from a 32-bit address. Breakpoint records are 36 bytes: a 28-byte string at
 * +0, an int at +28 and two bytes at +32 and +33. They are assigned, copy-constructed into raw
 * slots and released through one shared string-release step. Vectors keep begin, end and
 * capacity-end words at +0, +4 and +8, and PushBack grows through Reserve before it constructs at
 * end. Maps and sets reach a head node through the word at +4 and free their nodes by walking the
 * tree. The any and array members mostly forward to Store, Retrieve, Find, Sort and AssignAny, or
 * read and write a reference count next to a flag byte.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// 536870911 times 8 is 4294967288, so a count this large still fits 32 bits in bytes for the
    /// 8-byte std.ht elements that ConstructValue and ConstructElement build through std.hx.
    /// </summary>
    internal static unsafe uint MaxSize(std.hx* self)
    {
        return 536870911U;
    }

    internal static unsafe asIObjectType** dgc(asIObjectType** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ht* dgf(std.ht* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CDebugger.BreakPoint* dgh(CDebugger.BreakPoint* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs *_Val at _Ptr. A null _Ptr is skipped and still counts as done. The
    /// two-argument delete runs only if CopyConstructBreakPoint throws, and the exception continues
    /// past it.
    /// </summary>
    internal static unsafe void ConstructElement(std.BreakPointAllocator* self, CDebugger.BreakPoint* _Ptr, CDebugger.BreakPoint* _Val)
    {
        // _Ptr2 keeps the slot address for the delete call in the finally block, which can run
        // after an exception has left the try block.
        CDebugger.BreakPoint* _Ptr2 = _Ptr;
        // The flag becomes true only when the try block finishes, either after the copy or after
        // the null skip, so the finally block can tell a normal exit from an exception.
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                Module1.CopyConstructBreakPoint(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(_Ptr2, _Ptr);
            }
        }
    }

    internal static unsafe CDebugger.BreakPoint* dgj(CDebugger.BreakPoint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag dgk(CDebugger.BreakPoint* first, CDebugger.BreakPoint* last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe CDebugger.BreakPoint* CopyBreakPoints(CDebugger.BreakPoint* _First, CDebugger.BreakPoint* _Last, CDebugger.BreakPoint* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            // ptr runs 32 bytes ahead of the current source record. This makes ptr-32 the record's
            // string, ptr-4 the int at +28, and ptr and ptr+1 the bytes at +32 and +33.
            CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)_First + 32);
            do
            {
                // The destination string is assigned, not constructed, so _Dest must already point
                // at constructed breakpoint records. UninitializedCopy is the path for raw memory.
                Module1.StringAssign((std.String*)_Dest, (std.String*)((int)ptr - 32), 0U, uint.MaxValue);
                *(int*)((int)_Dest + 28) = *(int*)((int)ptr - 4);
                *(byte*)((int)_Dest + 32) = *(byte*)ptr;
                *(byte*)((int)_Dest + 33) = *(byte*)((int)ptr + 1);
                // Both cursors step one 36-byte record at a time. With three records, the loop
                // stops once ptr-32 equals _First+108, which is _Last.
                _Dest = (CDebugger.BreakPoint*)((int)_Dest + 36);
                ptr = (CDebugger.BreakPoint*)((int)ptr + 36);
            }
            while ((int)ptr - 32 != (int)_Last);
        }
        // This is the address just past the last record written. For an empty range it is the
        // _Dest that was passed in.
        return _Dest;
    }

    internal static unsafe void DestroyBreakPoints(CDebugger.BreakPoint* _First, CDebugger.BreakPoint* _Last, std.BreakPointAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                // The word at +20 is the string's capacity. A value of 16 or more means the word
                // at +0 holds a separately allocated buffer, and that buffer is freed below.
                CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)_First + 20);
                if (16U <= (uint)(*(int*)ptr))
                {
                    Module1.delete(*(int*)_First);
                }
                *(int*)ptr = 15;
                *(int*)((int)_First + 16) = 0;
                *(sbyte*)_First = 0;
                // This moves to the next 36-byte record. The loop ends when the pointer equals
                // _Last exactly.
                _First = (CDebugger.BreakPoint*)((int)_First + 36);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe CDebugger.BreakPoint* UninitializedCopy(CDebugger.BreakPoint* _First, CDebugger.BreakPoint* _Last, CDebugger.BreakPoint* _Dest, std.BreakPointAllocator* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Unchecked_tag = default(std._Nonscalar_ptr_iterator_tag);
        // Forwards to the six-argument overload with a zero and a default tag, and returns the end
        // of the constructed range that the overload reports.
        return Module1.UninitializedCopy(_First, _Last, _Dest, _Al, 0, _Unchecked_tag);
    }

    internal static unsafe sbyte* dgm(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void Construct(CDebugger.BreakPoint* _Ptr, CDebugger.BreakPoint* _Val)
    {
        // This uses the same null-skip and exception handling as ConstructElement, but without an
        // allocator. Both locals hold the same slot address and are passed to delete.
        void* ptr2 = _Ptr;
        CDebugger.BreakPoint* ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                Module1.CopyConstructBreakPoint(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    internal static unsafe void dgp(std.ht* _Ptr)
    {
    }

    internal static unsafe std.hr* dgq(std.hr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* dgr(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CDebugger.BreakPoint* AssignBreakPoint(CDebugger.BreakPoint* self, CDebugger.BreakPoint* other)
    {
        // Copies the fields in the same way as one step of CopyBreakPoints: the string by
        // assignment, then the int at +28 and the bytes at +32 and +33. It returns self so that
        // calls can be chained.
        Module1.StringAssign((std.String*)self, (std.String*)other, 0U, uint.MaxValue);
        *(int*)((int)self + 28) = *(int*)((int)other + 28);
        *(byte*)((int)self + 32) = *(byte*)((int)other + 32);
        *(byte*)((int)self + 33) = *(byte*)((int)other + 33);
        return self;
    }

    /// <summary>
    /// Copies the two 4-byte words of std.ht into the slot, with the same null skip and throw path
    /// as ConstructElement.
    /// </summary>
    internal static unsafe void ConstructValue(std.hx* _Alval, std.ht* _Pdest, std.ht* _Src)
    {
        std.ht* _Pdest2 = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                *(int*)((int)_Pdest + 4) = *(int*)((int)_Src + 4);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(_Pdest2, _Pdest);
            }
        }
    }

    internal static unsafe CDebugger.BreakPoint* dgv(CDebugger.BreakPoint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyValue(std.BreakPointAllocator* _Alval, CDebugger.BreakPoint* _Pdest)
    {
        // After the release, the string is in its empty inline state: capacity 15, size 0 and a
        // zero first byte. This means a second destroy on the same record finds a capacity below
        // 16 and frees nothing.
        CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)_Pdest + 20);
        if (16U <= (uint)(*(int*)ptr))
        {
            Module1.delete(*(int*)_Pdest);
        }
        *(int*)ptr = 15;
        *(int*)((int)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }

    internal static unsafe CDebugger.BreakPoint* dgx(CDebugger.BreakPoint* self)
    {
        // Returns null without reading self.
        return null;
    }

    internal static unsafe std.hr* dgz(std.hr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* dha(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same in-place string release as DestroyValue.
    /// </summary>
    internal static unsafe void Destroy(std.BreakPointAllocator* self, CDebugger.BreakPoint* _Ptr)
    {
        CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)_Ptr + 20);
        if (16U <= (uint)(*(int*)ptr))
        {
            Module1.delete(*(int*)_Ptr);
        }
        *(int*)ptr = 15;
        *(int*)((int)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    /// <summary>
    /// Copies the same two words as ConstructValue on std.hx, with the same constructed flag and
    /// finally block.
    /// </summary>
    internal static unsafe void ConstructElement(std.hx* self, std.ht* _Ptr, std.ht* _Val)
    {
        std.ht* _Ptr2 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
                *(int*)((int)_Ptr + 4) = *(int*)((int)_Val + 4);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(_Ptr2, _Ptr);
            }
        }
    }

    /// <summary>
    /// This is the BreakPoint version of ConstructValue. It uses the same steps as ConstructElement
    /// and delegates the copy to CopyConstructBreakPoint.
    /// </summary>
    internal static unsafe void ConstructValue(std.BreakPointAllocator* _Alval, CDebugger.BreakPoint* _Pdest, CDebugger.BreakPoint* _Src)
    {
        CDebugger.BreakPoint* _Pdest2 = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                Module1.CopyConstructBreakPoint(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(_Pdest2, _Pdest);
            }
        }
    }

    /// <summary>
    /// Releases the record's string in the same way as Destroy and DestroyValue, but without an
    /// allocator parameter. The record memory itself is not freed.
    /// </summary>
    internal static unsafe void DestroyBreakPoint(CDebugger.BreakPoint* _Ptr)
    {
        CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)_Ptr + 20);
        if (16U <= (uint)(*(int*)ptr))
        {
            Module1.delete(*(int*)_Ptr);
        }
        *(int*)ptr = 15;
        *(int*)((int)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    /// <summary>
    /// Copies the two 4-byte words of _Right over self and returns self. This is the same copy that
    /// ConstructValue does into a raw slot.
    /// </summary>
    internal static unsafe std.ht* dhg(std.ht* self, std.ht* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((int)self + 4) = *(int*)((int)_Right + 4);
        return self;
    }

    /// <summary>
    /// Releases the string first, then checks bit 0 of flags. For example, flags 1 also frees the
    /// record's own memory, while flags 0 leaves the memory for the caller.
    /// </summary>
    internal static unsafe void* ScalarDeletingDestructor(CDebugger.BreakPoint* self, uint flags)
    {
        CDebugger.BreakPoint* ptr = (CDebugger.BreakPoint*)((int)self + 20);
        if (16U <= (uint)(*(int*)ptr))
        {
            Module1.delete(*(int*)self);
        }
        *(int*)ptr = 15;
        *(int*)((int)self + 16) = 0;
        *(sbyte*)self = 0;
        // Only bit 0 is tested, so other bits in flags have no effect here.
        if ((flags & 1U) != 0U)
        {
            Module1.delete(self);
        }
        return self;
    }

    internal static unsafe void gdp(std.BreakPointAllocator* self, CDebugger.BreakPoint* _Ptr, CDebugger.BreakPoint* _Val)
    {
        CDebugger.BreakPoint* _Ptr2 = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                Module1.CopyConstructBreakPoint(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(_Ptr2, _Ptr);
            }
        }
    }

    internal static unsafe CDebugger.BreakPoint* dhj(CDebugger.BreakPoint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe asIObjectType** dhk(asIObjectType** _Arg)
    {
        return _Arg;
    }

    internal static unsafe asIObjectType** dhm(asIObjectType** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies size bytes from mthdPtr into self one byte at a time. A size of 0 copies nothing.
    /// </summary>
    internal static unsafe void CopyMethodPtr(asSFuncPtr* self, void* mthdPtr, uint size)
    {
        if (size > 0U)
        {
            asSFuncPtr* ptr = self;
            // The distance from self to the source lets one cursor address both buffers: the
            // source byte for ptr is at ptr plus offset. For example, with size 4, bytes 0 to 3 of
            // mthdPtr land in bytes 0 to 3 of self.
            int offset = (int)mthdPtr - (int)self;
            uint num = size;
            do
            {
                *(sbyte*)ptr = *(sbyte*)(offset + (int)ptr);
                ptr = (asSFuncPtr*)((int)ptr + 1);
                num -= 1U;
            }
            while (num > 0U);
        }
    }

    /// <summary>
    /// The argument order is reversed from AssignAny: the target is the second parameter.
    /// </summary>
    internal static unsafe CScriptAny* ScriptAnyAssign(CScriptAny* other, CScriptAny* self)
    {
        return Module1.AssignAny(self, other);
    }

    internal static unsafe int CopyFrom(CScriptAny* self, CScriptAny* other)
    {
        // A null source returns -5 and leaves self untouched. Any other source is assigned through
        // AssignAny, and the result is 0.
        if (other == null)
        {
            return -5;
        }
        Module1.AssignAny(self, other);
        return 0;
    }

    /// <summary>
    /// 11 goes with double and 5 with long. The Store and Retrieve overloads must pass the same
    /// pair.
    /// </summary>
    internal static unsafe void Store(CScriptAny* self, double* value)
    {
        Module1.Store(self, value, 11);
    }

    internal static unsafe void Store(CScriptAny* self, long* value)
    {
        // The long overload of Store, which passes 5.
        Module1.Store(self, value, 5);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Retrieve(CScriptAny* self, long* value)
    {
        // Reads back with the same 5 that the long Store passes.
        return Module1.Retrieve(self, value, 5);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Retrieve(CScriptAny* self, double* value)
    {
        return Module1.Retrieve(self, value, 11);
    }

    internal static unsafe int GetTypeId(CScriptAny* self)
    {
        // The any's stored type id is the word at +32.
        return *(int*)((int)self + 32);
    }

    internal static unsafe void ReleaseAllHandles(CScriptAny* self, asIScriptEngine* engine)
    {
        // The engine argument is not read here. All the work is FreeObject on self.
        Module1.FreeObject(self);
    }

    /// <summary>
    /// Taking a reference clears the byte at +12 that SetFlag sets and GetFlag reads. It then
    /// atomically raises the count at +8 and returns the new count.
    /// </summary>
    internal static unsafe int AddRef(CScriptAny* self)
    {
        *(sbyte*)((int)self + 12) = 0;
        return asAtomicInc((int*)((int)self + 8));
    }

    internal static unsafe int GetRefCount(CScriptAny* self)
    {
        // This is a plain read of the count at +8, with no atomic operation, unlike the increment
        // in AddRef.
        return *(int*)((int)self + 8);
    }

    /// <summary>
    /// The flag stays set until the next AddRef clears it.
    /// </summary>
    internal static unsafe void SetFlag(CScriptAny* self)
    {
        *(sbyte*)((int)self + 12) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag(CScriptAny* self)
    {
        return *(byte*)((int)self + 12) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckMaxSize(CScriptArray* self, uint numElements)
    {
        // The element size is at +20. When it is zero or negative, the limit stays at the full
        // constant.
        int elementSize = *(int*)((int)self + 20);
        uint maxSize = 4294967284U;
        if (elementSize > 0)
        {
            // Dividing gives a per-element count limit. For example, with an element size of 4 the
            // limit is 1073741821, so 1073741822 elements are rejected.
            maxSize = 4294967284U / (uint)elementSize;
        }
        // Above the limit the answer is false, with a script exception.
        if (numElements > maxSize)
        {
            SetScriptException("Too large array size");
            return false;
        }
        return true;
    }

    internal static unsafe asIObjectType* GetArrayObjectType(CScriptArray* self)
    {
        // The array's object type pointer is the word at +12.
        return (asIObjectType*)(*(int*)((int)self + 12));
    }

    internal static unsafe int GetElementTypeId(CScriptArray* self)
    {
        // The word at +24 is the same one that GetDataPointer tests against its bit masks.
        return *(int*)((int)self + 24);
    }

    internal static unsafe void* At(CScriptArray* self, uint index)
    {
        // Forwards the index unchanged to AtConst. No range check is done at this level.
        return Module1.AtConst(self, index);
    }

    /// <summary>
    /// Same address GetArrayItemPointer gives for index 0.
    /// </summary>
    internal static unsafe void* GetBuffer(CScriptArray* self)
    {
        return (void*)(*(int*)((int)self + 16) + 8);
    }

    internal static unsafe int FindByRef(CScriptArray* self, void* @ref)
    {
        // Searches from index 0. The result is whatever the three-argument FindByRef returns.
        return Module1.FindByRef(self, 0U, @ref);
    }

    internal static unsafe int Find(CScriptArray* self, void* value)
    {
        // Searches for the value from index 0 using the three-argument Find.
        return Module1.Find(self, 0U, value);
    }

    internal static unsafe void* GetArrayItemPointer(CScriptArray* self, int index)
    {
        // The address is the buffer pointer at +16, plus the element size at +20 times the index,
        // plus 8. For example, with an element size of 4 and index 3, it is buffer+20.
        return (void*)(*(int*)((int)self + 16) + *(int*)((int)self + 20) * index + 8);
    }

    internal static unsafe void* GetDataPointer(CScriptArray* self, void* buffer)
    {
        // The element type id is read from +24, as in GetElementTypeId.
        int num = *(int*)((int)self + 24);
        void* result;
        // The stored element is a pointer when the id has a bit of the first mask set and the bit
        // of the second mask clear. In that case the pointer is read out of the buffer. Otherwise
        // the buffer address itself is the data.
        if ((num & 469762048) != 0 && (num & 1073741824) == 0)
        {
            result = (void*)(*(int*)buffer);
        }
        else
        {
            result = buffer;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SortAsc(CScriptArray* self, uint startAt, uint count)
    {
        // Sorts ascending by passing true. The startAt and count values go to Sort unchanged.
        return Module1.Sort(self, startAt, count, true);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SortDesc(CScriptArray* self, uint startAt, uint count)
    {
        // Sorts descending by passing false. Otherwise the range handling is the same as in
        // SortAsc.
        return Module1.Sort(self, startAt, count, false);
    }

    /// <summary>
    /// Same as the any's AddRef, for arrays: the byte at +8 is cleared and the count at +4 raised.
    /// The new count is not returned.
    /// </summary>
    internal static unsafe void AddRef(CScriptArray* self)
    {
        *(sbyte*)((int)self + 8) = 0;
        // The increment is atomic, so concurrent AddRef calls each count.
        asAtomicInc((int*)((int)self + 4));
    }

    internal static unsafe int GetRefCount(CScriptArray* self)
    {
        // A plain read of the array's count at +4.
        return *(int*)((int)self + 4);
    }

    /// <summary>
    /// The flag byte at +8 stays set until AddRef clears it.
    /// </summary>
    internal static unsafe void SetFlag(CScriptArray* self)
    {
        *(sbyte*)((int)self + 8) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag(CScriptArray* self)
    {
        return *(byte*)((int)self + 8) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharEquals(sbyte* _Left, sbyte* _Right)
    {
        // Compares only the first byte at each pointer, as signed bytes.
        return *_Left == *_Right;
    }

    internal static unsafe void DestroyTree(std.kp* self)
    {
        // Clears the tree by calling Tidy on it as an int-to-string map.
        Module1.Tidy((std.IntStringMap*)self);
    }

    internal static unsafe void DestroyTree(std.kq* self)
    {
        // The same as the overload above, but the tree is treated as an int-to-class map.
        Module1.Tidy((std.IntClassMap*)self);
    }

    internal static unsafe asIScriptModule* GetModule(CScriptBuilder* self)
    {
        // The builder keeps its module pointer in the word at +4.
        return (asIScriptModule*)(*(int*)((int)self + 4));
    }

    internal static unsafe uint GetSectionCount(CScriptBuilder* self)
    {
        // The section count is read from the word at +188.
        return (uint)(*(int*)((int)self + 188));
    }

    /// <summary>
    /// Returns 0 when IncludeIfNotAlreadyIncluded rejects the section name, the negative result of
    /// ProcessScriptSection unchanged on failure, and 1 once the section is added.
    /// </summary>
    internal static unsafe int AddSectionFromMemory(CScriptBuilder* self, sbyte* sectionName, sbyte* scriptCode, uint scriptLength, int lineOffset)
    {
        if (Module1.IncludeIfNotAlreadyIncluded(self, sectionName))
        {
            int num = Module1.ProcessScriptSection(self, scriptCode, scriptLength, sectionName, lineOffset);
            if (num < 0)
            {
                return num;
            }
            return 1;
        }
        return 0;
    }

    internal static unsafe int BuildModule(CScriptBuilder* self)
    {
        // Returns Build's result unchanged.
        return Module1.Build(self);
    }

    internal static unsafe void DestroyPair(std.IntStringPair* self)
    {
        // The pair's string starts 4 bytes in, after the int key. It is released with the same
        // capacity test and reset as in DestroyBreakPoint.
        std.String* ptr = (std.String*)((int)self + 4);
        if (16U <= (uint)(*(int*)((int)ptr + 20)))
        {
            Module1.delete(*(int*)ptr);
        }
        *(int*)((int)ptr + 20) = 15;
        *(int*)((int)ptr + 16) = 0;
        *(sbyte*)ptr = 0;
    }

    internal static unsafe void DestroyPair(std.IntClassPair* self)
    {
        // The class metadata starts 4 bytes into the pair, after the int key.
        Module1.DestroyClassMetadata((CScriptBuilder.SClassMetadata*)((int)self + 4));
    }

    internal static unsafe void DestroyPair(std.kv* self)
    {
        std.String* ptr = (std.String*)((int)self + 4);
        if (16U <= (uint)(*(int*)((int)ptr + 20)))
        {
            Module1.delete(*(int*)ptr);
        }
        *(int*)((int)ptr + 20) = 15;
        *(int*)((int)ptr + 16) = 0;
        *(sbyte*)ptr = 0;
    }

    internal static unsafe void DestroyPair(std.kw* self)
    {
        Module1.DestroyClassMetadata((CScriptBuilder.SClassMetadata*)((int)self + 4));
    }

    internal static unsafe void StringResize(std.String* self, uint _Newsize)
    {
        // The current size is the word at +16. A new size equal to or less than it erases from
        // _Newsize to the end.
        uint num = (uint)(*(int*)((int)self + 16));
        if (_Newsize <= num)
        {
            Module1.StringErase(self, _Newsize, uint.MaxValue);
        }
        else
        {
            // When growing, this appends the difference as zero bytes. For example, going from
            // size 5 to 8 appends 3 zeros.
            Module1.StringAppend(self, _Newsize - num, (sbyte)0);
        }
    }

    internal static unsafe uint StringFind(std.String* self, sbyte* _Ptr, uint _Off)
    {
        sbyte* ptr = _Ptr;
        // Measures _Ptr up to its terminating zero. An empty string gives a length of 0, and "ab"
        // gives 2.
        if (*_Ptr != 0)
        {
            do
            {
                ptr = (sbyte*)((int)ptr + 1);
            }
            while (*(sbyte*)ptr != 0);
        }
        int num = (int)((int)ptr - (int)_Ptr);
        // Passes the measured length to the four-argument overload, which does the search.
        return Module1.StringFind(self, _Ptr, _Off, (uint)num);
    }

    internal static unsafe uint StringRFind(std.String* self, sbyte* _Ptr, uint _Off)
    {
        // Uses the same length scan as StringFind before the reverse search.
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr = (sbyte*)((int)ptr + 1);
            }
            while (*(sbyte*)ptr != 0);
        }
        int num = (int)((int)ptr - (int)_Ptr);
        return Module1.StringRFind(self, _Ptr, _Off, (uint)num);
    }

    internal static unsafe uint StringFindFirstOf(std.String* self, sbyte* _Ptr, uint _Off)
    {
        // Uses the same length scan before searching for any of the bytes in _Ptr.
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr = (sbyte*)((int)ptr + 1);
            }
            while (*(sbyte*)ptr != 0);
        }
        int num = (int)((int)ptr - (int)_Ptr);
        return Module1.StringFindFirstOf(self, _Ptr, _Off, (uint)num);
    }

    /// <summary>
    /// All three pointers null is the empty state, the same one Tidy leaves behind.
    /// </summary>
    internal static unsafe std.MetadataDeclVector* ConstructVector(std.MetadataDeclVector* self)
    {
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector(std.MetadataDeclVector* self)
    {
        Module1.Tidy(self);
    }

    internal static unsafe uint Size(std.MetadataDeclVector* self)
    {
        // Divides the distance from begin to end by the 116-byte element size. For example, 348
        // bytes hold 3 declarations. An empty vector with null pointers gives 0.
        return (uint)((*(int*)((int)self + 4) - *(int*)self) / 116);
    }

    internal static unsafe CScriptBuilder.SMetadataDecl* At(std.MetadataDeclVector* self, uint _Pos)
    {
        // Adds _Pos times 116 to begin. There is no bounds check, so _Pos must be less than Size.
        return (CScriptBuilder.SMetadataDecl*)((int)(_Pos * 116U) + *(int*)self);
    }

    /// <summary>
    /// Appends a copy of _Val. When _Val points inside this vector's own [begin, end) storage, its
    /// index is taken before Reserve may move the storage, and the source is found again from the
    /// new begin. For example, _Val at begin+232 is index 2 and is reread at newbegin+232. Elements
    /// are 116 bytes apart.
    /// </summary>
    internal static unsafe void PushBack(std.MetadataDeclVector* self, CScriptBuilder.SMetadataDecl* _Val)
    {
        void* ptr;
        CScriptBuilder.SMetadataDecl* ptr2;
        uint num = (uint)(*(int*)((int)self + 4));
        // _Val counts as inside when begin is at or below it and it is below end. Only then can
        // Reserve move the source.
        bool inside = !((uint)_Val >= num) && !((uint)(*(int*)self) > (uint)_Val);
        CScriptBuilder.SMetadataDecl* ptr3;
        if (inside)
        {
            int num2 = ((int)_Val - *(int*)self) / 116;
            // End equal to capacity end means there is no free slot, so one more slot is reserved
            // first.
            if ((int)num == *(int*)((int)self + 8))
            {
                Module1.Reserve(self, 1U);
            }
            // The index is rebased on the begin that may be new. This keeps the source valid even
            // if Reserve reallocated the storage.
            CScriptBuilder.SMetadataDecl* ptr4 = (CScriptBuilder.SMetadataDecl*)(num2 * 116 + *(int*)self);
            ptr2 = (CScriptBuilder.SMetadataDecl*)(*(int*)((int)self + 4));
            CScriptBuilder.SMetadataDecl* ptr5 = ptr2;
            // End advances by 116 only after the copy returns. If CopyConstructMetadataDecl throws,
            // the exception skips the increment and the element count stays unchanged.
            bool constructed = false;
            try
            {
                if (ptr2 != null)
                {
                    // The new declaration is built in the raw slot at end, from the source that
                    // was just found again.
                    Module1.CopyConstructMetadataDecl(ptr2, ptr4);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr5, ptr2);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 116;
        }
        else
        {
            // _Val lies outside the storage, so its address does not change if Reserve
            // reallocates.
            if ((int)num == *(int*)((int)self + 8))
            {
                Module1.Reserve(self, 1U);
            }
            ptr = (void*)(*(int*)((int)self + 4));
            ptr3 = (CScriptBuilder.SMetadataDecl*)ptr;
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    Module1.CopyConstructMetadataDecl((CScriptBuilder.SMetadataDecl*)ptr, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr3, ptr);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 116;
        }
    }

    internal static unsafe std.IntStringMapIterator* End(std.IntStringMap* self, std.IntStringMapIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        // The end iterator is the map's head node pointer, stored at +4.
        return result;
    }

    internal static unsafe std.IntClassMapIterator* End(std.IntClassMap* self, std.IntClassMapIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        // This End also returns the head node pointer at +4.
        return result;
    }

    internal static unsafe std.StringSetIterator* End(std.StringSet* self, std.StringSetIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        // The set's head node is also stored at +4.
        return result;
    }

    internal static unsafe uint Size(std.StringSet* self)
    {
        // The element count is stored directly at +8 and is not computed from the tree.
        return (uint)(*(int*)((int)self + 8));
    }

    internal static unsafe std.km* End(std.ld* self, std.km* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        return result;
    }

    internal static unsafe std.String* GetIteratorValue(std.StringSetIterator* self)
    {
        // A node's value starts at +12, after its link words.
        return (std.String*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.StringSetIterator* self, std.StringSetIterator* _Right)
    {
        // Two iterators differ when they hold different node addresses.
        return *(int*)self != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.km* self, std.km* _Right)
    {
        // Equality is the same node-address test as IteratorNotEquals, with the opposite result.
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe std.StringVector* ConstructVector(std.StringVector* self)
    {
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector(std.StringVector* self)
    {
        Module1.Tidy(self);
    }

    internal static unsafe uint Size(std.StringVector* self)
    {
        // Strings are 28 bytes. For example, 84 bytes between begin and end hold 3 strings.
        return (uint)((*(int*)((int)self + 4) - *(int*)self) / 28);
    }

    internal static unsafe std.String* At(std.StringVector* self, uint _Pos)
    {
        // No bounds check is made on _Pos.
        return (std.String*)((int)(_Pos * 28U) + *(int*)self);
    }

    /// <summary>
    /// Same aliasing rule as the declarations' PushBack, for 28-byte strings: index first, growth
    /// second, source address recomputed last.
    /// </summary>
    internal static unsafe void PushBack(std.StringVector* self, std.String* _Val)
    {
        void* ptr;
        std.String* ptr2;
        uint num = (uint)(*(int*)((int)self + 4));
        bool inside = !((uint)_Val >= num) && !((uint)(*(int*)self) > (uint)_Val);
        std.String* ptr3;
        if (inside)
        {
            // The index is computed before Reserve, which may move the storage. It is used to find
            // the source again afterwards.
            int num2 = ((int)_Val - *(int*)self) / 28;
            if ((int)num == *(int*)((int)self + 8))
            {
                // Reserves one more slot when end has reached capacity end.
                Module1.Reserve(self, 1U);
            }
            // The source address is recomputed from the current begin, after any reallocation.
            std.String* ptr4 = (std.String*)(num2 * 28 + *(int*)self);
            ptr2 = (std.String*)(*(int*)((int)self + 4));
            std.String* ptr5 = ptr2;
            bool constructed = false;
            try
            {
                // The raw slot is first set to the empty inline state (capacity 15, size 0,
                // terminating zero) so that StringAssign assigns into a valid string.
                if (ptr2 != null)
                {
                    *(int*)((int)ptr2 + 20) = 15;
                    *(int*)((int)ptr2 + 16) = 0;
                    *(sbyte*)ptr2 = 0;
                    Module1.StringAssign(ptr2, ptr4, 0U, uint.MaxValue);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr5, ptr2);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 28;
        }
        else
        {
            // The source lies outside the vector, so growing the storage does not invalidate _Val.
            if ((int)num == *(int*)((int)self + 8))
            {
                Module1.Reserve(self, 1U);
            }
            ptr = (void*)(*(int*)((int)self + 4));
            ptr3 = (std.String*)ptr;
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((int)ptr + 20) = 15;
                    *(int*)((int)ptr + 16) = 0;
                    *(sbyte*)ptr = 0;
                    // Assigns the whole of _Val, from offset 0 with the maximum count, into the
                    // slot that was just emptied.
                    Module1.StringAssign((std.String*)ptr, _Val, 0U, uint.MaxValue);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr3, ptr);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 28;
        }
    }

    internal static unsafe std.IntStringPair* GetIteratorValue(std.IntStringMapIterator* self)
    {
        // The key and string pair lives at node+12.
        return (std.IntStringPair*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.kj* self, std.kj* _Right)
    {
        // Compares the node addresses held by the two iterators.
        return *(int*)self == *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.kj* self, std.kj* _Right)
    {
        // This is the reverse of IteratorEquals on the same node address.
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe std.IntClassPair* GetIteratorValue(std.IntClassMapIterator* self)
    {
        // The class pair is at node+12, the same offset as in the string map.
        return (std.IntClassPair*)(*(int*)self + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.kk* self, std.kk* _Right)
    {
        // Iterators are equal when they hold the same node address.
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Same as the other StringResize, but growth fills with _Ch.
    /// </summary>
    internal static unsafe void StringResize(std.String* self, uint _Newsize, sbyte _Ch)
    {
        uint num = (uint)(*(int*)((int)self + 16));
        if (_Newsize <= num)
        {
            Module1.StringErase(self, _Newsize, uint.MaxValue);
        }
        else
        {
            Module1.StringAppend(self, _Newsize - num, _Ch);
        }
    }

    internal static unsafe std.MetadataDeclVectorIterator* Begin(std.MetadataDeclVector* self, std.MetadataDeclVectorIterator* result)
    {
        *(int*)result = *(int*)self;
        // The begin iterator holds the vector's begin word at +0.
        return result;
    }

    internal static unsafe std.MetadataDeclVectorIterator* End(std.MetadataDeclVector* self, std.MetadataDeclVectorIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        // The end iterator holds the end word at +4.
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Inside(std.MetadataDeclVector* self, CScriptBuilder.SMetadataDecl* _Ptr)
    {
        // This is the same half-open [begin, end) test that PushBack uses for its aliasing check.
        return !((uint)_Ptr >= (uint)(*(int*)((int)self + 4))) && !((uint)(*(int*)self) > (uint)_Ptr);
    }

    internal static unsafe void Tidy(std.MetadataDeclVector* self)
    {
        // A zero begin means nothing is allocated. In that case the method only zeroes the three
        // words.
        if (*(int*)self != 0)
        {
            Module1.gaf((std._Container_base0*)self);
            CScriptBuilder.SMetadataDecl* ptr = (CScriptBuilder.SMetadataDecl*)(*(int*)((int)self + 4));
            CScriptBuilder.SMetadataDecl* ptr2 = (CScriptBuilder.SMetadataDecl*)(*(int*)self);
            if ((uint)ptr2 != (uint)ptr)
            {
                do
                {
                    // Each declaration from begin up to end is destroyed before the block is
                    // freed.
                    Module1.DestroyMetadataDecl(ptr2);
                    ptr2 = (CScriptBuilder.SMetadataDecl*)((int)ptr2 + 116);
                }
                while ((uint)ptr2 != (uint)ptr);
            }
            // The whole element block is freed through its begin address.
            Module1.delete(*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }

    internal static unsafe void dqe(std.MetadataDeclVector* self, CScriptBuilder.SMetadataDecl* first, CScriptBuilder.SMetadataDecl* last)
    {
    }

    /// <summary>
    /// Sets all three words to zero, as ConstructVector does. _Al is not read.
    /// </summary>
    internal static unsafe std.lm* dqf(std.lm* self, std.lf* _Al)
    {
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
        return self;
    }

    internal static unsafe void dqg(std.lm* self)
    {
    }

    internal static unsafe std.lf* ConstructAllocator(std.lf* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.lf* ConstructAllocator(std.lf* self, std.lf* other)
    {
        return self;
    }

    internal static unsafe std.IntStringMapIterator* Find(std.IntStringMap* self, std.IntStringMapIterator* result, int* _Keyval)
    {
        *(int*)result = Module1.FindNode(self, _Keyval);
        return result;
    }

    internal static unsafe void EraseTreeNodes(std.IntStringMap* self, std.IntStringTree._Node* _Rootnode)
    {
        std.IntStringTree._Node* ptr = _Rootnode;
        // A nonzero byte at +45 marks the node where the walk stops. If _Rootnode is such a node,
        // nothing is freed.
        if (*(sbyte*)((int)_Rootnode + 45) == 0)
        {
            do
            {
                // The subtree at +8 is erased by recursion first. The loop then continues with the
                // subtree at +0, so only one side uses recursion.
                Module1.EraseTreeNodes(self, (std.IntStringTree._Node*)(*(int*)((int)ptr + 8)));
                ptr = (std.IntStringTree._Node*)(*(int*)ptr);
                // The pair sits at node+12, and its string sits 4 bytes further on, at node+16.
                std.IntStringPair* ptr2 = (std.IntStringPair*)((int)_Rootnode + 12);
                std.String* ptr3 = (std.String*)((int)ptr2 + 4);
                if (16U <= (uint)(*(int*)((int)ptr3 + 20)))
                {
                    Module1.delete(*(int*)ptr3);
                }
                *(int*)((int)ptr3 + 20) = 15;
                *(int*)((int)ptr3 + 16) = 0;
                *(sbyte*)ptr3 = 0;
                // The node is freed only after its string has been released and its link at +0 has
                // been saved in ptr.
                Module1.delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((int)ptr + 45) == 0);
        }
    }

    internal static unsafe std.IntStringTree._Node** GetLeftmost(std.IntStringMap* self)
    {
        // The head node pointer is at +4. Its first word is the leftmost slot, +4 is the root slot
        // and +8 is the rightmost slot, as in the getters below.
        return (std.IntStringTree._Node**)(*(int*)((int)self + 4));
    }

    internal static unsafe std.IntStringTree._Node** GetRightmost(std.IntStringMap* self)
    {
        return (std.IntStringTree._Node**)(*(int*)((int)self + 4) + 8);
    }

    internal static unsafe std.IntStringTree._Node** GetRoot(std.IntStringMap* self)
    {
        return (std.IntStringTree._Node**)(*(int*)((int)self + 4) + 4);
    }

    internal static unsafe void FreeHead(std.lr* self)
    {
        // Frees the head node whose address is stored at +4.
        Module1.delete(*(int*)((int)self + 4));
    }

    internal static unsafe int* GetKey(std.IntStringTree._Node* _Pnode)
    {
        // The int key is the first field of the pair at node+12.
        return (int*)((int)_Pnode + 12);
    }

    internal static unsafe std.ln* ConstructAllocator(std.ln* self)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Less(std.IntKeyCompare* self, int* _Left, int* _Right)
    {
        // Compares the int keys with a plain less-than.
        return *_Left < *_Right;
    }

    internal static unsafe std.IntClassMapIterator* Find(std.IntClassMap* self, std.IntClassMapIterator* result, int* _Keyval)
    {
        *(int*)result = Module1.FindNode(self, _Keyval);
        return result;
    }

    internal static unsafe void FreeHead(std.lv* self)
    {
        // Frees the head node at +4, as the other FreeHead overloads do.
        Module1.delete(*(int*)((int)self + 4));
    }

    internal static unsafe int* GetKey(std.lw._Node* _Pnode)
    {
        // The key is at node+12, the same offset as in the string map.
        return (int*)((int)_Pnode + 12);
    }

    internal static unsafe std.ls* ConstructAllocator(std.ls* self)
    {
        return self;
    }

    internal static unsafe std.StringSetIterator* Find(std.StringSet* self, std.StringSetIterator* result, std.String* _Keyval)
    {
        *(int*)result = Module1.FindNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Same walk as the int map's EraseTreeNodes, but the sentinel byte is at +41 and the string at
    /// +12.
    /// </summary>
    internal static unsafe void EraseTreeNodes(std.StringSet* self, std.StringSetTree._Node* _Rootnode)
    {
        std.StringSetTree._Node* ptr = _Rootnode;
        if (*(sbyte*)((int)_Rootnode + 41) == 0)
        {
            do
            {
                // Recurses into the subtree at +8, then iterates down the subtree at +0.
                Module1.EraseTreeNodes(self, (std.StringSetTree._Node*)(*(int*)((int)ptr + 8)));
                ptr = (std.StringSetTree._Node*)(*(int*)ptr);
                // The node's string starts at +12, so its capacity is at +32 and its size at +28.
                if (16U <= (uint)(*(int*)((int)_Rootnode + 12 + 20)))
                {
                    Module1.delete(*(int*)((int)_Rootnode + 12));
                }
                *(int*)((int)_Rootnode + 12 + 20) = 15;
                *(int*)((int)_Rootnode + 12 + 16) = 0;
                *(sbyte*)((int)_Rootnode + 12) = 0;
                // The node is freed after its string is reset and the next node has been saved.
                Module1.delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((int)ptr + 41) == 0);
        }
    }

    internal static unsafe std.StringSetTree._Node** GetLeftmost(std.StringSet* self)
    {
        // Leftmost is the first word of the head node, which is found through +4.
        return (std.StringSetTree._Node**)(*(int*)((int)self + 4));
    }

    internal static unsafe std.StringSetTree._Node** GetRightmost(std.StringSet* self)
    {
        // Rightmost is the word at head+8.
        return (std.StringSetTree._Node**)(*(int*)((int)self + 4) + 8);
    }

    internal static unsafe std.StringSetTree._Node** GetRoot(std.StringSet* self)
    {
        // Root is the word at head+4.
        return (std.StringSetTree._Node**)(*(int*)((int)self + 4) + 4);
    }

    internal static unsafe void FreeHead(std.ly* self)
    {
        // Frees the set's head node.
        Module1.delete(*(int*)((int)self + 4));
    }

    internal static unsafe std.String* GetKey(std.StringSetTree._Node* _Pnode)
    {
        // In a set the key is the stored string itself at node+12.
        return (std.String*)((int)_Pnode + 12);
    }

    internal static unsafe std.String* GetValue(std.StringSetTree._Node* _Pnode)
    {
        // The value is the same address as the key, because the set stores only the string.
        return (std.String*)((int)_Pnode + 12);
    }
}
