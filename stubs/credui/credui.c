/*
 * Stand-in for the Windows credential dialog (credui.dll), for running the program under Mono
 * on this machine; it is not the Windows dialog. Mono loads it as libcredui.so for
 * DllImport("credui.dll"). It exports the one function the program calls: it shows the caption
 * and message on the terminal, reads the user name and then the password from standard input,
 * one line each, and reports a cancel (ERROR_CANCELLED) at end of input.
 */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

#define NO_ERROR 0
#define ERROR_CANCELLED 1223

typedef struct {
	int cbSize;
	void *hwndParent;
	const uint16_t *pszMessageText;
	const uint16_t *pszCaptionText;
	void *hbmBanner;
} CREDUI_INFOW;

/* Writes a UTF-16 string to f as UTF-8. */
static void put_utf16(FILE *f, const uint16_t *s)
{
	for (; s && *s; s++) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		if (c < 0x80) {
			fputc(c, f);
		} else if (c < 0x800) {
			fputc(0xC0 | c >> 6, f); fputc(0x80 | (c & 0x3F), f);
		} else if (c < 0x10000) {
			fputc(0xE0 | c >> 12, f); fputc(0x80 | (c >> 6 & 0x3F), f); fputc(0x80 | (c & 0x3F), f);
		} else {
			fputc(0xF0 | c >> 18, f); fputc(0x80 | (c >> 12 & 0x3F), f);
			fputc(0x80 | (c >> 6 & 0x3F), f); fputc(0x80 | (c & 0x3F), f);
		}
	}
}

/* The six bits of the next continuation byte; one cut off by the line's end counts as 0 and is not passed. */
static uint32_t cont(const unsigned char **p)
{
	return **p ? *(*p)++ & 0x3F : 0;
}

/* Reads one line of UTF-8 from standard input into a UTF-16 buffer of max units; 0 at end of input. */
static int read_line(uint16_t *out, unsigned int max)
{
	char line[1024];
	unsigned int n = 0;
	const unsigned char *p;

	if (!fgets(line, sizeof line, stdin))
		return 0;
	line[strcspn(line, "\r\n")] = 0;
	for (p = (const unsigned char *)line; *p && n + 2 < max; ) {
		uint32_t c = *p++;
		if (c >= 0xF0) {
			c = (c & 0x07) << 18; c |= cont(&p) << 12; c |= cont(&p) << 6; c |= cont(&p);
		} else if (c >= 0xE0) {
			c = (c & 0x0F) << 12; c |= cont(&p) << 6; c |= cont(&p);
		} else if (c >= 0xC0) {
			c = (c & 0x1F) << 6; c |= cont(&p);
		}
		if (c >= 0x10000) {
			out[n++] = 0xD800 + ((c - 0x10000) >> 10);
			out[n++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
		} else {
			out[n++] = c;
		}
	}
	out[n] = 0;
	return 1;
}

int CredUIPromptForCredentialsW(CREDUI_INFOW *info, const uint16_t *target, void *reserved, int authError,
				uint16_t *userName, unsigned int maxUserName, uint16_t *password, unsigned int maxPassword,
				int *save, unsigned int flags)
{
	(void)reserved; (void)authError; (void)flags;

	if (info) {
		put_utf16(stderr, info->pszCaptionText);
		fputc('\n', stderr);
		put_utf16(stderr, info->pszMessageText);
		fputc('\n', stderr);
	}
	fputs("User (", stderr);
	put_utf16(stderr, target);
	fputs("): ", stderr);
	fflush(stderr);
	if (!read_line(userName, maxUserName))
		return ERROR_CANCELLED;

	fputs("Password: ", stderr);
	fflush(stderr);
	if (!read_line(password, maxPassword))
		return ERROR_CANCELLED;

	if (save)
		*save = 0;
	return NO_ERROR;
}
