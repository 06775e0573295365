/*
 * Stand-in for FBXDLL.dll's FBX_Converter, for Mono off Windows (built as libFBXDLL.so). It
 * converts between OBJ and a minimal ASCII FBX that holds one mesh's vertices and polygons (and,
 * when given, the name of its texture): format 4 writes the FBX from an OBJ, format 7 writes an
 * OBJ from such an FBX. Any other format, or a file it cannot read or write, fails (0).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { double *v; int nv, cv; int *p; int np, cp; } Mesh;

static void add_vertex(Mesh *m, double x)
{
    if (m->nv == m->cv) m->v = realloc(m->v, sizeof(double) * (m->cv = m->cv ? m->cv * 2 : 1024));
    m->v[m->nv++] = x;
}

static void add_index(Mesh *m, int i)
{
    if (m->np == m->cp) m->p = realloc(m->p, sizeof(int) * (m->cp = m->cp ? m->cp * 2 : 1024));
    m->p[m->np++] = i;
}

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    text[fread(text, 1, n, f)] = 0;
    fclose(f);
    return text;
}

/* OBJ: "v x y z ..." and "f a b c ..." with 1-based indices, "a/t/n" forms allowed. */
static int read_obj(const char *path, Mesh *m)
{
    FILE *f = fopen(path, "r");
    char line[4096];
    if (!f) return 0;
    while (fgets(line, sizeof(line), f))
    {
        double x, y, z;
        if (line[0] == 'v' && line[1] == ' ' && sscanf(line + 2, "%lf %lf %lf", &x, &y, &z) == 3)
        {
            add_vertex(m, x); add_vertex(m, y); add_vertex(m, z);
        }
        else if (line[0] == 'f' && line[1] == ' ')
        {
            int corners[64], n = 0, index;
            char *token = strtok(line + 2, " \t\r\n");
            for (; token && n < 64; token = strtok(NULL, " \t\r\n"))
                if (sscanf(token, "%d", &index) == 1) corners[n++] = index > 0 ? index - 1 : m->nv / 3 + index;
            for (int i = 0; i < n; i++) add_index(m, i == n - 1 ? -corners[i] - 1 : corners[i]);
        }
    }
    fclose(f);
    return 1;
}

static int write_fbx(const char *path, Mesh *m, const char *texture)
{
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    fprintf(f, "; FBX 7.3.0 project file\nFBXHeaderExtension:  {\n\tFBXHeaderVersion: 1003\n\tFBXVersion: 7300\n}\nObjects:  {\n");
    fprintf(f, "\tGeometry: 1000, \"Geometry::Model\", \"Mesh\" {\n\t\tVertices: *%d {\n\t\t\ta: ", m->nv);
    for (int i = 0; i < m->nv; i++) fprintf(f, i ? ",%.9g" : "%.9g", m->v[i]);
    fprintf(f, "\n\t\t}\n\t\tPolygonVertexIndex: *%d {\n\t\t\ta: ", m->np);
    for (int i = 0; i < m->np; i++) fprintf(f, i ? ",%d" : "%d", m->p[i]);
    fprintf(f, "\n\t\t}\n\t}\n");
    if (texture && *texture)
        fprintf(f, "\tTexture: 2000, \"Texture::Model\", \"\" {\n\t\tRelativeFilename: \"%s\"\n\t}\n", texture);
    fprintf(f, "}\n");
    return fclose(f) == 0;
}

/* The numbers after "a:" in the block that follows the given key. */
static char *array_of(char *text, const char *key)
{
    char *at = strstr(text, key);
    return at && (at = strstr(at, "a:")) ? at + 2 : NULL;
}

static int read_fbx(const char *path, Mesh *m)
{
    char *text = read_all(path), *at, *end;
    if (!text) return 0;
    for (at = array_of(text, "Vertices:"); at && *at != '}'; at = end + (*end == ','))
    {
        double x = strtod(at, &end);
        if (end == at) break;
        add_vertex(m, x);
    }
    for (at = array_of(text, "PolygonVertexIndex:"); at && *at != '}'; at = end + (*end == ','))
    {
        long i = strtol(at, &end, 10);
        if (end == at) break;
        add_index(m, (int)i);
    }
    free(text);
    return m->nv > 0;
}

static int write_obj(const char *path, Mesh *m)
{
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    for (int i = 0; i + 2 < m->nv; i += 3) fprintf(f, "v %.9g %.9g %.9g\n", m->v[i], m->v[i + 1], m->v[i + 2]);
    /* Each polygon ends at a negative index (-i - 1) and is written as a fan of triangles. */
    for (int start = 0, i = 0; i < m->np; i++)
        if (m->p[i] < 0)
        {
            for (int k = start + 1; k < i; k++)
                fprintf(f, "f %d %d %d\n", m->p[start] + 1, m->p[k] + 1, (k + 1 == i ? -m->p[i] - 1 : m->p[k + 1]) + 1);
            start = i + 1;
        }
    return fclose(f) == 0;
}

int FBX_Converter(const char *importfilename, const char *exportfilename, int format, const char *FileName)
{
    Mesh m = {0};
    int ok = 0;
    if (format == 4) ok = read_obj(importfilename, &m) && write_fbx(exportfilename, &m, FileName);
    else if (format == 7) ok = read_fbx(importfilename, &m) && write_obj(exportfilename, &m);
    free(m.v);
    free(m.p);
    return ok;
}
