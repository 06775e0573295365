/*
 * Stand-in for the body and face fusion library (XYZDLL.dll, and IXYZDLL.dll, its build for
 * integrated graphics, whose functions carry the INTELGRAPHIC_ prefix: this file built with
 * -DINTELGRAPHIC). Built by the project's build as libXYZDLL.so and libIXYZDLL.so.
 *
 * It does the library's work from the frames it is given (640x480, colour as B, G, R bytes and
 * depth in millimetres, from the camera stand-in's point of view): INIT and REINIT start a new
 * gathering; PROCESS gathers the frame's points (those within half a metre behind its nearest) and
 * returns the tracking error, the mean change of depth from the last frame in millimetres; DRAW_PICTURE paints what was gathered into the
 * RGBA overlay; STOP and DOMASKPLY write the gathered points to path/input as a PLY point cloud;
 * MESHING turns that file into a triangle mesh at path/output, an ASCII PLY in metres (Z up, as
 * the model viewer shows models), the quality choosing the grid it is sampled on.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifdef INTELGRAPHIC
#define NAME(name) INTELGRAPHIC_##name
#else
#define NAME(name) name
#endif

#define WIDTH 640
#define HEIGHT 480
#define FOCAL 600.0
#define MAX_DEPTH_STEP 20
/* The fusion volume: what lies within this far behind the frame's nearest point, in mm. */
#define VOLUME_DEPTH 500

static double depthSum[WIDTH * HEIGHT];
static int depthCount[WIDTH * HEIGHT];
static double colourSum[WIDTH * HEIGHT][3];
static uint16_t lastDepth[WIDTH * HEIGHT];
static int frames;

static void start_gathering(void)
{
    memset(depthSum, 0, sizeof(depthSum));
    memset(depthCount, 0, sizeof(depthCount));
    memset(colourSum, 0, sizeof(colourSum));
    frames = 0;
}

void NAME(XYZDLL_INIT)(int headmode) { (void)headmode; start_gathering(); }
void NAME(XYZDLL_REINIT)(int headmode) { (void)headmode; start_gathering(); }

float NAME(XYZDLL_PROCESS)(const uint8_t *rgb, const uint16_t *depth)
{
    double change = 0;
    int compared = 0, nearest = 65535;
    for (int i = 0; i < WIDTH * HEIGHT; i++)
        if (depth[i] && depth[i] < nearest) nearest = depth[i];
    for (int i = 0; i < WIDTH * HEIGHT; i++)
    {
        if (!depth[i] || depth[i] > nearest + VOLUME_DEPTH) continue;
        if (frames && lastDepth[i])
        {
            change += fabs((double)depth[i] - lastDepth[i]);
            compared++;
        }
        depthSum[i] += depth[i];
        depthCount[i]++;
        for (int c = 0; c < 3; c++) colourSum[i][c] += rgb[i * 3 + c];
    }
    memcpy(lastDepth, depth, sizeof(lastDepth));
    frames++;
    return compared ? (float)(change / compared) : 0;
}

/* Gathered pixels are painted translucent green; the rest stays clear. */
void NAME(XYZDLL_DRAW_PICTURE)(uint8_t *img)
{
    for (int i = 0; i < WIDTH * HEIGHT; i++)
    {
        uint8_t *p = img + i * 4;
        int gathered = depthCount[i] > 0;
        p[0] = 0; p[1] = gathered ? 200 : 0; p[2] = 0; p[3] = gathered ? 90 : 0;
    }
}

static void join(char *out, size_t size, const uint16_t *folder, const uint16_t *name)
{
    size_t n = 0;
    for (; *folder && n + 1 < size; folder++) out[n++] = (char)*folder;
    if (n + 1 < size) out[n++] = '/';
    for (; *name && n + 1 < size; name++) out[n++] = (char)*name;
    out[n] = 0;
}

static int write_points(int save, const uint16_t *folder, const uint16_t *input)
{
    char path[4096];
    int count = 0;
    if (!save) return 1;
    if (!frames) return 0;
    join(path, sizeof(path), folder, input);
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    for (int i = 0; i < WIDTH * HEIGHT; i++) count += depthCount[i] > 0;
    fprintf(f, "ply\nformat ascii 1.0\nelement vertex %d\nproperty float x\nproperty float y\nproperty float z\n"
               "property uchar red\nproperty uchar green\nproperty uchar blue\nend_header\n", count);
    for (int i = 0; i < WIDTH * HEIGHT; i++)
    {
        if (!depthCount[i]) continue;
        double z = depthSum[i] / depthCount[i];
        fprintf(f, "%.2f %.2f %.2f %d %d %d\n", (i % WIDTH - WIDTH / 2) * z / FOCAL, (i / WIDTH - HEIGHT / 2) * z / FOCAL, z,
                (int)(colourSum[i][2] / depthCount[i]), (int)(colourSum[i][1] / depthCount[i]), (int)(colourSum[i][0] / depthCount[i]));
    }
    return fclose(f) == 0;
}

