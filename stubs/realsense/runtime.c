/*
 * Stand-in for the depth camera SDK's runtime library and for the camera itself, for machines
 * without either. Built by the project's build as libRealSenseRuntime.so, which Mono loads for
 * the wrapper's [DllImport("RealSenseRuntime")].
 *
 * It holds the runtime's real state: reference counts, sessions and the power state they create,
 * sense managers with their readers (enabled streams, pause, current sample, listener), samples,
 * images and their access counts, the device's depth confidence threshold.
 *
 * The camera is simulated: every frame is computed, 640x480, colour as RGB24 (stored B, G, R) and
 * depth in millimetres, both from the same viewpoint so that depth maps to colour pixel for pixel.
 * It shows a shaded, patterned sphere the size of a head, turning slowly, in front of a far
 * background. The sphere's front is CAMERA_DISTANCE_MM millimetres away (400 when unset), so a run
 * can bring it too close or too far; while CAMERA_LOST is set the camera is lost. Depth whose confidence (the cosine of the viewing angle, on a
 * 0-15 scale) is below the device's threshold reads 0, as a real camera drops it.
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum
{
    STATUS_NO_ERROR = 0, STATUS_PARAM_UNSUPPORTED = -2, STATUS_ITEM_UNAVAILABLE = -3,
    STATUS_DEVICE_LOST = -202, STATUS_DATA_NOT_INITIALIZED = -502
};
enum { STREAM_COLOR = 1, STREAM_DEPTH = 2 };
enum { FORMAT_RGB24 = 1, FORMAT_DEPTH = 2 };
enum { POWER_STATE_ACTIVE = 0, POWER_STATE_INACTIVE = 1 };

#define WIDTH 640
#define HEIGHT 480
#define FOCAL 600.0
#define SPHERE_RADIUS 100.0
#define BACKGROUND_BEHIND 1000.0
#define POWER_CUID ('P' | ('W' << 8) | ('M' << 16) | ('G' << 24))
#define MAX_ITEMS 8

/* ---- objects and reference counts ---- */

typedef struct Object { int refs, managedRefs; void (*destroy)(struct Object *); } Object;

static void *create(size_t size, void (*destroy)(Object *))
{
    Object *o = calloc(1, size);
    o->refs = 1;
    o->destroy = destroy;
    return o;
}

int Base_AddRef(Object *o) { return ++o->refs; }

int Base_Release(Object *o)
{
    int refs = --o->refs;
    if (refs == 0)
    {
        if (o->destroy) o->destroy(o);
        free(o);
    }
    return refs;
}

int Reference_AddRef(Object *o) { return ++o->managedRefs; }

static void release(void *o) { if (o) Base_Release(o); }

/* ---- images and samples ---- */

typedef struct { Object base; int width, height, format, accesses; uint8_t *data; } Image;
typedef struct { int width, height, format, reserved; } ImageInfo;
typedef struct { Object base; Image *color, *depth; } Sample;

static int pitch_of(int width, int format) { return width * (format == FORMAT_RGB24 ? 3 : 2); }

static void image_destroy(Object *o) { free(((Image *)o)->data); }

static Image *image_create(int width, int height, int format)
{
    Image *image = create(sizeof(Image), image_destroy);
    image->width = width;
    image->height = height;
    image->format = format;
    image->data = calloc(height, pitch_of(width, format));
    return image;
}

void Image_QueryInfo(Image *image, ImageInfo *info)
{
    info->width = image->width;
    info->height = image->height;
    info->format = image->format;
    info->reserved = 0;
}

int Image_AcquireAccess(Image *image, int access, int format, int32_t *pitches, void **planes)
{
    if (!access || format != image->format) return STATUS_PARAM_UNSUPPORTED;
    pitches[0] = pitch_of(image->width, format);
    planes[0] = image->data;
    image->accesses++;
    return STATUS_NO_ERROR;
}

int Image_ReleaseAccess(Image *image)
{
    if (!image->accesses) return STATUS_PARAM_UNSUPPORTED;
    image->accesses--;
    return STATUS_NO_ERROR;
}

static void sample_destroy(Object *o)
{
    release(((Sample *)o)->color);
    release(((Sample *)o)->depth);
}

static Sample *sample_create(Image *color, Image *depth)
{
    Sample *sample = create(sizeof(Sample), sample_destroy);
    if ((sample->color = color)) Base_AddRef(&color->base);
    if ((sample->depth = depth)) Base_AddRef(&depth->base);
    return sample;
}

