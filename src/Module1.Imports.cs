/*
 * Declares the native functions that this partial class calls and the static fields it shares with
 * native code. The declarations cover C runtime file, string, number, math and memory routines,
 * Win32 file, timing and sleep calls, C++ runtime exception, allocation, locale and string
 * helpers, and script-engine entry points. Each call goes straight to native code with raw
 * pointers, so the caller owns every buffer and string it passes and must keep it alive and
 * unmoved for the length of the call. Several functions come in pairs that must be matched:
 * allocate and free, acquire and release, lock and unlock. The fixed-address statics at the end
 * give native code stable addresses to read and write.
 */
using System;
using System.CodeDom;
using System.Data.Sql;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// EncodePointer mixes a pointer with a per-process secret, so only DecodePointer in the same
	/// process gets the value back: DecodePointer(EncodePointer(p)) == p. SetLastError is false
	/// because neither call reports errors, and the ReliabilityContract lets them be called inside
	/// constrained execution regions, where the runtime may not allocate or fail.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// _encoded_null returns the encoded form of a null pointer. A stored encoded pointer must be
	/// compared against this value, not against null, because an encoded null is not zero.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi, SetLastError=false)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// ThisCall passes the first argument as the object pointer the native member works on, so p0
	/// must point to a live native object. The same holds for every ThisCall declaration below.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="??1_Locinfo@std@@QAE@XZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fzz(std.locale.facet* p0);

	/// <summary>
	/// The @ lets the C# keyword new serve as the method name. The size is a uint, a 32-bit native
	/// size. Memory it returns must go back through delete below, not through asFreeMem or any
	/// managed API.
	/// </summary>
	[DllImport("libcmt.lib", EntryPoint="??2@YAPAXI@Z", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[DllImport("libcmt.lib", EntryPoint="__CxxQueryExceptionSize", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("libcmt.lib", EntryPoint="__CxxDetectRethrow", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// _CxxThrowException raises a native C++ exception described by the throw-info pointer and
	/// does not return to the caller. Code placed after the call runs only if the exception is
	/// caught and execution resumes elsewhere.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_CxxThrowException", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("libcmt.lib", EntryPoint="__CxxUnregisterExceptionObject", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("libcmt.lib", EntryPoint="??3@YAXPAX@Z", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("libcmt.lib", EntryPoint="__CxxExceptionFilter", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("libcpmt.lib", EntryPoint="?_Facet_Register@std@@YAXPAV_Facet_base@1@@Z", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaa(void* p0);

	/// <summary>
	/// The int this returns has the same type as the second parameter of
	/// __CxxUnregisterExceptionObject above, so a caller that registers an object keeps the result
	/// and unregisters on the same path.
	/// </summary>
	[DllImport("libcmt.lib", EntryPoint="__CxxRegisterExceptionObject", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// memmove copies correctly when the source and destination ranges overlap. memcpy, declared
	/// near the end, does not, so a shift inside one buffer has to use this call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("libcmt.lib", EntryPoint="__ExceptionPtrCopy", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("libcpmt.lib", EntryPoint="?_Facet_RegisterCat@std@@YAXPAPAV_Facet_base@1@PBDPAVlocale@1@@Z", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gab(sbyte* p0);

	[DllImport("libcpmt.lib", EntryPoint="_Rethrow_future_exception@std", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gac(sbyte* p0);

	/// <summary>
	/// The two gad overloads bind different entry points. The C# compiler picks one by the static
	/// type of the second argument, std.exception* or sbyte**, so changing a variable's declared
	/// type silently switches the native function that runs.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="??0exception@std@@QAE@ABQBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* gad(std.exception* p0, std.exception* p1);

	[DllImport("libcpmt.lib", EntryPoint="??0exception@std@@QAE@QBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* gad(std.exception* p0, sbyte** p1);

	[DllImport("libcpmt.lib", EntryPoint="??1exception@std@@UAE@XZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gae(std.exception* p0);

	[DllImport("libcpmt.lib", EntryPoint="??4_Container_base0@std@@QAEAAU01@ABU01@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaf(std._Container_base0* p0);

	/// <summary>
	/// Returns the script context that is running on the calling thread. The pointer can be null
	/// when no script is executing, so check it before use.
	/// </summary>
	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asGetActiveContext", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern asIScriptContext* asGetActiveContext();

	/// <summary>
	/// MarshalAs U1 reads the native one-byte bool. Without it the marshaller would read a
	/// four-byte value and could turn stray upper bytes into true. The other U1 returns below
	/// follow the same rule.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="?uncaught_exception@std@@YA_NXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool gag(std.ios_base* p0);

	[DllImport("libcpmt.lib", EntryPoint="?width@ios_base@std@@QBEHXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gah(std.ios_base* p0);

	[DllImport("libcpmt.lib", EntryPoint="?tellg@ios_base@std@@QBEJXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long gai(std.ios_base* p0);

	/// <summary>
	/// This overload differs from the one above only by the long offset, so calling gai with one
	/// argument or with two selects a different entry point.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="?seekg@ios_base@std@@QAEJJ@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long gai(std.ios_base* p0, long p1);

	[DllImport("libcpmt.lib", EntryPoint="?_Tidy@_Locinfo@std@@QAEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaj(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Init@locale@std@@CAXPAV_Container_base0@2@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gak(std.dc* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Makeloc@_Locinfo@std@@QBE?AV12@HAAV12@PBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gal(std.dc* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("LIBCPMT.LIB", EntryPoint="?c_str@_Locinfo@std@@QBEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.cu* gam(std.dc* p0);

	/// <summary>
	/// The six gan overloads share a name but bind six different entry points, and C# overload
	/// resolution picks one by the second argument's static type. For example, gan(p, 5) binds the
	/// int one, 5u the uint one, 5L the long one, 5UL the ulong one, 5f the float one and 5.0 the
	/// double one. Adding a cast or changing a literal's suffix therefore changes which native
	/// function is called.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="??0logic_error@std@@QAE@ABQBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, int p1);

	[DllImport("libcpmt.lib", EntryPoint="?_Lockit_ctor@std@@YAXH@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, uint p1);

	[DllImport("libcpmt.lib", EntryPoint="?_Lockit_ctor@std@@YAXPAH@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, long p1);

	[DllImport("libcpmt.lib", EntryPoint="?_Unlock@_Lockit@std@@SAXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, ulong p1);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Ticks_per_second@tr1@std@@YA_JXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, float p1);

	[DllImport("libcpmt.lib", EntryPoint="??_Glogic_error@std@@UAEPAXI@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, double p1);

	[DllImport("libcpmt.lib", EntryPoint="??0logic_error@std@@QAE@PBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gan(std.de* p0, void* p1);

	[DllImport("libcpmt.lib", EntryPoint="?_W_Collvec\x40std\x40\x40YAPAVcollate@12\x40PBU_Collvec@@\x40Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gao(std.de* p0);

	[DllImport("libcpmt.lib", EntryPoint="?_Name_base_init@?$numpunct@D@std@@AAEX_NABU_Locinfo@2@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.co* gap(std.co* p0, sbyte* p1, long p2);

	[DllImport("libcpmt.lib", EntryPoint="??1?$lock_guard@V?$_Mutex@V_Practically_Infinite_Timeout@Threads@Stdext@@@stdext@@@std@@QAE@XZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaq(std.dj* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?find@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIDI@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gar(std.cu* p0, sbyte p1);

	/// <summary>
	/// String pointers in these declarations are sbyte*, meaning single-byte, null-terminated text.
	/// Text produced from a managed string has to be converted to bytes and terminated before it is
	/// passed in.
	/// </summary>
	[DllImport("LIBCPMT.LIB", EntryPoint="?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* eback(std.cu* p0);

	[DllImport("libcpmt.lib", EntryPoint="?data@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gptr(std.cu* p0);

	[DllImport("libcpmt.lib", EntryPoint="?_Myptr@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gau(std.cu* p0);

	[DllImport("libcpmt.lib", EntryPoint="?substr@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV123@II@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gav(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV123@ABV123@II@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* egptr(std.cu* p0);

	[DllImport("libcpmt.lib", EntryPoint="??Y?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV012@D@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gax(std.cu* p0, int p1);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Tidy@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@AAEX_NI@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void setg(std.cu* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Split@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@ABEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gaz(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Tidy@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@AAEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gba(std.cu* p0, int p1);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Eos_noerase@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@AAEXI@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbb(std.cu* p0, sbyte* p1, sbyte* p2);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Copy@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@AAEX_N@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbb(std.cu* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("LIBCPMT.LIB", EntryPoint="?freeze@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gbc(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?widen@?$ctype@D@std@@QBEDD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte gbd(std.dc* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?always_noconv@?$codecvt@_W$0A@DH@std@@UBE_NXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.dc* gbe(std.dc* p0);

	[DllImport("libcpmt.lib", EntryPoint="??0runtime_error@std@@QAE@AAV_Message_string@tr1@1@PBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.dj* gbf(std.dj* p0, std.cu* p1, int p2);

	[DllImport("libcpmt.lib", EntryPoint="??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABV01@II@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.cu* gbg(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?min_length@?$codecvt_base@DD@std@@UBEHXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gbh(std.dc* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Tidy@?$ctype@_W@std@@EAEX_N@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbi(std.de* p0);

	[DllImport("libcpmt.lib", EntryPoint="??1?$basic_streambuf@DU?$char_traits@D@std@@@std@@QAE@XZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long gbj(std.cu* p0, sbyte* p1, long p2);

	/// <summary>
	/// atoi returns 0 both for the text "0" and for text with no leading digits, so the result
	/// alone cannot tell the two apart. strtol with an end pointer can.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="atoi", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// memchr scans at most p2 bytes from p0 for the byte value p1 (converted to unsigned char). It
	/// returns a pointer to the first match, or null if none is found, and it does not stop at a
	/// zero byte.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="memchr", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memchr(void* p0, int p1, uint p2);

	[DllImport("LIBCPMT.LIB", EntryPoint="?is_locked@_Lockit@std@@SA_NXZ", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool gbk();

	/// <summary>
	/// The atomic increment and decrement take the counter's address, so the int must keep a fixed
	/// address while native code works on it. The value returned is the count after the change, so
	/// a decrement that returns 0 means the last reference is gone.
	/// </summary>
	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asAtomicInc", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int asAtomicInc(int* p0);

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asAtomicDec", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int asAtomicDec(int* p0);

	/// <summary>
	/// The version and options strings returned by the library are owned by it. The caller reads
	/// them and must not free them.
	/// </summary>
	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asGetLibraryOptions", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* asGetLibraryOptions();

	/// <summary>
	/// strstr returns a pointer into p0 at the first occurrence of p1, or null when p1 does not
	/// occur. An empty p1 matches at the start, so p0 itself is returned.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint="strstr", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* strstr(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Memory from asAllocMem has to be released with asFreeMem and not with delete or any other
	/// allocator, because the two sides may use different heaps.
	/// </summary>
	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asAllocMem", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* asAllocMem(uint p0);

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asFreeMem", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void asFreeMem(void* p0);

	/// <summary>
	/// Each acquire of the exclusive or shared lock must be matched by its own release on every
	/// path, including exceptions, or later callers will block waiting for it.
	/// </summary>
	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asReleaseExclusiveLock", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void asReleaseExclusiveLock();

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asAcquireExclusiveLock", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void asAcquireExclusiveLock();

	/// <summary>
	/// After fclose the stream pointer is invalid even if the call fails. fclose returns 0 on
	/// success and EOF on error, and it flushes buffered output first.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fclose", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// The origin is 0, 1 or 2 for the start, the current position or the end. The offset is a
	/// 32-bit int, so positions past 2 GiB need _fseeki64. A common size check is fseek(f, 0, 2),
	/// then ftell(f), then fseek(f, 0, 0) to rewind.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fseek", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fseek(_iobuf* p0, int p1, int p2);

	/// <summary>
	/// _getcwd writes the current directory into p0 and fails with null when the path plus its
	/// terminator does not fit in p1 bytes. For example, a 10-character path needs p1 of at least
	/// 11.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_getcwd", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* _getcwd(sbyte* p0, int p1);

	/// <summary>
	/// ftell returns -1 on failure. Its result is a 32-bit int, so it cannot report positions in
	/// files of 2 GiB or more.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="ftell", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ftell(_iobuf* p0);

	/// <summary>
	/// fread returns the number of complete items read, not bytes. For example, with item size 4,
	/// count 10 and 18 bytes left in the file, it returns 4, and the last 2 bytes end up in the
	/// buffer as part of an incomplete item. A short count means end of file or an error.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fread", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// _strcmpi ignores case and returns a negative number, 0 or a positive number, like strcmp.
	/// Only the sign matters, not the size.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_strcmpi", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _strcmpi(sbyte* p0, sbyte* p1);

	/// <summary>
	/// On success fopen_s stores the stream through p0 and returns 0. On failure it returns an
	/// error code and stores null, so test the return value, not just the pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fopen_s", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

	[DllImport("libcpmt.lib", EntryPoint="?_Getcat@id@locale@std@@SAIPAPBVfacet@23@PBV423@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint gbl(std.locale.id* p0);

	[DllImport("libcpmt.lib", EntryPoint="?_Incref@facet@locale@std@@UAEPAV123@XZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale.facet* gbm(std.locale.facet* p0);

	[DllImport("libcpmt.lib", EntryPoint="?_Go_ctor@_Container_base0@std@@SAXAAU12@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool always_noconv(std.codecvt_base* p0);

	[DllImport("libcpmt.lib", EntryPoint="?_Init@ios_base@std@@IAEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool gbo(std.ios_base* p0);

	[DllImport("libcpmt.lib", EntryPoint="?xalloc@ios_base@std@@CAHXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int setf(std.ios_base* p0, int p1, int p2);

	[DllImport("libcpmt.lib", EntryPoint="?_Incref@facet@locale@std@@QAEXXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbq(std.de* p0);

	[DllImport("libcpmt.lib", EntryPoint="??0?$basic_reader@DU?$char_traits@D@std@@@std@@QAE@ABU01@I@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.co* gbr(std.co* p0, uint* p1);

	[DllImport("LIBCPMT.LIB", EntryPoint="?do_in@?$codecvt@DDH@std@@MBEHAAHAAPBDQBD0AADAAPAD422@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gbs(std.CharCodecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("LIBCPMT.LIB", EntryPoint="?do_out@?$codecvt@DDH@std@@MBEHAAHAAPBDQBD0AADAAPAD422@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gbt(std.CharCodecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// This binds the same entry point as eback above, from the lower-case library name, so both
	/// names reach the same native function.
	/// </summary>
	[DllImport("libcpmt.lib", EntryPoint="?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* _Gndec(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_C_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@ABEPBDXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gbv(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?widen@?$ctype@_W@std@@QBEDD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbw(std.dc* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("LIBCPMT.LIB", EntryPoint="?always_noconv@?$codecvt@DDH@std@@UBE_NXZ", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.de* gbx(std.de* p0, std.cu* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[DllImport("LIBCPMT.LIB", EntryPoint="?do_out@?$codecvt@_WDH@std@@MBEHAAHAAPB_WQB_W1AA_WAAPA_W4423@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gby(std.CharCodecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Addfac@locale@std@@QAEAAV12@PAVfacet@12@I@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale* gbz(std.cu* p0, std.locale* p1);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Tidy@_Locinfo@std@@QAEXABU_Locinfo_struct@2@@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _Init(std.cu* p0);

	[DllImport("LIBCPMT.LIB", EntryPoint="?_Getvals@ios_base@std@@IAEXAAPAX000AAH000AAH@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _Init(std.cu* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

	[DllImport("libcpmt.lib", EntryPoint="?_New_Id_cnt@Id_cnt_base@locale@std@@SAIPAPBVfacet@23@PAV423@@Z", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint gcb(std.locale.facet** p0, std.locale* p1);

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asGetLibraryVersion", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* asGetLibraryVersion();

	/// <summary>
	/// Like atoi, atol returns 0 for text without digits. On this platform long is 32 bits, which
	/// is why the result is an int.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="atol", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atol(sbyte* p0);

	/// <summary>
	/// fwrite returns the number of complete items written. A count below p2 means a write error,
	/// and the file position has still moved forward by the bytes that were written.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fwrite", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// memcpy_s copies p3 bytes only when they fit in the p1-byte destination. If p3 is larger, for
	/// example 10 into 8, it copies nothing, fills the destination with zeros and returns a nonzero
	/// error code. It returns 0 on success.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="memcpy_s", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// _lock_file holds the stream's lock across several calls so other threads cannot interleave
	/// with them. Every _lock_file needs a matching _unlock_file, or other threads using the stream
	/// block.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_lock_file", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _lock_file(_iobuf* p0);

	/// <summary>
	/// setvbuf has to be called after the stream is opened and before any read, write or seek on
	/// it. Otherwise the result is undefined.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="setvbuf", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

	/// <summary>
	/// fsetpos should only be given a position value that fgetpos returned for the same stream,
	/// because the 64-bit value is treated as opaque and not as a plain byte count.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fsetpos", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fsetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// strtol parses in base p2, where base 0 detects a 0x or leading-0 prefix: "0x1A" with base 0
	/// or 16 gives 26. The end pointer equal to the start means nothing was parsed. Out-of-range
	/// text clamps to the int limits and sets errno, so clear errno through _errno before the call
	/// to detect it.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="strtol", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strtol(sbyte* p0, sbyte** p1, int p2);

	/// <summary>
	/// fgetc returns an int so that EOF (-1) differs from byte 0xFF, which is returned as 255.
	/// Narrowing the result to a byte before testing for EOF merges the two.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fgetc", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fgetc(_iobuf* p0);

	/// <summary>
	/// fflush writes buffered output to the file. Given null, it flushes every open output stream.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fflush", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fflush(_iobuf* p0);

	/// <summary>
	/// _fseeki64 takes a 64-bit offset with the same 0, 1, 2 origins as fseek, so it reaches
	/// positions past 2 GiB.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_fseeki64", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _fseeki64(_iobuf* p0, long p1, int p2);

	[DllImport("MSVCR100.dll", EntryPoint="fgetpos", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fgetpos(_iobuf* p0, long* p1);

	/// <summary>
	/// ungetc pushes one character back onto the stream for the next read. Only one push-back is
	/// guaranteed, and a seek discards it.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="ungetc", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ungetc(int p0, _iobuf* p1);

	[DllImport("MSVCR100.dll", EntryPoint="_unlock_file", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _unlock_file(_iobuf* p0);

	[DllImport("MSVCR100.dll", EntryPoint="_fsopen", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* gcc(sbyte* p0, int p1, int p2);

	[DllImport("MSVCR100.dll", EntryPoint="_get_daylight", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale._Locimp* gcd();

	/// <summary>
	/// The same seed always gives the same sequence from rand, so seeding with a fixed number makes
	/// runs repeatable.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="srand", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void srand(int p0);

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asXPAndSetCallConv", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void gcf(int p0);

	[DllImport("libcpmt.lib", EntryPoint="??0bad_cast@std@@QAE@ABQBD@Z", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.bad_cast* gcg(std.bad_cast* p0, sbyte* p1);

	[DllImport("MSVCR100.dll", EntryPoint="fputc", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fputc(int p0, _iobuf* p1);

	/// <summary>
	/// cosh and sinh overflow to infinity once the absolute value of the argument is above about
	/// 710. tanh stays strictly between -1 and 1 for finite input.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="cosh", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double cosh(double p0);

	[DllImport("MSVCR100.dll", EntryPoint="sinh", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double sinh(double p0);

	[DllImport("MSVCR100.dll", EntryPoint="tanh", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double tanh(double p0);

	/// <summary>
	/// modf returns the fractional part and stores the integral part through p1, both with the sign
	/// of p0. For example, -3.75 returns -0.75 and stores -3.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_modf", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double modf(double p0, double* p1);

	/// <summary>
	/// ceil rounds toward positive infinity, so ceil(-1.5) is -1 and ceil(1.2) is 2.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="ceil", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double ceil(double p0);

	/// <summary>
	/// This nothrow form of new reports failure by returning null instead of throwing, so every
	/// result has to be checked. PreserveSig passes the native return value through unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0, std.nothrow_t* p1);

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asReleaseSharedLock", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void asReleaseSharedLock();

	[DllImport("add_on/contextmgr/contextmgr.o", EntryPoint="_asAcquireSharedLock", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void asAcquireSharedLock();

	/// <summary>
	/// setlocale with a null p1 only queries the current setting. A non-null p1 changes it for the
	/// whole process, which also changes the decimal separator that strtod expects. It returns null
	/// when the locale is not available.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="setlocale", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* setlocale(int p0, sbyte* p1);

	/// <summary>
	/// Memory obtained from the nothrow new above is released through this matching delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, std.nothrow_t* p1);

	/// <summary>
	/// rand returns a value from 0 to RAND_MAX, which is 32767 on this runtime, so a range wider
	/// than that needs more than one call.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="rand", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int rand();

	/// <summary>
	/// strncmp compares at most p2 bytes and stops early at a terminator. For example, "abc"
	/// against "abd" with p2 = 2 returns 0.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint="strncmp", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* gch(uint p0);

	/// <summary>
	/// strtod sets the end pointer to the first byte it did not use, so an end pointer equal to the
	/// start means no number was read. It reads the decimal point of the current C locale.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="strtod", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double strtod(sbyte* p0, sbyte** p1);

	/// <summary>
	/// _errno returns the address of the calling thread's own error value, so reading it after a
	/// failed call on another thread shows nothing useful.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_errno", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int* _errno();

	/// <summary>
	/// strerror returns text held in a buffer the runtime may overwrite on a later call, so copy
	/// the text out before making another call.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="strerror", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* strerror(int p0);

	/// <summary>
	/// CreateDirectoryA returns nonzero on success and creates only the last part of the path. It
	/// fails when the parent is missing or the directory already exists. SetLastError lets
	/// Marshal.GetLastWin32Error read the reason afterwards.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateDirectoryA(sbyte* p0, _SECURITY_ATTRIBUTES* p1);

	/// <summary>
	/// GetFileAttributesA returns 0xFFFFFFFF (INVALID_FILE_ATTRIBUTES) on failure, not 0, so test
	/// for that value before checking flag bits such as the directory bit 0x10.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetFileAttributesA(sbyte* p0);

	/// <summary>
	/// PathFileExistsA returns nonzero when the path exists, whether it names a file or a
	/// directory.
	/// </summary>
	[DllImport("Shlwapi.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathFileExistsA(sbyte* p0);

	/// <summary>
	/// CreateFileA signals failure with INVALID_HANDLE_VALUE, a pointer whose bits are all ones,
	/// not with null. A handle it returns has to be closed by the caller.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// p0 is the version number the caller asks the engine for. The returned engine pointer should
	/// be checked for null before use.
	/// </summary>
	[DllImport("LIBCMT.LIB", EntryPoint="_asCreateScriptEngine", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern asIScriptEngine* asCreateScriptEngine(uint p0);

	/// <summary>
	/// fopen returns null on failure and sets errno, which _errno then exposes.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="fopen", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	/// <summary>
	/// timeGetTime counts milliseconds in a uint that wraps about every 49.7 days. Compute elapsed
	/// time with unsigned subtraction: start 0xFFFFFF00 and now 0x100 give 0x200, which is 512 ms.
	/// </summary>
	[DllImport("WINMM.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint timeGetTime();

	/// <summary>
	/// This declaration has no DllImport, so its target is not looked up by a DLL export name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// _amsg_exit ends the process with a runtime error message and does not return.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_amsg_exit", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Sleep(0) gives up the rest of the thread's time slice without a fixed delay.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs the exit handlers and flushes the streams, then returns without ending the process.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="_cexit", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", EntryPoint="__FrameUnwindFilter", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// terminate ends the process and does not return.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// memcpy gives undefined results when the ranges overlap. Use memmove for a copy inside one
	/// buffer.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint="memcpy", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memcpy(void* p0, void* p1, uint p2);

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can hold a pointer to it across calls. The other fields below carry the same attribute
	/// for the same reason.
	/// </summary>
	[FixedAddressValueType]
	internal static int cpb;

	[FixedAddressValueType]
	internal static g.Progress.State cpe;

	[FixedAddressValueType]
	internal static bool cpg;

	[FixedAddressValueType]
	internal static g.Progress.State cpj;

	[FixedAddressValueType]
	internal static int cpl;

	[FixedAddressValueType]
	internal static g.Progress.State cpo;

	[FixedAddressValueType]
	internal static g.Progress.State cpr;

	[FixedAddressValueType]
	internal static std._Fac_tidy_reg_t FacetRegistry;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Holds the address of an array of parameterless unmanaged function pointers. Code that calls
	/// through it needs a non-null value.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Same pointer type as __onexitbegin_app_domain above, so the two can be compared or
	/// subtracted to count the entries between them.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal unsafe static void* cqo;

	[FixedAddressValueType]
	internal static int cqp;
}
