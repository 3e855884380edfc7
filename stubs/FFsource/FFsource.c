/*
 * FFsource.c - stand-in for FFsource.dll, the native renderer of FFsplit.
 *
 * On Windows FFsource.dll composes the canvases and feeds the encoder. This
 * stand-in, built as libFFsource.so for Mono on Linux, draws nothing. It keeps
 * the state that FFsplit reads back (canvases, layers, the selection, the
 * editor's mouse state, device lists), finds the X window under a point for
 * the window picker, writes the log, and relays the encoder's MPEG-TS stream
 * from one FIFO to the other. The README names it with the other stand-ins in
 * stubs/.
 *
 * Build: gcc -shared -fPIC -O2 -o out/libFFsource.so stubs/FFsource/FFsource.c -lpthread -lX11
 *
 * The exports are the 74 DllImports of src/Core/FFsource.cs. As Mono marshals
 * them: a string is UTF-16 (const uint16_t *) and may be NULL, a C# bool
 * parameter is a 4-byte int, a bool return (MarshalAs I1) is one byte, and a
 * StringBuilder is a caller-allocated UTF-16 buffer without a length.
 *
 * Apart from LogOutputExternal, FFsplit makes every call from its UI thread,
 * so the canvas and layer state has no lock of its own. RendererLock is a
 * recursive mutex that only the C# side uses; the log and the pipe have their
 * own mutexes.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <signal.h>
#include <stdarg.h>
#include <stdatomic.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <time.h>
#include <unistd.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define EXPORT __attribute__((visibility("default")))

/* FFsource.LAYER_ERROR */
#define LAYER_SUCCESS 1
#define LAYER_FAILED 0
#define LAYER_NOT_SUPPORTED (-1)
#define LAYER_INVALID_REGION (-2)
#define LAYER_FILE_NOT_FOUND (-3)
#define LAYER_UNSUPPORTED_CAPS (-4)
#define LAYER_DEVICE_NOT_FOUND (-5)

/* Capacities of the StringBuilders that FFsplit passes. */
#define LIST_CAPACITY 2048           /* device, adapter and endpoint lists */
#define RESOLUTION_CAPACITY (12 * 1024)
#define PINS_CAPACITY 1024
#define WINDOW_TEXT_CAPACITY 1024    /* the window picker's name and process */

#define DEFAULT_CANVAS_W 1280        /* used until RendererStart gives the size */
#define DEFAULT_CANVAS_H 720
#define DEFAULT_IMAGE_W 320
#define DEFAULT_IMAGE_H 240
#define WINDOW_W 640
#define WINDOW_H 480
#define NOWPLAYING_W 400
#define NOWPLAYING_H 40
#define TEXT_CHAR_W 12               /* natural text size per character and line */
#define TEXT_LINE_H 24
#define TEXT_READ_MAX (64 * 1024)    /* bytes of a text file measured */

#define HANDLE_SIZE 8                /* editor: width of the resize border */
#define SNAP_DISTANCE 10             /* editor: snap to the canvas edge within */
#define MIN_LAYER_SIZE 2

#define CAMERA_NAME "Stand-in Camera"

/* Cursor codes of GetEditorMouseState (MainForm.UpdateEditorCursor). */
enum cursor {
    CURSOR_NONE, CURSOR_MOVE,
    CURSOR_TOP_LEFT, CURSOR_TOP, CURSOR_TOP_RIGHT,
    CURSOR_LEFT, CURSOR_RIGHT,
    CURSOR_BOTTOM_LEFT, CURSOR_BOTTOM, CURSOR_BOTTOM_RIGHT,
    CURSOR_CROP
};

enum layer_type {
    LAYER_PLAIN, LAYER_SCREEN, LAYER_IMAGE, LAYER_TEXT, LAYER_NOWPLAYING, LAYER_DIRECTSHOW
};

struct layer {
    int type;
    int x, y, w, h;
    float aspect;
    int visible, locked;
    float alpha;
    int natural_w, natural_h;        /* LayerResetSize and zero-size adds */
    int clip_x, clip_y;              /* text boundaries (GetLayerBoundaries) */
};

struct canvas {
    struct layer *layers;            /* index 0 is the top layer */
    int count, capacity;
};

/* Modes of the stand-in camera, listed by GetDirectShowDeviceResolutions. */
static const struct {
    const char *format;
    int w, h, fps;
} camera_modes[] = {
    { "RGB", 640, 480, 30 },
    { "RGB", 1280, 720, 30 },
    { "RGB", 1280, 720, 60 },
    { "RGB", 1920, 1080, 30 },
    { "YUY2", 640, 480, 30 },
    { "YUY2", 1280, 720, 30 },
};
#define CAMERA_MODE_COUNT ((int)(sizeof camera_modes / sizeof camera_modes[0]))

static const char *const image_extensions[] = {
    "bmp", "jpg", "jpeg", "png", "dds", "tiff", "tif", "gif", "hdp", "jxr", "wdp"
};
#define IMAGE_EXTENSION_COUNT ((int)(sizeof image_extensions / sizeof image_extensions[0]))

static pthread_mutex_t renderer_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

static struct canvas *canvases;
static int canvas_count, canvas_capacity;
static int edit_canvas = -1, output_canvas = -1;
static int selected_layer = -1;       /* plain index, not shifted when a layer is inserted */
static int canvas_w = DEFAULT_CANVAS_W, canvas_h = DEFAULT_CANVAS_H;

static struct {
    int show_stats, preview, snapping, keep_aspect, force_move, alt;
} editor = { 0, 1, 0, 1, 0, 0 };

static struct {
    int x, y;
    int inside;                      /* between EditorMouseMove and EditorMouseLeave */
    int left, right;
    int drag;                        /* cursor code of the running left drag */
    int start_x, start_y;
    struct layer start;              /* the dragged layer when the drag began */
} mouse;

/* ---------------------------------------------------------------- strings */

static size_t u16_length(const uint16_t *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    return n;
}

/* Returns a malloc'd UTF-8 copy; NULL becomes "". NULL only when out of memory. */
static char *utf8_from_utf16(const uint16_t *s)
{
    size_t n = u16_length(s);
    char *out = malloc(n * 3 + 1);
    char *p = out;

    if (!out)
        return NULL;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];

        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        } else if (c >= 0xD800 && c <= 0xDFFF) {
            c = 0xFFFD;
        }
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = '\0';
    return out;
}

/* A Windows path from FFsplit as a local path: '\\' becomes '/'. */
static char *path_from_utf16(const uint16_t *s)
{
    char *path = utf8_from_utf16(s);

    for (char *p = path; p && *p; p++)
        if (*p == '\\')
            *p = '/';
    return path;
}

static int u16_equals(const uint16_t *s, const char *ascii)
{
    size_t i = 0;

    if (!s)
        return ascii[0] == '\0';
    for (; s[i] && ascii[i]; i++)
        if (s[i] != (unsigned char)ascii[i])
            return 0;
    return s[i] == 0 && ascii[i] == '\0';
}

/* Copies ASCII text into a StringBuilder buffer of the given capacity. */
static void put_text(uint16_t *buffer, size_t capacity, const char *text)
{
    size_t i = 0;

    if (!buffer || capacity == 0)
        return;
    for (; text[i] && i + 1 < capacity; i++)
        buffer[i] = (unsigned char)text[i];
    buffer[i] = 0;
}

/* -------------------------------------------------------------------- log */

static pthread_mutex_t log_lock = PTHREAD_MUTEX_INITIALIZER;
static FILE *log_file;