void *Sample_QueryImage(Sample *sample, int type)
{
    return type == STREAM_COLOR ? (void *)sample->color : type == STREAM_DEPTH ? (void *)sample->depth : NULL;
}

/* ---- device and projection ---- */

typedef struct { Object base; int threshold; } Device;
typedef struct { Object base; } Projection;

int Device_SetDepthConfidenceThreshold(Device *device, int threshold)
{
    if (threshold < 0 || threshold > 15) return STATUS_PARAM_UNSUPPORTED;
    device->threshold = threshold;
    return STATUS_NO_ERROR;
}

int Device_QueryDepthConfidenceThreshold(Device *device) { return device->threshold; }

void *Device_CreateProjection(Device *device) { return device ? create(sizeof(Projection), NULL) : NULL; }

/* Depth and colour come from one viewpoint, so the mapped image is the depth at colour's size. */
void *Projection_CreateDepthImageMappedToColor(Projection *projection, Image *depth, Image *color)
{
    if (!projection || !depth || !color || depth->width != color->width || depth->height != color->height) return NULL;
    Image *mapped = image_create(color->width, color->height, FORMAT_DEPTH);
    memcpy(mapped->data, depth->data, (size_t)depth->height * pitch_of(depth->width, FORMAT_DEPTH));
    return mapped;
}

/* ---- sessions and power state ---- */

typedef struct { Object base; } Session;
typedef struct { Object base; int state, interval; } PowerState;

void *Session_CreateInstance(void) { return create(sizeof(Session), NULL); }

int Session_CreateImpl(Session *session, int cuid, void **impl)
{
    *impl = NULL;
    if (!session) return STATUS_PARAM_UNSUPPORTED;
    if (cuid != POWER_CUID) return STATUS_ITEM_UNAVAILABLE;
    *impl = create(sizeof(PowerState), NULL);
    return STATUS_NO_ERROR;
}

int PowerState_QueryState(PowerState *ps) { return ps->state; }

int PowerState_SetState(PowerState *ps, int state)
{
    if (state != POWER_STATE_ACTIVE && state != POWER_STATE_INACTIVE) return STATUS_PARAM_UNSUPPORTED;
    ps->state = state;
    return STATUS_NO_ERROR;
}

int PowerState_SetInactivityInterval(PowerState *ps, int seconds)
{
    if (seconds < 0) return STATUS_PARAM_UNSUPPORTED;
    ps->interval = seconds;
    return STATUS_NO_ERROR;
}

int PowerState_QueryInactivityInterval(PowerState *ps) { return ps->interval; }

/* ---- sense manager, readers, listeners ---- */

typedef void (*Callback)(void *sender, void *sample);
typedef struct { Callback callback; } Handler;
typedef struct { int streams; } DataDesc;

typedef struct Reader
{
    Object base;
    int streams, paused, unavailable;
    Sample *sample;
    Handler *listener;
} Reader;

typedef struct
{
    Object base;
    int initialized, readerCount;
    long frame;
    Sample *sample;
    Device *device;
    Reader *readers[MAX_ITEMS];
} SenseManager;

static void release_frame(SenseManager *sm)
{
    release(sm->sample);
    sm->sample = NULL;
    for (int i = 0; i < sm->readerCount; i++)
    {
        release(sm->readers[i]->sample);
        sm->readers[i]->sample = NULL;
    }
}

static void manager_destroy(Object *o)
{
    SenseManager *sm = (SenseManager *)o;
    release_frame(sm);
    for (int i = 0; i < sm->readerCount; i++) release(sm->readers[i]);
    release(sm->device);
}

void *SenseManager_CreateInstance(void)
{
    SenseManager *sm = create(sizeof(SenseManager), manager_destroy);
    sm->device = create(sizeof(Device), NULL);
    sm->device->threshold = 6;
    return sm;
}

void *SenseManager_QueryDevice(SenseManager *sm) { return sm->device; }
void *SenseManager_QuerySample(SenseManager *sm) { return sm->sample; }
void SenseManager_ReleaseFrame(SenseManager *sm) { release_frame(sm); }

int SenseManager_Init(SenseManager *sm)
{
    for (int i = 0; i < sm->readerCount; i++)
        if (sm->readers[i]->unavailable) return STATUS_ITEM_UNAVAILABLE;
    sm->initialized = 1;
    return STATUS_NO_ERROR;
}

void *SampleReader_Activate(SenseManager *sm)
{
    if (!sm || sm->readerCount == MAX_ITEMS) return NULL;
    Reader *reader = create(sizeof(Reader), NULL);
    sm->readers[sm->readerCount++] = reader;
    return reader;
}

