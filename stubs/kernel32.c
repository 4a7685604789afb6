/*
 * Stand-in for the host operating system's Kernel32.dll: only the two
 * performance-counter functions that GameTimer calls, on the monotonic clock,
 * so GameTimer runs under Mono where Kernel32.dll does not exist.
 */
#include <stdint.h>
#include <time.h>

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}

int QueryPerformanceCounter(int64_t *count)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    *count = (int64_t)now.tv_sec * 1000000000 + now.tv_nsec;
    return 1;
}
