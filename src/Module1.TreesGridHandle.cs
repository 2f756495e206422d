internal partial class Module1 {
    /// <summary>
    /// Frees every node of one map subtree. Each pass recurses into the right child, then walks on
    /// to the left child, so the recursion depth follows right links only and left chains are
    /// handled by the loop.
    /// </summary>
    internal unsafe static void EraseTreeNodes(std.DictionaryMap* tree, std.DictionaryTree._Node* _Rootnode) {
        std.DictionaryTree._Node* next = _Rootnode;
        // The byte at offset 65 is the node's nil marker. The shared head node has it set, so both
        // the recursion and the loop stop on reaching the head and never free it.
        while (*((sbyte*)next + 65) == 0) {
            EraseTreeNodes(tree, *(std.DictionaryTree._Node**)((byte*)next + 8));
            // The left child has to be read before the node is deleted, because its memory is gone
            // after that.
            next = *(std.DictionaryTree._Node**)next;
            // The node's string at offset 16 is freed first, since deleting the node only releases
            // the node block and not a heap buffer the string may own.
            DestroyString((std.DictionaryPair*)((byte*)_Rootnode + 16));
            delete(_Rootnode);
            _Rootnode = next;
        }
    }

    /// <summary>
    /// Offset 4 of the map holds the head node. Leftmost, root and rightmost are the head's own
    /// link slots at offsets 0, 4 and 8, the same slots GetLeft, GetParent and GetRight return for
    /// any node. Writing through these pointers changes the head node itself.
    /// </summary>
    internal unsafe static std.DictionaryTree._Node** GetLeftmost(std.DictionaryMap* tree) {
        return (std.DictionaryTree._Node**)*(std.DictionaryTree._Node**)((byte*)tree + 4);
    }

    internal unsafe static std.DictionaryTree._Node** GetRightmost(std.DictionaryMap* tree) {
        return (std.DictionaryTree._Node**)((byte*)*(std.DictionaryTree._Node**)((byte*)tree + 4) + 8);
    }

    internal unsafe static std.DictionaryTree._Node** GetRoot(std.DictionaryMap* tree) {
        return (std.DictionaryTree._Node**)((byte*)*(std.DictionaryTree._Node**)((byte*)tree + 4) + 4);
    }

    internal unsafe static void FreeHead(std.DictionaryTreeVal* list) {
        delete(*(void**)((byte*)list + 4));
    }

    /// <summary>
    /// Dictionary node layout used by these accessors: links at 0, 4 and 8, the key/value pair at
    /// 16, the color byte at 64 and the nil byte at 65.
    /// </summary>
    internal unsafe static sbyte* GetColor(std.DictionaryTree._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 64);
    }

    internal unsafe static sbyte* GetIsNil(std.DictionaryTree._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 65);
    }

    /// <summary>
    /// The key and the whole pair share offset 16, so the key string is the first member of the
    /// pair.
    /// </summary>
    internal unsafe static std.String* GetKey(std.DictionaryTree._Node* _Pnode) {
        return (std.String*)((byte*)_Pnode + 16);
    }

    internal unsafe static std.DictionaryTree._Node** GetLeft(std.DictionaryTree._Node* _Pnode) {
        return (std.DictionaryTree._Node**)_Pnode;
    }

    internal unsafe static std.DictionaryTree._Node** GetParent(std.DictionaryTree._Node* _Pnode) {
        return (std.DictionaryTree._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static std.DictionaryTree._Node** GetRight(std.DictionaryTree._Node* _Pnode) {
        return (std.DictionaryTree._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static std.DictionaryPair* GetValue(std.DictionaryTree._Node* _Pnode) {
        return (std.DictionaryPair*)((byte*)_Pnode + 16);
    }

    internal unsafe static std.DictionaryAllocator* ConstructAllocator(std.DictionaryAllocator* allocator) {
        return allocator;
    }

    internal unsafe static void DeallocateNode(std.DictionaryNodeAllocator* allocator, std.DictionaryTree._Node* _Ptr, uint count) {
        delete(_Ptr);
    }

    /// <summary>
    /// The iterator stores only the node pointer. The container argument is accepted but not
    /// stored, so two iterators are equal exactly when their node pointers are equal.
    /// </summary>
    internal unsafe static std.DictionaryConstIterator* ConstructIterator(std.DictionaryConstIterator* iterator, std.DictionaryTree._Node* _Pnode, std.DictionaryTreeVal* _Plist) {
        *(std.DictionaryTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.DictionaryIteratorBase* ConstructIterator(std.DictionaryIteratorBase* iterator) {
        *(std.DictionaryTree._Node**)iterator = null;
        return iterator;
    }

    /// <summary>
    /// The iterator's first word is the node, and the pair sits 16 bytes into it, the same offset
    /// GetValue uses.
    /// </summary>
    internal unsafe static std.DictionaryPair* GetIteratorValue(std.DictionaryIteratorBase* iterator) {
        return (std.DictionaryPair*)(*(byte**)iterator + 16);
    }

    internal unsafe static std.DictionaryTree._Node* GetNode(std.DictionaryIteratorBase* iterator) {
        return *(std.DictionaryTree._Node**)iterator;
    }

    internal unsafe static std.DictionaryIterator* ConstructIterator(std.DictionaryIterator* iterator, std.DictionaryTree._Node* _Pnode, std.DictionaryTreeVal* _Plist) {
        *(std.DictionaryTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.DictionaryPair* GetIteratorValue(std.DictionaryIterator* iterator) {
        return (std.DictionaryPair*)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Unlike the other overloads, this one takes no node and leaves setting the node slot to eht.
    /// </summary>
    internal unsafe static std.DictionaryIterator* ConstructIterator(std.DictionaryIterator* iterator) {
        eht((std.DictionaryIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static std.DictionaryAllocator* ConstructAllocator(std.DictionaryAllocator* allocator, std.DictionaryAllocator* other) {
        return allocator;
    }

    internal unsafe static std.DictionaryPair* GetIteratorValue(std.DictionaryConstIterator* iterator) {
        return (std.DictionaryPair*)(*(byte**)iterator + 16);
    }

    internal unsafe static std.DictionaryIteratorBase* ConstructIterator(std.DictionaryIteratorBase* iterator, std.DictionaryTree._Node* _Pnode, std.DictionaryTreeVal* _Plist) {
        *(std.DictionaryTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.DictionaryTree* ConstructTreeValue(std.DictionaryTree* treeValue, std.DictionaryKeyCompare* _Parg, std.DictionaryAllocator* _Al) {
        return treeValue;
    }

    /// <summary>
    /// The count is passed through and the second argument is null. Nothing is written into the
    /// node here: Insert fills it through BuyNode.
    /// </summary>
    internal unsafe static std.DictionaryTree._Node* AllocateNode(std.DictionaryNodeAllocator* allocator, uint _Count) {
        return AllocateDictionaryNode(_Count, null);
    }

    internal unsafe static std.DictionaryValueCompare* ConstructValueCompare(std.DictionaryValueCompare* compare, std.DictionaryKeyCompare _Parg) {
        return compare;
    }

    /// <summary>
    /// BuyNode builds a node holding a copy of the pair, and InsertNode links it into the tree and
    /// writes the outcome into result. The same result pointer is returned so callers can chain.
    /// </summary>
    internal unsafe static std.DictionaryInsertResult* Insert(std.DictionaryMap* tree, std.DictionaryInsertResult* result, std.DictionaryPair* _Val) {
        InsertNode(tree, result, BuyNode((std.DictionaryTreeVal*)tree, _Val), false);
        return result;
    }

    internal unsafe static std.DictionaryPair* Forward(std.DictionaryPair* _Val) {
        return _Val;
    }

    internal unsafe static void DestroyValue(std.DictionaryAllocator* _Alval, std.DictionaryPair* _Pdest) {
        DestroyString(_Pdest);
    }

    internal unsafe static CScriptDictValue* Forward(CScriptDictValue* _Arg) {
        return _Arg;
    }

    internal unsafe static std.String* AsString(std.DictionaryPair* _Val) {
        return (std.String*)_Val;
    }

    internal unsafe static std.DictionaryNodeAllocator* ConstructNodeAllocator(std.DictionaryNodeAllocator* allocator, std.DictionaryAllocator* other) {
        return allocator;
    }

    internal unsafe static void Destroy(std.DictionaryAllocator* allocator, std.DictionaryPair* _Ptr) {
        DestroyString(_Ptr);
    }

    internal unsafe static std.DictionaryIterator* DestroyIterator(std.DictionaryIterator* iterator) {
        DestroyIterator((std.DictionaryIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// The limit is a constant and does not depend on how many entries the map holds. The allocator
    /// overload below returns the same value.
    /// </summary>
    internal unsafe static uint MaxSize(std.DictionaryMap* tree) {
        return 89478485u;
    }

    internal unsafe static std.DictionaryConstIterator* DestroyIterator(std.DictionaryConstIterator* iterator) {
        DestroyIterator((std.DictionaryIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static uint MaxSize(std.DictionaryAllocator* allocator) {
        return 89478485u;
    }

    internal unsafe static std.DictionaryPair* AddressOf(std.DictionaryPair* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// String layout used throughout: the data pointer or inline bytes at 0, the length at 16 and
    /// the capacity at 20.
    /// </summary>
    internal unsafe static void DestroyString(std.DictionaryPair* _Ptr) {
        uint* capacity = (uint*)((byte*)_Ptr + 20);
        // A capacity of 16 or more means the characters live in a heap buffer whose pointer is at
        // offset 0. Smaller capacities keep the characters inline, so there is nothing to delete.
        // The string is then reset to the empty inline form: capacity 15, length 0 and a
        // terminating zero in the first byte.
        if (16u <= *capacity) {
            delete(*(void**)_Ptr);
        }
        *capacity = 15;
        *(uint*)((byte*)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    internal unsafe static std.DictionaryIterator* AddressOf(std.DictionaryIterator* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Bit 1 of flags decides whether the memory is freed after the string is cleared. Without it
    /// the object is only destroyed in place. The pointer is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(std.DictionaryPair* text, uint flags) {
        DestroyString(text);
        if ((flags & 1u) != 0u) {
            delete(text);
        }
        return text;
    }

    internal unsafe static void ConstructValue(std.DictionaryAllocator* _Alval, std.DictionaryPair* _Pdest, std.DictionaryPair* _Src) {
        CopyDictionaryPair(_Alval, _Pdest, _Src);
    }

    internal unsafe static std.DictionaryIterator* Forward(std.DictionaryIterator* _Arg) {
        return _Arg;
    }

    internal unsafe static std.String* AddressOf(std.String* _Arg) {
        return _Arg;
    }

    internal unsafe static CScriptDictValue* AddressOf(CScriptDictValue* _Arg) {
        return _Arg;
    }

    internal unsafe static std.String* Forward(std.String* _Arg) {
        return _Arg;
    }

    internal unsafe static void Constructor_File(void* memory) {
    }

    internal unsafe static void Destructor_File(void* memory) {
    }

    internal unsafe static void FileGeneric1(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric2(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric3(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric4(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric5(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric6(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric7(asIScriptGeneric* gen) {
    }

    internal unsafe static void FileGeneric8(asIScriptGeneric* gen) {
    }

    internal unsafe static void RegisterStdFile(asIScriptEngine* engine) {
        RegisterFile_Native(engine);
    }

    internal unsafe static CScriptGrid* CreateGrid(asIObjectType* ot) {
        return CreateGrid(ot, 0u, 0u);
    }

    internal unsafe static void RegisterScriptGrid(asIScriptEngine* engine) {
        RegisterScriptGrid_Native(engine);
    }

    /// <summary>
    /// The grid's buffer pointer is read from offset 16 at call time, so a buffer replaced since
    /// the last call is still the one used.
    /// </summary>
    internal unsafe static void SetValue(CScriptGrid* grid, uint x, uint y, void* value) {
        SetValue(grid, *(SGridBuffer**)((byte*)grid + 16), x, y, value);
    }

    /// <summary>
    /// Returns false and raises a script exception when x*y elements would not fit the size limit.
    /// </summary>
    internal unsafe static bool CheckMaxSize(CScriptGrid* grid, uint x, uint y) {
        uint maxSize = 4294967284u;
        int elementSize = *(int*)((byte*)grid + 20);
        // The limit is divided by the element size only when that size is positive. A zero or
        // negative size keeps the full limit.
        if (elementSize > 0) {
            maxSize = 4294967284u / (uint)elementSize;
        }
        // The product is taken in 64 bits so that two large 32-bit sizes cannot wrap to a small
        // value.
        ulong numElements = (ulong)x * y;
        // For example, x = 70000 and y = 70000 give 4,900,000,000, which has bits above 32 set, so
        // the call fails. With an element size of 4 the limit is 1,073,741,821, so 1000 by 1000
        // passes.
        if ((numElements & 0xFFFFFFFF00000000UL) == 0UL && numElements <= maxSize) {
            return true;
        }
        SetScriptException("Too large grid size");
        return false;
    }

    /// <summary>
    /// Grid fields used here: the reference count at 4, a flag byte at 8, the object type at 12,
    /// the buffer at 16, the element size at 20 and the element type id at 24.
    /// </summary>
    internal unsafe static asIObjectType* GetGridObjectType(CScriptGrid* grid) {
        return *(asIObjectType**)((byte*)grid + 12);
    }

    internal unsafe static int GetElementTypeId(CScriptGrid* grid) {
        return *(int*)((byte*)grid + 24);
    }

    internal unsafe static void* At(CScriptGrid* grid, uint x, uint y) {
        return At(grid, *(SGridBuffer**)((byte*)grid + 16), x, y);
    }

    internal unsafe static void* AtConst(CScriptGrid* grid, uint x, uint y) {
        // Reads through the same At call as the non-const version, so both return the same
        // address.
        return At(grid, *(SGridBuffer**)((byte*)grid + 16), x, y);
    }

    /// <summary>
    /// Taking a reference clears the flag byte that SetFlag sets, and then the count at offset 4 is
    /// raised with an atomic increment.
    /// </summary>
    internal unsafe static void AddRef(CScriptGrid* grid) {
        *((sbyte*)grid + 8) = 0;
        asAtomicInc((int*)((byte*)grid + 4));
    }

    internal unsafe static int GetRefCount(CScriptGrid* grid) {
        return *(int*)((byte*)grid + 4);
    }

    internal unsafe static void SetFlag(CScriptGrid* grid) {
        *((sbyte*)grid + 8) = 1;
    }

    internal unsafe static bool GetFlag(CScriptGrid* grid) {
        return *((byte*)grid + 8) != 0;
    }

    /// <summary>
    /// Handle layout: the object reference at 0 and its object type at 4. A null self is ignored.
    /// </summary>
    internal unsafe static void ConstructHandle(CScriptHandle* self) {
        if (self != null) {
            *(void**)self = null;
            *(asIObjectType**)((byte*)self + 4) = null;
        }
    }

    internal unsafe static void ConstructHandle(CScriptHandle* self, CScriptHandle* o) {
        if (self != null) {
            // Copying goes through CopyHandle only when self is not null. Otherwise the call does
            // nothing.
            CopyHandle(self, o);
        }
    }

    /// <summary>
    /// The fields are nulled before AssignHandle runs, so AssignHandle always starts from an empty
    /// handle.
    /// </summary>
    internal unsafe static void Construct(CScriptHandle* self, void* @ref, int typeId) {
        if (self != null) {
            *(void**)self = null;
            *(asIObjectType**)((byte*)self + 4) = null;
            AssignHandle(self, @ref, typeId);
        }
    }

    internal unsafe static void Destruct(CScriptHandle* self) {
        ReleaseHandle(self);
    }

    /// <summary>
    /// Bit 1 of flags decides whether the handle's memory is freed after its reference is released.
    /// The pointer is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(CScriptHandle* handle, uint flags) {
        ReleaseHandle(handle);
        if ((flags & 1u) != 0u) {
            delete(handle);
        }
        return handle;
    }

    /// <summary>
    /// Same as ConstructHandle, but without the null check on handle.
    /// </summary>
    internal unsafe static CScriptHandle* InitHandle(CScriptHandle* handle) {
        *(void**)handle = null;
        *(asIObjectType**)((byte*)handle + 4) = null;
        return handle;
    }

    /// <summary>
    /// Like Construct, the fields are cleared first so AssignHandle sees an empty handle. This
    /// overload does not check handle for null.
    /// </summary>
    internal unsafe static CScriptHandle* InitHandle(CScriptHandle* handle, void* @ref, int typeId) {
        *(void**)handle = null;
        *(asIObjectType**)((byte*)handle + 4) = null;
        AssignHandle(handle, @ref, typeId);
        return handle;
    }

    internal unsafe static void DestroyHandle(CScriptHandle* handle) {
        ReleaseHandle(handle);
    }

    /// <summary>
    /// Both fields of other are read before the old reference is released. When the reference
    /// pointers already match, nothing is released or added again, and the stored type stays as it
    /// was.
    /// </summary>
    internal unsafe static CScriptHandle* AssignHandle(CScriptHandle* handle, CScriptHandle* other) {
        asIObjectType* type = *(asIObjectType**)((byte*)other + 4);
        void* reference = *(void**)other;
        if (*(void**)handle != reference) {
            ReleaseHandle(handle);
            *(void**)handle = reference;
            *(asIObjectType**)((byte*)handle + 4) = type;
            AddRefHandle(handle);
        }
        return handle;
    }

    /// <summary>
    /// Works like AssignHandle with an explicit type. Only the reference pointers are compared, so
    /// the same object with a different type leaves the stored type unchanged.
    /// </summary>
    internal unsafe static void SetHandle(CScriptHandle* handle, void* @ref, asIObjectType* type) {
        if (*(void**)handle != @ref) {
            ReleaseHandle(handle);
            *(void**)handle = @ref;
            *(asIObjectType**)((byte*)handle + 4) = type;
            AddRefHandle(handle);
        }
    }

    internal unsafe static void* GetRef(CScriptHandle* handle) {
        return *(void**)handle;
    }

    internal unsafe static asIObjectType* GetHandleType(CScriptHandle* handle) {
        return *(asIObjectType**)((byte*)handle + 4);
    }

    internal unsafe static bool HandleEquals(CScriptHandle* handle, CScriptHandle* o) {
        // Both the reference and the type must match, whereas RefEquals compares the reference
        // alone.
        return *(void**)handle == *(void**)o && *(asIObjectType**)((byte*)handle + 4) == *(asIObjectType**)((byte*)o + 4);
    }

    internal unsafe static bool HandleNotEquals(CScriptHandle* handle, CScriptHandle* o) {
        return *(void**)handle != *(void**)o || *(asIObjectType**)((byte*)handle + 4) != *(asIObjectType**)((byte*)o + 4);
    }

    /// <summary>
    /// Compares the handle's reference with a raw reference and type id.
    /// </summary>
    internal unsafe static bool RefEquals(CScriptHandle* handle, void* @ref, int typeId) {
        // A type id of 0 makes the argument count as null, so the result is true only for an empty
        // handle.
        if (typeId == 0) {
            @ref = null;
        }
        // With bit 0x40000000 set, the argument is read as the address of a reference, and the
        // stored pointer is loaded from it before the comparison.
        if ((typeId & 0x40000000) != 0) {
            @ref = *(void**)@ref;
        }
        return @ref == *(void**)handle;
    }

    internal unsafe static void DestroyFacet(std.locale.facet* facet) {
        DestructBaseFacet(facet);
    }

    internal unsafe static std.ios_base* Dec(std.ios_base* _Iosbase) {
        // setf with a mask clears every bit under 3584 before setting 512. Any base chosen
        // earlier, such as the one Hex sets, is dropped first.
        setf(_Iosbase, 512, 3584);
        return _Iosbase;
    }

    internal unsafe static std.ios_base* Hex(std.ios_base* _Iosbase) {
        setf(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    internal unsafe static int ExecuteString(asIScriptEngine* engine, sbyte* code, asIScriptModule* mod, asIScriptContext* ctx) {
        // Forwards to the fuller ExecuteString overload, passing null and 0 for its two extra
        // arguments.
        return ExecuteString(engine, code, null, 0, mod, ctx);
    }

    internal unsafe static void LockFile(std.FileBuffer* fileBuffer) {
        // Offset 84 of the file buffer holds the C FILE pointer. It is null when no file is open,
        // and then locking is skipped.
        _iobuf* file = *(_iobuf**)((byte*)fileBuffer + 84);
        if (file != null) {
            _lock_file(file);
        }
    }

    internal unsafe static void UnlockFile(std.FileBuffer* fileBuffer) {
        _iobuf* file = *(_iobuf**)((byte*)fileBuffer + 84);
        if (file != null) {
            _unlock_file(file);
        }
    }

    /// <summary>
    /// Puts _Meta back so it is read again. It returns _Meta, or 0 when _Meta is -1, on success,
    /// and -1 on failure.
    /// </summary>
    internal unsafe static int PutBackFail(std.FileBuffer* fileBuffer, int _Meta) {
        // The cheapest case is that the get area already holds data and has room to step back one
        // character.
        if (gptr((std.cu*)fileBuffer) != null && eback((std.cu*)fileBuffer) < gptr((std.cu*)fileBuffer)) {
            // Stepping back is allowed when the call only asks to back up (-1) or when the
            // previous byte already equals _Meta. A different byte cannot be restored this way.
            if (_Meta == -1 || (byte)*(gptr((std.cu*)fileBuffer) - 1) == _Meta) {
                _Gndec((std.cu*)fileBuffer);
                return _Meta == -1 ? 0 : _Meta;
            }
        }
        _iobuf* file = *(_iobuf**)((byte*)fileBuffer + 84);
        // The paths below need an open FILE and a real character, so -1 never reaches them.
        if (file != null && _Meta != -1) {
            // ungetc is tried only when no converter is set at offset 68, because the FILE then
            // holds the same bytes the stream sees.
            if (*(void**)((byte*)fileBuffer + 68) == null && ungetc((byte)_Meta, file) != -1) {
                return _Meta;
            }
            sbyte* putBack = (sbyte*)((byte*)fileBuffer + 72);
            // If the get area is already the one-byte slot at offset 72, a second character cannot
            // be pushed and the call fails.
            if (gptr((std.cu*)fileBuffer) != putBack) {
                *putBack = (sbyte)_Meta;
                SetBackBuffer(fileBuffer);
                return _Meta;
            }
        }
        return -1;
    }

    /// <summary>
    /// Hands a buffer to the FILE through setvbuf. On success it returns the stream, and it returns
    /// null when no file is open or setvbuf fails.
    /// </summary>
    internal unsafe static std.cu* SetBuffer(std.FileBuffer* fileBuffer, sbyte* _Buffer, long _Count) {
        _iobuf* file = *(_iobuf**)((byte*)fileBuffer + 84);
        if (file != null) {
            // A null buffer with a zero count selects mode 4. Any other pair selects mode 0 and
            // passes the count on, cut to 32 bits.
            int mode = (_Buffer == null && _Count == 0L) ? 4 : 0;
            if (setvbuf(file, _Buffer, mode, (uint)_Count) == 0) {
                // The get and put pointers are rebuilt from the FILE afterwards, because setvbuf
                // may have moved the FILE's buffer.
                InitFileBuffer(fileBuffer, *(_iobuf**)((byte*)fileBuffer + 84), std.FileBuffer._Initfl._Openfl);
                return (std.cu*)fileBuffer;
            }
        }
        return null;
    }

    internal unsafe static void ImbueLocale(std.FileBuffer* fileBuffer, std.locale* _Loc) {
        // When always_noconv is true for the converter, +68 stays null. That null is what lets
        // PutBackFail fall back to ungetc.
        std.CharCodecvt* converter = GetCodeConverter(_Loc);
        if (always_noconv((std.codecvt_base*)converter)) {
            *(std.CharCodecvt**)((byte*)fileBuffer + 68) = null;
        } else {
            *(std.CharCodecvt**)((byte*)fileBuffer + 68) = converter;
            _Init((std.cu*)fileBuffer);
        }
    }

    /// <summary>
    /// The end iterator is the head node at offset 4 of the set.
    /// </summary>
    internal unsafe static std.TypeSetIterator* End(std.TypeSet* tree, std.TypeSetIterator* result) {
        *(std.TypeSetTree._Node**)result = *(std.TypeSetTree._Node**)((byte*)tree + 4);
        return result;
    }

    internal unsafe static asIObjectType** GetIteratorValue(std.TypeSetIterator* iterator) {
        // In the type set a node's value sits at offset 12, after the three link pointers.
        return (asIObjectType**)(*(byte**)iterator + 12);
    }

    internal unsafe static std.TypeSetIterator* ConstructIterator(std.TypeSetIterator* iterator) {
        ConstructIterator((std.TypeSetIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static bool IteratorEquals(std.TypeSetIterator* iterator, std.TypeSetIterator* _Right) {
        // Iterators compare by node pointer only.
        return *(void**)iterator == *(void**)_Right;
    }

    internal unsafe static bool IteratorNotEquals(std.TypeSetIterator* iterator, std.TypeSetIterator* _Right) {
        return *(void**)iterator != *(void**)_Right;
    }

    /// <summary>
    /// The string is first put into the empty inline state, capacity 15 and length 0, so
    /// StringAssign starts from a valid empty string and fills it with _Count copies of _Ch.
    /// </summary>
    internal unsafe static std.String* ConstructString(std.String* text, uint _Count, sbyte _Ch) {
        *(uint*)((byte*)text + 20) = 15;
        *(uint*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
        StringAssign(text, _Count, _Ch);
        return text;
    }

    /// <summary>
    /// Uses the same capacity test as DestroyString: 16 or more reads the heap pointer at offset 0,
    /// and anything smaller points at the inline bytes.
    /// </summary>
    internal unsafe static std.StringIterator* StringBegin(std.String* text, std.StringIterator* result) {
        sbyte* data;
        if (16u <= *(uint*)((byte*)text + 20)) {
            data = *(sbyte**)text;
        } else {
            data = (sbyte*)text;
        }
        *(sbyte**)result = data;
        return result;
    }

    /// <summary>
    /// Closes the FILE and resets the stream. It returns the stream on success and null if no file
    /// was open or a step failed.
    /// </summary>
    internal unsafe static std.FileBuffer* CloseFile(std.FileBuffer* fileBuffer) {
        std.FileBuffer* result = fileBuffer;
        // With no open file the result is null, but the reset below still runs.
        if (*(_iobuf**)((byte*)fileBuffer + 84) == null) {
            result = null;
        } else {
            // fclose runs even when EndWrite fails, so the FILE is always released. Either failure
            // makes the result null.
            if (!EndWrite(fileBuffer)) {
                result = null;
            }
            if (fclose(*(_iobuf**)((byte*)fileBuffer + 84)) != 0) {
                result = null;
            }
        }
        *((sbyte*)fileBuffer + 80) = 0;
        *((sbyte*)fileBuffer + 73) = 0;
        // Each field is reset whatever the result, so the object is left in the same closed state
        // InitFileBuffer produces for a null FILE.
        _Init((std.cu*)fileBuffer);
        *(_iobuf**)((byte*)fileBuffer + 84) = null;
        *(int*)((byte*)fileBuffer + 76) = InitialConversionState;
        *(std.CharCodecvt**)((byte*)fileBuffer + 68) = null;
        return result;
    }

    /// <summary>
    /// The open flag at offset 80 is set only for _Openfl. The get and put areas are wired to the
    /// FILE when one is given, and the conversion state and converter are reset.
    /// </summary>
    internal unsafe static void InitFileBuffer(std.FileBuffer* fileBuffer, _iobuf* _File, std.FileBuffer._Initfl _Which) {
        *((sbyte*)fileBuffer + 80) = (sbyte)(_Which == std.FileBuffer._Initfl._Openfl ? 1 : 0);
        *((sbyte*)fileBuffer + 73) = 0;
        // The plain _Init clears both areas first, so a null FILE leaves the stream with empty get
        // and put areas.
        _Init((std.cu*)fileBuffer);
        if (_File != null) {
            sbyte** bufferBase = (sbyte**)((byte*)_File + 8);
            int* count = (int*)((byte*)_File + 4);
            // Get and put areas both point at the same three FILE fields: the buffer base at 8,
            // the current pointer at 0 and the count at 4. Stream reads and writes then move the C
            // runtime's own buffer pointers.
            _Init((std.cu*)fileBuffer, bufferBase, (sbyte**)_File, count, bufferBase, (sbyte**)_File, count);
        }
        *(_iobuf**)((byte*)fileBuffer + 84) = _File;
        *(int*)((byte*)fileBuffer + 76) = InitialConversionState;
        *(std.CharCodecvt**)((byte*)fileBuffer + 68) = null;
    }

    internal unsafe static void InitCodeConversion(std.FileBuffer* fileBuffer, std.CharCodecvt* _Newpcvt) {
        // Same rule as ImbueLocale, but the converter is passed in directly instead of taken from
        // a locale.
        if (always_noconv((std.codecvt_base*)_Newpcvt)) {
            *(std.CharCodecvt**)((byte*)fileBuffer + 68) = null;
        } else {
            *(std.CharCodecvt**)((byte*)fileBuffer + 68) = _Newpcvt;
            _Init((std.cu*)fileBuffer);
        }
    }

    /// <summary>
    /// Undoes SetBackBuffer. If reads are still in the one-byte slot, the get area saved at offsets
    /// 60 and 64 is restored with next and end both set to the saved end, so the saved data is
    /// treated as already read.
    /// </summary>
    internal unsafe static void ResetBackBuffer(std.FileBuffer* fileBuffer) {
        if (eback((std.cu*)fileBuffer) == (sbyte*)((byte*)fileBuffer + 72)) {
            sbyte* savedEnd = *(sbyte**)((byte*)fileBuffer + 64);
            setg((std.cu*)fileBuffer, *(sbyte**)((byte*)fileBuffer + 60), savedEnd, savedEnd);
        }
    }

    /// <summary>
    /// Switches reads to the one-byte slot [72, 73) that PutBackFail has filled.
    /// </summary>
    internal unsafe static void SetBackBuffer(std.FileBuffer* fileBuffer) {
        sbyte* back = (sbyte*)((byte*)fileBuffer + 72);
        // The current get area is saved only when it is not already the slot. A second switch
        // cannot overwrite the saved area with the slot's own pointers.
        if (eback((std.cu*)fileBuffer) != back) {
            *(sbyte**)((byte*)fileBuffer + 60) = eback((std.cu*)fileBuffer);
            *(sbyte**)((byte*)fileBuffer + 64) = egptr((std.cu*)fileBuffer);
        }
        setg((std.cu*)fileBuffer, back, back, (sbyte*)((byte*)fileBuffer + 73));
    }

    internal unsafe static std.TypeSetIterator* Find(std.TypeSet* tree, std.TypeSetIterator* result, asIObjectType** _Keyval) {
        *(std.TypeSetTree._Node**)result = FindNode(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// Same head layout as the map: leftmost, root and rightmost are the head's slots at offsets 0,
    /// 4 and 8.
    /// </summary>
    internal unsafe static std.TypeSetTree._Node** GetLeftmost(std.TypeSet* tree) {
        return (std.TypeSetTree._Node**)*(std.TypeSetTree._Node**)((byte*)tree + 4);
    }

    internal unsafe static void FreeHead(std.TypeSetTreeVal* list) {
        delete(*(void**)((byte*)list + 4));
    }

    /// <summary>
    /// Key and value are the same stored pointer at offset 12, because a set element is its own
    /// key.
    /// </summary>
    internal unsafe static asIObjectType** GetKey(std.TypeSetTree._Node* _Pnode) {
        return (asIObjectType**)((byte*)_Pnode + 12);
    }

    internal unsafe static asIObjectType** GetValue(std.TypeSetTree._Node* _Pnode) {
        return (asIObjectType**)((byte*)_Pnode + 12);
    }

    internal unsafe static std.TypeSetAllocator* ConstructAllocator(std.TypeSetAllocator* allocator) {
        return allocator;
    }

    internal unsafe static bool Less(std.TypeSetKeyCompare* compare, asIObjectType** _Left, asIObjectType** _Right) {
        // The set is ordered by the address of each object type, not by anything inside it.
        return *_Left < *_Right;
    }

    internal unsafe static std.TypeSetIterator* ConstructIterator(std.TypeSetIterator* iterator, std.TypeSetTree._Node* _Pnode, std.TypeSetTreeVal* _Plist) {
        *(std.TypeSetTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static std.TypeSetTree._Node* GetNode(std.TypeSetIteratorBase* iterator) {
        return *(std.TypeSetTree._Node**)iterator;
    }

    internal unsafe static sbyte* GetPointer(std.StringIterator* iterator) {
        return *(sbyte**)iterator;
    }

    internal unsafe static sbyte* GetIsNil(std.TypeSetTree._Node* _Pnode) {
        // In the type set node, the color byte is at 16 and the nil byte at 17.
        return (sbyte*)((byte*)_Pnode + 17);
    }

    internal unsafe static std.TypeSetTree._Node** GetLeft(std.TypeSetTree._Node* _Pnode) {
        return (std.TypeSetTree._Node**)_Pnode;
    }

    internal unsafe static std.TypeSetTree._Node** GetParent(std.TypeSetTree._Node* _Pnode) {
        return (std.TypeSetTree._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static std.TypeSetTree._Node** GetRight(std.TypeSetTree._Node* _Pnode) {
        return (std.TypeSetTree._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static asIObjectType** Forward(asIObjectType** _Val) {
        return _Val;
    }

    internal unsafe static std.TypeSetAllocator* ConstructAllocator(std.TypeSetAllocator* allocator, std.TypeSetAllocator* other) {
        return allocator;
    }

    internal unsafe static void DeallocateNode(std.TypeSetNodeAllocator* allocator, std.TypeSetTree._Node* _Ptr, uint count) {
        delete(_Ptr);
    }

    internal unsafe static std.TypeSetIteratorBase* ConstructIterator(std.TypeSetIteratorBase* iterator, std.TypeSetTree._Node* _Pnode, std.TypeSetTreeVal* _Plist) {
        *(std.TypeSetTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static sbyte* GetPointer(std.StringConstIterator* iterator) {
        return *(sbyte**)iterator;
    }

    internal unsafe static std.StringIterator* ConstructIterator(std.StringIterator* iterator, sbyte* _Parg, std._Container_base0* _Pstring) {
        *(sbyte**)iterator = _Parg;
        return iterator;
    }

    internal unsafe static std.TypeSetTree._Node** GetRoot(std.TypeSet* tree) {
        return (std.TypeSetTree._Node**)((byte*)*(std.TypeSetTree._Node**)((byte*)tree + 4) + 4);
    }

    internal unsafe static sbyte* GetColor(std.TypeSetTree._Node* _Pnode) {
        return (sbyte*)((byte*)_Pnode + 16);
    }

    internal unsafe static std.TypeSetTree* ConstructTreeValue(std.TypeSetTree* treeValue, std.TypeSetKeyCompare* _Parg, std.TypeSetAllocator* _Al) {
        return treeValue;
    }

    internal unsafe static std.TypeSetTree._Node* AllocateNode(std.TypeSetNodeAllocator* allocator, uint _Count) {
        return AllocateTypeNode(_Count, null);
    }

    internal unsafe static std.StringConstIterator* ConstructIterator(std.StringConstIterator* iterator, sbyte* _Parg, std._Container_base0* _Pstring) {
        *(sbyte**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Same walk as the map version: recurse right, loop left, stop at the nil head. The stored
    /// pointers own nothing, so only the node itself is deleted.
    /// </summary>
    internal unsafe static void EraseTreeNodes(std.TypeSet* tree, std.TypeSetTree._Node* _Rootnode) {
        std.TypeSetTree._Node* next = _Rootnode;
        while (*((sbyte*)next + 17) == 0) {
            EraseTreeNodes(tree, *(std.TypeSetTree._Node**)((byte*)next + 8));
            next = *(std.TypeSetTree._Node**)next;
            delete(_Rootnode);
            _Rootnode = next;
        }
    }

    internal unsafe static std.TypeSetTree._Node** GetRightmost(std.TypeSet* tree) {
        return (std.TypeSetTree._Node**)((byte*)*(std.TypeSetTree._Node**)((byte*)tree + 4) + 8);
    }

    internal unsafe static std.TypeSetValueCompare* ConstructValueCompare(std.TypeSetValueCompare* compare, std.TypeSetKeyCompare _Parg) {
        return compare;
    }

    /// <summary>
    /// Measures the C string up to its zero terminator, then compares it with the whole of _Right
    /// using the length at offset 16. Different lengths count as not equal.
    /// </summary>
    internal unsafe static bool StringNotEquals(sbyte* _Left, std.String* _Right) {
        sbyte* end = _Left;
        while (*end != 0) {
            end++;
        }
        int length = (int)(end - _Left);
        return StringCompare(_Right, 0u, *(uint*)((byte*)_Right + 16), _Left, (uint)length) != 0;
    }

    internal unsafe static std.TypeSetInsertResult* Insert(std.TypeSet* tree, std.TypeSetInsertResult* result, asIObjectType** _Val) {
        // Same pattern as the map Insert: BuyNode copies the pointer into a new node, and
        // InsertNode links it and fills result.
        InsertNode(tree, result, BuyNode((std.TypeSetTreeVal*)tree, _Val), false);
        return result;
    }

    internal unsafe static asIObjectType** Move(asIObjectType** _Val) {
        return _Val;
    }

    internal unsafe static void DestroyValue(std.TypeSetAllocator* _Alval, asIObjectType** _Pdest) {
    }

    internal unsafe static std.TypeSetNodeAllocator* ConstructNodeAllocator(std.TypeSetNodeAllocator* allocator, std.TypeSetAllocator* other) {
        return allocator;
    }

    internal unsafe static void Destroy(std.TypeSetAllocator* allocator, asIObjectType** _Ptr) {
    }

    internal unsafe static std.TypeSetIterator* DestroyIterator(std.TypeSetIterator* iterator) {
        DestroyIterator((std.TypeSetIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static uint MaxSize(std.TypeSet* tree) {
        // A fixed limit, independent of the set's size. The allocator overload returns the same
        // value.
        return 1073741823u;
    }

    internal unsafe static uint MaxSize(std.TypeSetAllocator* allocator) {
        return 1073741823u;
    }

    internal unsafe static bool StringEquals(sbyte* _Left, std.String* _Right) {
        sbyte* end = _Left;
        while (*end != 0) {
            end++;
        }
        int length = (int)(end - _Left);
        return StringCompare(_Right, 0u, *(uint*)((byte*)_Right + 16), _Left, (uint)length) == 0;
    }

    internal unsafe static asIObjectType** AddressOf(asIObjectType** _Arg) {
        return _Arg;
    }

    internal unsafe static void DestroyPointer(asIObjectType** _Ptr) {
    }

    internal unsafe static std.TypeSetIterator* AddressOf(std.TypeSetIterator* _Arg) {
        return _Arg;
    }

    internal unsafe static void ConstructValue(std.TypeSetAllocator* _Alval, asIObjectType** _Pdest, asIObjectType** _Src) {
        // The pointer is copied only when the destination is not null. A null destination makes
        // the call do nothing.
        if (_Pdest != null) {
            *_Pdest = *_Src;
        }
    }

    internal unsafe static std.TypeSetIterator* Forward(std.TypeSetIterator* _Arg) {
        return _Arg;
    }

    internal unsafe static void ConstructElement(std.TypeSetAllocator* allocator, asIObjectType** _Ptr, asIObjectType** _Val) {
        // Same null-guarded copy as ConstructValue.
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    internal static float fabsf(float _X) {
        // The value is widened to double for Math.Abs and then narrowed back to float.
        return (float)System.Math.Abs((double)_X);
    }

    internal static float fabs(float _X) {
        return (float)System.Math.Abs((double)_X);
    }

    /// <summary>
    /// Approximate comparison: exact equality wins first, then an absolute test when either side is
    /// zero, and otherwise a relative test.
    /// </summary>
    internal static bool closeTo(float a, float b, float epsilon) {
        if (a == b) {
            return true;
        }
        float difference = fabsf(a - b);
        // A relative test against zero would always give 1, so zero cases use the plain
        // difference. For a = 0, b = 0.0005 and epsilon 0.001 the result is true.
        if ((a == 0f || b == 0f) && difference < epsilon) {
            return true;
        }
        float absoluteA = fabsf(a);
        // The difference is divided by |a| + |b| in double. For a = 1, b = 1.001 and epsilon
        // 0.001, about 0.001 / 2.001 ≈ 0.0005 passes. For a = 0 and b = 0.01 the absolute test
        // fails, and 0.01 / 0.01 = 1 fails here too.
        return difference / ((double)fabsf(b) + absoluteA) < epsilon;
    }

    /// <summary>
    /// Same three steps as the float overload, computed entirely in double.
    /// </summary>
    internal static bool closeTo(double a, double b, double epsilon) {
        if (a == b) {
            return true;
        }
        double difference = System.Math.Abs(a - b);
        if ((a == 0d || b == 0d) && difference < epsilon) {
            return true;
        }
        return difference / (System.Math.Abs(a) + System.Math.Abs(b)) < epsilon;
    }

    internal static float sqrtf(float _X) {
        return (float)System.Math.Sqrt((double)_X);
    }

    /// <summary>
    /// Complex layout: the real part at offset 0 and the imaginary part at offset 4, both float.
    /// </summary>
    internal unsafe static Complex* ConstructComplex(Complex* complex) {
        *(float*)complex = 0f;
        *(float*)((byte*)complex + 4) = 0f;
        return complex;
    }

    internal unsafe static Complex* ConstructComplex(Complex* complex, Complex* other) {
        *(float*)complex = *(float*)other;
        *(float*)((byte*)complex + 4) = *(float*)((byte*)other + 4);
        return complex;
    }

    internal unsafe static Complex* ConstructComplex(Complex* complex, float r, float i) {
        *(float*)complex = r;
        *(float*)((byte*)complex + 4) = i;
        return complex;
    }

    internal unsafe static bool ComplexEquals(Complex* complex, Complex* other) {
        // Uses exact float equality on both parts. Values that differ only by rounding compare
        // unequal, unlike closeTo.
        return *(float*)complex == *(float*)other && *(float*)((byte*)complex + 4) == *(float*)((byte*)other + 4);
    }
}