void SampleReader_EnableStream(Reader *reader, int type, int width, int height, float fps, int options)
{
    (void)fps; (void)options;
    if ((width && width != WIDTH) || (height && height != HEIGHT) || (type & ~(STREAM_COLOR | STREAM_DEPTH)))
        reader->unavailable = 1;
    reader->streams |= type;
}

void SampleReader_EnableStreams(Reader *reader, DataDesc *desc) { reader->streams |= desc->streams; }
void *SampleReader_Pause(Reader *reader, int pause) { reader->paused = pause; return NULL; }
void *SampleReader_GetSample(Reader *reader) { return reader->sample; }

void *SampleReader_AllocHandlerDIR(Callback callback)
{
    Handler *handler = malloc(sizeof(Handler));
    handler->callback = callback;
    return handler;
}

void SampleReader_FreeHandlerDIR(Handler *handler) { free(handler); }

/* A reader holds one listener: adding replaces the one before. */
void SampleReader_AddListener(Reader *reader, Handler *handler) { reader->listener = handler; }

void SampleReader_RemoveListener(Reader *reader, Handler *handler)
{
    if (reader->listener == handler) reader->listener = NULL;
}

/* ---- the simulated camera ---- */

static void render(long frame, int threshold, Image *color, Image *depth)
{
    const char *set = getenv("CAMERA_DISTANCE_MM");
    double front = set ? atof(set) : 400.0, centre = front + SPHERE_RADIUS, turn = frame * 0.05;
    uint16_t *z = (uint16_t *)depth->data;
    for (int y = 0; y < HEIGHT; y++)
        for (int x = 0; x < WIDTH; x++)
        {
            double dx = (x - WIDTH / 2) / FOCAL, dy = (y - HEIGHT / 2) / FOCAL;
            double a = dx * dx + dy * dy + 1, b = -2 * centre, c = centre * centre - SPHERE_RADIUS * SPHERE_RADIUS;
            double disc = b * b - 4 * a * c, r, g, bl, distance, confidence;
            if (disc >= 0)
            {
                double t = (-b - sqrt(disc)) / (2 * a);
                double nx = t * dx / SPHERE_RADIUS, ny = t * dy / SPHERE_RADIUS, nz = (t - centre) / SPHERE_RADIUS;
                double facing = -(nx * dx + ny * dy + nz) / sqrt(a);
                double light = 0.25 + 0.75 * fmax(0, -(nx * -0.3 + ny * -0.4 + nz * 0.866));
                int band = (int)floor((atan2(nx, -nz) + turn) / (M_PI / 6)) + (int)floor(asin(ny) / (M_PI / 6));
                r = (band & 1) ? 230 : 150; g = (band & 1) ? 180 : 90; bl = (band & 1) ? 150 : 60;
                r *= light; g *= light; bl *= light;
                distance = t;
                confidence = 15 * facing;
            }
            else
            {
                r = g = bl = 60 + 40.0 * y / HEIGHT;
                distance = centre + BACKGROUND_BEHIND;
                confidence = 10;
            }
            uint8_t *p = color->data + (y * WIDTH + x) * 3;
            p[0] = (uint8_t)bl; p[1] = (uint8_t)g; p[2] = (uint8_t)r;
            z[y * WIDTH + x] = confidence < threshold ? 0 : (uint16_t)(distance + 0.5);
        }
}

int SenseManager_AcquireFrame(SenseManager *sm, int ifall)
{
    (void)ifall;
    if (!sm->initialized) return STATUS_DATA_NOT_INITIALIZED;
    if (getenv("CAMERA_LOST")) return STATUS_DEVICE_LOST;
    release_frame(sm);
    Image *color = image_create(WIDTH, HEIGHT, FORMAT_RGB24), *depth = image_create(WIDTH, HEIGHT, FORMAT_DEPTH);
    render(sm->frame++, sm->device->threshold, color, depth);
    sm->sample = sample_create(color, depth);
    for (int i = 0; i < sm->readerCount; i++)
    {
        Reader *reader = sm->readers[i];
        if (reader->paused || !reader->streams) continue;
        reader->sample = sample_create(reader->streams & STREAM_COLOR ? color : NULL, reader->streams & STREAM_DEPTH ? depth : NULL);
        if (reader->listener) reader->listener->callback(reader, reader->sample);
    }
    release(color);
    release(depth);
    return STATUS_NO_ERROR;
}
