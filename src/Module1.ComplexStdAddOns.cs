using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

#pragma warning disable 626, 1591

internal partial class Module1
{
    /// <summary>
    /// Returns true when either component differs. Widening both floats to double does not change
    /// the outcome of the equality test. A NaN in any component makes the equal test false, so such
    /// a value is unequal to everything, itself included, while -0.0 and 0.0 compare equal. The
    /// result is marshalled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ComplexNotEquals(
        Complex* self,
        Complex* other)
    {
        bool equal = (double)(*(float*)self) == (double)(*(float*)other) && (double)(*(float*)((nint)self + 4)) == (double)(*(float*)((nint)other + 4));
        return !equal;
    }

    /// <summary>
    /// Copies both components from other into self and returns self so that assignments can be
    /// chained; passing the same pointer twice leaves the value unchanged.
    /// </summary>
    internal unsafe static Complex* ComplexAssign(
        Complex* self,
        Complex* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((nint)self + 4) = *(float*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// Adds component by component in double and rounds each sum to float before storing it in
    /// self. Each statement reads both inputs before writing, so self and other may be the same
    /// pointer. Example: (1 + 2i) += (3 - 1i) leaves self as 4 + 1i.
    /// </summary>
    internal unsafe static Complex* ComplexAddAssign(
        Complex* self,
        Complex* other)
    {
        *(float*)self = (float)((double)(*(float*)other) + (double)(*(float*)self));
        *(float*)((nint)self + 4) = (float)((double)(*(float*)((nint)other + 4)) + (double)(*(float*)((nint)self + 4)));
        return self;
    }

    /// <summary>
    /// Subtracts other from self component by component, in double with float rounding, and returns
    /// self. Example: (5 + 2i) -= (1 + 3i) leaves self as 4 - 1i.
    /// </summary>
    internal unsafe static Complex* ComplexSubAssign(
        Complex* self,
        Complex* other)
    {
        *(float*)self = (float)((double)(*(float*)self) - (double)(*(float*)other));
        *(float*)((nint)self + 4) = (float)((double)(*(float*)((nint)self + 4)) - (double)(*(float*)((nint)other + 4)));
        return self;
    }

    /// <summary>
    /// Returns real squared plus imaginary squared, computed in double and rounded once to float,
    /// without taking a root. Example: 3 + 4i gives 25.
    /// </summary>
    internal unsafe static float ComplexSquaredLength(
        Complex* self)
    {
        double real = *(float*)self;
        double imag = *(float*)((nint)self + 4);
        return (float)(real * real + imag * imag);
    }

    /// <summary>
    /// The sum of squares is rounded to float before the square root and the root is rounded again,
    /// so the result carries float precision throughout. Example: 3 + 4i gives a sum of 25 and a
    /// length of 5.
    /// </summary>
    internal unsafe static float ComplexLength(
        Complex* self)
    {
        double real = *(float*)self;
        double imag = *(float*)((nint)self + 4);
        return (float)global::System.Math.Sqrt((float)(real * real + imag * imag));
    }

    /// <summary>
    /// Writes self + other into result and returns result, leaving both inputs untouched. Each
    /// component is read and written in one statement and the two components use disjoint fields,
    /// so result may alias self or other.
    /// </summary>
    internal unsafe static Complex* ComplexAdd(
        Complex* self,
        Complex* result,
        Complex* other)
    {
        *(float*)result = (float)((double)(*(float*)other) + (double)(*(float*)self));
        *(float*)((nint)result + 4) = (float)((double)(*(float*)((nint)other + 4)) + (double)(*(float*)((nint)self + 4)));
        return result;
    }

    /// <summary>
    /// Writes self - other into result and returns result. As in ComplexAdd, result may alias
    /// either input because each component is computed from its own fields only.
    /// </summary>
    internal unsafe static Complex* ComplexSub(
        Complex* self,
        Complex* result,
        Complex* other)
    {
        *(float*)result = (float)((double)(*(float*)self) - (double)(*(float*)other));
        *(float*)((nint)result + 4) = (float)((double)(*(float*)((nint)self + 4)) - (double)(*(float*)((nint)other + 4)));
        return result;
    }

    /// <summary>
    /// Uses (a + bi)(c + di) = (ac - bd) + (ad + bc)i with self = a + bi and other = c + di.
    /// Example: (1 + 2i)(3 + 4i) gives 3 - 8 = -5 real and 4 + 6 = 10 imaginary. Result must not be
    /// the same memory as self or other, because the real part is stored before the imaginary
    /// formula reads both real fields.
    /// </summary>
    internal unsafe static Complex* ComplexMul(
        Complex* self,
        Complex* result,
        Complex* other)
    {
        *(float*)result = (float)((double)(*(float*)other) * (double)(*(float*)self) - (double)(*(float*)((nint)other + 4)) * (double)(*(float*)((nint)self + 4)));
        *(float*)((nint)result + 4) = (float)((double)(*(float*)((nint)self + 4)) * (double)(*(float*)other) + (double)(*(float*)((nint)other + 4)) * (double)(*(float*)self));
        return result;
    }

    /// <summary>
    /// Multiplies by the conjugate of the divisor: real = (ac + bd) / n and imaginary = (bc - ad) /
    /// n, where self = a + bi, other = c + di and n = c² + d². Example: (1 + 2i) / (3 + 4i) has n =
    /// 25, real (3 + 8) / 25 = 0.44 and imaginary (6 - 4) / 25 = 0.08. As with multiplication,
    /// result must not alias self or other, since the real part is written before the imaginary
    /// part reads them.
    /// </summary>
    internal unsafe static Complex* ComplexDiv(
        Complex* self,
        Complex* result,
        Complex* other)
    {
        double otherReal = *(float*)other;
        double otherImag = *(float*)((nint)other + 4);
        // The squared norm is rounded to float here, so a divisor whose squared norm underflows to
        // zero in float takes the zero branch even though its components are not zero.
        float normSquared = (float)(otherReal * otherReal + otherImag * otherImag);
        // A zero divisor produces 0 + 0i instead of infinities or NaN, and the caller gets no
        // other sign that the division was skipped.
        if ((double)normSquared == 0)
        {
            *(float*)result = 0.0f;
            *(float*)((nint)result + 4) = 0.0f;
            return result;
        }
        *(float*)result = (float)(((double)(*(float*)((nint)self + 4)) * (double)(*(float*)((nint)other + 4)) + (double)(*(float*)other) * (double)(*(float*)self)) / (double)normSquared);
        *(float*)((nint)result + 4) = (float)(((double)(*(float*)((nint)self + 4)) * (double)(*(float*)other) - (double)(*(float*)self) * (double)(*(float*)((nint)other + 4))) / (double)normSquared);
        return result;
    }

    /// <summary>
    /// Copies self into result field by field and returns result.
    /// </summary>
    internal unsafe static Complex* era(
        Complex* self,
        Complex* result)
    {
        *(float*)result = *(float*)self;
        *(float*)((nint)result + 4) = *(float*)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Copies self into result like era, but reads both components into locals before writing
    /// either one.
    /// </summary>
    internal unsafe static Complex* erb(
        Complex* self,
        Complex* result)
    {
        float real = *(float*)self;
        float imag = *(float*)((nint)self + 4);
        *(float*)result = real;
        *(float*)((nint)result + 4) = imag;
        return result;
    }

    /// <summary>
    /// Copies in into self with the components in the same positions; unlike ComplexAssign it
    /// returns nothing.
    /// </summary>
    internal unsafe static void ComplexSetRI(
        Complex* self,
        Complex* @in)
    {
        *(float*)self = *(float*)@in;
        *(float*)((nint)self + 4) = *(float*)((nint)@in + 4);
    }

    /// <summary>
    /// Stores the components of in crosswise, so in = 1 + 2i makes self 2 + 1i. When self and in
    /// are the same pointer the second store reads the value just written, and 1 + 2i becomes 2 +
    /// 2i.
    /// </summary>
    internal unsafe static void ComplexSetIR(
        Complex* self,
        Complex* @in)
    {
        *(float*)self = *(float*)((nint)@in + 4);
        *(float*)((nint)self + 4) = *(float*)@in;
    }

    /// <summary>
    /// Zeroes both components in place. A null self skips the writes but still sets the flag, so
    /// nothing is deleted. memory keeps the original pointer for the cleanup call in the finally
    /// block.
    /// </summary>
    internal unsafe static void ComplexDefaultConstructor(
        Complex* self)
    {
        Complex* memory = self;
        bool constructed = false;
        try
        {
            if (self != null)
            {
                *(float*)self = 0.0f;
                *(float*)((nint)self + 4) = 0.0f;
            }
            constructed = true;
        }
        finally
        {
            // This is true only when the try body left by an exception, since setting the flag is
            // its last step.
            if (!constructed)
            {
                delete(memory, self);
            }
        }
    }

    /// <summary>
    /// The source comes first and the target second. The target receives an exact copy of both
    /// components; when the target is null nothing is read or written.
    /// </summary>
    internal unsafe static void ComplexCopyConstructor(
        Complex* other,
        Complex* self)
    {
        Complex* memory = self;
        bool constructed = false;
        try
        {
            if (self != null)
            {
                *(float*)self = *(float*)other;
                *(float*)((nint)self + 4) = *(float*)((nint)other + 4);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, self);
            }
        }
    }

    /// <summary>
    /// Builds r + 0i, so r = 2.5 yields 2.5 + 0i; a null self leaves both values unused.
    /// </summary>
    internal unsafe static void ComplexConvConstructor(
        float r,
        Complex* self)
    {
        Complex* memory = self;
        bool constructed = false;
        try
        {
            if (self != null)
            {
                *(float*)self = r;
                *(float*)((nint)self + 4) = 0.0f;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, self);
            }
        }
    }

    /// <summary>
    /// Stores r as the real part and i as the imaginary part, for example (1.5, -2) giving 1.5 -
    /// 2i.
    /// </summary>
    internal unsafe static void ComplexInitConstructor(
        float r,
        float i,
        Complex* self)
    {
        Complex* memory = self;
        bool constructed = false;
        try
        {
            if (self != null)
            {
                *(float*)self = r;
                *(float*)((nint)self + 4) = i;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, self);
            }
        }
    }

    /// <summary>
    /// Reads two consecutive floats from list, the first as the real part and the second as the
    /// imaginary part, so list must point to at least two floats. When self is null, list is never
    /// read.
    /// </summary>
    internal unsafe static void ComplexListConstructor(
        float* list,
        Complex* self)
    {
        float imag;
        float real;
        Complex* memory = self;
        bool constructed = false;
        try
        {
            if (self != null)
            {
                real = *list;
                imag = *(float*)((nint)list + 4);
                *(float*)self = real;
                *(float*)((nint)self + 4) = imag;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, self);
            }
        }
    }

    internal unsafe static void Constructor_MysqlRes(
        void* memory)
    {
    }

    internal unsafe static void Destructor_MysqlRes(
        void* memory)
    {
    }

    internal unsafe static void erv(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void erw(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esl(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esm(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esn(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eso(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esp(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esq(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esr(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ess(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void est(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esu(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esv(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esw(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esx(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esy(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void esz(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eta(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etb(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etc(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etd(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ete(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etf(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etg(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eth(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eti(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etj(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etk(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etl(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etm(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etn(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eto(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etp(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etq(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etr(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void Constructor_CMysql(
        void* memory)
    {
    }

    internal unsafe static void Destructor_CMysql(
        void* memory)
    {
    }

    internal unsafe static void ets(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ett(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etu(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etv(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etw(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etx(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ety(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void etz(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eua(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eub(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void euc(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eud(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eue(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void euf(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eug(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void euh(
        asIScriptGeneric* gen)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eui(
        String* dbPath,
        String* sql)
    {
        return true;
    }

    internal unsafe static int eum(
        String* dbName,
        String* tableName)
    {
        return 0;
    }

    internal unsafe static int eun(
        String* dbName,
        String* tableName)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool euo(
        String* path,
        String* dbName,
        [MarshalAs(UnmanagedType.U1)] bool bFalse)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eup(
        String* outPath,
        String* dbName,
        String* tableName)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool euq(
        String* dbName,
        String* tableName)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool eur(
        String* dbName,
        String* tableName)
    {
        return true;
    }

    internal unsafe static void RegisterStdMysql(
        asIScriptEngine* engine)
    {
        RegisterStdMysqlRes_Native(engine);
        RegisterStdMysql_Native(engine);
    }

    internal unsafe static void Constructor_Split(
        void* memory)
    {
    }

    internal unsafe static void euy(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void Destructor_Split(
        void* memory)
    {
    }

    internal unsafe static void euz(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eva(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void evb(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void evc(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void RegisterStdSplit(
        asIScriptEngine* engine)
    {
        RegisterStdSplit_Native(engine);
    }

    internal unsafe static void Constructor_SqliteRes(
        void* memory)
    {
    }

    internal unsafe static void Destructor_SqliteRes(
        void* memory)
    {
    }

    internal unsafe static void eve(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void evf(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ewz(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void Constructor_CSqlite(
        void* memory)
    {
    }

    internal unsafe static void Destructor_CSqlite(
        void* memory)
    {
    }

    internal unsafe static void exb(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void RegisterStdSqlite(
        asIScriptEngine* engine)
    {
        RegisterStdSqliteRes_Native(engine);
        RegisterStdSqlite_Native(engine);
    }

    internal unsafe static void Constructor(
        void* memory)
    {
    }

    internal unsafe static void Destructor(
        void* memory)
    {
    }

    internal unsafe static void eya(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eyb(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void eyc(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void Constructor_Array(
        void* memory)
    {
    }

    internal unsafe static void Destructor_Array(
        void* memory)
    {
    }

    internal unsafe static void ezj(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ezk(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ezl(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void ezm(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void RegisterStdJson(
        asIScriptEngine* engine)
    {
        RegisterStdJson_Native(engine);
        RegisterStdJson_Array(engine);
        RegisterStdJson_Other(engine);
    }

    internal unsafe static void RegisterFacetRegistryDestructor()
    {
        // Schedules DestroyFacetRegistry to run once at process exit.
        _atexit_m(&DestroyFacetRegistry);
    }

    /// <summary>
    /// Releases the string at offset 4 of the pair; the key pointer at offset 0 is left alone. A
    /// capacity of 16 or more means offset 0 of the string holds a heap buffer, which is freed.
    /// Resetting to capacity 15, size 0 and a zero first byte restores the empty inline state, so a
    /// second call frees nothing.
    /// </summary>
    internal unsafe static void DestroyPair(
        TextPair* pair)
    {
        String* value = (String*)((byte*)pair + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
    }

    /// <summary>
    /// Applies the same free-and-reset steps as the TextPair overload to the string at offset 4 of
    /// pair.
    /// </summary>
    internal unsafe static void DestroyPair(
        ra* pair)
    {
        String* value = (String*)((byte*)pair + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
    }

    /// <summary>
    /// Tidies the object viewed as a TextMap and frees its memory only when bit 0 of flags is set;
    /// self is returned in both cases. Example: flags 1 tidies and deletes, flags 0 only tidies,
    /// and flags 2 also only tidies because bit 0 is clear.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(
        rb* self,
        uint flags)
    {
        Tidy((TextMap*)self);
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Tidies the tree but never frees the object itself, unlike ScalarDeletingDestructor with bit
    /// 0 set.
    /// </summary>
    internal unsafe static void DestroyTree(
        rb* self)
    {
        Tidy((TextMap*)self);
    }

    /// <summary>
    /// Puts the string in the empty inline state: capacity 15 keeps the text at offset 0, size 0
    /// marks it empty, and a zero first byte terminates it.
    /// </summary>
    internal unsafe static void ConstructString(
        String* thisPointer)
    {
        String* memory = thisPointer;
        bool constructed = false;
        try
        {
            if (thisPointer != null)
            {
                *(int*)((byte*)thisPointer + 20) = 15;
                *(int*)((byte*)thisPointer + 16) = 0;
                *((sbyte*)thisPointer) = 0;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, thisPointer);
            }
        }
    }

    /// <summary>
    /// Takes the source first and the target second. If StringAssign throws, the flag is still
    /// false and the finally block passes the target to delete.
    /// </summary>
    internal unsafe static void CopyConstructString(
        String* other,
        String* thisPointer)
    {
        String* memory = thisPointer;
        bool constructed = false;
        try
        {
            if (thisPointer != null)
            {
                *(int*)((byte*)thisPointer + 20) = 15;
                *(int*)((byte*)thisPointer + 16) = 0;
                *((sbyte*)thisPointer) = 0;
                // The string must be empty and valid before StringAssign copies the whole of other,
                // offset 0 with an unlimited count.
                StringAssign(thisPointer, other, 0u, uint.MaxValue);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, thisPointer);
            }
        }
    }

    /// <summary>
    /// Frees a heap buffer only when capacity is 16 or more, then leaves the string empty and
    /// inline, so it can be destroyed again or reused without a second free.
    /// </summary>
    internal unsafe static void DestructString(
        String* thisPointer)
    {
        if (16u <= *(uint*)((byte*)thisPointer + 20))
        {
            delete(*(void**)thisPointer);
        }
        *(int*)((byte*)thisPointer + 20) = 15;
        *(int*)((byte*)thisPointer + 16) = 0;
        *((sbyte*)thisPointer) = 0;
    }

    /// <summary>
    /// Appends all of str, from offset 0 with an unlimited count, to the end of dest and returns
    /// dest so appends can be chained. The source comes first and the destination second.
    /// </summary>
    internal unsafe static String* AddAssignStringToString(
        String* str,
        String* dest)
    {
        StringAppend(dest, str, 0u, uint.MaxValue);
        return dest;
    }

    /// <summary>
    /// Tests only the size field at offset 16; the buffer is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringIsEmpty(
        String* str)
    {
        return *(int*)((byte*)str + 16) == 0;
    }

    /// <summary>
    /// Works on the member at offset 80 of self: DestroyTree tidies it first, then gak runs on the
    /// same address.
    /// </summary>
    internal unsafe static void fao(
        rc* self)
    {
        rc* container = (rc*)((byte*)self + 80);
        DestroyTree(container);
        gak((dc*)container);
    }

    /// <summary>
    /// Counts characters rather than bytes. A byte with its top bit set is treated as the start of
    /// a three-byte character. Example: 'a', a three-byte sequence, then 'b' is 5 bytes; index goes
    /// 0 to 1 for 'a', 1 to 4 for the sequence and 4 to 5 for 'b', so the count is 3. An empty
    /// string returns 0 without entering the loop.
    /// </summary>
    internal unsafe static uint StringLength(
        String* str)
    {
        uint index;
        uint count;
        uint length;
        sbyte* data;
        // Capacity 16 or more means the text lives in a heap buffer whose pointer is at offset 0;
        // otherwise the text is inline from offset 0.
        if (16u <= *(uint*)((byte*)str + 20))
        {
            data = *(sbyte**)str;
        }
        else
        {
            data = (sbyte*)str;
        }
        count = 0u;
        index = 0u;
        length = *(uint*)((byte*)str + 16);
        if (0u < length)
        {
            do
            {
                // Adds two here and one more below, so this step covers three bytes in total. If
                // such a byte sits within the last two bytes, index passes length and the loop
                // still ends, counting it as one character.
                if ((byte)(*(sbyte*)((byte*)data + index) & 128) != 0)
                {
                    index += 2u;
                }
                count++;
                index++;
            }
            while (index < length);
        }
        return count;
    }

    /// <summary>
    /// Returns the size in bytes, not characters; see StringLength for a character count.
    /// </summary>
    internal unsafe static uint StringSize(
        String* str)
    {
        return *(uint*)((byte*)str + 16);
    }

    /// <summary>
    /// Measures the null-terminated text at _Ptr and forwards to the overload that takes an
    /// explicit length. Example: "abc" moves end three bytes past _Ptr, giving length 3.
    /// </summary>
    internal unsafe static String* StringReplace(
        String* self,
        uint _Off,
        uint _N0,
        sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        // An empty text skips the scan, leaving end equal to _Ptr and the length 0.
        if (*(sbyte*)_Ptr != 0)
        {
            do
            {
                end = (sbyte*)((byte*)end + 1);
            }
            while (*(sbyte*)end != 0);
        }
        int length = (int)((byte*)end - (byte*)_Ptr);
        return StringReplace(self, _Off, _N0, _Ptr, (uint)length);
    }

    /// <summary>
    /// Performs the same emptiness test as StringIsEmpty, reading only the size at offset 16.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fdx(
        String* str)
    {
        return *(int*)((byte*)str + 16) == 0;
    }

    /// <summary>
    /// Reads the head node pointer at offset 4 of the map and then that node's link at offset 0,
    /// which GetLeftmost also exposes. The iterator therefore starts at the leftmost node, the
    /// first in key order.
    /// </summary>
    internal unsafe static TextMapIterator* Begin(
        TextMap* self,
        TextMapIterator* result)
    {
        *(sbyte***)result = **(sbyte****)((byte*)self + 4);
        return result;
    }

    /// <summary>
    /// A null node pointer leaves the iterator pointing nowhere, so it must not be dereferenced or
    /// advanced until a node is assigned.
    /// </summary>
    internal unsafe static TextMapIterator* ConstructIterator(
        TextMapIterator* iterator)
    {
        *(TextMapTree._Node**)iterator = null;
        return iterator;
    }

    /// <summary>
    /// The entry sits 12 bytes into the node, right after the three links, so the iterator must
    /// refer to a real node.
    /// </summary>
    internal unsafe static TextPair* GetIteratorValue(
        TextMapIterator* iterator)
    {
        return (TextPair*)((byte*)(*(TextMapTree._Node**)iterator) + 12);
    }

    /// <summary>
    /// Two iterators are equal only when they hold the same node pointer; the entries' contents are
    /// not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(
        TextMapConstIterator* iterator,
        TextMapConstIterator* _Right)
    {
        return *(TextMapTree._Node**)iterator == *(TextMapTree._Node**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEquals(
        TextMapConstIterator* iterator,
        TextMapConstIterator* _Right)
    {
        return *(TextMapTree._Node**)iterator != *(TextMapTree._Node**)_Right;
    }

    /// <summary>
    /// Stores the node that FindNode returns for the key into result and returns result. Whatever
    /// FindNode reports for a missing key is passed through unchanged.
    /// </summary>
    internal unsafe static TextMapIterator* Find(
        TextMap* tree,
        TextMapIterator* result,
        sbyte** _Keyval)
    {
        *(TextMapTree._Node**)result = FindNode(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// Frees only the node whose pointer is at offset 4. It does not walk the tree, so nodes still
    /// linked from that node are not released here.
    /// </summary>
    internal unsafe static void FreeHead(
        TextMapTreeVal* self)
    {
        delete(*(void**)((byte*)self + 4));
    }

    /// <summary>
    /// The key is the first field of the entry, so its address is the node plus 12.
    /// </summary>
    internal unsafe static sbyte** GetKey(
        TextMapTree._Node* _Pnode)
    {
        return (sbyte**)((byte*)_Pnode + 12);
    }

    internal unsafe static TextMapAllocator* ConstructAllocator(
        TextMapAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Compares the two key pointers by address, not by the text they point to. Two equal texts
    /// stored at different addresses therefore count as different keys.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Less(
        TextMapKeyCompare* self,
        sbyte** _Left,
        sbyte** _Right)
    {
        return *_Left < *_Right;
    }

    /// <summary>
    /// The iterator stores only the node pointer. GetNode and the equality tests read that same
    /// pointer back.
    /// </summary>
    internal unsafe static TextMapIterator* ConstructIterator(
        TextMapIterator* iterator,
        TextMapTree._Node* _Pnode,
        TextMapTreeVal* _Plist)
    {
        *(TextMapTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static TextPair* fer(
        TextMapIterator* iterator)
    {
        return (TextPair*)((byte*)(*(TextMapTree._Node**)iterator) + 12);
    }

    internal unsafe static TextMapConstIterator* ConstructIterator(
        TextMapConstIterator* iterator)
    {
        *(TextMapTree._Node**)iterator = null;
        return iterator;
    }

    /// <summary>
    /// Returns the single node pointer that every iterator form here holds at offset 0.
    /// </summary>
    internal unsafe static TextMapTree._Node* GetNode(
        TextMapIteratorBase* iterator)
    {
        return *(TextMapTree._Node**)iterator;
    }

    internal unsafe static TextPair* GetValue(
        TextMapTree._Node* _Pnode)
    {
        return (TextPair*)((byte*)_Pnode + 12);
    }

    [SpecialName]
    internal unsafe static TextMapAllocator* ConstructAllocator(
        TextMapAllocator* self,
        TextMapAllocator* other)
    {
        return self;
    }

    internal unsafe static void DeallocateNode(
        TextMapNodeAllocator* self,
        TextMapTree._Node* _Ptr,
        uint count)
    {
        delete(_Ptr);
    }

    internal unsafe static TextMapConstIterator* ConstructIterator(
        TextMapConstIterator* iterator,
        TextMapTree._Node* _Pnode,
        TextMapTreeVal* _Plist)
    {
        *(TextMapTree._Node**)iterator = _Pnode;
        return iterator;
    }

    internal unsafe static TextPair* GetIteratorValue(
        TextMapConstIterator* iterator)
    {
        return (TextPair*)((byte*)(*(TextMapTree._Node**)iterator) + 12);
    }

    internal unsafe static TextMapIteratorBase* ConstructIterator(
        TextMapIteratorBase* iterator)
    {
        *(TextMapTree._Node**)iterator = null;
        return iterator;
    }

    /// <summary>
    /// Returns the head node pointer, reinterpreted as the address of its link at offset 0, which
    /// Begin reads as the leftmost node.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetLeftmost(
        TextMap* self)
    {
        return *(TextMapTree._Node***)((byte*)self + 4);
    }

    /// <summary>
    /// The head node's link at offset 4 is used as the root of the tree.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetRoot(
        TextMap* self)
    {
        return (TextMapTree._Node**)((byte*)(*(TextMapTree._Node***)((byte*)self + 4)) + 4);
    }

    /// <summary>
    /// The color is one byte at offset 44 of the node.
    /// </summary>
    internal unsafe static sbyte* GetColor(
        TextMapTree._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 44);
    }

    /// <summary>
    /// The nil flag is the byte at offset 45. A nonzero value marks the node at which
    /// EraseTreeNodes stops.
    /// </summary>
    internal unsafe static sbyte* GetIsNil(
        TextMapTree._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 45);
    }

    /// <summary>
    /// The left link is at offset 0, so the node pointer itself is returned.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetLeft(
        TextMapTree._Node* _Pnode)
    {
        return (TextMapTree._Node**)_Pnode;
    }

    /// <summary>
    /// The parent link is at offset 4.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetParent(
        TextMapTree._Node* _Pnode)
    {
        return (TextMapTree._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// The right link is at offset 8.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetRight(
        TextMapTree._Node* _Pnode)
    {
        return (TextMapTree._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static TextMapTree* ConstructTreeValue(
        TextMapTree* self,
        TextMapKeyCompare* _Parg,
        TextMapAllocator* _Al)
    {
        return self;
    }

    internal unsafe static TextMapTree._Node* AllocateNode(
        TextMapNodeAllocator* self,
        uint _Count)
    {
        return AllocateTextNode(_Count, 0);
    }

    internal unsafe static TextMapIteratorBase* ConstructIterator(
        TextMapIteratorBase* iterator,
        TextMapTree._Node* _Pnode,
        TextMapTreeVal* _Plist)
    {
        *(TextMapTree._Node**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Frees a subtree by recursing into each right child and looping down the left children, so
    /// recursion depth follows right links only. Example: a root with children L and R frees R by
    /// recursion, saves L, frees the root, then treats L: its nil right child returns at once, its
    /// nil left child ends the loop, and L is freed. Each freed node first has its string released;
    /// the key pointer is not freed.
    /// </summary>
    internal unsafe static void EraseTreeNodes(
        TextMap* tree,
        TextMapTree._Node* _Rootnode)
    {
        String* value;
        TextMapTree._Node* next = _Rootnode;
        // A node flagged nil is never freed here, so passing the head or an empty subtree does
        // nothing.
        if (*(sbyte*)((byte*)_Rootnode + 45) == 0)
        {
            do
            {
                EraseTreeNodes(tree, *(TextMapTree._Node**)((byte*)next + 8));
                // The left child is saved before the current node is deleted, since its links
                // cannot be read after the free.
                next = *(TextMapTree._Node**)next;
                TextPair* pair = (TextPair*)((byte*)_Rootnode + 12);
                value = (String*)((byte*)pair + 4);
                if (16u <= *(uint*)((byte*)value + 20))
                {
                    delete(*(void**)value);
                }
                *(int*)((byte*)value + 20) = 15;
                *(int*)((byte*)value + 16) = 0;
                *((sbyte*)value) = 0;
                delete(_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((byte*)next + 45) == 0);
        }
    }

    /// <summary>
    /// The head node's link at offset 8 is used as the rightmost node.
    /// </summary>
    internal unsafe static TextMapTree._Node** GetRightmost(
        TextMap* self)
    {
        return (TextMapTree._Node**)((byte*)(*(TextMapTree._Node***)((byte*)self + 4)) + 8);
    }

    internal unsafe static TextMapValueCompare* ConstructValueCompare(
        TextMapValueCompare* self,
        TextMapKeyCompare _Parg)
    {
        return self;
    }

    /// <summary>
    /// Steps back through the base iterator logic and returns the same iterator so that calls can
    /// be chained.
    /// </summary>
    internal unsafe static TextMapConstIterator* Decrement(
        TextMapConstIterator* iterator)
    {
        Decrement((TextMapIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// Builds a pair with the key pointer at offset 0 and a string at offset 4. The string is made
    /// empty first so that StringAssign starts from a valid object.
    /// </summary>
    internal unsafe static TextPair* ConstructPair(
        TextPair* pair,
        sbyte** _Val1,
        String* _Val2)
    {
        *(sbyte**)pair = *_Val1;
        String* value = (String*)((byte*)pair + 4);
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
        StringAssign(value, _Val2);
        return pair;
    }

    /// <summary>
    /// BuyNode builds a new node from _Val using the map's storage, then InsertNode links it in and
    /// writes its outcome into result, which is returned.
    /// </summary>
    internal unsafe static TextMapInsertResult* Insert(
        TextMap* tree,
        TextMapInsertResult* result,
        TextPair* _Val)
    {
        InsertNode(tree, result, BuyNode((TextMapTreeVal*)tree, _Val), false);
        return result;
    }

    /// <summary>
    /// Reinterprets the two ints as a count and a character and forwards to the count-and-character
    /// overload; the character is truncated to its low byte by the sbyte cast.
    /// </summary>
    internal unsafe static String* StringAppend(
        String* self,
        int _First,
        int _Last)
    {
        return StringAppend(self, (uint)_First, (sbyte)_Last);
    }

    /// <summary>
    /// Returns the address of the key pointer, which is the entry's first field.
    /// </summary>
    internal unsafe static sbyte** fgt(
        TextPair* _Val)
    {
        return (sbyte**)_Val;
    }

    internal unsafe static TextPair* fgu(
        TextPair* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases and resets only the string at offset 4 of _Pdest; the entry's own memory and its
    /// key pointer are not freed.
    /// </summary>
    internal unsafe static void DestroyValue(
        TextMapAllocator* _Alval,
        TextPair* _Pdest)
    {
        String* value = (String*)((byte*)_Pdest + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
    }

    internal unsafe static TextMapNodeAllocator* ConstructNodeAllocator(
        TextMapNodeAllocator* self,
        TextMapAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// Performs the same string release as DestroyValue on the entry at _Ptr, leaving its memory in
    /// place.
    /// </summary>
    internal unsafe static void Destroy(
        TextMapAllocator* allocator,
        TextPair* _Ptr)
    {
        String* value = (String*)((byte*)_Ptr + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
    }

    /// <summary>
    /// Advances through the base iterator logic and returns the same iterator.
    /// </summary>
    internal unsafe static TextMapIterator* Increment(
        TextMapIterator* iterator)
    {
        Increment((TextMapIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static uint MaxSize(
        TextMap* self)
    {
        return 0x7FFFFFF;
    }

    internal unsafe static TextMapConstIterator* Increment(
        TextMapConstIterator* iterator)
    {
        Increment((TextMapIteratorBase*)iterator);
        return iterator;
    }

    internal unsafe static uint MaxSize(
        TextMapAllocator* allocator)
    {
        return 0x7FFFFFF;
    }

    internal unsafe static sbyte** fhi(
        sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Follows the same steps as the TextPair overload: it copies the key pointer, empties the
    /// string at offset 4, then assigns _Val2 into it.
    /// </summary>
    internal unsafe static ra* ConstructPair(
        ra* pair,
        sbyte** _Val1,
        String* _Val2)
    {
        *(sbyte**)pair = *_Val1;
        String* value = (String*)((byte*)pair + 4);
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
        StringAssign(value, _Val2);
        return pair;
    }

    internal unsafe static TextPair* fhk(
        TextPair* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns a default tag value; its only role is to pick the StringAppend overload that takes a
    /// tag.
    /// </summary>
    internal unsafe static _Int_iterator_tag fhm(
        int* first)
    {
        return default(_Int_iterator_tag);
    }

    /// <summary>
    /// Forwards the count and the low byte of _Ch to the count-and-character overload.
    /// </summary>
    internal unsafe static String* StringAppend(
        String* self,
        int _Count,
        int _Ch,
        _Int_iterator_tag tag)
    {
        return StringAppend(self, (uint)_Count, (sbyte)_Ch);
    }

    /// <summary>
    /// Releases and resets the string at offset 4 of _Ptr in the same way as DestroyPair, without
    /// freeing the entry.
    /// </summary>
    internal unsafe static void fhp(
        TextPair* _Ptr)
    {
        String* value = (String*)((byte*)_Ptr + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
    }

    internal unsafe static TextMapIterator* fhq(
        TextMapIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Releases the entry's string first, then frees the entry itself only when bit 0 of flags is
    /// set; the pointer is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(
        TextPair* pair,
        uint flags)
    {
        String* value = (String*)((byte*)pair + 4);
        if (16u <= *(uint*)((byte*)value + 20))
        {
            delete(*(void**)value);
        }
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
        if ((flags & 1u) != 0u)
        {
            delete(pair);
        }
        return pair;
    }

    /// <summary>
    /// Forwards to ConstructElement, which copies _Src into _Pdest.
    /// </summary>
    internal unsafe static void ConstructValue(
        TextMapAllocator* _Alval,
        TextPair* _Pdest,
        TextPair* _Src)
    {
        ConstructElement(_Alval, _Pdest, _Src);
    }

    internal unsafe static TextMapIterator* fhu(
        TextMapIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the key pointer of _Val and deep-copies its string into _Ptr, emptying the target
    /// string first so StringAssign starts from a valid object. A null _Ptr skips the copy; if
    /// StringAssign throws, the finally block passes the target to delete.
    /// </summary>
    internal unsafe static void ConstructElement(
        TextMapAllocator* allocator,
        TextPair* _Ptr,
        TextPair* _Val)
    {
        TextPair* memory = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(sbyte**)_Ptr = *(sbyte**)_Val;
                String* value = (String*)((byte*)_Ptr + 4);
                *(int*)((byte*)value + 20) = 15;
                *(int*)((byte*)value + 16) = 0;
                *((sbyte*)value) = 0;
                StringAssign(value, (String*)((byte*)_Val + 4));
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, _Ptr);
            }
        }
    }

    /// <summary>
    /// Copies the key pointer from _Right and then deep-copies its string; both entries share the
    /// key text, which is not duplicated.
    /// </summary>
    internal unsafe static TextPair* ConstructPair(
        TextPair* pair,
        TextPair* _Right)
    {
        *(sbyte**)pair = *(sbyte**)_Right;
        String* value = (String*)((byte*)pair + 4);
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
        StringAssign(value, (String*)((byte*)_Right + 4));
        return pair;
    }

    /// <summary>
    /// Performs the same steps as ConstructPair on ra: it copies the key pointer, empties the
    /// string, then assigns _Val2.
    /// </summary>
    internal unsafe static ra* fhy(
        ra* pair,
        sbyte** _Val1,
        String* _Val2)
    {
        *(sbyte**)pair = *_Val1;
        String* value = (String*)((byte*)pair + 4);
        *(int*)((byte*)value + 20) = 15;
        *(int*)((byte*)value + 16) = 0;
        *((sbyte*)value) = 0;
        StringAssign(value, _Val2);
        return pair;
    }

    internal unsafe static sbyte** fhz(
        sbyte** _Arg)
    {
        return _Arg;
    }

    internal unsafe static sbyte** fia(
        sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Chooses the text of _Right by the same capacity rule as StringLength, inline below capacity
    /// 16 and heap-held otherwise, and forwards it with its byte size so the search works on
    /// lengths rather than terminators.
    /// </summary>
    internal unsafe static uint StringFind(
        String* self,
        String* _Right,
        uint _Off)
    {
        sbyte* data;
        uint length = *(uint*)((byte*)_Right + 16);
        if (16u <= *(uint*)((byte*)_Right + 20))
        {
            data = *(sbyte**)_Right;
        }
        else
        {
            data = (sbyte*)_Right;
        }
        return StringFind(self, data, _Off, length);
    }

    internal unsafe static void Constructor_Mutex(
        void* memory)
    {
    }

    internal unsafe static void Destructor_Mutex(
        void* memory)
    {
    }

    internal unsafe static void fih(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void Constructor_Time(
        void* memory)
    {
    }

    internal unsafe static void Destructor_Time(
        void* memory)
    {
    }

    internal unsafe static void fio(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fip(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fiq(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fir(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fis(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fit(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fiu(
        asIScriptGeneric* gen)
    {
    }

    internal unsafe static void fiv(
        asIScriptGeneric* gen)
    {
    }
}
