/*
 * Stand-in for the PC/SC library winscard.dll (Windows ABI, as the card reader's NativeMethods declares it: LONG and
 * DWORD of 4 bytes, handles of pointer size, UTF-16 strings, SCARD_IO_REQUEST of 8 bytes,
 * SCARD_READERSTATEW of 64 bytes). It keeps one or more contactless readers and the cards on them,
 * read on every call from "winscard-stub.txt" beside this library, and answers the PC/SC part 3
 * commands of a MIFARE Classic reader: FF CA (get UID), FF 82 (load key), FF 86 (authenticate) and
 * FF B0 (read binary). WinScard.targets builds it as WinScard.dll.so with the links winscard.dll.so
 * and WinScard.DLL.so, the names the DllImports probe on Linux.
 *
 * File format, one item a line, "#" starts a comment, hex may hold spaces:
 *   reader NAME          a reader; the lines below it up to the next reader describe its card
 *   uid HEX              the card's UID; a reader without it has no card
 *   atr HEX              the card's ATR; without it the reader does not report the ATR attribute
 *   block N HEX          16 bytes of block N (blocks not given read as zeros); the sector trailer
 *                        (block 3 of each sector) holds key A in bytes 0-5 and key B in bytes 10-15
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int32_t LONG;
typedef uint32_t DWORD;
typedef uintptr_t SCARDHANDLE;
typedef uint16_t WCHAR;

typedef struct { DWORD dwProtocol; DWORD cbPciLength; } SCARD_IO_REQUEST;

typedef struct
{
	const WCHAR *szReader;
	void *pvUserData;
	DWORD dwCurrentState;
	DWORD dwEventState;
	DWORD cbAtr;
	unsigned char rgbAtr[36];
} SCARD_READERSTATEW;

#define SCARD_S_SUCCESS 0x00000000
#define SCARD_E_INVALID_HANDLE 0x80100003
#define SCARD_E_INVALID_PARAMETER 0x80100004
#define SCARD_E_INSUFFICIENT_BUFFER 0x80100008
#define SCARD_E_UNKNOWN_READER 0x80100009
#define SCARD_E_TIMEOUT 0x8010000A
#define SCARD_E_PROTO_MISMATCH 0x8010000F
#define SCARD_E_UNSUPPORTED_FEATURE 0x80100022
#define SCARD_E_NO_READERS_AVAILABLE 0x8010002E
#define SCARD_W_REMOVED_CARD 0x80100069

#define SCARD_STATE_IGNORE 0x0001
#define SCARD_STATE_CHANGED 0x0002
#define SCARD_STATE_UNKNOWN 0x0004
#define SCARD_STATE_EMPTY 0x0010
#define SCARD_STATE_PRESENT 0x0020
#define SCARD_ATTR_ATR_STRING 0x00090303

#define MAX_READERS 8
#define MAX_NAME 128
#define BLOCKS 256

typedef struct
{
	char name[MAX_NAME];
	int hasCard, uidLength, atrLength;
	unsigned char uid[10], atr[33];
	unsigned char blocks[BLOCKS][16];
} Reader;

/* Context and card handles carry a tag; a card handle also holds its reader's index. */
#define CONTEXT_TAG 0x5C000000u
#define CARD_TAG 0x5D000000u

static unsigned counter;
/* Key slots of each reader (volatile memory, as PC/SC part 3 describes) and the sector each card
 * handle is authenticated for. */
static unsigned char keys[MAX_READERS][32][6];
static int keyLoaded[MAX_READERS][32];
static int authenticatedSector[MAX_READERS] = { -1, -1, -1, -1, -1, -1, -1, -1 };

static int ParseHex(const char *text, unsigned char *out, int max)
{
	int count = 0, high = -1;
	for (; *text && count < max; text++)
	{
		int value;
		if (*text >= '0' && *text <= '9') value = *text - '0';
		else if (*text >= 'a' && *text <= 'f') value = *text - 'a' + 10;
		else if (*text >= 'A' && *text <= 'F') value = *text - 'A' + 10;
		else continue;
		if (high < 0) high = value;
		else { out[count++] = (unsigned char)(high << 4 | value); high = -1; }
	}
	return count;
}

