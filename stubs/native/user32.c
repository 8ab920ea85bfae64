/* Stand-in for user32.dll (Windows): RegisterWindowMessage, SendMessage and ReleaseCapture for Mono on Linux. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Registered names in order; name i has the id 0xC000 + i, as on Windows, where the range ends at 0xFFFF. */
static char *names[0x4000];
static unsigned int count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

unsigned int RegisterWindowMessage(const char *name)
{
	unsigned int i, id = 0;
	if (name == NULL || *name == '\0')
		return 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < count && strcasecmp(names[i], name) != 0; i++)
		;
	if (i < count)
		id = 0xC000 + i;
	else if (count < 0x4000 && (names[count] = strdup(name)) != NULL)
		id = 0xC000 + count++;
	pthread_mutex_unlock(&lock);
	return id;
}

/* There are no windows here, so no window handles a message: the result is 0, as for an unhandled one. */
int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
	(void)hwnd; (void)msg; (void)wparam; (void)lparam;
	return 0;
}

int ReleaseCapture(void)
{
	return 1;
}
