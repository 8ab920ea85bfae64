/* Stand-in for VVL.dll (the voice library VoiceClient calls): every entry point VvlNative declares. It hands out handles and keeps each object's state (mixer connections, channel status, player and recorder state) but opens no network connection and no sound device, so no audio flows. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

/* VoiceClient uses each handle as the handle's port number on the mixer, so handles start above the mixer's numbered buses. */
#define FIRST_HANDLE 1000
#define MAX_OBJECTS 1024
#define MAX_CONNECTIONS 4096
/* The channel status codes VoiceClient reads: 0 joined the room, 1 left it. */
#define STATUS_NONE (-1)
#define STATUS_CONNECTED 0
#define STATUS_DISCONNECTED 1

typedef void (*channel_callback)(intptr_t channel, intptr_t status, intptr_t reference);

typedef struct {
	int used;
	unsigned short port;
	short input, output;
	float squelch;
	int active;
	int playing;
	int files;
	channel_callback callback;
	intptr_t reference;
	int status;
} object_t;

static object_t objects[MAX_OBJECTS];
static struct { intptr_t mixer; int input, output; } connections[MAX_CONNECTIONS];
static int connection_count;
static struct timespec start;

static intptr_t create(void)
{
	int i;
	for (i = 0; i < MAX_OBJECTS; i++)
		if (!objects[i].used) {
			memset(&objects[i], 0, sizeof objects[i]);
			objects[i].used = 1;
			objects[i].input = objects[i].output = -1;
			objects[i].status = STATUS_NONE;
			return FIRST_HANDLE + i;
		}
	return 0;
}

/* Unknown handles get a scratch object, so calls on them change nothing that is kept. */
static object_t *get(intptr_t handle)
{
	static object_t none;
	if (handle >= FIRST_HANDLE && handle < FIRST_HANDLE + MAX_OBJECTS && objects[handle - FIRST_HANDLE].used)
		return &objects[handle - FIRST_HANDLE];
	memset(&none, 0, sizeof none);
	none.status = STATUS_NONE;
	return &none;
}

static void destroy(intptr_t handle)
{
	get(handle)->used = 0;
}

static int find_connection(intptr_t mixer, int input, int output)
{
	int i;
	for (i = 0; i < connection_count; i++)
		if (connections[i].mixer == mixer && connections[i].input == input && connections[i].output == output)
			return i;
	return -1;
}

int VVLStartup(void)
{
	clock_gettime(CLOCK_MONOTONIC, &start);
	return 1;
}

double VVLGetTime(void)
{
	struct timespec now;
	clock_gettime(CLOCK_MONOTONIC, &now);
	return (double)(now.tv_sec - start.tv_sec) + (now.tv_nsec - start.tv_nsec) / 1e9;
}

/* Reports each channel's pending status change to its callback. */
double VVLExecuteTasks(void)
{
	int i;
	for (i = 0; i < MAX_OBJECTS; i++)
		if (objects[i].used && objects[i].status != STATUS_NONE) {
			int status = objects[i].status;
			objects[i].status = STATUS_NONE;
			if (objects[i].callback != NULL)
				objects[i].callback(FIRST_HANDLE + i, status, objects[i].reference);
		}
	return VVLGetTime();
}

void VVLConnect(intptr_t source, int source_port, intptr_t destination, int destination_port)
{
	(void)source; (void)source_port; (void)destination; (void)destination_port;
}

intptr_t VVLCreateUDPAudioPort(unsigned short port)
{
	intptr_t handle = create();
	get(handle)->port = port;
	return handle;
}

void VVLDestroyUDPAudioPort(intptr_t port)
{
	destroy(port);
}

unsigned short VVLUDPAudioPortGetPortNumber(intptr_t port)
{
	return get(port)->port;
}

intptr_t VVLCreateLocalCodec(int type, void *callback, intptr_t reference)
{
	(void)type; (void)callback; (void)reference;
	return create();
}

void VVLDestroyLocalCodec(intptr_t codec)
{
	destroy(codec);
}

/* There is no sound hardware, so neither callback is called and the indices stay as set (-1 at first). */
void VVLLocalCodecGetHardwareInfo(intptr_t codec, void *input_callback, intptr_t input_reference, void *output_callback, intptr_t output_reference, short *input, short *output)
{
	(void)input_callback; (void)input_reference; (void)output_callback; (void)output_reference;
	*input = get(codec)->input;
	*output = get(codec)->output;
}

void VVLLocalCodecSetInput(intptr_t codec, short input)
{
	get(codec)->input = input;
}

void VVLLocalCodecSetOutput(intptr_t codec, short output)
{
	get(codec)->output = output;
}

void VVLLocalCodecSetOutputVolume2(intptr_t codec, float volume)
{
	(void)codec; (void)volume;
}

int VVLLocalCodecIsRecordingAlive(intptr_t codec)
{
	(void)codec;
	return 0;
}

int VVLLocalCodecIsPlaybackAlive(intptr_t codec)
{
	(void)codec;
	return 0;
}

void VVLLocalCodecEnableFilter(intptr_t codec, int enable)
{
	(void)codec; (void)enable;
}

void VVLLocalCodecMicPressed(intptr_t codec, int pressed)
{
	(void)codec; (void)pressed;
}

void VVLLocalCodecSetSideToneVolume2(intptr_t codec, float volume)
{
	(void)codec; (void)volume;
}

void VVLLocalCodecBeginFindSquelch(intptr_t codec)
{
	(void)codec;
}

void VVLLocalCodecEndFindSquelch(intptr_t codec)
{
	(void)codec;
}

void VVLLocalCodecBeginMicTest(intptr_t codec)
{
	get(codec)->active = 1;
}

