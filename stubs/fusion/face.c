/*
 * Stand-in for the fusion library's face part (XYZDLL_Face.dll), built by the project's build as
 * libXYZDLL_Face.so. FACE_EXTRACT takes the nearest object in the frame (what lies within 15 cm
 * behind the nearest point) as the face, copies its colour and depth out with the rest cleared,
 * reports its bounding box, and returns 1, or 0 when the frame holds no such region; the
 * parameter widens (above 1) or narrows the box it reports. INIT and FINISH start and end a face
 * session, PREVIEW paints the last face region's outline into an RGBA overlay.
 */
#include <stdint.h>
#include <string.h>

#define FACE_DEPTH 150
#define MIN_FACE_PIXELS 400

typedef struct { int x, y, w, h; } FrontFace;

static int started, width, height;
static FrontFace last;

void XYZDLL_FACE_INIT(void) { started = 1; memset(&last, 0, sizeof(last)); }
void XYZDLL_FACE_FINISH(void) { started = 0; }

int XYZDLL_FACE_EXTRACT(const uint8_t *image, const uint16_t *depth, uint8_t *image_face, uint16_t *depth_face, int w, int h, float parameter, FrontFace *data)
{
    int nearest = 65535, count = 0, minX = w, minY = h, maxX = -1, maxY = -1;
    for (int i = 0; i < w * h; i++)
        if (depth[i] && depth[i] < nearest) nearest = depth[i];
    for (int i = 0; i < w * h; i++)
    {
        int face = depth[i] && depth[i] <= nearest + FACE_DEPTH;
        depth_face[i] = face ? depth[i] : 0;
        for (int c = 0; c < 3; c++) image_face[i * 3 + c] = face ? image[i * 3 + c] : 0;
        if (!face) continue;
        count++;
        if (i % w < minX) minX = i % w;
        if (i % w > maxX) maxX = i % w;
        if (i / w < minY) minY = i / w;
        if (i / w > maxY) maxY = i / w;
    }
    if (count < MIN_FACE_PIXELS) return 0;
    int boxW = (int)((maxX - minX + 1) * parameter), boxH = (int)((maxY - minY + 1) * parameter);
    data->x = (minX + maxX + 1 - boxW) / 2;
    data->y = (minY + maxY + 1 - boxH) / 2;
    data->w = boxW;
    data->h = boxH;
    last = *data;
    width = w;
    height = h;
    return 1;
}

void XYZDLL_FACE_PREVIEW(uint8_t *img)
{
    if (!started || !last.w) return;
    for (int y = last.y; y < last.y + last.h; y++)
        for (int x = last.x; x < last.x + last.w; x++)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) continue;
            if (x != last.x && x != last.x + last.w - 1 && y != last.y && y != last.y + last.h - 1) continue;
            uint8_t *p = img + (y * width + x) * 4;
            p[0] = 0; p[1] = 255; p[2] = 0; p[3] = 255;
        }
}