/* Reads the readers and cards from the file beside this library; returns their number. */
static int LoadReaders(Reader *readers)
{
	Dl_info info;
	char path[4096], line[512];
	int count = 0;
	if (!dladdr((void *)LoadReaders, &info) || strlen(info.dli_fname) > sizeof(path) - 32) return 0;
	strcpy(path, info.dli_fname);
	char *slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, "winscard-stub.txt");
	FILE *file = fopen(path, "r");
	if (!file) return 0;
	while (fgets(line, sizeof(line), file))
	{
		line[strcspn(line, "\r\n#")] = 0;
		Reader *reader = count > 0 ? &readers[count - 1] : NULL;
		unsigned block;
		int offset = 0;
		if (strncmp(line, "reader ", 7) == 0 && count < MAX_READERS)
		{
			memset(&readers[count], 0, sizeof(Reader));
			snprintf(readers[count++].name, MAX_NAME, "%.127s", line + 7);
		}
		else if (reader && strncmp(line, "uid ", 4) == 0)
		{
			reader->uidLength = ParseHex(line + 4, reader->uid, sizeof(reader->uid));
			reader->hasCard = reader->uidLength > 0;
		}
		else if (reader && strncmp(line, "atr ", 4) == 0)
			reader->atrLength = ParseHex(line + 4, reader->atr, sizeof(reader->atr));
		else if (reader && sscanf(line, "block %u %n", &block, &offset) == 1 && offset > 0 && block < BLOCKS)
			ParseHex(line + offset, reader->blocks[block], 16);
	}
	fclose(file);
	return count;
}

static int SameName(const WCHAR *wide, const char *name)
{
	for (; *wide && *name; wide++, name++)
		if (*wide != (unsigned char)*name) return 0;
	return *wide == 0 && *name == 0;
}

static int FindReader(Reader *readers, int count, const WCHAR *name)
{
	for (int i = 0; name && i < count; i++)
		if (SameName(name, readers[i].name)) return i;
	return -1;
}

static int ValidContext(SCARDHANDLE context)
{
	return (context & 0xFF000000u) == CONTEXT_TAG;
}

/* Gives the reader of a card handle if that reader still holds a card, else -1. */
static int CardReader(SCARDHANDLE card, Reader *readers)
{
	int index = (int)(card >> 16 & 0xFF);
	if ((card & 0xFF000000u) != CARD_TAG || index >= MAX_READERS) return -2;
	return index < LoadReaders(readers) && readers[index].hasCard ? index : -1;
}

LONG SCardEstablishContext(DWORD scope, const void *reserved1, const void *reserved2, SCARDHANDLE *context)
{
	if (!context) return SCARD_E_INVALID_PARAMETER;
	*context = CONTEXT_TAG | (__sync_add_and_fetch(&counter, 1) & 0xFFFFFF);
	return SCARD_S_SUCCESS;
}

LONG SCardReleaseContext(SCARDHANDLE context)
{
	return ValidContext(context) ? SCARD_S_SUCCESS : SCARD_E_INVALID_HANDLE;
}

/* Names as a multi-string: each ends with NUL and the list with one more NUL. */
LONG SCardListReaders(SCARDHANDLE context, const WCHAR *groups, WCHAR *names, DWORD *length)
{
	Reader readers[MAX_READERS];
	if (!ValidContext(context)) return SCARD_E_INVALID_HANDLE;
	if (!length) return SCARD_E_INVALID_PARAMETER;
	int count = LoadReaders(readers);
	if (count == 0) return SCARD_E_NO_READERS_AVAILABLE;
	DWORD needed = 1;
	for (int i = 0; i < count; i++) needed += strlen(readers[i].name) + 1;
	if (names && *length < needed) { *length = needed; return SCARD_E_INSUFFICIENT_BUFFER; }
	*length = needed;
	if (names)
	{
		for (int i = 0; i < count; i++)
			for (const char *c = readers[i].name; ; c++) { *names++ = (unsigned char)*c; if (!*c) break; }
		*names = 0;
	}
	return SCARD_S_SUCCESS;
}

