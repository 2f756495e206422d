/*
 * Tests value types and string operations on memory from Module1's operator new, constructing
 * objects in place and reading fields at fixed offsets. The complex test checks arithmetic against
 * worked results, and the string tests cover length, resizing, search and comparison. The
 * breakpoint test copies, assigns and destroys a contiguous run of 36-byte records to show that
 * each copy owns its own string storage.
 */
using Xunit;

/// <summary>
/// Complex numbers, string helpers and the debugger's breakpoint list, on memory from the
/// mapped operator new.
/// </summary>
public unsafe class ValueTests
{
    [Fact]
    public void ComplexMultipliesAndDividesByZeroAsZero()
    {
        Complex* a = Module1.ConstructComplex((Complex*)Module1.@new(8U), 1f, 2f);
        Complex* b = Module1.ConstructComplex((Complex*)Module1.@new(8U), 3f, 4f);
        Complex* r = Module1.ConstructComplex((Complex*)Module1.@new(8U));
        // ComplexMul writes into its second argument: (1 + 2i)(3 + 4i) = 3 + 10i + 8i² = -5 + 10i.
        Module1.ComplexMul(a, r, b);
        Assert.True(Module1.ComplexEquals(r, Module1.ConstructComplex((Complex*)Module1.@new(8U), -5f, 10f)));
        // (1 + 2i)/(3 + 4i) = (1 + 2i)(3 − 4i)/25 = (11 + 2i)/25 = 0.44 + 0.08i.
        Module1.ComplexDiv(a, r, b);
        Assert.True(Module1.closeTo(*(float*)r, 0.44f, 1e-6f) && Module1.closeTo(*((float*)r + 1), 0.08f, 1e-6f));
        // ConstructComplex(b) rebuilds b in place as zero, and dividing by it gives 0 + 0i.
        Module1.ComplexDiv(a, r, Module1.ConstructComplex(b));
        Assert.Equal(0f, *(float*)r);
        Assert.Equal(0f, *((float*)r + 1));
    }

    [Fact]
    public void StringCountsUtf8CharactersAndBytes()
    {
        std.String* s = Native.Str("a\u4e2d");
        // Length counts characters and size counts bytes: with the text as UTF-8, 'a' takes 1 byte
        // and U+4E2D takes 3, giving 2 and 4.
        Assert.Equal(2U, Module1.StringLength(s));
        Assert.Equal(4U, Module1.StringSize(s));
        Assert.Equal(0U, Module1.StringLength(Native.Str("")));
    }

    [Fact]
    public void StringResizesReplacesAndAssigns()
    {
        std.String* s = Native.Str("hello");
        // Growing to 20 pads the text with 15 'x' characters, and shrinking to 3 keeps "hel".
        Module1.StringResize(s, 20U, (sbyte)'x');
        Assert.Equal("helloxxxxxxxxxxxxxxx", Native.Read(s));
        Module1.StringResize(s, 3U);
        Assert.Equal("hel", Native.Read(s));
        // Replacing the 1 character at offset 1 with 20 characters gives 1 + 20 + 1 = 22
        // characters.
        Module1.StringReplace(s, 1U, 1U, Native.Text("EEEEEEEEEEEEEEEEEEEE"));
        Assert.Equal("hEEEEEEEEEEEEEEEEEEEEl", Native.Read(s));
        std.String* copy = (std.String*)Module1.@new(28U);
        Module1.CopyConstructString(s, copy);
        Module1.AddAssignStringToString(Native.Str("!"), s);
        Assert.Equal("hEEEEEEEEEEEEEEEEEEEEl", Native.Read(copy));
        // Appending to s leaves copy unchanged, so the copy owns its own buffer.
        Assert.Equal("hEEEEEEEEEEEEEEEEEEEEl!", Native.Read(s));
        Module1.ConstructString(copy, 3U, (sbyte)'z');
        Assert.Equal("zzz", Native.Read(copy));
        // Offset 3 is past the end of "ab", so the assignment throws, which surfaces here as
        // ArgumentOutOfRangeException.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => Module1.StringAssign(copy, Native.Str("ab"), 3U, 1U));
        Module1.DestructString(s);
        Assert.True(Module1.StringIsEmpty(s));
    }

