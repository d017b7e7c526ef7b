// Stand-in for the C runtime's start-up and exit support in the mixed-mode DLLs (msvcrt/msvcmrt: the
// CRT's native globals and the types its managed start-up code names); not here. The globals keep the
// CRT's initial values.
internal struct LanguageSupport { }
internal struct ThisModule { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }

internal enum __enative_startup_state
{
	__uninitialized = 0
}

internal class Progress
{
	internal enum State
	{
		Unknown = 0
	}
}

internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
}