int NAME(XYZDLL_STOP)(int save, const uint16_t *folder, const uint16_t *input) { return write_points(save, folder, input); }

int NAME(XYZDLL_DOMASKPLY)(int save, const uint16_t *folder, const uint16_t *input, float mvalue)
{
    (void)mvalue;
    return write_points(save, folder, input);
}

/* Quality 12 (high) samples every 2nd pixel, 11 every 4th, 10 (low) every 8th. */
int NAME(XYZDLL_MESHING)(int quality, const uint16_t *folder, const uint16_t *input, const uint16_t *output)
{
    int step = quality >= 12 ? 2 : quality == 11 ? 4 : 8, columns = WIDTH / step, rows = HEIGHT / step;
    char path[4096], line[256];
    join(path, sizeof(path), folder, input);
    FILE *in = fopen(path, "r");
    if (!in) return 0;
    FILE *out = NULL;
    double *z = calloc(columns * rows, sizeof(double)), *rgb = calloc(columns * rows * 3, sizeof(double));
    int *n = calloc(columns * rows, sizeof(int)), *index = calloc(columns * rows, sizeof(int));
    while (fgets(line, sizeof(line), in) && strncmp(line, "end_header", 10)) {}
    double x, y, d;
    int r, g, b;
    while (fgets(line, sizeof(line), in))
    {
        if (sscanf(line, "%lf %lf %lf %d %d %d", &x, &y, &d, &r, &g, &b) != 6 || d <= 0) continue;
        int u = (int)lround(x * FOCAL / d + WIDTH / 2) / step, v = (int)lround(y * FOCAL / d + HEIGHT / 2) / step;
        if (u < 0 || u >= columns || v < 0 || v >= rows) continue;
        int k = v * columns + u;
        z[k] += d; rgb[k * 3] += r; rgb[k * 3 + 1] += g; rgb[k * 3 + 2] += b; n[k]++;
    }
    fclose(in);
    int vertices = 0, faces = 0;
    for (int k = 0; k < columns * rows; k++)
        if (n[k]) { z[k] /= n[k]; index[k] = vertices++; }
    for (int pass = 0; pass < 2; pass++)
    {
        if (pass)
        {
            join(path, sizeof(path), folder, output);
            out = fopen(path, "w");
            if (!out) break;
            fprintf(out, "ply\nformat ascii 1.0\nelement vertex %d\nproperty float x\nproperty float y\nproperty float z\n"
                         "property uchar red\nproperty uchar green\nproperty uchar blue\nelement face %d\n"
                         "property list uchar int vertex_indices\nend_header\n", vertices, faces);
            for (int k = 0; k < columns * rows; k++)
                if (n[k])
                    fprintf(out, "%.6f %.6f %.6f %d %d %d\n", ((k % columns) * step - WIDTH / 2) * z[k] / FOCAL / 1000, z[k] / 1000,
                            -((k / columns) * step - HEIGHT / 2) * z[k] / FOCAL / 1000, (int)(rgb[k * 3] / n[k]), (int)(rgb[k * 3 + 1] / n[k]), (int)(rgb[k * 3 + 2] / n[k]));
        }
        /* Two triangles a grid cell, wound to face the camera as in the model viewer; the first
           pass counts them, the second writes them. */
        for (int v = 0; v + 1 < rows; v++)
            for (int u = 0; u + 1 < columns; u++)
            {
                int a = v * columns + u, triangles[2][3] = { { a, a + columns, a + 1 }, { a + 1, a + columns, a + columns + 1 } };
                for (int t = 0; t < 2; t++)
                {
                    int p = triangles[t][0], q = triangles[t][1], s = triangles[t][2];
                    if (!n[p] || !n[q] || !n[s] || fmax(z[p], fmax(z[q], z[s])) - fmin(z[p], fmin(z[q], z[s])) > MAX_DEPTH_STEP) continue;
                    if (pass) fprintf(out, "3 %d %d %d\n", index[p], index[q], index[s]);
                    else faces++;
                }
            }
    }
    int ok = out && fclose(out) == 0;
    free(z); free(rgb); free(n); free(index);
    return ok;
}