/* Appends one line; before RendererInitLogger the line goes to stderr. */
static void log_line(const char *line)
{
    pthread_mutex_lock(&log_lock);
    FILE *f = log_file ? log_file : stderr;
    fputs(line, f);
    fputc('\n', f);
    fflush(f);
    pthread_mutex_unlock(&log_lock);
}

static void log_message(const char *format, ...) __attribute__((format(printf, 1, 2)));

static void log_message(const char *format, ...)
{
    char line[512];
    va_list args;
    int n = snprintf(line, sizeof line, "FFsource: ");

    va_start(args, format);
    vsnprintf(line + n, sizeof line - n, format, args);
    va_end(args);
    log_line(line);
}

EXPORT void RendererInitLogger(const uint16_t *logPath)
{
    char *path = path_from_utf16(logPath);
    FILE *f = path && path[0] ? fopen(path, "ae") : NULL;
    int error = f ? 0 : path && path[0] ? errno : ENOENT;

    pthread_mutex_lock(&log_lock);
    if (log_file)
        fclose(log_file);
    log_file = f;
    pthread_mutex_unlock(&log_lock);
    if (!f)
        log_message("cannot open log file '%s': %s", path ? path : "", strerror(error));
    free(path);
}

EXPORT void LogOutputExternal(const uint16_t *line)
{
    char *text = utf8_from_utf16(line);

    if (text)
        log_line(text);
    free(text);
}

/* --------------------------------------------------------- canvas & layers */

static struct canvas *canvas_at(int index)
{
    return index >= 0 && index < canvas_count ? &canvases[index] : NULL;
}

/* Layer calls act on the edit canvas. */
static struct layer *layer_at(int index)
{
    struct canvas *c = canvas_at(edit_canvas);

    return c && index >= 0 && index < c->count ? &c->layers[index] : NULL;
}

static int layer_count(void)
{
    struct canvas *c = canvas_at(edit_canvas);

    return c ? c->count : 0;
}

static int is_text(const struct layer *l)
{
    return l->type == LAYER_TEXT || l->type == LAYER_NOWPLAYING;
}

static int round_positive(float v)
{
    return v < 1.0f ? 1 : (int)(v + 0.5f);
}

/* NaN and infinities fail these comparisons. */
static int valid_ratio(float a)
{
    return a > 0.0f && a < 1.0e6f;
}

/* Alpha limited to 0..1; NaN counts as opaque. */
static float clamp_alpha(float a)
{
    if (a > 1.0f)
        return 1.0f;
    if (a >= 0.0f)
        return a;
    return a < 0.0f ? 0.0f : 1.0f;
}

/* Moves element from to position to, shifting the ones between (like C#'s Remove+Insert). */
static void move_item(void *base, size_t size, int from, int to)
{
    unsigned char *items = base;
    unsigned char saved[size];

    memcpy(saved, items + from * size, size);
    if (from < to)
        memmove(items + from * size, items + (from + 1) * size, (to - from) * size);
    else
        memmove(items + (to + 1) * size, items + to * size, (from - to) * size);
    memcpy(items + to * size, saved, size);
}

/* Where index i ends up after move_item(from, to). */
static int moved_index(int i, int from, int to)
{
    if (i == from)
        return to;
    if (from < to && i > from && i <= to)
        return i - 1;
    if (from > to && i >= to && i < from)
        return i + 1;
    return i;
}

static void end_drag(void)
{
    mouse.drag = CURSOR_NONE;
}

static void clear_canvases(void)
{
    for (int i = 0; i < canvas_count; i++)
        free(canvases[i].layers);
    free(canvases);
    canvases = NULL;
    canvas_count = canvas_capacity = 0;
    edit_canvas = output_canvas = -1;
    selected_layer = -1;
    end_drag();
}

/* Inserts a new layer built from source (type, natural size, clip) into the edit canvas. */
static int insert_layer(int index, int x, int y, int w, int h, const struct layer *source)
{
    struct canvas *c = canvas_at(edit_canvas);
    struct layer l = *source;

    if (!c) {
        log_message("layer not added: there is no edit canvas");
        return LAYER_FAILED;
    }
    if (c->count == c->capacity) {
        int capacity = c->capacity ? c->capacity * 2 : 8;
        struct layer *layers = realloc(c->layers, capacity * sizeof *layers);

        if (!layers)
            return LAYER_FAILED;
        c->layers = layers;
        c->capacity = capacity;
    }
    if (index < 0)
        index = 0;
    if (index > c->count)
        index = c->count;
    if (w <= 0 || h <= 0) {
        w = l.natural_w;
        h = l.natural_h;
    }
    l.x = x;
    l.y = y;
    l.w = w;
    l.h = h;
    l.aspect = (float)w / h;
    l.visible = 1;
    l.locked = 0;
    l.alpha = 1.0f;
    memmove(&c->layers[index + 1], &c->layers[index], (c->count - index) * sizeof *c->layers);
    c->layers[index] = l;
    c->count++;
    return LAYER_SUCCESS;
}

/* Edit*: takes the new source, keeps position, size, visibility, lock and alpha. */
static int replace_source(int index, const struct layer *source)
{
    struct layer *l = layer_at(index);

    if (!l)
        return LAYER_FAILED;
    l->type = source->type;
    l->natural_w = source->natural_w;
    l->natural_h = source->natural_h;
    l->clip_x = source->clip_x;
    l->clip_y = source->clip_y;
    return LAYER_SUCCESS;
}

/* ------------------------------------------------------------ layer sources */

static int screen_source(struct layer *l, int captureType, int left, int top, int right, int bottom)
{
    memset(l, 0, sizeof *l);
    l->type = LAYER_SCREEN;
    switch (captureType) {
    case 1:                          /* monitor */
        l->natural_w = right - left;
        l->natural_h = bottom - top;
        if (l->natural_w <= 0 || l->natural_h <= 0) {
            l->natural_w = canvas_w;
            l->natural_h = canvas_h;
        }
        return LAYER_SUCCESS;
    case 2:                          /* region */
        l->natural_w = right - left;
        l->natural_h = bottom - top;
        return l->natural_w > 0 && l->natural_h > 0 ? LAYER_SUCCESS : LAYER_INVALID_REGION;
    case 3:                          /* window */
        l->natural_w = WINDOW_W;
        l->natural_h = WINDOW_H;
        return LAYER_SUCCESS;
    default:
        return LAYER_FAILED;
    }
}

static uint32_t read_be16(const unsigned char *p) { return (uint32_t)p[0] << 8 | p[1]; }
static uint32_t read_le16(const unsigned char *p) { return (uint32_t)p[1] << 8 | p[0]; }
static uint32_t read_be32(const unsigned char *p) { return read_be16(p) << 16 | read_be16(p + 2); }
static uint32_t read_le32(const unsigned char *p) { return read_le16(p + 2) << 16 | read_le16(p); }

/* Walks the JPEG markers from after SOI to the first frame header. */
static int jpeg_size(FILE *f, uint32_t *w, uint32_t *h)
{
    unsigned char b[5];
    int c;

    if (fseek(f, 2, SEEK_SET) != 0)
        return 0;
    for (;;) {
        if ((c = fgetc(f)) == EOF)
            return 0;
        if (c != 0xFF)
            continue;
        do
            c = fgetc(f);
        while (c == 0xFF);
        if (c == EOF || c == 0xD9 || c == 0xDA)   /* end of image, start of scan */
            return 0;
        if (c == 0x01 || (c >= 0xD0 && c <= 0xD8))  /* markers without a length */
            continue;
        if (fread(b, 1, 2, f) != 2 || read_be16(b) < 2)
            return 0;
        if (c >= 0xC0 && c <= 0xCF && c != 0xC4 && c != 0xC8 && c != 0xCC) {
            if (fread(b, 1, 5, f) != 5)
                return 0;
            *h = read_be16(b + 1);
            *w = read_be16(b + 3);
            return 1;
        }
        if (fseek(f, (long)read_be16(b) - 2, SEEK_CUR) != 0)
            return 0;
    }
}

