/*
 * Stand-in for the Windows kernel32.dll, for FFsplit under Mono on Linux.
 * Mono loads it as libkernel32.so from the folder of FFsplit.exe.
 *
 * It holds only MoveFileEx, as src/Forms/UpdateForm.cs declares it: no CharSet, so Mono passes
 * the names as UTF-8 char * (the new name may be NULL), and the bool result is a 4-byte int.
 * Backslashes in the names are taken as directory separators, as Windows takes them.
 */

#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define MOVEFILE_REPLACE_EXISTING 0x1
#define MOVEFILE_COPY_ALLOWED 0x2
#define MOVEFILE_DELAY_UNTIL_REBOOT 0x4
#define MOVEFILE_WRITE_THROUGH 0x8

/* A copy of path with '\' turned into '/'; free it after use. NULL when out of memory. */
static char *unix_path(const char *path)
{
    char *copy = strdup(path);
    char *c;

    if (copy)
        for (c = copy; *c; c++)
            if (*c == '\\')
                *c = '/';
    return copy;
}

/* Copies the file from to a new file to, then removes from. Returns 0 on success. */
static int copy_and_remove(const char *from, const char *to, int sync)
{
    char buffer[65536];
    struct stat info;
    ssize_t got;
    int in, out, failed = 0;

    in = open(from, O_RDONLY);
    if (in < 0)
        return -1;
    if (fstat(in, &info) != 0 || !S_ISREG(info.st_mode))
    {
        close(in);
        return -1;
    }
    out = open(to, O_WRONLY | O_CREAT | O_TRUNC, info.st_mode & 07777);
    if (out < 0)
    {
        close(in);
        return -1;
    }
    while ((got = read(in, buffer, sizeof buffer)) > 0)
        if (write(out, buffer, (size_t) got) != got)
        {
            failed = 1;
            break;
        }
    if (got < 0 || (sync && fsync(out) != 0))
        failed = 1;
    close(in);
    if (close(out) != 0 || failed)
    {
        unlink(to);
        return -1;
    }
    return unlink(from);
}

/*
 * Moves or renames a file (or a directory, on the same file system). A NULL new name deletes
 * it. MOVEFILE_DELAY_UNTIL_REBOOT asks for the move at the next boot, which never comes here:
 * nothing is recorded and the call succeeds. Returns 1 on success, 0 on failure.
 */
int MoveFileEx(const char *lpExistingFileName, const char *lpNewFileName, unsigned int dwFlags)
{
    char *from, *to;
    struct stat info;
    int result;

    if (dwFlags & MOVEFILE_DELAY_UNTIL_REBOOT)
        return 1;
    if (lpExistingFileName == NULL)
        return 0;

    from = unix_path(lpExistingFileName);
    if (from == NULL)
        return 0;

    if (lpNewFileName == NULL)
    {
        if (lstat(from, &info) == 0 && S_ISDIR(info.st_mode))
            result = rmdir(from);
        else
            result = unlink(from);
        free(from);
        return result == 0;
    }

    to = unix_path(lpNewFileName);
    if (to == NULL)
    {
        free(from);
        return 0;
    }

    if (!(dwFlags & MOVEFILE_REPLACE_EXISTING) && lstat(to, &info) == 0)
        result = -1;
    else
    {
        result = rename(from, to);
        if (result != 0 && errno == EXDEV && (dwFlags & MOVEFILE_COPY_ALLOWED))
            result = copy_and_remove(from, to, (dwFlags & MOVEFILE_WRITE_THROUGH) != 0);
    }

    free(from);
    free(to);
    return result == 0;
}
