using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The initial conversion state that CloseFile and InitFileBuffer store at +76: zero.
    /// </summary>
    internal static int InitialConversionState;

    internal static unsafe void delete(int p0)
    {
        Module1.delete((void*)p0);
    }

    /// <summary>
    /// The placement form: the storage belongs to the caller, so nothing is freed.
    /// </summary>
    internal static unsafe void delete(void* p0, void* p1)
    {
    }

    /// <summary>
    /// The destructor of the base facet. It holds nothing to release.
    /// </summary>
    internal static unsafe void DestructBaseFacet(std.locale.facet* p0)
    {
    }

    /// <summary>
    /// Ends writing before the FILE is closed. With no converter at +68 nothing is held back, so
    /// flushing the FILE is all that is left.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EndWrite(std.FileBuffer* fileBuffer)
    {
        return *(int*)((int)fileBuffer + 68) == 0 || Module1.fflush(*(_iobuf**)((int)fileBuffer + 84)) == 0;
    }

    /// <summary>
    /// The char-to-char converter of a locale. This build registers no converter facet with any
    /// locale, so there is none to give, and the file buffer reads and writes bytes unchanged.
    /// </summary>
    internal static unsafe std.CharCodecvt* GetCodeConverter(std.locale* _Loc)
    {
        return null;
    }

    // The source holds nothing more of these registrations.
    internal static unsafe void RegisterFile_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdSplit_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdJson_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdJson_Array(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdJson_Other(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdSqlite_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdSqliteRes_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdMysql_Native(asIScriptEngine* engine) { }
    internal static unsafe void RegisterStdMysqlRes_Native(asIScriptEngine* engine) { }

    /// <summary>
    /// Adds fn to the exit list between __onexitbegin_app_domain and __onexitend_app_domain,
    /// doubling the block when it is full. The list runs last to first when the process exits.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> fn)
    {
        if (Module1.__onexitbegin_app_domain == null)
        {
            Module1.__exit_list_size_app_domain = 8U;
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.@new(8U * 4U);
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                while (Module1.__onexitend_app_domain != Module1.__onexitbegin_app_domain)
                {
                    Module1.__onexitend_app_domain--;
                    (*Module1.__onexitend_app_domain)();
                }
            };
        }
        uint count = (uint)(Module1.__onexitend_app_domain - Module1.__onexitbegin_app_domain);
        if (count == Module1.__exit_list_size_app_domain)
        {
            delegate*<void>* list = (delegate*<void>*)Module1.@new(count * 8U);
            Module1.memcpy(list, Module1.__onexitbegin_app_domain, count * 4U);
            Module1.delete(Module1.__onexitbegin_app_domain);
            Module1.__onexitbegin_app_domain = list;
            Module1.__onexitend_app_domain = list + count;
            Module1.__exit_list_size_app_domain = count * 2U;
        }
        *Module1.__onexitend_app_domain++ = fn;
        return 0;
    }

    /// <summary>
    /// The exit routine that RegisterFacetRegistryDestructor schedules: the destructor of
    /// FacetRegistry. The facets that gaa registers live in the C++ runtime, which frees them, so
    /// nothing is left here.
    /// </summary>
    internal static void DestroyFacetRegistry()
    {
    }

    // ---- strings: text or heap pointer at +0, size at +16, capacity at +20, 15 chars inline ----

    /// <summary>
    /// The text of a string, read the way StringBegin reads it.
    /// </summary>
    internal static unsafe sbyte* StringData(std.String* self)
    {
        std.StringIterator it;
        return Module1.GetPointer(Module1.StringBegin(self, &it));
    }

    /// <summary>
    /// Replaces the n0 characters at off with count characters: from ptr, or count copies of _Ch
    /// when ptr is null. The new text is built aside first, so ptr may point into self. The heap
    /// block is kept while the text fits its capacity.
    /// </summary>
    internal static unsafe std.String* StringReplace(std.String* self, uint off, uint n0, sbyte* ptr, uint count, sbyte _Ch)
    {
        uint size = *(uint*)((int)self + 16);
        if (off > size)
        {
            throw new ArgumentOutOfRangeException("off");
        }
        if (n0 > size - off)
        {
            n0 = size - off;
        }
        uint newSize = size - n0 + count;
        uint capacity = *(uint*)((int)self + 20);
        uint newCapacity = newSize <= capacity ? capacity : (newSize | 15U);
        sbyte* text = (sbyte*)Module1.@new(newCapacity + 1U);
        sbyte* data = Module1.StringData(self);
        Module1.memcpy(text, data, off);
        if (ptr != null)
        {
            Module1.memcpy(text + off, ptr, count);
        }
        else
        {
            for (uint i = 0U; i < count; i++)
            {
                text[off + i] = _Ch;
            }
        }
        Module1.memcpy(text + off + count, data + off + n0, size - off - n0);
        text[newSize] = 0;
        if (newCapacity == capacity)
        {
            Module1.memcpy(data, text, newSize + 1U);
            Module1.delete(text);
        }
        else
        {
            if (16U <= capacity)
            {
                Module1.delete(*(void**)self);
            }
            *(sbyte**)self = text;
            *(uint*)((int)self + 20) = newCapacity;
        }
        *(uint*)((int)self + 16) = newSize;
        return self;
    }

    /// <summary>
    /// The count characters of _Right that start at _Roff; fewer when it ends first.
    /// </summary>
    internal static unsafe uint SubstringCount(std.String* _Right, uint _Roff, uint _Count)
    {
        uint size = *(uint*)((int)_Right + 16);
        if (_Roff > size)
        {
            throw new ArgumentOutOfRangeException("_Roff");
        }
        return _Count < size - _Roff ? _Count : size - _Roff;
    }

    internal static unsafe std.String* StringAssign(std.String* self, std.String* _Right, uint _Roff, uint _Count)
    {
        uint count = Module1.SubstringCount(_Right, _Roff, _Count);
        return Module1.StringReplace(self, 0U, uint.MaxValue, Module1.StringData(_Right) + _Roff, count, 0);
    }

    internal static unsafe std.String* StringAssign(std.String* self, std.String* _Right)
    {
        return Module1.StringAssign(self, _Right, 0U, uint.MaxValue);
    }

    internal static unsafe std.String* StringAssign(std.String* self, uint _Count, sbyte _Ch)
    {
        return Module1.StringReplace(self, 0U, uint.MaxValue, null, _Count, _Ch);
    }

    internal static unsafe std.String* StringAppend(std.String* self, uint _Count, sbyte _Ch)
    {
        return Module1.StringReplace(self, *(uint*)((int)self + 16), 0U, null, _Count, _Ch);
    }

    internal static unsafe std.String* StringAppend(std.String* self, std.String* _Right, uint _Roff, uint _Count)
    {
        uint count = Module1.SubstringCount(_Right, _Roff, _Count);
        return Module1.StringReplace(self, *(uint*)((int)self + 16), 0U, Module1.StringData(_Right) + _Roff, count, 0);
    }

    /// <summary>
    /// Erases _Count characters from _Off; uint.MaxValue erases to the end.
    /// </summary>
    internal static unsafe std.String* StringErase(std.String* self, uint _Off, uint _Count)
    {
        return Module1.StringReplace(self, _Off, _Count, null, 0U, 0);
    }

    internal static unsafe std.String* StringReplace(std.String* self, uint _Off, uint _N0, sbyte* _Ptr, uint _Count)
    {
        return Module1.StringReplace(self, _Off, _N0, _Ptr, _Count, 0);
    }

    /// <summary>
    /// Compares the _N0 characters at _Off with _Count characters at _Ptr, bytes unsigned; the
    /// shorter text is less when one starts the other. Gives -1, 0 or 1.
    /// </summary>
    internal static unsafe int StringCompare(std.String* self, uint _Off, uint _N0, sbyte* _Ptr, uint _Count)
    {
        uint n0 = Module1.SubstringCount(self, _Off, _N0);
        byte* data = (byte*)Module1.StringData(self) + _Off;
        for (uint i = 0U; i < n0 && i < _Count; i++)
        {
            if (data[i] != ((byte*)_Ptr)[i])
            {
                return data[i] < ((byte*)_Ptr)[i] ? -1 : 1;
            }
        }
        return n0 < _Count ? -1 : (n0 > _Count ? 1 : 0);
    }

    /// <summary>
    /// find: the first index from _Off where the _Count characters at _Ptr stand, or uint.MaxValue.
    /// </summary>
    internal static unsafe uint StringFind(std.String* self, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint size = *(uint*)((int)self + 16);
        for (uint i = _Off; i <= size && _Count <= size - i; i++)
        {
            if (Module1.StringCompare(self, i, _Count, _Ptr, _Count) == 0)
            {
                return i;
            }
        }
        return uint.MaxValue;
    }

    /// <summary>
    /// rfind: the last index at or before _Off where the _Count characters at _Ptr stand, or
    /// uint.MaxValue.
    /// </summary>
    internal static unsafe uint StringRFind(std.String* self, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint size = *(uint*)((int)self + 16);
        if (_Count > size)
        {
            return uint.MaxValue;
        }
        for (uint i = _Off < size - _Count ? _Off : size - _Count; ; i--)
        {
            if (Module1.StringCompare(self, i, _Count, _Ptr, _Count) == 0)
            {
                return i;
            }
            if (i == 0U)
            {
                return uint.MaxValue;
            }
        }
    }

    /// <summary>
    /// find_first_of: the first index from _Off whose character is one of the _Count at _Ptr, or
    /// uint.MaxValue.
    /// </summary>
    internal static unsafe uint StringFindFirstOf(std.String* self, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint size = *(uint*)((int)self + 16);
        sbyte* data = Module1.StringData(self);
        for (uint i = _Off; i < size; i++)
        {
            if (_Count != 0U && Module1.memchr(_Ptr, (byte)data[i], _Count) != null)
            {
                return i;
            }
        }
        return uint.MaxValue;
    }

    // ---- breakpoints: 36 bytes, the string at +0, an int at +28, bytes at +32 and +33 ----

    internal static unsafe CDebugger.BreakPoint* CopyConstructBreakPoint(CDebugger.BreakPoint* self, CDebugger.BreakPoint* other)
    {
        Module1.CopyConstructString((std.String*)other, (std.String*)self);
        *(int*)((int)self + 28) = *(int*)((int)other + 28);
        *(byte*)((int)self + 32) = *(byte*)((int)other + 32);
        *(byte*)((int)self + 33) = *(byte*)((int)other + 33);
        return self;
    }

    /// <summary>
    /// Copy-constructs the breakpoints of [_First, _Last) into the raw storage at _Dest and
    /// returns the end of the written range.
    /// </summary>
    internal static unsafe CDebugger.BreakPoint* UninitializedCopy(CDebugger.BreakPoint* _First, CDebugger.BreakPoint* _Last, CDebugger.BreakPoint* _Dest, std.BreakPointAllocator* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (CDebugger.BreakPoint*)((int)_First + 36))
        {
            Module1.ConstructElement(_Al, _Dest, _First);
            _Dest = (CDebugger.BreakPoint*)((int)_Dest + 36);
        }
        return _Dest;
    }

    // ---- vectors: begin at +0, end at +4, end of capacity at +8 ----

    /// <summary>
    /// Makes room for count more elements of elementSize bytes: the capacity grows by half, or to
    /// just what is asked when that is more. The elements hold no pointers into themselves, so
    /// they move by copying their bytes.
    /// </summary>
    internal static unsafe void VectorReserve(void* self, uint count, uint elementSize)
    {
        int begin = *(int*)self;
        uint size = (uint)(*(int*)((int)self + 4) - begin) / elementSize;
        uint capacity = (uint)(*(int*)((int)self + 8) - begin) / elementSize;
        if (capacity - size < count)
        {
            uint newCapacity = capacity + capacity / 2U;
            if (newCapacity < size + count)
            {
                newCapacity = size + count;
            }
            int storage = (int)Module1.@new(newCapacity * elementSize);
            Module1.memcpy((void*)storage, (void*)begin, size * elementSize);
            if (begin != 0)
            {
                Module1.delete(begin);
            }
            *(int*)self = storage;
            *(int*)((int)self + 4) = storage + (int)(size * elementSize);
            *(int*)((int)self + 8) = storage + (int)(newCapacity * elementSize);
        }
    }

    internal static unsafe void Reserve(std.MetadataDeclVector* self, uint _Count)
    {
        Module1.VectorReserve(self, _Count, 116U);
    }

    internal static unsafe void Reserve(std.StringVector* self, uint _Count)
    {
        Module1.VectorReserve(self, _Count, 28U);
    }

    /// <summary>
    /// Destroys each 28-byte string, frees the block and leaves the vector empty, as Tidy does for
    /// declarations.
    /// </summary>
    internal static unsafe void Tidy(std.StringVector* self)
    {
        if (*(int*)self != 0)
        {
            for (int p = *(int*)self; p != *(int*)((int)self + 4); p += 28)
            {
                Module1.DestroyString((std.DictionaryPair*)p);
            }
            Module1.delete(*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }

    /// <summary>
    /// A declaration is 116 bytes: strings at +0, +28, +56 and +88, and the type int at +84.
    /// </summary>
    internal static unsafe CScriptBuilder.SMetadataDecl* CopyConstructMetadataDecl(CScriptBuilder.SMetadataDecl* self, CScriptBuilder.SMetadataDecl* other)
    {
        Module1.CopyConstructString((std.String*)other, (std.String*)self);
        Module1.CopyConstructString((std.String*)((int)other + 28), (std.String*)((int)self + 28));
        Module1.CopyConstructString((std.String*)((int)other + 56), (std.String*)((int)self + 56));
        *(int*)((int)self + 84) = *(int*)((int)other + 84);
        Module1.CopyConstructString((std.String*)((int)other + 88), (std.String*)((int)self + 88));
        return self;
    }

    internal static unsafe void DestroyMetadataDecl(CScriptBuilder.SMetadataDecl* self)
    {
        Module1.DestructString((std.String*)self);
        Module1.DestructString((std.String*)((int)self + 28));
        Module1.DestructString((std.String*)((int)self + 56));
        Module1.DestructString((std.String*)((int)self + 88));
    }

    /// <summary>
    /// A class's metadata is 52 bytes: its name at +0, then the function and the variable maps
    /// (int to string) at +28 and +40.
    /// </summary>
    internal static unsafe void DestroyClassMetadata(CScriptBuilder.SClassMetadata* self)
    {
        Module1.Tidy((std.IntStringMap*)((int)self + 28));
        Module1.Tidy((std.IntStringMap*)((int)self + 40));
        Module1.DestructString((std.String*)self);
    }

    // ---- red-black trees ----
    // A tree holds its head node at +4 and its size at +8. A node links left at +0, parent at +4
    // and right at +8; its color byte (0 red, 1 black) and its isnil byte stand at color and
    // color + 1. The head is the only isnil node: its parent is the root, its left the leftmost
    // and its right the rightmost node, and every empty child link points at it. Keys are
    // compared by kind: 0 strings, 1 ints, 2 pointers by address.

    internal static unsafe bool TreeKeyLess(int kind, void* left, void* right)
    {
        if (kind == 0)
        {
            return Module1.StringCompare((std.String*)left, 0U, uint.MaxValue, Module1.StringData((std.String*)right), *(uint*)((int)right + 16)) < 0;
        }
        if (kind == 1)
        {
            return Module1.Less(null, (int*)left, (int*)right);
        }
        return Module1.Less(null, (asIObjectType**)left, (asIObjectType**)right);
    }

    /// <summary>
    /// Makes an empty tree: a black isnil head whose links all point at itself.
    /// </summary>
    internal static unsafe void TreeConstruct(void* tree, uint nodeSize, int color)
    {
        int head = (int)Module1.@new(nodeSize);
        *(int*)head = head;
        *(int*)(head + 4) = head;
        *(int*)(head + 8) = head;
        *(sbyte*)(head + color) = 1;
        *(sbyte*)(head + color + 1) = 1;
        *(int*)((int)tree + 4) = head;
        *(int*)((int)tree + 8) = 0;
    }

    /// <summary>
    /// Readies a new node for linking: every link at the head, red, not isnil.
    /// </summary>
    internal static unsafe void* TreeNode(void* tree, void* node, int color)
    {
        int head = *(int*)((int)tree + 4);
        *(int*)node = head;
        *(int*)((int)node + 4) = head;
        *(int*)((int)node + 8) = head;
        *(sbyte*)((int)node + color) = 0;
        *(sbyte*)((int)node + color + 1) = 0;
        return node;
    }

    /// <summary>
    /// The node with this key, or the head when there is none.
    /// </summary>
    internal static unsafe void* TreeFind(void* tree, void* key, int keyOffset, int color, int kind)
    {
        int head = *(int*)((int)tree + 4);
        int found = head;
        for (int node = *(int*)(head + 4); *(sbyte*)(node + color + 1) == 0; )
        {
            if (Module1.TreeKeyLess(kind, (void*)(node + keyOffset), key))
            {
                node = *(int*)(node + 8);
            }
            else
            {
                found = node;
                node = *(int*)node;
            }
        }
        if (found == head || Module1.TreeKeyLess(kind, key, (void*)(found + keyOffset)))
        {
            return (void*)head;
        }
        return (void*)found;
    }

    /// <summary>
    /// The next node in key order (forward) or the one before it. Stepping back from the head
    /// gives the rightmost node.
    /// </summary>
    internal static unsafe void* TreeStep(void* node, int color, bool forward)
    {
        int next = forward ? 8 : 0;
        int back = forward ? 0 : 8;
        int p = (int)node;
        if (*(sbyte*)(p + color + 1) != 0)
        {
            return forward ? node : (void*)(*(int*)(p + 8));
        }
        if (*(sbyte*)(*(int*)(p + next) + color + 1) == 0)
        {
            for (p = *(int*)(p + next); *(sbyte*)(*(int*)(p + back) + color + 1) == 0; p = *(int*)(p + back))
            {
            }
            return (void*)p;
        }
        int parent;
        while (*(sbyte*)((parent = *(int*)(p + 4)) + color + 1) == 0 && p == *(int*)(parent + next))
        {
            p = parent;
        }
        return (void*)parent;
    }

    internal static unsafe void TreeRotate(int head, int node, int color, bool left)
    {
        int down = left ? 8 : 0;
        int up = left ? 0 : 8;
        int child = *(int*)(node + down);
        *(int*)(node + down) = *(int*)(child + up);
        if (*(sbyte*)(*(int*)(child + up) + color + 1) == 0)
        {
            *(int*)(*(int*)(child + up) + 4) = node;
        }
        int parent = *(int*)(node + 4);
        *(int*)(child + 4) = parent;
        if (node == *(int*)(head + 4))
        {
            *(int*)(head + 4) = child;
        }
        else if (node == *(int*)parent)
        {
            *(int*)parent = child;
        }
        else
        {
            *(int*)(parent + 8) = child;
        }
        *(int*)(child + up) = node;
        *(int*)(node + 4) = child;
    }

    /// <summary>
    /// Links node in by its key and rebalances, counting it in the size at +8, and gives true.
    /// When the key is already there, nothing is linked and the caller frees the new node. A
    /// result, when given, receives the node that holds the key at +0 and the answer at +4.
    /// </summary>
    internal static unsafe bool TreeInsert(void* tree, void* node, int keyOffset, int color, int kind, void* result)
    {
        int head = *(int*)((int)tree + 4);
        int parent = head;
        bool addLeft = true;
        for (int p = *(int*)(head + 4); *(sbyte*)(p + color + 1) == 0; p = addLeft ? *(int*)p : *(int*)(p + 8))
        {
            parent = p;
            addLeft = Module1.TreeKeyLess(kind, (void*)((int)node + keyOffset), (void*)(p + keyOffset));
        }
        int before = parent;
        if (addLeft)
        {
            before = parent == *(int*)head ? 0 : (int)Module1.TreeStep((void*)parent, color, false);
        }
        bool linked = before == 0 || Module1.TreeKeyLess(kind, (void*)(before + keyOffset), (void*)((int)node + keyOffset));
        if (result != null)
        {
            *(int*)result = linked ? (int)node : before;
            *(bool*)((int)result + 4) = linked;
        }
        if (!linked)
        {
            return false;
        }
        int x = (int)node;
        *(int*)(x + 4) = parent;
        if (parent == head)
        {
            *(int*)head = x;
            *(int*)(head + 4) = x;
            *(int*)(head + 8) = x;
        }
        else if (addLeft)
        {
            *(int*)parent = x;
            if (parent == *(int*)head)
            {
                *(int*)head = x;
            }
        }
        else
        {
            *(int*)(parent + 8) = x;
            if (parent == *(int*)(head + 8))
            {
                *(int*)(head + 8) = x;
            }
        }
        *(int*)((int)tree + 8) += 1;
        while (*(sbyte*)(*(int*)(x + 4) + color) == 0)
        {
            int p = *(int*)(x + 4);
            int g = *(int*)(p + 4);
            bool leftSide = p == *(int*)g;
            int uncle = leftSide ? *(int*)(g + 8) : *(int*)g;
            if (*(sbyte*)(uncle + color) == 0)
            {
                *(sbyte*)(p + color) = 1;
                *(sbyte*)(uncle + color) = 1;
                *(sbyte*)(g + color) = 0;
                x = g;
                continue;
            }
            if (x == (leftSide ? *(int*)(p + 8) : *(int*)p))
            {
                x = p;
                Module1.TreeRotate(head, x, color, leftSide);
            }
            *(sbyte*)(*(int*)(x + 4) + color) = 1;
            g = *(int*)(*(int*)(x + 4) + 4);
            *(sbyte*)(g + color) = 0;
            Module1.TreeRotate(head, g, color, !leftSide);
        }
        *(sbyte*)(*(int*)(head + 4) + color) = 1;
        return true;
    }

    // The dictionary's tree (std.DictionaryMap): the string key at +16, color at +64, nodes of 72
    // bytes.

    internal static unsafe void eht(std.DictionaryIteratorBase* iterator)
    {
        *(std.DictionaryTree._Node**)iterator = null;
    }

    internal static unsafe void DestroyIterator(std.DictionaryIteratorBase* iterator)
    {
    }

    internal static unsafe std.DictionaryTree._Node* AllocateDictionaryNode(uint _Count, void* hint)
    {
        return (std.DictionaryTree._Node*)Module1.@new(_Count * 72U);
    }

    /// <summary>
    /// Copies the pair: the string at +0 and the 16-byte value at +32.
    /// </summary>
    internal static unsafe void CopyDictionaryPair(std.DictionaryAllocator* _Alval, std.DictionaryPair* _Pdest, std.DictionaryPair* _Src)
    {
        Module1.CopyConstructString((std.String*)_Src, (std.String*)_Pdest);
        Module1.memcpy((void*)((int)_Pdest + 32), (void*)((int)_Src + 32), 16U);
    }

    internal static unsafe std.DictionaryTree._Node* BuyNode(std.DictionaryTreeVal* tree, std.DictionaryPair* _Val)
    {
        std.DictionaryTree._Node* node = (std.DictionaryTree._Node*)Module1.TreeNode(tree, Module1.AllocateDictionaryNode(1U, null), 64);
        Module1.CopyDictionaryPair(null, (std.DictionaryPair*)((int)node + 16), _Val);
        return node;
    }

    internal static unsafe std.DictionaryInsertResult* InsertNode(std.DictionaryMap* tree, std.DictionaryInsertResult* result, std.DictionaryTree._Node* _Newnode, [MarshalAs(UnmanagedType.U1)] bool _Leftish)
    {
        if (!Module1.TreeInsert(tree, _Newnode, 16, 64, 0, result))
        {
            Module1.DestroyString((std.DictionaryPair*)((int)_Newnode + 16));
            Module1.delete(_Newnode);
        }
        return result;
    }

    // The set of types (std.TypeSet): the pointer key at +12, color at +16, nodes of 20 bytes.

    internal static unsafe void ConstructIterator(std.TypeSetIteratorBase* iterator)
    {
        *(std.TypeSetTree._Node**)iterator = null;
    }

    internal static unsafe void DestroyIterator(std.TypeSetIteratorBase* iterator)
    {
    }

    internal static unsafe std.TypeSetTree._Node* AllocateTypeNode(uint _Count, void* hint)
    {
        return (std.TypeSetTree._Node*)Module1.@new(_Count * 20U);
    }

    internal static unsafe std.TypeSetTree._Node* BuyNode(std.TypeSetTreeVal* tree, asIObjectType** _Val)
    {
        std.TypeSetTree._Node* node = (std.TypeSetTree._Node*)Module1.TreeNode(tree, Module1.AllocateTypeNode(1U, null), 16);
        *(asIObjectType**)((int)node + 12) = *_Val;
        return node;
    }

    internal static unsafe std.TypeSetInsertResult* InsertNode(std.TypeSet* tree, std.TypeSetInsertResult* result, std.TypeSetTree._Node* _Newnode, [MarshalAs(UnmanagedType.U1)] bool _Leftish)
    {
        if (!Module1.TreeInsert(tree, _Newnode, 12, 16, 2, result))
        {
            Module1.delete(_Newnode);
        }
        return result;
    }

    internal static unsafe std.TypeSetTree._Node* FindNode(std.TypeSet* tree, asIObjectType** _Keyval)
    {
        return (std.TypeSetTree._Node*)Module1.TreeFind(tree, _Keyval, 12, 16, 2);
    }

    // The map of text pointers to strings (std.TextMap): the key pointer at +12, its string at +16,
    // color at +44, nodes of 48 bytes.

    internal static unsafe std.TextMapTree._Node* AllocateTextNode(uint _Count, int hint)
    {
        return (std.TextMapTree._Node*)Module1.@new(_Count * 48U);
    }

    internal static unsafe std.TextMapTree._Node* BuyNode(std.TextMapTreeVal* tree, std.TextPair* _Val)
    {
        std.TextMapTree._Node* node = (std.TextMapTree._Node*)Module1.TreeNode(tree, Module1.AllocateTextNode(1U, 0), 44);
        Module1.ConstructElement(null, (std.TextPair*)((int)node + 12), _Val);
        return node;
    }

    internal static unsafe std.TextMapInsertResult* InsertNode(std.TextMap* tree, std.TextMapInsertResult* result, std.TextMapTree._Node* _Newnode, [MarshalAs(UnmanagedType.U1)] bool _Leftish)
    {
        if (!Module1.TreeInsert(tree, _Newnode, 12, 44, 2, result))
        {
            Module1.DestroyPair((std.TextPair*)((int)_Newnode + 12));
            Module1.delete(_Newnode);
        }
        return result;
    }

    internal static unsafe std.TextMapTree._Node* FindNode(std.TextMap* tree, sbyte** _Keyval)
    {
        return (std.TextMapTree._Node*)Module1.TreeFind(tree, _Keyval, 12, 44, 2);
    }

    /// <summary>
    /// Steps the iterator back to the node before.
    /// </summary>
    internal static unsafe void Decrement(std.TextMapIteratorBase* iterator)
    {
        *(void**)iterator = Module1.TreeStep(*(void**)iterator, 44, false);
    }

    /// <summary>
    /// Steps the iterator on to the next node.
    /// </summary>
    internal static unsafe void Increment(std.TextMapIteratorBase* iterator)
    {
        *(void**)iterator = Module1.TreeStep(*(void**)iterator, 44, true);
    }

    /// <summary>
    /// Frees every node and the head, and leaves the tree without a head.
    /// </summary>
    internal static unsafe void Tidy(std.TextMap* self)
    {
        Module1.EraseTreeNodes(self, *Module1.GetRoot(self));
        Module1.delete(*(void**)((int)self + 4));
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }

    internal static unsafe void DestroyTree(std.rc* self)
    {
        Module1.Tidy((std.TextMap*)self);
    }

    // The builder's maps: int to string (std.IntStringMap, color at +44), int to class metadata
    // (std.IntClassMap, color at +68) and the set of strings (std.StringSet, color at +40); keys at
    // +12.

    internal static unsafe int FindNode(std.IntStringMap* self, int* _Keyval)
    {
        return (int)Module1.TreeFind(self, _Keyval, 12, 44, 1);
    }

    internal static unsafe int FindNode(std.IntClassMap* self, int* _Keyval)
    {
        return (int)Module1.TreeFind(self, _Keyval, 12, 68, 1);
    }

    internal static unsafe int FindNode(std.StringSet* self, std.String* _Keyval)
    {
        return (int)Module1.TreeFind(self, _Keyval, 12, 40, 0);
    }

    internal static unsafe void Tidy(std.IntStringMap* self)
    {
        Module1.EraseTreeNodes(self, *Module1.GetRoot(self));
        Module1.delete(*(int*)((int)self + 4));
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }

    /// <summary>
    /// Frees a subtree of class metadata nodes, each metadata destroyed first (DestroyPair).
    /// </summary>
    internal static unsafe void EraseClassNodes(std.IntClassMap* self, int node)
    {
        while (*(sbyte*)(node + 69) == 0)
        {
            Module1.EraseClassNodes(self, *(int*)(node + 8));
            int next = *(int*)node;
            Module1.DestroyPair((std.IntClassPair*)(node + 12));
            Module1.delete(node);
            node = next;
        }
    }

    internal static unsafe void Tidy(std.IntClassMap* self)
    {
        Module1.EraseClassNodes(self, *(int*)(*(int*)((int)self + 4) + 4));
        Module1.delete(*(int*)((int)self + 4));
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }
}