/* Reads the size from a PNG, GIF, BMP or JPEG header. */
static int image_size(const char *path, int *width, int *height)
{
    FILE *f = fopen(path, "rbe");
    unsigned char b[26];
    uint32_t w = 0, h = 0;
    size_t n;
    int found = 0;

    if (!f)
        return 0;
    n = fread(b, 1, sizeof b, f);
    if (n >= 24 && memcmp(b, "\x89PNG\r\n\x1a\n", 8) == 0) {
        w = read_be32(b + 16);
        h = read_be32(b + 20);
        found = 1;
    } else if (n >= 10 && (memcmp(b, "GIF87a", 6) == 0 || memcmp(b, "GIF89a", 6) == 0)) {
        w = read_le16(b + 6);
        h = read_le16(b + 8);
        found = 1;
    } else if (n >= 26 && b[0] == 'B' && b[1] == 'M') {
        if (read_le32(b + 14) == 12) {          /* BITMAPCOREHEADER */
            w = read_le16(b + 18);
            h = read_le16(b + 20);
        } else {
            int32_t bh = (int32_t)read_le32(b + 22);

            w = read_le32(b + 18);
            h = bh < 0 ? (uint32_t)-(int64_t)bh : (uint32_t)bh;
        }
        found = 1;
    } else if (n >= 4 && b[0] == 0xFF && b[1] == 0xD8) {
        found = jpeg_size(f, &w, &h);
    }
    fclose(f);
    if (!found || w == 0 || h == 0 || w > 65535 || h > 65535)
        return 0;
    *width = (int)w;
    *height = (int)h;
    return 1;
}