LONG SCardConnect(SCARDHANDLE context, const WCHAR *name, DWORD shareMode, DWORD protocols, SCARDHANDLE *card, DWORD *activeProtocol)
{
	Reader readers[MAX_READERS];
	if (!ValidContext(context)) return SCARD_E_INVALID_HANDLE;
	if (!card || !activeProtocol) return SCARD_E_INVALID_PARAMETER;
	int index = FindReader(readers, LoadReaders(readers), name);
	if (index < 0) return SCARD_E_UNKNOWN_READER;
	if (!readers[index].hasCard) return SCARD_W_REMOVED_CARD;
	/* A contactless card talks T=1 (2); T=0 (1) is given only if asked for alone. */
	if (!(protocols & 3)) return SCARD_E_PROTO_MISMATCH;
	*activeProtocol = protocols & 2 ? 2 : 1;
	*card = CARD_TAG | (DWORD)index << 16 | (__sync_add_and_fetch(&counter, 1) & 0xFFFF);
	return SCARD_S_SUCCESS;
}

LONG SCardDisconnect(SCARDHANDLE card, DWORD disposition)
{
	if ((card & 0xFF000000u) != CARD_TAG) return SCARD_E_INVALID_HANDLE;
	authenticatedSector[card >> 16 & 0xFF & (MAX_READERS - 1)] = -1;
	return SCARD_S_SUCCESS;
}

LONG SCardGetAttrib(SCARDHANDLE card, DWORD attribute, unsigned char *buffer, DWORD *length)
{
	Reader readers[MAX_READERS];
	int index = CardReader(card, readers);
	if (index == -2) return SCARD_E_INVALID_HANDLE;
	if (index < 0) return SCARD_W_REMOVED_CARD;
	if (!length) return SCARD_E_INVALID_PARAMETER;
	if (attribute != SCARD_ATTR_ATR_STRING || readers[index].atrLength == 0) return SCARD_E_UNSUPPORTED_FEATURE;
	DWORD needed = readers[index].atrLength;
	if (buffer && *length < needed) { *length = needed; return SCARD_E_INSUFFICIENT_BUFFER; }
	*length = needed;
	if (buffer) memcpy(buffer, readers[index].atr, needed);
	return SCARD_S_SUCCESS;
}

/* Runs one command APDU on the card of the given reader; returns the length of the response. */
static int Execute(Reader *reader, int index, const unsigned char *command, DWORD length, unsigned char *response)
{
	unsigned char ins = command[1], p1 = command[2], p2 = command[3];
	int le = length == 5 ? (command[4] ? command[4] : 256) : 0;
	int n = 0;
	if (command[0] != 0xFF) { response[0] = 0x6E; response[1] = 0x00; return 2; }
	switch (ins)
	{
	case 0xCA: /* get data: P1 00 gives the UID */
		if (p1 != 0x00) { response[0] = 0x6A; response[1] = 0x81; return 2; }
		n = le == 256 || le > reader->uidLength ? reader->uidLength : le;
		memcpy(response, reader->uid, n);
		break;
	case 0x82: /* load key: P2 key slot, Lc 6 */
		if (length != 11 || command[4] != 6) { response[0] = 0x69; response[1] = 0x89; return 2; }
		if (p2 >= 32) { response[0] = 0x69; response[1] = 0x88; return 2; }
		memcpy(keys[index][p2], command + 5, 6);
		keyLoaded[index][p2] = 1;
		break;
	case 0x86: /* general authenticate: 01 00 block keytype slot */
	{
		if (length != 10 || command[4] != 5 || command[5] != 0x01) { response[0] = 0x67; response[1] = 0x00; return 2; }
		unsigned block = command[7], type = command[8], slot = command[9];
		const unsigned char *trailer = reader->blocks[block | 3];
		authenticatedSector[index] = -1;
		if (slot >= 32 || !keyLoaded[index][slot] || (type != 0x60 && type != 0x61) ||
			memcmp(keys[index][slot], type == 0x60 ? trailer : trailer + 10, 6) != 0)
		{
			response[0] = 0x63; response[1] = 0x00; return 2;
		}
		authenticatedSector[index] = (int)(block / 4);
		break;
	}
	case 0xB0: /* read binary: P2 block, Le up to 16 */
		if (p1 != 0x00 || authenticatedSector[index] != p2 / 4) { response[0] = 0x69; response[1] = 0x82; return 2; }
		n = le == 256 || le > 16 ? 16 : le;
		memcpy(response, reader->blocks[p2], n);
		break;
	default:
		response[0] = 0x6D; response[1] = 0x00; return 2;
	}
	response[n] = 0x90;
	response[n + 1] = 0x00;
	return n + 2;
}

