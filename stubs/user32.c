/* Stand-in for Windows' user32.dll, which Mono on Linux does not have: only RegisterWindowMessage,
   which src/RightFrom/Win32Api.cs declares. The build compiles it with gcc into libuser32.so beside
   the assemblies, where Mono looks for user32.dll. The name is UTF-16; the same name in any case
   gives the same number, and numbers count from 0xC000 up, as Windows gives them. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <wctype.h>

static uint16_t **names;
static unsigned int count;

static int same_name(const uint16_t *a, const uint16_t *b)
{
	for (; *a && *b; a++, b++)
		if (towlower(*a) != towlower(*b))
			return 0;
	return *a == *b;
}

unsigned int RegisterWindowMessage(const uint16_t *name)
{
	size_t length = 0;
	unsigned int i;
	for (i = 0; i < count; i++)
		if (same_name(names[i], name))
			return 0xC000 + i;
	while (name[length])
		length++;
	names = realloc(names, (count + 1) * sizeof *names);
	names[count] = malloc((length + 1) * sizeof *name);
	memcpy(names[count], name, (length + 1) * sizeof *name);
	return 0xC000 + count++;
}
