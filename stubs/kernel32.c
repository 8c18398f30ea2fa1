/* Stand-in for the one kernel32.dll export the program calls: GetTickCount64, the
   milliseconds since the system started, read from the boot-time clock. Mono loads it
   as libkernel32.so from beside the exe. */
#include <stdint.h>
#include <time.h>

uint64_t GetTickCount64(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_BOOTTIME, &ts);
    return (uint64_t)ts.tv_sec * 1000u + (uint64_t)(ts.tv_nsec / 1000000);
}
