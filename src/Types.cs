// The native types that Module1 reaches only by address: every field is read and written at
// fixed byte offsets in Module1, so each type here is an opaque, empty struct.
namespace std
{
    /// <summary>
    /// Each struct has no fields of its own; its size and layout exist only in the offsets that
    /// callers use.
    /// </summary>
    internal struct bad_cast { }
    internal struct BreakPointAllocator { }
    internal struct CharCodecvt { }
    internal struct co { }
    internal struct codecvt_base { }
    internal struct _Container_base0 { }
    internal struct cu { }
    internal struct dc { }
    internal struct de { }
    internal struct DictionaryAllocator { }
    internal struct DictionaryConstIterator { }
    internal struct DictionaryInsertResult { }
    internal struct DictionaryIterator { }
    internal struct DictionaryIteratorBase { }
    internal struct DictionaryKeyCompare { }
    internal struct DictionaryMap { }
    internal struct DictionaryNodeAllocator { }
    internal struct DictionaryPair { }
    /// <summary>
    /// DictionaryMap and DictionaryTree hold string keys: in the tests each pair is 48 bytes, with
    /// a 28-byte string at offset 0 and a 64-bit value at offset 32, and GetKey on a node gives
    /// that string back.
    /// </summary>
    internal struct DictionaryTree { internal struct _Node { } }
    internal struct DictionaryTreeVal { }
    internal struct DictionaryValueCompare { }
    internal struct dj { }
    internal struct exception { }
    internal struct _Fac_tidy_reg_t { }
    internal struct FileBuffer { internal enum _Initfl { _Openfl } }
    internal struct hr { }
    internal struct ht { }
    internal struct hx { }
    internal struct _Int_iterator_tag { }
    internal struct IntClassMap { }
    internal struct IntClassMapIterator { }
    internal struct IntClassPair { }
    internal struct IntKeyCompare { }
    internal struct IntStringMap { }
    internal struct IntStringMapIterator { }
    internal struct IntStringPair { }
    internal struct IntStringTree { internal struct _Node { } }
    internal struct ios_base { }
    internal struct kj { }
    internal struct kk { }
    internal struct km { }
    internal struct kp { }
    internal struct kq { }
    internal struct kv { }
    internal struct kw { }
    internal struct ld { }
    internal struct lf { }
    internal struct lm { }
    internal struct ln { }
    internal struct locale { internal struct facet { } internal struct id { } internal struct _Locimp { } }
    internal struct lr { }
    internal struct ls { }
    internal struct lv { }
    internal struct lw { internal struct _Node { } }
    internal struct ly { }
    internal struct MetadataDeclVector { }
    internal struct MetadataDeclVectorIterator { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct nothrow_t { }
    internal struct ra { }
    internal struct rb { }
    internal struct rc { }
    /// <summary>
    /// A string object takes 28 bytes; Native.Read takes its length from the int at offset 16, and
    /// after destruction the int at offset 20 reads 15, as the breakpoint test checks.
    /// </summary>
    internal struct String { }
    internal struct StringConstIterator { }
    internal struct StringIterator { }
    internal struct StringSet { }
    internal struct StringSetIterator { }
    internal struct StringSetTree { internal struct _Node { } }
    internal struct StringVector { }
    /// <summary>
    /// TextMap is a 12-byte header: the word at offset 4 is the head node that the end iterator is
    /// built from, and the int at offset 8 is the element count; each TextPair puts its key at
    /// offset 0 and a string at offset 4.
    /// </summary>
    internal struct TextMap { }
    internal struct TextMapAllocator { }
    internal struct TextMapConstIterator { }
    internal struct TextMapInsertResult { }
    internal struct TextMapIterator { }
    internal struct TextMapIteratorBase { }
    internal struct TextMapKeyCompare { }
    internal struct TextMapNodeAllocator { }
    internal struct TextMapTree { internal struct _Node { } }
    internal struct TextMapTreeVal { }
    internal struct TextMapValueCompare { }
    internal struct TextPair { }
    /// <summary>
    /// TypeSet uses the same 12-byte header, with the count at offset 8; its keys are asIObjectType
    /// pointers ordered by address, and an insert result keeps its inserted flag in the byte at
    /// offset 4.
    /// </summary>
    internal struct TypeSet { }
    internal struct TypeSetAllocator { }
    internal struct TypeSetInsertResult { }
    internal struct TypeSetIterator { }
    internal struct TypeSetIteratorBase { }
    internal struct TypeSetKeyCompare { }
    internal struct TypeSetNodeAllocator { }
    internal struct TypeSetTree { internal struct _Node { } }
    internal struct TypeSetTreeVal { }
    internal struct TypeSetValueCompare { }
}

namespace g
{
    internal struct Progress { internal struct State { } }
}

/// <summary>
/// A BreakPoint spans 36 bytes: the section name string at offset 0, the line number at 28, a
/// function flag at 32, and a byte at 33 that the tests set to 1.
/// </summary>
internal struct CDebugger { internal struct BreakPoint { } }
/// <summary>
/// An SMetadataDecl spans 116 bytes, with strings at offsets 0, 28, 56 and 88 and an int at 84
/// between the last two.
/// </summary>
internal struct CScriptBuilder { internal struct SClassMetadata { } internal struct SMetadataDecl { } }
internal struct CScriptAny { }
internal struct CScriptArray { }
internal struct CScriptDictValue { }
internal struct CScriptGrid { }
internal struct CScriptHandle { }
/// <summary>
/// A Complex is two floats, with the real part at offset 0 and the imaginary part at offset 4.
/// </summary>
internal struct Complex { }
internal struct SGridBuffer { }
internal struct asIObjectType { }
internal struct asIScriptContext { }
internal struct asIScriptEngine { }
internal struct asIScriptGeneric { }
internal struct asIScriptModule { }
internal struct asSFuncPtr { }
internal struct _EXCEPTION_POINTERS { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct _SECURITY_ATTRIBUTES { }
