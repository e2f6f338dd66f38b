/* Stand-in for Windows' kernel32.dll: GetNativeSystemInfo, which InstallScript's PlatformInfo
   calls, filling wProcessorArchitecture from this machine (9 x86_64, 0 x86, 12 aarch64, which
   the code maps to Unknown). Mono looks kernel32 up in the process itself: load it with LD_PRELOAD. */
typedef struct { unsigned short wProcessorArchitecture; } SYSTEM_INFO_HEAD;

void GetNativeSystemInfo(SYSTEM_INFO_HEAD *info)
{
#if defined(__x86_64__)
    info->wProcessorArchitecture = 9;
#elif defined(__i386__)
    info->wProcessorArchitecture = 0;
#elif defined(__aarch64__)
    info->wProcessorArchitecture = 12;
#else
    info->wProcessorArchitecture = 0xffff;
#endif
}