static int is_regular_file(const char *path)
{
    struct stat st;

    return path[0] && stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

static int known_image_extension(const char *path)
{
    const char *slash = strrchr(path, '/');
    const char *dot = strrchr(path, '.');

    if (!dot || (slash && dot < slash))
        return 0;
    for (int i = 0; i < IMAGE_EXTENSION_COUNT; i++)
        if (strcasecmp(dot + 1, image_extensions[i]) == 0)
            return 1;
    return 0;
}

/*
 * A local image must exist and have an image extension. A remote image is a
 * download that may not exist yet and has a random extension, so it is taken
 * as it is.
 */
static int image_source(struct layer *l, const uint16_t *file, int remote)
{
    char *path = path_from_utf16(file);
    int result = LAYER_SUCCESS;

    memset(l, 0, sizeof *l);
    l->type = LAYER_IMAGE;
    l->natural_w = DEFAULT_IMAGE_W;
    l->natural_h = DEFAULT_IMAGE_H;
    if (!path)
        return LAYER_FAILED;
    if (!remote && !is_regular_file(path))
        result = LAYER_FILE_NOT_FOUND;
    else if (!remote && !known_image_extension(path))
        result = LAYER_NOT_SUPPORTED;
    if (result == LAYER_SUCCESS && is_regular_file(path))
        image_size(path, &l->natural_w, &l->natural_h);
    if (result != LAYER_SUCCESS)
        log_message("image '%s' rejected (%d)", path, result);
    free(path);
    return result;
}

struct text_measure {
    int lines, longest, current;
};

static void measure_char(struct text_measure *m, uint32_t c)
{
    if (c == '\n') {
        m->lines++;
        if (m->current > m->longest)
            m->longest = m->current;
        m->current = 0;
    } else if (c != '\r') {
        m->current++;
    }
}

static void measure_end(struct text_measure *m, int *w, int *h)
{
    if (m->current > 0 || m->lines == 0)
        measure_char(m, '\n');
    *w = (m->longest > 0 ? m->longest : 1) * TEXT_CHAR_W;
    *h = m->lines * TEXT_LINE_H;
}

/* A text file in UTF-8 or UTF-16LE (with its byte order mark). */
static void measure_file(struct text_measure *m, const char *path)
{
    FILE *f = fopen(path, "rbe");
    unsigned char *data;
    size_t n, i = 0;

    if (!f)
        return;
    data = malloc(TEXT_READ_MAX);
    n = data ? fread(data, 1, TEXT_READ_MAX, f) : 0;
    fclose(f);
    if (n >= 2 && data[0] == 0xFF && data[1] == 0xFE) {
        for (i = 2; i + 1 < n; i += 2) {
            uint32_t c = read_le16(data + i);

            if (c < 0xDC00 || c > 0xDFFF)     /* count a surrogate pair once */
                measure_char(m, c);
        }
    } else {
        if (n >= 3 && memcmp(data, "\xEF\xBB\xBF", 3) == 0)
            i = 3;
        for (; i < n; i++)
            if ((data[i] & 0xC0) != 0x80)     /* count a UTF-8 sequence once */
                measure_char(m, data[i]);
    }
    free(data);
}

/* reloadMs >= 0: textOrPath is a file (possibly an empty download path); else literal text. */
static int text_source(struct layer *l, const uint16_t *textOrPath, int reloadMs, int clipX, int clipY)
{
    struct text_measure m = { 0, 0, 0 };

    memset(l, 0, sizeof *l);
    l->type = LAYER_TEXT;
    l->clip_x = clipX;
    l->clip_y = clipY;
    if (reloadMs >= 0) {
        char *path = path_from_utf16(textOrPath);

        if (path && is_regular_file(path))
            measure_file(&m, path);
        free(path);
    } else {
        for (const uint16_t *p = textOrPath; p && *p; p++)
            if (*p < 0xDC00 || *p > 0xDFFF)
                measure_char(&m, *p);
    }
    measure_end(&m, &l->natural_w, &l->natural_h);
    return LAYER_SUCCESS;
}

static int nowplaying_source(struct layer *l, int clipX, int clipY)
{
    memset(l, 0, sizeof *l);
    l->type = LAYER_NOWPLAYING;
    l->natural_w = NOWPLAYING_W;
    l->natural_h = NOWPLAYING_H;
    l->clip_x = clipX;
    l->clip_y = clipY;
    return LAYER_SUCCESS;
}

static int camera_has_format(const uint16_t *format)
{
    for (int i = 0; i < CAMERA_MODE_COUNT; i++)
        if (u16_equals(format, camera_modes[i].format))
            return 1;
    return 0;
}

static int directshow_source(struct layer *l, const uint16_t *device, int w, int h, float fps,
                             const uint16_t *format)
{
    memset(l, 0, sizeof *l);
    l->type = LAYER_DIRECTSHOW;
    l->natural_w = w;
    l->natural_h = h;
    if (!u16_equals(device, CAMERA_NAME))
        return LAYER_DEVICE_NOT_FOUND;
    if (!camera_has_format(format))
        return LAYER_NOT_SUPPORTED;
    for (int i = 0; i < CAMERA_MODE_COUNT; i++) {
        float delta = fps - (float)camera_modes[i].fps;

        if (u16_equals(format, camera_modes[i].format) && camera_modes[i].w == w &&
            camera_modes[i].h == h && delta > -0.01f && delta < 0.01f)
            return LAYER_SUCCESS;
    }
    return LAYER_UNSUPPORTED_CAPS;
}

/* --------------------------------------------------------------- renderer */

EXPORT int RendererStart(void *handle, int width, int height, int framerate, const uint16_t *adapter)
{
    (void)handle;
    (void)adapter;
    clear_canvases();
    canvas_w = width > 0 ? width : DEFAULT_CANVAS_W;
    canvas_h = height > 0 ? height : DEFAULT_CANVAS_H;
    log_message("renderer started, canvas %dx%d at %d fps (nothing is drawn)", canvas_w, canvas_h, framerate);
    return 1;
}

EXPORT void RendererStop(void)
{
    clear_canvases();
    log_message("renderer stopped");
}

EXPORT void RendererShowStats(int enabled) { editor.show_stats = enabled != 0; }

/* The encoder pipe is not restarted; PipeStart/PipeKill manage it. */
EXPORT void RendererRestartPipe(void) { }

/* The preview is not drawn, so its window handle is not needed. */
EXPORT void RendererInitSecondaryPreview(void *handle) { (void)handle; }

EXPORT void RendererLock(void) { pthread_mutex_lock(&renderer_lock); }

EXPORT void RendererUnlock(void) { pthread_mutex_unlock(&renderer_lock); }

EXPORT uint8_t IsSupportedHardware(void) { return 1; }

EXPORT int GetGPUAdapterNames(uint16_t *names)
{
    put_text(names, LIST_CAPACITY, "Stand-in Adapter");
    return 1;
}

/* ------------------------------------------------------------------ canvases */

EXPORT uint8_t AddCanvas(int index)
{
    if (canvas_count == canvas_capacity) {
        int capacity = canvas_capacity ? canvas_capacity * 2 : 8;
        struct canvas *grown = realloc(canvases, capacity * sizeof *grown);

        if (!grown)
            return 0;
        canvases = grown;
        canvas_capacity = capacity;
    }
    if (index < 0)
        index = 0;
    if (index > canvas_count)
        index = canvas_count;
    memmove(&canvases[index + 1], &canvases[index], (canvas_count - index) * sizeof *canvases);
    memset(&canvases[index], 0, sizeof *canvases);
    canvas_count++;
    /* The edit and output canvases stay the same canvases. */
    if (edit_canvas >= index)
        edit_canvas++;
    if (output_canvas >= index)
        output_canvas++;
    if (edit_canvas < 0)
        edit_canvas = index;
    if (output_canvas < 0)
        output_canvas = index;
    return 1;
}

EXPORT uint8_t RemoveCanvas(int index)
{
    struct canvas *c = canvas_at(index);

    if (!c)
        return 0;
    free(c->layers);
    memmove(c, c + 1, (canvas_count - index - 1) * sizeof *canvases);
    canvas_count--;
    if (edit_canvas == index) {
        edit_canvas = index < canvas_count ? index : canvas_count - 1;
        selected_layer = -1;
        end_drag();
    } else if (edit_canvas > index) {
        edit_canvas--;
    }
    if (output_canvas == index)
        output_canvas = index < canvas_count ? index : canvas_count - 1;
    else if (output_canvas > index)
        output_canvas--;
    return 1;
}

EXPORT uint8_t ClearCanvas(int index)
{
    struct canvas *c = canvas_at(index);

    if (!c)
        return 0;
    c->count = 0;
    if (index == edit_canvas) {
        selected_layer = -1;
        end_drag();
    }
    return 1;
}

EXPORT uint8_t SetEditCanvas(int index)
{
    if (!canvas_at(index))
        return 0;
    edit_canvas = index;
    selected_layer = -1;
    end_drag();
    return 1;
}

EXPORT uint8_t SetOutputCanvas(int index)
{
    if (!canvas_at(index))
        return 0;
    output_canvas = index;
    return 1;
}

/* FFsplit moves the canvas (Remove+Insert), adjacent or not, so shiftAll needs no handling. */
EXPORT uint8_t SwapCanvas(int index1, int index2, int shiftAll)
{
    (void)shiftAll;
    if (!canvas_at(index1) || !canvas_at(index2))
        return 0;
    if (index1 == index2)
        return 1;
    move_item(canvases, sizeof *canvases, index1, index2);
    edit_canvas = moved_index(edit_canvas, index1, index2);
    output_canvas = moved_index(output_canvas, index1, index2);
    return 1;
}

/* ----------------------------------------------------------------- layers */

EXPORT void SelectLayer(int index)
{
    selected_layer = layer_at(index) ? index : -1;
}

EXPORT int GetSelectedLayer(void)
{
    return layer_at(selected_layer) ? selected_layer : -1;
}

EXPORT void GetLayerOptions(int index, int *x, int *y, int *width, int *height, float *aspectRatio,
                            int *visible, int *locked, float *alpha)
{
    const struct layer *l = layer_at(index);

    *x = l ? l->x : 0;
    *y = l ? l->y : 0;
    *width = l ? l->w : 0;
    *height = l ? l->h : 0;
    *aspectRatio = l ? l->aspect : 0.0f;
    *visible = l ? l->visible : 1;
    *locked = l ? l->locked : 0;
    *alpha = l ? l->alpha : 1.0f;
}

/* New layers send a zero size: then the size and aspect ratio are kept. */
EXPORT void SetLayerOptions(int index, int x, int y, int width, int height, float aspectRatio,
                            int visible, int locked, float alpha)
{
    struct layer *l = layer_at(index);

    if (!l)
        return;
    l->x = x;
    l->y = y;
    if (width > 0 && height > 0) {
        l->w = width;
        l->h = height;
        l->aspect = valid_ratio(aspectRatio) ? aspectRatio : (float)width / height;
    }
    l->visible = visible != 0;
    l->locked = locked != 0;
    l->alpha = clamp_alpha(alpha);
}

EXPORT void GetLayerBoundaries(int index, int *boundaryWidth, int *boundaryHeight)
{
    const struct layer *l = layer_at(index);
    int text = l && is_text(l);

    *boundaryWidth = text ? l->clip_x : -1;
    *boundaryHeight = text ? l->clip_y : -1;
}

EXPORT void SetLayerVisibility(int index, int visible)
{
    struct layer *l = layer_at(index);

    if (l)
        l->visible = visible != 0;
}

EXPORT void SetLayerLocked(int index, int locked)
{
    struct layer *l = layer_at(index);

    if (l)
        l->locked = locked != 0;
}

EXPORT void SetLayerTransparency(int index, float alpha)
{
    struct layer *l = layer_at(index);

    if (l)
        l->alpha = clamp_alpha(alpha);
}

EXPORT void LayerResetSize(int index)
{
    struct layer *l = layer_at(index);

    if (!l)
        return;
    l->w = l->natural_w;
    l->h = l->natural_h;
    l->aspect = (float)l->w / l->h;
}

EXPORT void LayerMoveToCenter(int index)
{
    struct layer *l = layer_at(index);

    if (!l)
        return;
    l->x = (canvas_w - l->w) / 2;
    l->y = (canvas_h - l->h) / 2;
}

/* Largest size with the layer's aspect ratio that fits the canvas, centred. */
EXPORT void LayerFitToCanvas(int index)
{
    struct layer *l = layer_at(index);
    float aspect;

    if (!l)
        return;
    aspect = (float)l->w / l->h;
    l->w = canvas_w;
    l->h = round_positive(canvas_w / aspect);
    if (l->h > canvas_h) {
        l->h = canvas_h;
        l->w = round_positive(canvas_h * aspect);
    }
    l->aspect = aspect;
    LayerMoveToCenter(index);
}

EXPORT uint8_t RemoveLayer(int index)
{
    struct canvas *c = canvas_at(edit_canvas);

    if (!layer_at(index))
        return 0;
    memmove(&c->layers[index], &c->layers[index + 1], (c->count - index - 1) * sizeof *c->layers);
    c->count--;
    if (selected_layer == index)
        selected_layer = -1;
    else if (selected_layer >= c->count)
        selected_layer = c->count - 1;
    end_drag();
    return 1;
}

/* Like SwapCanvas a move; the selection stays a plain index (Renderer.Layer.Paste relies on it). */
EXPORT uint8_t SwapLayer(int index1, int index2, int shiftAll)
{
    struct canvas *c = canvas_at(edit_canvas);

    (void)shiftAll;
    if (!layer_at(index1) || !layer_at(index2))
        return 0;
    if (index1 != index2)
        move_item(c->layers, sizeof *c->layers, index1, index2);
    end_drag();
    return 1;
}

/* Only the placeholder of old FFsplit versions used a plain layer. */
EXPORT int AddLayer(int index, int x, int y, int width, int height)
{
    struct layer l;

    memset(&l, 0, sizeof l);
    l.type = LAYER_PLAIN;
    l.natural_w = DEFAULT_IMAGE_W;
    l.natural_h = DEFAULT_IMAGE_H;
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int AddLayerScreen(int index, int x, int y, int width, int height,
                          int capType, int monitorNum, int screenLeft, int screenTop, int screenRight,
                          int screenBottom, const uint16_t *windowName, const uint16_t *windowProcessName,
                          int captureCursor, int captureClient, int captureLayered, int captureRegion)
{
    struct layer l;
    int result = screen_source(&l, capType, screenLeft, screenTop, screenRight, screenBottom);

    (void)monitorNum, (void)windowName, (void)windowProcessName;
    (void)captureCursor, (void)captureClient, (void)captureLayered, (void)captureRegion;
    if (result != LAYER_SUCCESS)
        return result;
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int EditLayerScreen(int index, int capType, int monitorNum, int screenLeft, int screenTop,
                           int screenRight, int screenBottom, const uint16_t *windowName,
                           const uint16_t *windowProcessName, int captureCursor, int captureClient,
                           int captureLayered, int captureRegion)
{
    struct layer l;
    int result;

    (void)monitorNum, (void)windowName, (void)windowProcessName;
    (void)captureCursor, (void)captureClient, (void)captureLayered, (void)captureRegion;
    if (!layer_at(index))
        return LAYER_FAILED;
    result = screen_source(&l, capType, screenLeft, screenTop, screenRight, screenBottom);
    return result == LAYER_SUCCESS ? replace_source(index, &l) : result;
}

EXPORT int AddLayerImage(int index, int x, int y, int width, int height, const uint16_t *filename,
                         int ignoreAlpha, int reloadInterval, int remoteFile)
{
    struct layer l;
    int result = image_source(&l, filename, remoteFile);

    (void)ignoreAlpha, (void)reloadInterval;
    if (result != LAYER_SUCCESS)
        return result;
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int EditLayerImage(int index, const uint16_t *filename, int ignoreAlpha, int reloadTime, int remoteFile)
{
    struct layer l;
    int result;

    (void)ignoreAlpha, (void)reloadTime;
    if (!layer_at(index))
        return LAYER_FAILED;
    result = image_source(&l, filename, remoteFile);
    return result == LAYER_SUCCESS ? replace_source(index, &l) : result;
}

EXPORT int AddLayerText(int index, int x, int y, int width, int height,
                        int scrollMode, float scrollSpeed, int scrollHoldTime,
                        const uint16_t *text, const uint16_t *fontName, uint32_t fontColor, float outlineSize,
                        uint32_t outlineColor, int bold, int italic, int fit2Text, int clipX, int clipY,
                        int reloadInterval)
{
    struct layer l;

    (void)scrollMode, (void)scrollSpeed, (void)scrollHoldTime, (void)fontName, (void)fontColor;
    (void)outlineSize, (void)outlineColor, (void)bold, (void)italic, (void)fit2Text;
    text_source(&l, text, reloadInterval, clipX, clipY);
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int EditLayerText(int index, int scrollMode, float scrollSpeed, int scrollHoldTime,
                         const uint16_t *text, const uint16_t *fontName, uint32_t fontColor, float outlineSize,
                         uint32_t outlineColor, int bold, int italic, int fit2Text, int clipX, int clipY,
                         int reloadInterval)
{
    struct layer l;

    (void)scrollMode, (void)scrollSpeed, (void)scrollHoldTime, (void)fontName, (void)fontColor;
    (void)outlineSize, (void)outlineColor, (void)bold, (void)italic, (void)fit2Text;
    if (!layer_at(index))
        return LAYER_FAILED;
    text_source(&l, text, reloadInterval, clipX, clipY);
    return replace_source(index, &l);
}

EXPORT int AddLayerTextNowPlaying(int index, int x, int y, int width, int height,
                                  int scrollMode, float scrollSpeed, int scrollHoldTime, int mediaPlayerType,
                                  const uint16_t *fontName, uint32_t fontColor, float outlineSize,
                                  uint32_t outlineColor, int bold, int italic, int fit2Text, int clipX, int clipY,
                                  const uint16_t *formatting)
{
    struct layer l;

    (void)scrollMode, (void)scrollSpeed, (void)scrollHoldTime, (void)mediaPlayerType, (void)fontName;
    (void)fontColor, (void)outlineSize, (void)outlineColor, (void)bold, (void)italic, (void)fit2Text;
    (void)formatting;
    nowplaying_source(&l, clipX, clipY);
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int EditLayerTextNowPlaying(int index, int scrollMode, float scrollSpeed, int scrollHoldTime,
                                   int mediaPlayerType, const uint16_t *fontName, uint32_t fontColor,
                                   float outlineSize, uint32_t outlineColor, int bold, int italic, int fit2Text,
                                   int clipX, int clipY, const uint16_t *formatting)
{
    struct layer l;

    (void)scrollMode, (void)scrollSpeed, (void)scrollHoldTime, (void)mediaPlayerType, (void)fontName;
    (void)fontColor, (void)outlineSize, (void)outlineColor, (void)bold, (void)italic, (void)fit2Text;
    (void)formatting;
    if (!layer_at(index))
        return LAYER_FAILED;
    nowplaying_source(&l, clipX, clipY);
    return replace_source(index, &l);
}

EXPORT int AddLayerDirectShow(int index, int x, int y, int width, int height, const uint16_t *deviceName,
                              int captureWidth, int captureHeight, float framerate, const uint16_t *pixelFormat,
                              int flipHorizontal, int flipVertical)
{
    struct layer l;
    int result = directshow_source(&l, deviceName, captureWidth, captureHeight, framerate, pixelFormat);

    (void)flipHorizontal, (void)flipVertical;
    if (result != LAYER_SUCCESS)
        return result;
    return insert_layer(index, x, y, width, height, &l);
}

EXPORT int EditLayerDirectShow(int index, const uint16_t *deviceName, int captureWidth, int captureHeight,
                               float framerate, const uint16_t *pixelFormat, int flipHorizontal, int flipVertical)
{
    struct layer l;
    int result;

    (void)flipHorizontal, (void)flipVertical;
    if (!layer_at(index))
        return LAYER_FAILED;
    result = directshow_source(&l, deviceName, captureWidth, captureHeight, framerate, pixelFormat);
    return result == LAYER_SUCCESS ? replace_source(index, &l) : result;
}

EXPORT uint8_t LayerTextForceReload(int index)
{
    const struct layer *l = layer_at(index);

    return l && l->type == LAYER_TEXT;
}

/* The stand-in camera has no crossbar, so FFsplit never asks for its pins. */
EXPORT uint8_t LayerDirectShowHasCrossbar(int index) { (void)index; return 0; }

EXPORT uint8_t GetLayerDirectShowCrossbarPins(int index, uint16_t *pinlist)
{
    (void)index;
    put_text(pinlist, PINS_CAPACITY, "");
    return 0;
}

EXPORT uint8_t SetLayerDirectShowCrossbarRouting(int index, int inPin, int outPin)
{
    (void)index, (void)inPin, (void)outPin;
    return 0;
}

/* ----------------------------------------------------------------- editor */

EXPORT void SetEditKeepAspectRatio(int keepAspectRatio) { editor.keep_aspect = keepAspectRatio != 0; }
EXPORT void SetEditSnapping(int enableSnapping) { editor.snapping = enableSnapping != 0; }
EXPORT void SetEditForceMove(int forceMove) { editor.force_move = forceMove != 0; }
EXPORT void SetEditKeyModifierAlt(int altPressed) { editor.alt = altPressed != 0; }
EXPORT void SetEditPreview(int enable) { editor.preview = enable != 0; }

/* Nothing is drawn, so the preview sizes are not needed. */
EXPORT void SetPreviewSize(int width, int height) { (void)width, (void)height; }
EXPORT void SetSecondaryPreviewSize(int width, int height) { (void)width, (void)height; }

static int contains(const struct layer *l, int x, int y)
{
    return x >= l->x && x < l->x + l->w && y >= l->y && y < l->y + l->h;
}

/* Topmost visible layer of the edit canvas under (x, y), or -1. */
static int topmost_at(int x, int y)
{
    for (int i = 0; i < layer_count(); i++) {
        const struct layer *l = layer_at(i);

        if (l->visible && contains(l, x, y))
            return i;
    }
    return -1;
}

/* What a left drag at (x, y) would do to layer l: move, resize at an edge, or crop text (Alt). */
static int cursor_on(const struct layer *l, int x, int y)
{
    int border_x = l->w / 4 < HANDLE_SIZE ? l->w / 4 : HANDLE_SIZE;
    int border_y = l->h / 4 < HANDLE_SIZE ? l->h / 4 : HANDLE_SIZE;
    int left, right, top, bottom;

    if (!contains(l, x, y))
        return CURSOR_NONE;
    if (editor.alt && is_text(l))
        return CURSOR_CROP;
    if (editor.force_move)
        return CURSOR_MOVE;
    left = x < l->x + border_x;
    right = x >= l->x + l->w - border_x;
    top = y < l->y + border_y;
    bottom = y >= l->y + l->h - border_y;
    if (top)
        return left ? CURSOR_TOP_LEFT : right ? CURSOR_TOP_RIGHT : CURSOR_TOP;
    if (bottom)
        return left ? CURSOR_BOTTOM_LEFT : right ? CURSOR_BOTTOM_RIGHT : CURSOR_BOTTOM;
    return left ? CURSOR_LEFT : right ? CURSOR_RIGHT : CURSOR_MOVE;
}

/*
 * The layer a click at (x, y) acts on and the cursor code there. The resize
 * border (or Alt crop) of the selected layer wins over layers above it;
 * otherwise it is the topmost visible layer. Locked layers give CURSOR_NONE.
 */
static int hit_test(int x, int y, int *index)
{
    const struct layer *l = layer_at(selected_layer);
    int cursor;

    if (l && l->visible && !l->locked) {
        cursor = cursor_on(l, x, y);
        if (cursor != CURSOR_NONE && cursor != CURSOR_MOVE) {
            *index = selected_layer;
            return cursor;
        }
    }
    *index = topmost_at(x, y);
    l = layer_at(*index);
    return l && !l->locked ? cursor_on(l, x, y) : CURSOR_NONE;
}

static void snap_to_canvas(struct layer *l)
{
    if (abs(l->x) < SNAP_DISTANCE)
        l->x = 0;
    else if (abs(l->x + l->w - canvas_w) < SNAP_DISTANCE)
        l->x = canvas_w - l->w;
    if (abs(l->y) < SNAP_DISTANCE)
        l->y = 0;
    else if (abs(l->y + l->h - canvas_h) < SNAP_DISTANCE)
        l->y = canvas_h - l->h;
}

/* Applies the running drag to l, from its state at the start of the drag. */
static void apply_drag(struct layer *l)
{
    const struct layer *o = &mouse.start;
    int dx = mouse.x - mouse.start_x, dy = mouse.y - mouse.start_y;
    int code = mouse.drag;
    int left = o->x, top = o->y, right = o->x + o->w, bottom = o->y + o->h;
    int moves_left = code == CURSOR_TOP_LEFT || code == CURSOR_LEFT || code == CURSOR_BOTTOM_LEFT;
    int moves_right = code == CURSOR_TOP_RIGHT || code == CURSOR_RIGHT || code == CURSOR_BOTTOM_RIGHT;
    int moves_top = code == CURSOR_TOP_LEFT || code == CURSOR_TOP || code == CURSOR_TOP_RIGHT;
    int moves_bottom = code == CURSOR_BOTTOM_LEFT || code == CURSOR_BOTTOM || code == CURSOR_BOTTOM_RIGHT;
    int w, h;

    if (code == CURSOR_MOVE) {
        l->x = o->x + dx;
        l->y = o->y + dy;
        if (editor.snapping)
            snap_to_canvas(l);
        return;
    }
    if (code == CURSOR_CROP) {
        w = (o->clip_x > 0 ? o->clip_x : o->w) + dx;
        h = (o->clip_y > 0 ? o->clip_y : o->h) + dy;
        l->clip_x = w > 1 ? w : 1;
        l->clip_y = h > 1 ? h : 1;
        return;
    }
    if (moves_left && left + dx < right - MIN_LAYER_SIZE)
        left += dx;
    else if (moves_left)
        left = right - MIN_LAYER_SIZE;
    if (moves_right)
        right = right + dx > left + MIN_LAYER_SIZE ? right + dx : left + MIN_LAYER_SIZE;
    if (moves_top && top + dy < bottom - MIN_LAYER_SIZE)
        top += dy;
    else if (moves_top)
        top = bottom - MIN_LAYER_SIZE;
    if (moves_bottom)
        bottom = bottom + dy > top + MIN_LAYER_SIZE ? bottom + dy : top + MIN_LAYER_SIZE;
    w = right - left;
    h = bottom - top;
    if (editor.keep_aspect) {        /* the opposite edge or corner stays put */
        float aspect = (float)o->w / o->h;

        if (moves_left || moves_right)
            h = round_positive(w / aspect);
        else
            w = round_positive(h * aspect);
        if (moves_top)
            top = bottom - h;
    }
    l->x = left;
    l->y = top;
    l->w = w;
    l->h = h;
    l->aspect = (float)w / h;
}

EXPORT void SetMouseLeft(int state)
{
    mouse.left = state != 0;
    if (!mouse.left)
        end_drag();
}

EXPORT void SetMouseRight(int state) { mouse.right = state != 0; }

EXPORT void SetMousePosition(int x, int y)
{
    mouse.x = x;
    mouse.y = y;
}

EXPORT void SetMouseStates(int x, int y, int leftButton, int rightButton)
{
    SetMousePosition(x, y);
    SetMouseLeft(leftButton);
    SetMouseRight(rightButton);
}

EXPORT void EditorMouseMove(int mouseX, int mouseY)
{
    struct layer *l = layer_at(selected_layer);

    mouse.x = mouseX;
    mouse.y = mouseY;
    mouse.inside = 1;
    if (mouse.drag == CURSOR_NONE)
        return;
    if (!mouse.left || !l || l->locked)
        end_drag();
    else
        apply_drag(l);
}

/* Selects the layer under the last mouse position; with the left button down a drag begins. */
EXPORT void EditorMouseDown(void)
{
    int index;
    int cursor = hit_test(mouse.x, mouse.y, &index);

    selected_layer = index;
    end_drag();
    if (mouse.left && cursor != CURSOR_NONE) {
        mouse.drag = cursor;
        mouse.start_x = mouse.x;
        mouse.start_y = mouse.y;
        mouse.start = *layer_at(index);
    }
}

EXPORT void EditorMouseUp(void) { end_drag(); }

EXPORT void EditorMouseLeave(void)
{
    mouse.inside = 0;
    end_drag();
}

EXPORT int GetEditorMouseState(void)
{
    int index;

    if (mouse.drag != CURSOR_NONE)
        return mouse.drag;
    return mouse.inside ? hit_test(mouse.x, mouse.y, &index) : CURSOR_NONE;
}

EXPORT int GetHoveredLayer(void)
{
    return mouse.inside ? topmost_at(mouse.x, mouse.y) : -1;
}

/* The top-level window (a child of the root) that holds window w, or None. */
static Window top_level(Display *display, Window w)
{
    Window root, parent, *children;
    unsigned int count;

    while (w != None && XQueryTree(display, w, &root, &parent, &children, &count)) {
        if (children)
            XFree(children);
        if (parent == root)
            return w;
        w = parent;
    }
    return None;
}

/* The program of window w: the comm of its _NET_WM_PID, else the res_name of its WM_CLASS. */
static void window_program(Display *display, Window w, char *program, size_t size)
{
    Atom type;
    int format;
    unsigned long items, remaining;
    unsigned char *data = NULL;
    XClassHint hint;
    char path[64];
    FILE *f;

    program[0] = '\0';
    if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_PID", False), 0, 1, False, XA_CARDINAL,
                           &type, &format, &items, &remaining, &data) == Success && data && items == 1) {
        snprintf(path, sizeof path, "/proc/%lu/comm", *(unsigned long *)data);
        if ((f = fopen(path, "re")) != NULL) {
            if (fgets(program, (int)size, f))
                program[strcspn(program, "\n")] = '\0';
            fclose(f);
        }
    }
    if (data)
        XFree(data);
    if (!program[0] && XGetClassHint(display, w, &hint)) {
        snprintf(program, size, "%s", hint.res_name ? hint.res_name : "");
        XFree(hint.res_name);
        XFree(hint.res_class);
    }
}

/*
 * The window picker (RegionSelectForm, mode 1): the topmost viewable top-level X window at
 * (x, y) other than the picker itself, with its rectangle, its title (WM_NAME) and its
 * program. Without a window manager there are no frames, so the full window and the client
 * area are the same; the class is left empty.
 */
EXPORT uint8_t GetWindowRectFromPoint(void *ignoreHandle, int fullwindow, int x, int y, int *left, int *top,
                                      int *right, int *bottom, uint16_t *name, uint16_t *processname,
                                      uint16_t *classname)
{
    Display *display = XOpenDisplay(NULL);
    Window root, parent, *children = NULL, ignore, found = None;
    unsigned int count = 0;
    XWindowAttributes a;
    char *title = NULL, program[256];

    (void)fullwindow;
    *left = *top = *right = *bottom = 0;
    put_text(name, 1, "");
    put_text(processname, 1, "");
    put_text(classname, 1, "");
    if (!display)
        return 0;
    ignore = top_level(display, (Window)(uintptr_t)ignoreHandle);
    if (XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count)) {
        for (unsigned int i = count; i-- > 0 && found == None;)   /* the top of the stack first */
            if (children[i] != ignore && XGetWindowAttributes(display, children[i], &a) &&
                a.map_state == IsViewable && x >= a.x && x < a.x + a.width && y >= a.y && y < a.y + a.height)
                found = children[i];
        if (children)
            XFree(children);
    }
    if (found != None) {
        *left = a.x;
        *top = a.y;
        *right = a.x + a.width;
        *bottom = a.y + a.height;
        XFetchName(display, found, &title);
        put_text(name, WINDOW_TEXT_CAPACITY, title ? title : "");
        window_program(display, found, program, sizeof program);
        put_text(processname, WINDOW_TEXT_CAPACITY, program);
        if (title)
            XFree(title);
    }
    XCloseDisplay(display);
    return found != None;
}

/* ---------------------------------------------------------------- devices */

EXPORT int GetDirectShowVideoDeviceNames(uint16_t *names)
{
    put_text(names, LIST_CAPACITY, "FFsource\n" CAMERA_NAME);
    return 2;
}

EXPORT int GetDirectShowAudioDeviceNames(uint16_t *names)
{
    put_text(names, LIST_CAPACITY, "FFsplit Playback Mixer\nFFsplit Microphone Mixer");
    return 2;
}

EXPORT int GetAudioEndpointNames(int capture, uint16_t *names)
{
    put_text(names, LIST_CAPACITY, capture ? "Stand-in Microphone" : "Stand-in Speakers");
    return 1;
}

/* Lines "1280 x 720 (RGB) @ 30fps" joined by '\n', without a trailing newline. */
EXPORT uint8_t GetDirectShowDeviceResolutions(const uint16_t *deviceName, uint16_t *names)
{
    char list[1024];
    size_t n = 0;

    list[0] = '\0';
    if (u16_equals(deviceName, CAMERA_NAME)) {
        for (int i = 0; i < CAMERA_MODE_COUNT; i++)
            n += snprintf(list + n, sizeof list - n, "%s%d x %d (%s) @ %dfps", i ? "\n" : "",
                          camera_modes[i].w, camera_modes[i].h, camera_modes[i].format, camera_modes[i].fps);
    }
    put_text(names, RESOLUTION_CAPACITY, list);
    return n > 0;
}

EXPORT uint8_t IsSupportedPixelFormat(const uint16_t *pixelFormat)
{
    return camera_has_format(pixelFormat);
}

/* The stand-in camera has no settings page. */
EXPORT uint8_t GetDirectShowVideoDeviceConfig(const uint16_t *deviceName, int showDevice)
{
    (void)deviceName, (void)showDevice;
    return 0;
}

/* deviceType -1 resets the meters, 0 is playback, 1 capture; the level is always 0. */
EXPORT uint8_t GetAudioEndpointLevels(int deviceType, const uint16_t *deviceName, float *audioLevel)
{
    (void)deviceType, (void)deviceName;
    if (audioLevel)
        *audioLevel = 0.0f;
    return 1;
}

/* ------------------------------------------------------------------- pipe */

/*
 * The session's encoder (ffmpeg) writes MPEG-TS into PIPE_IN and its streamer
 * reads it from PIPE_OUT; the ffmpeg stand-in maps the Windows pipe names
 * \\.\pipe\midpipeIN and \\.\pipe\midpipeOUT onto these FIFOs and reads the
 * canvas size from PIPE_CANVAS. A thread copies PIPE_IN to PIPE_OUT.
 */
#define PIPE_DIR "/tmp/FFsource"
#define PIPE_IN PIPE_DIR "/midpipeIN"
#define PIPE_OUT PIPE_DIR "/midpipeOUT"
#define PIPE_CANVAS PIPE_DIR "/canvas"
#define PIPE_BUFFER (64 * 1024)
#define PIPE_STOP_WAIT_MS 2000       /* PipeStop: time the copy gets to finish */

enum pipe_stage { PIPE_OPEN_IN, PIPE_OPEN_OUT, PIPE_COPY, PIPE_DONE };

static pthread_mutex_t pipe_lock = PTHREAD_MUTEX_INITIALIZER;   /* PipeStart/Stop/Kill */
static pthread_t pipe_thread;
static int pipe_running;             /* a copy thread exists and is not joined */
static int pipe_wake[2] = { -1, -1 };  /* written to abort the copy thread */
static atomic_int pipe_abort;
static atomic_int pipe_stage;
static atomic_int pipe_throttle;

/* Waits until fd is ready; 0 when the copy is aborted. */
static int pipe_wait(int fd, short events)
{
    struct pollfd fds[2] = { { .fd = fd, .events = events }, { .fd = pipe_wake[0], .events = POLLIN } };

    for (;;) {
        if (atomic_load(&pipe_abort))
            return 0;
        if (poll(fds, 2, -1) < 0) {
            if (errno == EINTR)
                continue;
            return 0;
        }
        if (fds[1].revents)
            return 0;
        if (fds[0].revents)
            return 1;                /* readiness, hang-up or error: read/write tells */
    }
}

/* open() of a FIFO blocks until the other end is opened; PipeKill opens it to end the wait. */
static int pipe_open(const char *path, int flags)
{
    int fd = -1;

    while (!atomic_load(&pipe_abort) && (fd = open(path, flags | O_CLOEXEC)) < 0 && errno == EINTR)
        ;
    if (fd >= 0 && atomic_load(&pipe_abort)) {
        close(fd);
        fd = -1;
    }
    if (fd >= 0)
        fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) | O_NONBLOCK);  /* poll decides, so aborts are not stuck */
    return fd;
}

/* SIGPIPE is blocked in this thread: a write to a closed reader gives EPIPE, and the pending signal is dropped. */
static void drop_sigpipe(void)
{
    sigset_t set;
    struct timespec now = { 0, 0 };

    sigemptyset(&set);
    sigaddset(&set, SIGPIPE);
    while (sigtimedwait(&set, NULL, &now) > 0)
        ;
}

static void pipe_copy(int in, int out)
{
    static char buffer[PIPE_BUFFER];  /* one copy thread at a time */
    long long total = 0;

    for (;;) {
        ssize_t n, done = 0;

        if (!pipe_wait(in, POLLIN))
            break;
        n = read(in, buffer, sizeof buffer);
        if (n == 0) {
            log_message("pipe: end of the encoder's stream");
            break;
        }
        if (n < 0) {
            if (errno == EINTR || errno == EAGAIN)
                continue;
            log_message("pipe: read failed: %s", strerror(errno));
            break;
        }
        while (done < n) {
            ssize_t m;

            if (!pipe_wait(out, POLLOUT))
                goto end;
            m = write(out, buffer + done, n - done);
            if (m < 0 && (errno == EINTR || errno == EAGAIN))
                continue;
            if (m < 0) {
                if (errno == EPIPE) {
                    drop_sigpipe();
                    log_message("pipe: the streamer closed its end");
                } else {
                    log_message("pipe: write failed: %s", strerror(errno));
                }
                goto end;
            }
            done += m;
        }
        total += n;
    }
end:
    log_message("pipe: %lld bytes relayed", total);
}

static void *pipe_main(void *unused)
{
    int in, out = -1;

    (void)unused;
    atomic_store(&pipe_stage, PIPE_OPEN_IN);
    in = pipe_open(PIPE_IN, O_RDONLY);
    if (in >= 0) {
        atomic_store(&pipe_stage, PIPE_OPEN_OUT);
        out = pipe_open(PIPE_OUT, O_WRONLY);
    }
    if (in >= 0 && out >= 0) {
        atomic_store(&pipe_stage, PIPE_COPY);
        pipe_copy(in, out);
    }
    if (out >= 0)
        close(out);                  /* the streamer sees the end of the stream */
    if (in >= 0)
        close(in);
    atomic_store(&pipe_stage, PIPE_DONE);
    return NULL;
}

/*
 * Ends the copy thread; called with pipe_lock held. A graceful end lets a
 * running copy finish for up to PIPE_STOP_WAIT_MS; a thread still waiting in
 * open() means the processes are gone. Otherwise it is aborted: the wake pipe
 * ends poll(), and opening both FIFOs read-write ends any open() waiting for
 * a partner, the thread's as well as a stuck encoder's or streamer's.
 */
static void pipe_end(int graceful)
{
    int in = -1, out = -1;

    if (!pipe_running)
        return;
    for (int waited = 0; graceful && waited < PIPE_STOP_WAIT_MS && atomic_load(&pipe_stage) == PIPE_COPY;
         waited += 10)
        nanosleep(&(struct timespec){ 0, 10 * 1000 * 1000 }, NULL);
    if (atomic_load(&pipe_stage) != PIPE_DONE) {
        log_message("pipe: %s", graceful ? "stopped before the end of the stream" : "killed");
        atomic_store(&pipe_abort, 1);
        if (write(pipe_wake[1], "x", 1) < 0)
            log_message("pipe: cannot wake the copy thread: %s", strerror(errno));
        in = open(PIPE_IN, O_RDWR | O_NONBLOCK | O_CLOEXEC);
        out = open(PIPE_OUT, O_RDWR | O_NONBLOCK | O_CLOEXEC);
    }
    pthread_join(pipe_thread, NULL);
    if (in >= 0)
        close(in);
    if (out >= 0)
        close(out);
    close(pipe_wake[0]);
    close(pipe_wake[1]);
    pipe_wake[0] = pipe_wake[1] = -1;
    pipe_running = 0;
}

static int make_fifo(const char *path)
{
    if (unlink(path) != 0 && errno != ENOENT)
        return 0;
    return mkfifo(path, 0666) == 0;
}

static int write_canvas_file(int w, int h)
{
    FILE *f = fopen(PIPE_CANVAS, "we");

    if (!f)
        return 0;
    fprintf(f, "%d %d\n", w, h);
    return fclose(f) == 0;
}

EXPORT void PipeStart(int w, int h)
{
    sigset_t all, old;

    pthread_mutex_lock(&pipe_lock);
    pipe_end(0);
    if ((mkdir(PIPE_DIR, 0777) != 0 && errno != EEXIST) || !make_fifo(PIPE_IN) || !make_fifo(PIPE_OUT) ||
        !write_canvas_file(w, h) || pipe2(pipe_wake, O_CLOEXEC) != 0) {
        log_message("pipe: cannot set up %s: %s", PIPE_DIR, strerror(errno));
        pthread_mutex_unlock(&pipe_lock);
        return;
    }
    atomic_store(&pipe_abort, 0);
    atomic_store(&pipe_stage, PIPE_OPEN_IN);
    /* The thread starts with every signal blocked, SIGPIPE included. */
    sigfillset(&all);
    pthread_sigmask(SIG_SETMASK, &all, &old);
    pipe_running = pthread_create(&pipe_thread, NULL, pipe_main, NULL) == 0;
    pthread_sigmask(SIG_SETMASK, &old, NULL);
    if (pipe_running) {
        log_message("pipe: started for a %dx%d canvas, %s -> %s", w, h, PIPE_IN, PIPE_OUT);
    } else {
        log_message("pipe: cannot start the copy thread");
        close(pipe_wake[0]);
        close(pipe_wake[1]);
        pipe_wake[0] = pipe_wake[1] = -1;
    }
    pthread_mutex_unlock(&pipe_lock);
}

/* Stored only: the stand-in relays every byte. */
EXPORT void PipeThrottle(int value) { atomic_store(&pipe_throttle, value != 0); }

EXPORT void PipeStop(void)
{
    pthread_mutex_lock(&pipe_lock);
    pipe_end(1);
    pthread_mutex_unlock(&pipe_lock);
}

EXPORT void PipeKill(void)
{
    pthread_mutex_lock(&pipe_lock);
    pipe_end(0);
    pthread_mutex_unlock(&pipe_lock);
}