LONG SCardTransmit(SCARDHANDLE card, const SCARD_IO_REQUEST *sendPci, const unsigned char *sendBuffer, DWORD sendLength,
	SCARD_IO_REQUEST *receivePci, unsigned char *receiveBuffer, DWORD *receiveLength)
{
	Reader readers[MAX_READERS];
	unsigned char response[260];
	int index = CardReader(card, readers);
	if (index == -2) return SCARD_E_INVALID_HANDLE;
	if (index < 0) return SCARD_W_REMOVED_CARD;
	if (!sendPci || !sendBuffer || sendLength < 4 || !receiveBuffer || !receiveLength) return SCARD_E_INVALID_PARAMETER;
	DWORD n = (DWORD)Execute(&readers[index], index, sendBuffer, sendLength, response);
	if (*receiveLength < n) return SCARD_E_INSUFFICIENT_BUFFER;
	memcpy(receiveBuffer, response, n);
	*receiveLength = n;
	return SCARD_S_SUCCESS;
}

/* Reports each reader's state; waits up to the timeout (ms, 0xFFFFFFFF without end) until one
 * differs from the state the caller knows. */
LONG SCardGetStatusChange(SCARDHANDLE context, DWORD timeout, SCARD_READERSTATEW *states, DWORD count)
{
	Reader readers[MAX_READERS];
	if (!ValidContext(context)) return SCARD_E_INVALID_HANDLE;
	if (!states && count > 0) return SCARD_E_INVALID_PARAMETER;
	for (DWORD waited = 0; ; waited += 50)
	{
		int total = LoadReaders(readers), changed = 0;
		for (DWORD i = 0; i < count; i++)
		{
			SCARD_READERSTATEW *state = &states[i];
			if (state->dwCurrentState & SCARD_STATE_IGNORE) continue;
			int index = FindReader(readers, total, state->szReader);
			if (index < 0)
			{
				state->dwEventState = SCARD_STATE_UNKNOWN | SCARD_STATE_CHANGED;
				return SCARD_E_UNKNOWN_READER;
			}
			Reader *reader = &readers[index];
			DWORD now = reader->hasCard ? SCARD_STATE_PRESENT : SCARD_STATE_EMPTY;
			state->cbAtr = reader->hasCard ? reader->atrLength : 0;
			memcpy(state->rgbAtr, reader->atr, state->cbAtr);
			if ((state->dwCurrentState & (SCARD_STATE_EMPTY | SCARD_STATE_PRESENT)) != now) { now |= SCARD_STATE_CHANGED; changed = 1; }
			state->dwEventState = now;
		}
		if (changed) return SCARD_S_SUCCESS;
		if (timeout != 0xFFFFFFFFu && waited >= timeout) return SCARD_E_TIMEOUT;
		usleep(timeout != 0xFFFFFFFFu && timeout - waited < 50 ? (timeout - waited) * 1000 : 50000);
	}
}
