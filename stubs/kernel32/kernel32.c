/*
 * Stand-in for the two kernel32.dll calls of Program.Main, which Mono does not have.
 * SelleTo.exe.config maps kernel32.dll to libkernel32.so, built from this file.
 * Build: gcc -shared -fPIC -o libkernel32.so kernel32.c
 */
#include <unistd.h>

/* Answers whether standard output is a terminal, as a console to attach to would be. */
int AttachConsole(int process_id)
{
    (void)process_id;
    return isatty(STDOUT_FILENO);
}

int FreeConsole(void)
{
    return 1;
}