    [Fact]
    public void StringFindsForwardBackwardAndAnyOf()
    {
        std.String* s = Native.Str("hello world, hello");
        Assert.Equal(0U, Module1.StringFind(s, Native.Text("hello"), 0U));
        Assert.Equal(13U, Module1.StringFind(s, Native.Text("hello"), 1U));
        Assert.Equal(13U, Module1.StringFind(s, Native.Str("hello"), 1U));
        Assert.Equal(uint.MaxValue, Module1.StringFind(s, Native.Text("help"), 0U));
        Assert.Equal(13U, Module1.StringRFind(s, Native.Text("hello"), uint.MaxValue));
        // RFind matches only where a match starts at or before the given position, so from 12 the
        // second "hello", at 13, is out of reach.
        Assert.Equal(0U, Module1.StringRFind(s, Native.Text("hello"), 12U));
        // 'o' at 4 comes before 'w' at 6, so FindFirstOf returns 4.
        Assert.Equal(4U, Module1.StringFindFirstOf(s, Native.Text("wo"), 0U));
        Assert.Equal(uint.MaxValue, Module1.StringFindFirstOf(s, Native.Text("xyz"), 0U));
    }

    [Fact]
    public void StringEqualityComparesWholeText()
    {
        std.String* s = Native.Str("abc");
        Assert.True(Module1.StringEquals(Native.Text("abc"), s));
        Assert.False(Module1.StringEquals(Native.Text("ab"), s));
        Assert.True(Module1.StringNotEquals(Native.Text("abd"), s));
        // "abc" is a prefix of "abcd" and so sorts first, while "bc" sorts after "b".
        Assert.True(Module1.StringCompare(s, 0U, 3U, Native.Text("abcd"), 4U) < 0);
        Assert.True(Module1.StringCompare(s, 1U, 2U, Native.Text("b"), 1U) > 0);
    }

    /// <summary>
    /// Constructs the string in place first, and only then writes the line, the function flag and
    /// the byte at offset 33 around it.
    /// </summary>
    private static CDebugger.BreakPoint* BreakPoint(CDebugger.BreakPoint* at, string section, int line, bool function)
    {
        Module1.ConstructString((std.String*)at);
        Module1.StringReplace((std.String*)at, 0U, 0U, Native.Text(section));
        *(int*)((int)at + 28) = line;
        *(byte*)((int)at + 32) = (byte)(function ? 1 : 0);
        *(byte*)((int)at + 33) = 1;
        return at;
    }

    [Fact]
    public void BreakpointListCopiesAssignsAndDestroys()
    {
        CDebugger.BreakPoint* list = (CDebugger.BreakPoint*)Module1.@new(3U * 36U);
        BreakPoint(list, "main.as", 3, false);
        BreakPoint((CDebugger.BreakPoint*)((int)list + 36), "a section name longer than fifteen", 7, true);
        BreakPoint((CDebugger.BreakPoint*)((int)list + 72), "x", 9, false);
        CDebugger.BreakPoint* copy = (CDebugger.BreakPoint*)Module1.@new(3U * 36U);
        // UninitializedCopy returns one past the last record written, copy + 3 × 36.
        CDebugger.BreakPoint* end = Module1.UninitializedCopy(list, (CDebugger.BreakPoint*)((int)list + 108), copy, null);
        Assert.Equal((int)copy + 108, (int)end);
        Assert.Equal("a section name longer than fifteen", Native.Read((std.String*)((int)copy + 36)));
        Assert.Equal(7, *(int*)((int)copy + 64));
        Assert.Equal(1, *(byte*)((int)copy + 68));
        Module1.AssignBreakPoint(copy, (CDebugger.BreakPoint*)((int)list + 72));
        Assert.Equal("x", Native.Read((std.String*)copy));
        Assert.Equal(9, *(int*)((int)copy + 28));
        Module1.DestroyBreakPoints(list, (CDebugger.BreakPoint*)((int)list + 108), null, default(std._Nonscalar_ptr_iterator_tag));
        // After the originals are destroyed, list's second string reads empty while copy's still
        // holds the long text.
        Assert.Equal("", Native.Read((std.String*)((int)list + 36)));
        Assert.Equal("a section name longer than fifteen", Native.Read((std.String*)((int)copy + 36)));
        Module1.ScalarDeletingDestructor((CDebugger.BreakPoint*)((int)copy + 36), 0U);
        // Flag 0 destroys the record without freeing it, after which its string's word at 36 + 20
        // = 56 reads 15.
        Assert.Equal(15, *(int*)((int)copy + 56));
    }
}
