/* Stand-in for msacm32.dll (the Windows Audio Compression Manager): the stream calls NAudio's WaveFormatConversionStream makes, converting 16-bit PCM between sample rates by linear interpolation. */
#include <stdint.h>
#include <stdlib.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define ACMERR_NOTPOSSIBLE 512
#define WAVE_FORMAT_PCM 1
#define ACM_STREAMOPENF_QUERY 0x1
#define ACM_STREAMSIZEF_DESTINATION 0x1
#define ACM_STREAMCONVERTF_START 0x10
#define ACMSTREAMHEADER_STATUSF_DONE 0x10000
#define ACMSTREAMHEADER_STATUSF_PREPARED 0x20000

#pragma pack(push, 2)
typedef struct {
	uint16_t wFormatTag;
	uint16_t nChannels;
	uint32_t nSamplesPerSec;
	uint32_t nAvgBytesPerSec;
	uint16_t nBlockAlign;
	uint16_t wBitsPerSample;
	uint16_t cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

typedef struct {
	uint32_t cbStruct;
	uint32_t fdwStatus;
	uintptr_t dwUser;
	uint8_t *pbSrc;
	uint32_t cbSrcLength;
	uint32_t cbSrcLengthUsed;
	uintptr_t dwSrcUser;
	uint8_t *pbDst;
	uint32_t cbDstLength;
	uint32_t cbDstLengthUsed;
	uintptr_t dwDstUser;
	uint32_t dwReservedDriver[10];
} ACMSTREAMHEADER;

typedef struct {
	uint32_t source_rate, dest_rate, channels;
	uint64_t produced; /* output frames written since the start */
	uint64_t first;    /* input frame number of the first frame of the next source block */
} stream_t;

static int is_pcm16(const WAVEFORMATEX *format)
{
	return format != NULL && format->wFormatTag == WAVE_FORMAT_PCM && format->wBitsPerSample == 16 && format->nChannels > 0 && format->nSamplesPerSec > 0;
}

unsigned int acmStreamOpen(stream_t **handle, void *driver, const WAVEFORMATEX *source, const WAVEFORMATEX *dest, void *filter, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
	stream_t *stream;
	(void)driver; (void)callback; (void)instance;
	if (!is_pcm16(source) || !is_pcm16(dest) || source->nChannels != dest->nChannels || filter != NULL)
		return ACMERR_NOTPOSSIBLE;
	if (flags & ACM_STREAMOPENF_QUERY)
		return MMSYSERR_NOERROR;
	if (handle == NULL)
		return MMSYSERR_INVALPARAM;
	if ((stream = calloc(1, sizeof *stream)) == NULL)
		return MMSYSERR_NOMEM;
	stream->source_rate = source->nSamplesPerSec;
	stream->dest_rate = dest->nSamplesPerSec;
	stream->channels = source->nChannels;
	*handle = stream;
	return MMSYSERR_NOERROR;
}

unsigned int acmStreamClose(stream_t *stream, uint32_t flags)
{
	(void)flags;
	if (stream == NULL)
		return MMSYSERR_INVALHANDLE;
	free(stream);
	return MMSYSERR_NOERROR;
}

/* The largest output for a given input, or the input needed for a given output; one spare frame covers rounding. */
unsigned int acmStreamSize(stream_t *stream, uint32_t input, uint32_t *output, uint32_t flags)
{
	uint32_t frame;
	uint64_t frames;
	if (stream == NULL)
		return MMSYSERR_INVALHANDLE;
	if (output == NULL)
		return MMSYSERR_INVALPARAM;
	frame = stream->channels * sizeof(int16_t);
	frames = input / frame;
	if (flags & ACM_STREAMSIZEF_DESTINATION)
		frames = (frames * stream->source_rate + stream->dest_rate - 1) / stream->dest_rate + 1;
	else
		frames = (frames * stream->dest_rate + stream->source_rate - 1) / stream->source_rate + 1;
	*output = (uint32_t)(frames * frame);
	return MMSYSERR_NOERROR;
}

unsigned int acmStreamPrepareHeader(stream_t *stream, ACMSTREAMHEADER *header, uint32_t flags)
{
	(void)flags;
	if (stream == NULL)
		return MMSYSERR_INVALHANDLE;
	if (header == NULL || header->cbStruct < sizeof *header)
		return MMSYSERR_INVALPARAM;
	header->fdwStatus |= ACMSTREAMHEADER_STATUSF_PREPARED;
	return MMSYSERR_NOERROR;
}

unsigned int acmStreamUnprepareHeader(stream_t *stream, ACMSTREAMHEADER *header, uint32_t flags)
{
	(void)flags;
	if (stream == NULL)
		return MMSYSERR_INVALHANDLE;
	if (header == NULL || header->cbStruct < sizeof *header)
		return MMSYSERR_INVALPARAM;
	header->fdwStatus &= ~(uint32_t)(ACMSTREAMHEADER_STATUSF_PREPARED | ACMSTREAMHEADER_STATUSF_DONE);
	return MMSYSERR_NOERROR;
}

/* Output frame n lies at input position n * source_rate / dest_rate and is interpolated between the two input frames around it. Input frames that a later output frame still needs are left unused, so the caller passes them again at the start of the next block. */
unsigned int acmStreamConvert(stream_t *stream, ACMSTREAMHEADER *header, uint32_t flags)
{
	const int16_t *source;
	int16_t *dest;
	uint64_t frames, room, written = 0, next, used;
	uint32_t channel, frame;
	if (stream == NULL)
		return MMSYSERR_INVALHANDLE;
	if (header == NULL || !(header->fdwStatus & ACMSTREAMHEADER_STATUSF_PREPARED))
		return MMSYSERR_INVALPARAM;
	if (flags & ACM_STREAMCONVERTF_START)
		stream->produced = stream->first = 0;
	frame = stream->channels * sizeof(int16_t);
	source = (const int16_t *)header->pbSrc;
	dest = (int16_t *)header->pbDst;
	frames = header->cbSrcLength / frame;
	room = header->cbDstLength / frame;
	while (written < room) {
		uint64_t position = stream->produced * stream->source_rate;
		uint64_t index = position / stream->dest_rate - stream->first;
		int64_t fraction = (int64_t)(position % stream->dest_rate);
		if (index >= frames || (fraction != 0 && index + 1 >= frames))
			break;
		for (channel = 0; channel < stream->channels; channel++) {
			int64_t a = source[index * stream->channels + channel];
			int64_t b = fraction != 0 ? source[(index + 1) * stream->channels + channel] : a;
			dest[written * stream->channels + channel] = (int16_t)(a + (b - a) * fraction / (int64_t)stream->dest_rate);
		}
		written++;
		stream->produced++;
	}
	next = stream->produced * stream->source_rate / stream->dest_rate;
	used = next - stream->first < frames ? next - stream->first : frames;
	stream->first += used;
	header->cbSrcLengthUsed = (uint32_t)(used * frame);
	header->cbDstLengthUsed = (uint32_t)(written * frame);
	header->fdwStatus |= ACMSTREAMHEADER_STATUSF_DONE;
	return MMSYSERR_NOERROR;
}
