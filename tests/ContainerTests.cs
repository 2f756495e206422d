/*
 * Drives the native red-black trees and vectors directly, on raw memory from Module1's operator
 * new, reading results at fixed byte offsets instead of through typed fields. Each test builds a
 * container with TreeConstruct or ConstructVector, fills it through Insert or PushBack, and checks
 * counts, key order and lookups by peeking at words such as the count at offset 8 of a tree
 * header. It then tears the container down with the matching erase, free, tidy or destroy call.
 * Keys in the first two tests are small integers cast to pointer types, so the trees order them by
 * numeric value.
 */
using Xunit;

/// <summary>
/// The trees and vectors the add-ons rest on, through their insert, find, step and erase
/// functions.
/// </summary>
public unsafe class ContainerTests
{
    /// <summary>
    /// Twenty-three distinct keys, given out of sorted order and with runs such as 1 to 4 that make
    /// the tree rebalance; 1 is the smallest, 95 the largest, and 11 is left out so that one lookup
    /// can miss.
    /// </summary>
    private static readonly int[] Keys = { 50, 20, 80, 10, 30, 70, 90, 5, 15, 25, 35, 60, 75, 85, 95, 1, 2, 3, 4, 6, 7, 8, 9 };

    [Fact]
    public void TypeSetInsertsFindsOnceAndErases()
    {
        std.TypeSet* tree = (std.TypeSet*)Module1.@new(12U);
        Module1.TreeConstruct(tree, 20U, 16);
        std.TypeSetInsertResult* inserted = (std.TypeSetInsertResult*)Module1.@new(8U);
        foreach (int key in Keys)
        {
            asIObjectType* type = (asIObjectType*)(key * 4);
            Module1.Insert(tree, inserted, &type);
            Assert.Equal(1, *(byte*)((int)inserted + 4));
        }
        asIObjectType* again = (asIObjectType*)(30 * 4);
        Module1.Insert(tree, inserted, &again);
        // Inserting 30 * 4 a second time leaves the flag at 0 and the count at 23, since the set
        // keeps one node per key.
        Assert.Equal(0, *(byte*)((int)inserted + 4));
        Assert.Equal(Keys.Length, *(int*)((int)tree + 8));
        std.TypeSetIterator* found = (std.TypeSetIterator*)Module1.@new(4U);
        std.TypeSetIterator* end = Module1.End(tree, (std.TypeSetIterator*)Module1.@new(4U));
        foreach (int key in Keys)
        {
            asIObjectType* type = (asIObjectType*)(key * 4);
            Module1.Find(tree, found, &type);
            Assert.True(Module1.IteratorNotEquals(found, end));
            Assert.Equal((int)type, (int)*Module1.GetIteratorValue(found));
        }
        asIObjectType* absent = (asIObjectType*)(11 * 4);
        Assert.True(Module1.IteratorEquals(Module1.Find(tree, found, &absent), end));
        // The leftmost node holds 1 * 4 = 4 and the rightmost 95 * 4 = 380, and the root's color
        // byte must read 1 after all the rebalancing.
        Assert.Equal(4, (int)*Module1.GetKey(*Module1.GetLeftmost(tree)));
        Assert.Equal(380, (int)*Module1.GetKey(*Module1.GetRightmost(tree)));
        Assert.Equal(1, *Module1.GetColor(*Module1.GetRoot(tree)));
        // GetRoot reads through the head node, so the element nodes are erased first and FreeHead
        // releases the head only afterwards.
        Module1.EraseTreeNodes(tree, *Module1.GetRoot(tree));
        Module1.FreeHead((std.TypeSetTreeVal*)tree);
    }

