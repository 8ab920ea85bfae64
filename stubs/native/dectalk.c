/* Stand-in for dectalk.dll (the DECtalk text-to-speech engine): the entry points SpeechEngine calls; speaks through espeak-ng into the caller's in-memory buffers as 11025 Hz 16-bit mono PCM. */
#include <espeak-ng/speak_lib.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_ERROR 1
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define TTS_NOT_SUPPORTED 0x7FFF
#define WAVE_FORMAT_1M16 4
#define OUTPUT_RATE 11025
#define MAX_BUFFERS 64

/* The window-message ids come from the user32 stand-in, so they equal the ids SpeechEngine registers. */
extern unsigned int RegisterWindowMessage(const char *name);

typedef struct {
	char *lpData;
	void *lpPhonemeArray;
	void *lpIndexArray;
	uint32_t dwMaximumBufferLength;
	uint32_t dwMaximumNumberOfPhonemeChanges;
	uint32_t dwMaximumNumberOfIndexMarks;
	uint32_t dwBufferLength;
	uint32_t dwNumberOfPhonemeChanges;
	uint32_t dwNumberOfIndexMarks;
	uint32_t dwReserved;
} TTS_BUFFER_T;

typedef void (*tts_callback)(int32_t lParam1, int32_t lParam2, uint32_t parameter, uint32_t message);

typedef struct {
	tts_callback callback;
	uint32_t parameter;
	unsigned int buffer_message;
	const char *language;
	unsigned int speaker;
	unsigned int rate;
	int in_memory;
	int delivering;
	TTS_BUFFER_T *queue[MAX_BUFFERS];
	int queued;
	short *pending;
	size_t pending_length, pending_position;
} tts_t;

/* The codes StartLang accepts, with the espeak-ng language of each; "default" is US English. */
static const char *const languages[][2] = {
	{ "default", "en-us" }, { "US", "en-us" }, { "UK", "en-gb" }, { "SP", "es" },
	{ "LA", "es-419" }, { "GR", "de" }, { "FR", "fr" }
};
#define LANGUAGE_COUNT (sizeof languages / sizeof languages[0])

/* espeak-ng variants for the nine speakers, in the engine's order: Paul, Betty, Harry, Frank, Dennis, Kit, Ursula, Rita, Wendy. */
static const char *const speakers[] = { "m1", "f1", "m3", "m4", "m2", "f5", "f2", "f3", "f4" };

static pthread_mutex_t synth_lock = PTHREAD_MUTEX_INITIALIZER;
static int sample_rate;
static unsigned int selected_language = 1;
static short *synth_samples;
static size_t synth_length, synth_capacity;

unsigned int TextToSpeechStartLang(const char *code)
{
	unsigned int i;
	for (i = 0; i < LANGUAGE_COUNT; i++)
		if (code != NULL && strcasecmp(code, languages[i][0]) == 0)
			return i + 1;
	return TTS_NOT_SUPPORTED;
}

int TextToSpeechSelectLang(void *handle, unsigned int language)
{
	(void)handle;
	if (language < 1 || language > LANGUAGE_COUNT)
		return 0;
	selected_language = language;
	return 1;
}

unsigned int TextToSpeechStartupEx(tts_t **handle, unsigned int device, unsigned int options, tts_callback callback, intptr_t parameter)
{
	tts_t *tts;
	(void)device; (void)options;
	pthread_mutex_lock(&synth_lock);
	if (sample_rate <= 0)
		sample_rate = espeak_Initialize(AUDIO_OUTPUT_SYNCHRONOUS, 0, NULL, 0);
	pthread_mutex_unlock(&synth_lock);
	if (sample_rate <= 0)
		return MMSYSERR_ERROR;
	if ((tts = calloc(1, sizeof *tts)) == NULL)
		return MMSYSERR_NOMEM;
	tts->callback = callback;
	tts->parameter = (uint32_t)parameter;
	tts->buffer_message = RegisterWindowMessage("DECtalkBufferMessage");
	tts->language = languages[selected_language - 1][1];
	tts->rate = 200;
	*handle = tts;
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechShutdown(tts_t *tts)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	free(tts->pending);
	free(tts);
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechSetRate(tts_t *tts, unsigned int rate)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	tts->rate = rate;
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechSetSpeaker(tts_t *tts, unsigned int speaker)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	if (speaker >= sizeof speakers / sizeof speakers[0])
		return MMSYSERR_INVALPARAM;
	tts->speaker = speaker;
	return MMSYSERR_NOERROR;
}