/* Nothing can be heard without a microphone, so the test ends with 0. */
int VVLLocalCodecEndMicTest(intptr_t codec)
{
	get(codec)->active = 0;
	return 0;
}

float VVLLocalCodecGetInputSquelch(intptr_t codec)
{
	return get(codec)->squelch;
}

void VVLLocalCodecSetInputSquelch(intptr_t codec, float squelch)
{
	get(codec)->squelch = squelch;
}

intptr_t VVLCreateVoiceChannel(const char *server, unsigned short port, const char *room, const char *callsign, int first_option, int second_option, const char *extra, intptr_t codec, channel_callback callback, intptr_t reference)
{
	intptr_t handle = create();
	(void)server; (void)room; (void)callsign; (void)first_option; (void)second_option; (void)extra; (void)codec;
	get(handle)->port = port;
	get(handle)->callback = callback;
	get(handle)->reference = reference;
	return handle;
}

void VVLDestroyVoiceChannel(intptr_t channel)
{
	destroy(channel);
}

/* No one else is in the room without a network, so the member callback is not called; the names are left as given. */
void VVLVoiceChannelGetRoomInfo(intptr_t channel, void *callback, char *server, short *port, char *room, intptr_t reference)
{
	(void)callback; (void)server; (void)room; (void)reference;
	*port = (short)get(channel)->port;
}

void VVLVoiceChannelSetRoomInfo(intptr_t channel, const char *server, unsigned short port, const char *room, const char *callsign)
{
	(void)server; (void)room; (void)callsign;
	get(channel)->port = port;
}

void VVLVoiceChannelJoinRoom(intptr_t channel)
{
	get(channel)->status = STATUS_CONNECTED;
}

void VVLVoiceChannelDisconnectFromRoom(intptr_t channel)
{
	get(channel)->status = STATUS_DISCONNECTED;
}

intptr_t VVLCreateDirectVoiceLink(uint32_t address, unsigned short port, const char *first_name, const char *second_name, intptr_t audio_port)
{
	intptr_t handle = create();
	(void)address; (void)first_name; (void)second_name; (void)audio_port;
	get(handle)->port = port;
	return handle;
}

void VVLDestroyDirectVoiceLink(intptr_t link)
{
	destroy(link);
}

intptr_t VVLCreateFileBasedRecorder(void)
{
	return create();
}

void VVLDestroyFileBasedRecorder(intptr_t recorder)
{
	destroy(recorder);
}

void VVLFileBasedRecorderSetFileName(intptr_t recorder, const char *file)
{
	(void)recorder; (void)file;
}

void VVLFileBasedRecorderStartRecording(intptr_t recorder)
{
	get(recorder)->active = 1;
}

void VVLFileBasedRecorderStopRecording(intptr_t recorder)
{
	get(recorder)->active = 0;
}

int VVLFileBasedRecorderIsRecording(intptr_t recorder)
{
	return get(recorder)->active;
}

void VVLFileBasedRecorderStartPlaying(intptr_t recorder, int loop)
{
	(void)loop;
	get(recorder)->playing = 1;
}

void VVLFileBasedRecorderStopPlaying(intptr_t recorder)
{
	get(recorder)->playing = 0;
}

int VVLFileBasedRecorderIsPlaying(intptr_t recorder)
{
	return get(recorder)->playing;
}

intptr_t VVLCreateAudioMixer(void)
{
	return create();
}

void VVLDestroyAudioMixer(intptr_t mixer)
{
	int i;
	for (i = connection_count - 1; i >= 0; i--)
		if (connections[i].mixer == mixer)
			connections[i] = connections[--connection_count];
	destroy(mixer);
}

void VVLAudioMixerMakeMixerConnection(intptr_t mixer, int input, int output, int connect)
{
	int i = find_connection(mixer, input, output);
	if (connect && i < 0 && connection_count < MAX_CONNECTIONS) {
		connections[connection_count].mixer = mixer;
		connections[connection_count].input = input;
		connections[connection_count++].output = output;
	} else if (!connect && i >= 0) {
		connections[i] = connections[--connection_count];
	}
}

int VVLAudioMixerHasMixerConnection(intptr_t mixer, int input, int output)
{
	return find_connection(mixer, input, output) >= 0;
}

/* No audio ever passes, so there is no last time: -1. */
float VVLAudioMixerGetLastInputTime(intptr_t mixer, int input)
{
	(void)mixer; (void)input;
	return -1.0f;
}

float VVLAudioMixerGetLastOutputTime(intptr_t mixer, int output)
{
	(void)mixer; (void)output;
	return -1.0f;
}

intptr_t VVLCreateConcatenatedFilePlayer(void)
{
	return create();
}

void VVLDestroyConcatenatedFilePlayer(intptr_t player)
{
	destroy(player);
}

/* Queues a readable file and returns 1, or returns 0 for a file that cannot be read. */
int VVLConcatenatedFilePlayerConcatenateFile(intptr_t player, const char *file)
{
	if (file == NULL || access(file, R_OK) != 0)
		return 0;
	get(player)->files++;
	return 1;
}

void VVLConcatenatedFilePlayerStartPlaying(intptr_t player, int loop)
{
	(void)loop;
	get(player)->playing = get(player)->files > 0;
}

void VVLConcatenatedFilePlayerStopPlaying(intptr_t player)
{
	get(player)->playing = 0;
}

int VVLConcatenatedFilePlayerIsPlaying(intptr_t player)
{
	return get(player)->playing;
}

void VVLConcatenatedFilePlayerResetContent(intptr_t player)
{
	get(player)->files = 0;
	get(player)->playing = 0;
}