    [Fact]
    public void TextMapIteratesInKeyOrderAndDestroys()
    {
        std.TextMap* map = (std.TextMap*)Module1.@new(12U);
        Module1.TreeConstruct(map, 48U, 44);
        std.TextPair* pair = (std.TextPair*)Module1.@new(32U);
        std.TextMapInsertResult* result = (std.TextMapInsertResult*)Module1.@new(8U);
        foreach (int key in Keys)
        {
            sbyte* text = (sbyte*)(key * 8);
            Module1.ConstructPair(pair, &text, Native.Str("value " + key));
            Module1.Insert(map, result, pair);
            // Flag 0 runs the pair's destructor without freeing its memory, so the same 32-byte
            // block is rebuilt on each pass; the map keeps its own copy, as the lookup of 35
            // shows.
            Module1.ScalarDeletingDestructor(pair, 0U);
        }
        sbyte* lookup = (sbyte*)(35 * 8);
        std.TextMapIterator* it = Module1.Find(map, (std.TextMapIterator*)Module1.@new(4U), &lookup);
        Assert.Equal("value 35", Native.Read((std.String*)((int)Module1.GetIteratorValue(it) + 4)));
        std.TextMapConstIterator* end = Module1.ConstructIterator((std.TextMapConstIterator*)Module1.@new(4U), *(std.TextMapTree._Node**)((int)map + 4), null);
        int previous = 0, count = 0;
        // Begin starts at the leftmost node, and the loop stops when the iterator reaches the head
        // node, which serves as end.
        for (Module1.Begin(map, it); Module1.IteratorNotEquals((std.TextMapConstIterator*)it, end); Module1.Increment(it))
        {
            int key = *(int*)Module1.GetIteratorValue(it);
            Assert.True(key > previous);
            previous = key;
            count++;
        }
        Assert.Equal(Keys.Length, count);
        // Stepping back from end lands on the largest key, 95 * 8 = 760.
        Module1.Decrement((std.TextMapConstIterator*)it);
        Assert.Equal(95 * 8, *(int*)Module1.GetIteratorValue(it));
        Module1.ScalarDeletingDestructor((std.rb*)map, 1U);
    }

    [Fact]
    public void DictionaryTreeKeepsOneNodePerStringKey()
    {
        std.DictionaryMap* tree = (std.DictionaryMap*)Module1.@new(12U);
        Module1.TreeConstruct(tree, 72U, 64);
        std.DictionaryInsertResult* result = (std.DictionaryInsertResult*)Module1.@new(8U);
        foreach (string key in new[] { "beta", "alpha", "a key longer than fifteen", "alpha" })
        {
            std.String* value = (std.String*)Module1.@new(48U);
            Module1.CopyConstructString(Native.Str(key), value);
            *(long*)((int)value + 32) = key.Length;
            // Keys compare as text, so "a key longer than fifteen" sorts before "alpha" because a
            // space is below 'l'; the second "alpha" is refused, leaving 3 nodes and a 0 flag.
            Module1.Insert(tree, result, (std.DictionaryPair*)value);
        }
        Assert.Equal(0, *(byte*)((int)result + 4));
        Assert.Equal(3, *(int*)((int)tree + 8));
        Assert.Equal("a key longer than fifteen", Native.Read(Module1.GetKey(*Module1.GetLeftmost(tree))));
        Assert.Equal("beta", Native.Read(Module1.GetKey(*Module1.GetRightmost(tree))));
        Module1.EraseTreeNodes(tree, *Module1.GetRoot(tree));
    }

    [Fact]
    public void BuilderVectorsGrowAndCopyTheirOwnElements()
    {
        std.MetadataDeclVector* declarations = Module1.ConstructVector((std.MetadataDeclVector*)Module1.@new(12U));
        CScriptBuilder.SMetadataDecl* decl = (CScriptBuilder.SMetadataDecl*)Module1.@new(116U);
        foreach (int offset in new[] { 0, 28, 56, 88 })
        {
            Module1.CopyConstructString(Native.Str("metadata at " + offset + " of a declaration"), (std.String*)((int)decl + offset));
        }
        *(int*)((int)decl + 84) = 7;
        Module1.PushBack(declarations, decl);
        for (int i = 0; i < 9; i++)
        {
            // Each push passes an element that lives inside the vector's own buffer, which growth
            // replaces, so the checks on element 9 show the copy comes from intact data.
            Module1.PushBack(declarations, Module1.At(declarations, 0U));
        }
        Assert.Equal(10U, Module1.Size(declarations));
        Assert.Equal("metadata at 88 of a declaration", Native.Read((std.String*)((int)Module1.At(declarations, 9U) + 88)));
        Assert.Equal(7, *(int*)((int)Module1.At(declarations, 9U) + 84));
        Module1.Tidy(declarations);
        Assert.Equal(0U, Module1.Size(declarations));

        std.StringVector* strings = Module1.ConstructVector((std.StringVector*)Module1.@new(12U));
        Module1.PushBack(strings, Native.Str("first string, on the heap"));
        for (int i = 0; i < 20; i++)
        {
            // Each pass copies the element just added, so all 21 strings hold the same text.
            Module1.PushBack(strings, Module1.At(strings, (uint)i));
        }
        Assert.Equal(21U, Module1.Size(strings));
        Assert.Equal("first string, on the heap", Native.Read(Module1.At(strings, 20U)));
        Module1.DestroyVector(strings);
        Assert.Equal(0U, Module1.Size(strings));
    }
}