/* Copies pending audio into the queued buffers and hands back each full one (and, when flushing, the last partly filled one) through the callback. The callback gives the buffer back with AddBuffer, which then only queues it. */
static void deliver(tts_t *tts, int flush)
{
	if (tts->delivering)
		return;
	tts->delivering = 1;
	while (tts->queued > 0) {
		TTS_BUFFER_T *buffer = tts->queue[0];
		size_t room = (buffer->dwMaximumBufferLength - buffer->dwBufferLength) / sizeof(short);
		size_t count = tts->pending_length - tts->pending_position;
		if (count > room)
			count = room;
		memcpy(buffer->lpData + buffer->dwBufferLength, tts->pending + tts->pending_position, count * sizeof(short));
		buffer->dwBufferLength += (uint32_t)(count * sizeof(short));
		tts->pending_position += count;
		if (room > count && !(flush && buffer->dwBufferLength > 0 && tts->pending_position == tts->pending_length))
			break;
		memmove(tts->queue, tts->queue + 1, --tts->queued * sizeof tts->queue[0]);
		tts->callback(0, (int32_t)(intptr_t)buffer, tts->parameter, tts->buffer_message);
	}
	if (tts->pending_position == tts->pending_length)
		tts->pending_length = tts->pending_position = 0;
	tts->delivering = 0;
}

static int collect(short *samples, int count, espeak_EVENT *events)
{
	(void)events;
	if (samples == NULL || count <= 0)
		return 0;
	if (synth_length + count > synth_capacity) {
		size_t capacity = (synth_length + count) * 2;
		short *grown = realloc(synth_samples, capacity * sizeof(short));
		if (grown == NULL)
			return 1;
		synth_samples = grown;
		synth_capacity = capacity;
	}
	memcpy(synth_samples + synth_length, samples, count * sizeof(short));
	synth_length += count;
	return 0;
}

unsigned int TextToSpeechSpeak(tts_t *tts, const char *text, unsigned int flags)
{
	char voice[32];
	size_t i, count, needed;
	short *grown;
	(void)flags;
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	/* Without in-memory mode the speech would go to a sound device, which this stand-in has not got. */
	if (!tts->in_memory || text == NULL)
		return MMSYSERR_NOERROR;
	pthread_mutex_lock(&synth_lock);
	synth_length = 0;
	snprintf(voice, sizeof voice, "%s+%s", tts->language, speakers[tts->speaker]);
	espeak_SetSynthCallback(collect);
	espeak_SetVoiceByName(voice);
	espeak_SetParameter(espeakRATE, (int)tts->rate, 0);
	if (espeak_Synth(text, strlen(text) + 1, 0, POS_CHARACTER, 0, espeakCHARS_AUTO, NULL, NULL) != EE_OK) {
		pthread_mutex_unlock(&synth_lock);
		return MMSYSERR_ERROR;
	}
	/* Resample to 11025 Hz: each output sample is the mean of the input samples in its span. */
	count = (size_t)((uint64_t)synth_length * OUTPUT_RATE / sample_rate);
	needed = tts->pending_length + count;
	if ((grown = realloc(tts->pending, (needed ? needed : 1) * sizeof(short))) == NULL) {
		pthread_mutex_unlock(&synth_lock);
		return MMSYSERR_NOMEM;
	}
	tts->pending = grown;
	for (i = 0; i < count; i++) {
		size_t from = (size_t)((uint64_t)i * sample_rate / OUTPUT_RATE);
		size_t to = (size_t)((uint64_t)(i + 1) * sample_rate / OUTPUT_RATE);
		long sum = 0;
		size_t j;
		if (to <= from)
			to = from + 1;
		for (j = from; j < to; j++)
			sum += synth_samples[j];
		tts->pending[tts->pending_length++] = (short)(sum / (long)(to - from));
	}
	pthread_mutex_unlock(&synth_lock);
	deliver(tts, 0);
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechSync(tts_t *tts)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	if (tts->in_memory)
		deliver(tts, 1);
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechReset(tts_t *tts, int reset)
{
	(void)reset;
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	tts->pending_length = tts->pending_position = 0;
	tts->queued = 0;
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechOpenInMemory(tts_t *tts, unsigned int format)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	if (format != WAVE_FORMAT_1M16)
		return MMSYSERR_INVALPARAM;
	tts->in_memory = 1;
	return MMSYSERR_NOERROR;
}

unsigned int TextToSpeechCloseInMemory(tts_t *tts)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	tts->in_memory = 0;
	return TextToSpeechReset(tts, 0);
}

unsigned int TextToSpeechAddBuffer(tts_t *tts, TTS_BUFFER_T *buffer)
{
	if (tts == NULL)
		return MMSYSERR_INVALHANDLE;
	if (!tts->in_memory || buffer == NULL || buffer->lpData == NULL || buffer->dwMaximumBufferLength < sizeof(short))
		return MMSYSERR_INVALPARAM;
	if (tts->queued == MAX_BUFFERS)
		return MMSYSERR_NOMEM;
	tts->queue[tts->queued++] = buffer;
	deliver(tts, 0);
	return MMSYSERR_NOERROR;
}
