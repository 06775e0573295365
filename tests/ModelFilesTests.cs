/*
 * Writes small OBJ, STL and PLY models into a per-test temporary folder and checks what the
 * reader, the writer, cutting, undo and picking make of them. Every model normally goes through
 * Load, which reads the file and then calls bbox.getCenter and dataConvert; tests that expect a
 * read or a conversion to fail build the ModelMesh themselves instead. CubeObj and SphereObj
 * generate the shared shapes, and ModelViewerTests reuses them along with Load. The assertions
 * rely on loading scaling each model so that its largest extent becomes 5.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OpenTK;
using Xunit;

namespace BraviTra.Tests
{
    /// <summary>
    /// The model files' jobs, through the calls Form_Scan makes to load and re-save a model.
    /// </summary>
    public class ModelFilesTests : IDisposable
    {
        /// <summary>
        /// The GUID gives every test its own folder; xUnit builds a new instance per test, so
        /// Dispose deletes that folder and its contents after each one.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bravitra-models-" + Guid.NewGuid().ToString("N"));

        public ModelFilesTests()
        {
            Directory.CreateDirectory(folder);
            // ImportModelMode is static and the writer test leaves it true, so it is cleared here
            // before every test.
            SoftWareInfo.ImportModelMode = false;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// A cube from (lo, lo, lo) to (lo + 2, lo + 2, lo + 2), twelve outward triangles, red
        /// vertices.
        /// </summary>
        internal static string CubeObj(double lo)
        {
            StringBuilder obj = new StringBuilder();
            // Bit 0 of i adds 2 to x, bit 1 adds (i & 2) to y and bit 2 adds (i & 4) / 2 to z, so
            // each offset is 0 or 2; vertex 7 (binary 111) is (lo + 2, lo + 2, lo + 2).
            for (int i = 0; i < 8; i++)
                obj.AppendLine(string.Format(CultureInfo.InvariantCulture, "v {0} {1} {2} 1 0 0", lo + 2 * (i & 1), lo + (i & 2), lo + (i & 4) / 2));
            // Indices are 1-based, so face index k names vertex i = k - 1; each side of the cube
            // gets two triangles.
            obj.Append("f 1 3 4\nf 1 4 2\nf 5 6 8\nf 5 8 7\nf 1 2 6\nf 1 6 5\nf 3 7 8\nf 3 8 4\nf 1 5 7\nf 1 7 3\nf 2 4 8\nf 2 8 6\n");
            return obj.ToString();
        }

        /// <summary>
        /// A unit sphere around the origin, 8 rings of 12 segments, grey vertices.
        /// </summary>
        internal static string SphereObj()
        {
            StringBuilder obj = new StringBuilder();
            const int rings = 8, segments = 12;
            // Rings run from 0 to 8 inclusive, giving 9 rings of 12 = 108 vertices; theta runs
            // from 0 at z = 1 to pi at z = -1, so every vertex of ring 0 is the same point (0, 0,
            // 1).
            for (int r = 0; r <= rings; r++)
                for (int s = 0; s < segments; s++)
                {
                    double theta = Math.PI * r / rings, phi = 2 * Math.PI * (s + 0.5) / segments;
                    obj.AppendLine(string.Format(CultureInfo.InvariantCulture, "v {0} {1} {2} 0.5 0.5 0.5", Math.Sin(theta) * Math.Cos(phi), Math.Sin(theta) * Math.Sin(phi), Math.Cos(theta)));
                }
            for (int r = 0; r < rings; r++)
                for (int s = 0; s < segments; s++)
                {
                    // a and b are neighbours on ring r, with b wrapping to segment 0 after segment
                    // 11; c and d are the same two segments on ring r + 1, all 1-based.
                    int a = r * segments + s + 1, b = r * segments + (s + 1) % segments + 1, c = a + segments, d = b + segments;
                    // At the top pole a and b coincide, so ring 0's a-c-b triangle would be
                    // degenerate and is skipped; likewise the last band's b-c-d triangle, whose c
                    // and d lie at the bottom pole. That leaves 7 * 12 of each, 168 faces.
                    if (r > 0) obj.AppendLine(string.Format("f {0} {1} {2}", a, c, b));
                    if (r < rings - 1) obj.AppendLine(string.Format("f {0} {1} {2}", b, c, d));
                }
            return obj.ToString();
        }

        internal static ModelMesh Load(string path)
        {
            SoftWareInfo.DisplayModelPath = path;
            ModelMesh model = new ModelMesh();
            model.ModelInfo = new FileInfo(path);
            // A failed read fails the test here, so the cases that expect failure call Load_Model
            // directly.
            Assert.True(new ModelReader().Load_Model(path, ref model));
            model.bbox.getCenter();
            model.dataConvert();
            return model;
        }

        [Fact]
        public void Obj_ReadsPlainColouredAndTexturedModels()
        {
            ModelMesh plain = Load(Write("plain.obj", "v 0 0 0\nv 1 0 0\nv 0 2 0\nf 1 2 3\n"));
            Assert.Single(plain.faces);
            // 2.5 is 5 over the largest extent, 2 along y; the later MaxD / scale checks recover
            // the file's extent the same way.
            Assert.Equal(2.5, plain.scale, 6);

            ModelMesh coloured = Load(Write("coloured.obj", CubeObj(0)));
            Assert.Equal(12, coloured.faces.Count);
            // colorsData starts with the first vertex's red and green channels, 1 and 0 from
            // CubeObj.
            Assert.Equal(1.0, coloured.colorsData[0]);
            Assert.Equal(0.0, coloured.colorsData[1]);

            using (Bitmap texture = new Bitmap(4, 4))
            {
                texture.Save(Path.Combine(folder, "skin.png"));
            }
            Write("textured.mtl", "newmtl skin\nmap_Kd skin.png\n");
            ModelMesh textured = Load(Write("textured.obj", "mtllib textured.mtl\nv 0 0 0\nv 1 0 0\nv 0 1 0\nvt 0 0\nvt 1 0\nvt 0 1\nusemtl skin\nf 1/1 2/2 3/3\n"));
            Assert.True(textured.TextureUsing);
            Assert.Equal(4, textured.texture.Width);
            // textCoor holds two floats per vertex, so index 2 is the u of the second vertex, 1
            // from "vt 1 0".
            Assert.Equal(1f, textured.textCoor[2]);

            // A malformed number fails the read; a face past the vertex list fails the conversion.
            ModelMesh malformed = new ModelMesh { ModelInfo = new FileInfo(Write("malformed.obj", "v 0 0 x\nv 1 0 0\nv 0 1 0\nf 1 2 3\n")) };
            Assert.False(new ModelReader().Load_Model(malformed.ModelInfo.FullName, ref malformed));
            ModelMesh beyond = new ModelMesh { ModelInfo = new FileInfo(Write("beyond.obj", "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 4\n")) };
            Assert.True(new ModelReader().Load_Model(beyond.ModelInfo.FullName, ref beyond));
            Assert.False(beyond.dataConvert());
        }

        [Fact]
        public void Stl_ReadsBinaryAndAsciiWithExponentNormals()
        {
            string binary = Path.Combine(folder, "binary.stl");
            using (BinaryWriter wr = new BinaryWriter(File.Create(binary)))
            {
                // Binary STL layout: an 80-byte header, a uint32 facet count, then per facet a
                // normal and three vertices as twelve floats, followed by a uint16 attribute
                // count.
                wr.Write(new byte[80]);
                wr.Write(1u);
                // The normal is (0, 0, 1) and the vertices are (0,0,0), (4,0,0) and (0,4,0), so
                // the largest extent is 4.
                foreach (float f in new float[] { 0, 0, 1, 0, 0, 0, 4, 0, 0, 0, 4, 0 }) wr.Write(f);
                wr.Write((ushort)0);
            }
            ModelMesh fromBinary = Load(binary);
            Assert.Single(fromBinary.faces);
            Assert.Equal(4f, fromBinary.bbox.MaxD / (float)fromBinary.scale, 4);

            ModelMesh fromAscii = Load(Write("ascii.stl",
                "solid two\n" +
                "  facet normal 0.000000e+00 0.000000e+00 1.000000e+00\n    outer loop\n      vertex 0 0 0\n      vertex 1 0 0\n      vertex 0 1 0\n    endloop\n  endfacet\n" +
                "  facet normal 0.000000e+00 0.000000e+00 1.000000e+00\n    outer loop\n      vertex 1 0 0\n      vertex 1 1 0\n      vertex 0 1 0\n    endloop\n  endfacet\n" +
                "endsolid two\n"));
            // Both facets share (1,0,0) and (0,1,0), so the six corners merge into four vertices,
            // with each new position taking the next index in file order.
            Assert.Equal(4, fromAscii.vertices.Count);
            Assert.Equal(2, fromAscii.faces.Count);
            // The second facet's corners (1,0,0), (1,1,0) and (0,1,0) map to the existing 1, the
            // new 3 and the existing 2.
            Assert.Equal(new[] { 1, 3, 2 }, new[] { fromAscii.faces[1].v1, fromAscii.faces[1].v2, fromAscii.faces[1].v3 });
            // Each vertex holds the sum of its facets' normals, as the binary reader gives them.
            Assert.Equal(new[] { 1.0, 2.0, 2.0, 1.0 }, fromAscii.vertices.Select(v => (double)v.nZ));

            // The file given is read, whatever model is on display.
            ModelMesh other = new ModelMesh { ModelInfo = new FileInfo(binary) };
            // DisplayModelPath still names ascii.stl, which has two faces, so a single face shows
            // that binary.stl was the file read.
            Assert.True(new ModelReader().Load_Model(binary, ref other));
            Assert.Single(other.faces);
        }

        [Fact]
        public void Ply_ReadsAsciiAndBinary()
        {
            // Three vertices of float x, y, z and uchar red, green, blue, then one face as a uchar
            // count followed by int indices; {0} takes the format name.
            const string header = "ply\nformat {0} 1.0\nelement vertex 3\nproperty float x\nproperty float y\nproperty float z\nproperty uchar red\nproperty uchar green\nproperty uchar blue\nelement face 1\nproperty list uchar int vertex_indices\nend_header\n";
            ModelMesh ascii = Load(Write("ascii.ply", string.Format(header, "ascii") + "0 0 0 255 0 0\n2 0 0 255 0 0\n0 1 0 255 0 0\n3 0 1 2\n"));
            Assert.Single(ascii.faces);
            // A red byte of 255 reads back as 1.0.
            Assert.Equal(1.0, ascii.vertices[1].r, 6);
            Assert.Equal(2f, ascii.bbox.MaxD / (float)ascii.scale, 4);

            string binary = Path.Combine(folder, "binary.ply");
            using (BinaryWriter wr = new BinaryWriter(File.Create(binary)))
            {
                wr.Write(Encoding.ASCII.GetBytes(string.Format(header, "binary_little_endian")));
                foreach (float[] v in new[] { new float[] { 0, 0, 0 }, new float[] { 3, 0, 0 }, new float[] { 0, 1, 0 } })
                {
                    foreach (float f in v) wr.Write(f);
                    wr.Write(0f);
                    wr.Write(new byte[] { 255, 0, 0 });
                }
                wr.Write((byte)3);
                wr.Write(0); wr.Write(1); wr.Write(2);
            }
            ModelMesh fromBinary = Load(binary);
            Assert.Equal(2, fromBinary.faces[0].v3);
            Assert.Equal(1.0, fromBinary.vertices[0].r, 6);
            Assert.Equal(3f, fromBinary.bbox.MaxD / (float)fromBinary.scale, 4);

            // The file given is read, whatever model is on display.
            ModelMesh other = new ModelMesh { ModelInfo = new FileInfo(Path.Combine(folder, "ascii.ply")) };
            Assert.True(new ModelReader().Load_Model(other.ModelInfo.FullName, ref other));
            Assert.Single(other.faces);

            // A header whose lines end in CR LF.
            string crlf = Path.Combine(folder, "crlf.ply");
            // The header's character count equals its byte count, so skipping that many bytes of
            // binary.ply leaves exactly the vertex and face records.
            byte[] body = File.ReadAllBytes(binary).Skip(string.Format(header, "binary_little_endian").Length).ToArray();
            // Each of the 12 header lines gains a CR, which moves the records 12 bytes later; the
            // extent of 3 shows they are still found.
            File.WriteAllBytes(crlf, Encoding.ASCII.GetBytes(string.Format(header, "binary_little_endian").Replace("\n", "\r\n")).Concat(body).ToArray());
            ModelMesh fromCrlf = Load(crlf);
            Assert.Equal(3f, fromCrlf.bbox.MaxD / (float)fromCrlf.scale, 4);

            // Textured records, with the texture beside the file and without it.
            const string textured = "ply\nformat binary_little_endian 1.0\ncomment TextureFile skin.png\nelement vertex 3\nproperty float x\nproperty float y\nproperty float z\nproperty float blue\nproperty float green\nproperty float red\nelement face 1\nproperty list uchar int vertex_indices\nproperty list uchar float texcoord\nend_header\n";
            // Vertex properties here are float x, y, z, then blue, green, red; each face carries
            // its three indices and a texcoord list of six floats, a u and a v per corner.
            foreach (string name in new[] { "with", "without" })
            {
                // Each pass uses its own subfolder with the same file name, and only "with" gets
                // skin.png beside the model.
                string path = Path.Combine(folder, name, "textured.ply");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (name == "with")
                    using (Bitmap texture = new Bitmap(4, 4)) texture.Save(Path.Combine(folder, name, "skin.png"));
                using (BinaryWriter wr = new BinaryWriter(File.Create(path)))
                {
                    wr.Write(Encoding.ASCII.GetBytes(textured));
                    // Each vertex is x, y, z followed by 0, 0, 255 for blue, green, red; the x of
                    // 3 sets the extent.
                    foreach (float f in new float[] { 0, 0, 0, 0, 0, 255, 3, 0, 0, 0, 0, 255, 0, 1, 0, 0, 0, 255 }) wr.Write(f);
                    wr.Write((byte)3);
                    wr.Write(0); wr.Write(1); wr.Write(2);
                    wr.Write((byte)6);
                    // Texcoords (0,0), (1,0) and (0,1) for the three corners, so the second
                    // corner's UV is (1, 0).
                    foreach (float f in new float[] { 0, 0, 1, 0, 0, 1 }) wr.Write(f);
                }
                ModelMesh mesh = Load(path);
                // A missing texture file leaves TextureUsing false, yet the geometry and UVs still
                // load.
                Assert.Equal(name == "with", mesh.TextureUsing);
                Assert.Equal(new[] { 0, 1, 2 }, new[] { mesh.faces[0].v1, mesh.faces[0].v2, mesh.faces[0].v3 });
                Assert.Equal(new Vector2(1, 0), mesh.textureUV[1]);
                Assert.Equal(3f, mesh.bbox.MaxD / (float)mesh.scale, 4);
            }
        }

        [Fact]
        public void Writer_SavesObjStlAndPlyThatReadBack()
        {
            ModelMesh cube = Load(Write("cube.obj", CubeObj(0)));
            SoftWareInfo.ImportModelMode = true;
            // mode counts 1, 2, 3 alongside .obj, .stl and .ply, so each format is written with
            // its own mode number.
            int mode = 1;
            foreach (string extension in new[] { ".obj", ".stl", ".ply" })
            {
                string path = Path.Combine(folder, "saved" + extension);
                Assert.True(new ModelWriter().Create_Model(path, cube, mode++));

                ModelMesh back = Load(path);
                Assert.Equal(12, back.faces.Count);
                // The loaded cube was scaled to 5 across, yet each saved file reads back with an
                // extent of 2, the size in cube.obj.
                Assert.Equal(2f, back.bbox.MaxD / (float)back.scale, 3);
            }
            // A path inside a folder that does not exist makes Create_Model return false.
            Assert.False(new ModelWriter().Create_Model(Path.Combine(folder, "missing", "saved.obj"), cube, 1));
        }

        [Fact]
        public void BBox_ModelWithOnlyNegativeCoordinates_GetsItsSizeAndAFiniteScale()
        {
            ModelMesh cube = Load(Write("negative.obj", CubeObj(-5)));

            // The corner -5 times the scale of 2.5 gives the smallest coordinate, -12.5, so
            // verticesData holds the file's coordinates multiplied by scale, without any shift.
            Assert.Equal(2.5, cube.scale, 6);
            Assert.Equal(-5 * 2.5, cube.verticesData.Min(), 6);
        }

        [Fact]
        public void Cut_WithAPlane_IsCappedAndUndoneAndRedone()
        {
            // The unit sphere loads with radius 2.5, so the plane at z = 0.3 cuts it just above
            // its middle.
            ModelMesh sphere = Load(Write("sphere.obj", SphereObj()));
            int whole = sphere.indices.Count;
            Selection selection = new Selection();
            // A plane at z = 0.3 whose normal points up: what lies above it is kept.
            selection.boundSurfaceAddItem(new Vector3d(1, 0, 0.3), new Vector3d(0, 0, 0.3), new Vector3d(0, 1, 0.3));

            // A cut is these three calls in this order, each given the same selection; undo and
            // redo below act on the change they make.
            selection.select_Process(ref sphere);
            sphere.pre_remove_selected_indices(ref selection);
            sphere.remove_selected_indices(ref selection, true);

            int cut = sphere.indices.Count;
            // At least one face must be kept and at least one removed.
            Assert.InRange(cut, 3, whole - 3);
            Func<int, double> z = i => sphere.verticesData[(int)sphere.indices[i] * 3 + 2];
            Assert.All(Enumerable.Range(0, cut), i => Assert.True(z(i) >= 0.3 - 1e-6, "below the plane: " + z(i)));
            int capFaces = Enumerable.Range(0, cut / 3).Count(f => Enumerable.Range(0, 3).All(k => Math.Abs(z(f * 3 + k) - 0.3) < 1e-6));
            Assert.True(capFaces > 0, "no cap");

            // undo restores the whole index count and redo brings back the cut one; both report
            // success.
            Assert.True(sphere.undo_Process());
            Assert.Equal(whole, sphere.indices.Count);
            Assert.True(sphere.redo_Process());
            Assert.Equal(cut, sphere.indices.Count);
        }

        [Fact]
        public void Cut_OfATexturedFaceByTwoPlanesMeetingInIt_InterpolatesTheUVs()
        {
            using (Bitmap texture = new Bitmap(4, 4))
            {
                texture.Save(Path.Combine(folder, "skin.png"));
            }
            Write("flat.mtl", "newmtl skin\nmap_Kd skin.png\n");
            // One face of 5 by 5 once loaded, whose UV is its position divided by 5.
            ModelMesh flat = Load(Write("flat.obj", "mtllib flat.mtl\nv 0 0 0\nv 4 0 0\nv 0 4 0\nvt 0 0\nvt 1 0\nvt 0 1\nusemtl skin\nf 1/1 2/2 3/3\n"));
            Selection selection = new Selection();
            // The planes x = 1 and y = 1, which meet at (1, 1) inside the face.
            selection.boundSurfaceAddItem(new Vector3d(1, 1, 0), new Vector3d(1, 0, 0), new Vector3d(1, 0, 1));
            selection.boundSurfaceAddItem(new Vector3d(1, 1, 1), new Vector3d(1, 1, 0), new Vector3d(2, 1, 0));

            selection.select_Process(ref flat);
            flat.pre_remove_selected_indices(ref selection);
            flat.remove_selected_indices(ref selection, false);

            Assert.NotEmpty(flat.indices);
            // Every remaining index has u = x / 5 and v = y / 5, so a corner made where the planes
            // cross at (1, 1) must carry UV (0.2, 0.2).
            Assert.All(flat.indices, i =>
            {
                Assert.Equal(flat.verticesData[(int)i * 3] / 5, flat.textCoor[(int)i * 2], 4);
                Assert.Equal(flat.verticesData[(int)i * 3 + 1] / 5, flat.textCoor[(int)i * 2 + 1], 4);
            });
        }

        [Fact]
        public void Undo_AfterAFullHistoryAndANewEdit_ReturnsToTheEditedState()
        {
            ModelMesh sphere = Load(Write("history.obj", SphereObj()));
            System.Collections.Generic.List<int> counts = new System.Collections.Generic.List<int>();
            Action<double> cutBelow = z =>
            {
                Selection selection = new Selection();
                selection.boundSurfaceAddItem(new Vector3d(1, 0, z), new Vector3d(0, 0, z), new Vector3d(0, 1, z));
                selection.select_Process(ref sphere);
                sphere.pre_remove_selected_indices(ref selection);
                sphere.remove_selected_indices(ref selection, false);
                counts.Add(sphere.indices.Count);
            };
            // Eleven edits fill the ten-step history; each keeps less of the sphere.
            for (int k = 0; k < 11; k++) cutBelow(-2.2 + 0.4 * k);

            // The first undo drops only the eleventh edit, leaving the count from the tenth.
            Assert.True(sphere.undo_Process());
            Assert.Equal(counts[9], sphere.indices.Count);
            // A new edit after the undo, at 1.95, above every earlier plane; undoing it returns to
            // counts[9], the state it was made from.
            cutBelow(1.95);
            Assert.True(sphere.undo_Process());
            Assert.Equal(counts[9], sphere.indices.Count);
        }

        [Fact]
        public void Picking_MeasuresTheDistanceBetweenTwoPoints()
        {
            // CubeObj(-1) loads as a cube from -2.5 to 2.5, with its front face at z = 2.5.
            ModelMesh cube = Load(Write("measure.obj", CubeObj(-1)));
            Picking picking = new Picking();
            picking.set_faceVSet(ref cube);
            int distance = (int)Measurement.MeasurementType.DISTANCE;

            // The ray is set directly as two points, at z = 10 and z = 9, running down z onto the
            // front face.
            picking.pickingRay = new System.Collections.Generic.List<Vector3d> { new Vector3d(0.3, 0.2, 10), new Vector3d(0.3, 0.2, 9) };
            // A first point alone gives no distance, so pick returns -1.
            Assert.Equal(-1, picking.pick(0, 0, ref cube, distance));
            picking.pickingRay = new System.Collections.Generic.List<Vector3d> { new Vector3d(1.3, 0.2, 10), new Vector3d(1.3, 0.2, 9) };
            double measured = picking.pick(0, 0, ref cube, distance);

            // The hits at x = 0.3 and x = 1.3 on that face are 1.0 apart in the mesh's loaded
            // units.
            Assert.Equal(1.0, measured, 6);
            Assert.Equal(2.5, picking.pickingVCList[1].Z, 6);

            // A flag deleted once is not deleted again without a new selection.
            picking.pickingRay = new System.Collections.Generic.List<Vector3d> { new Vector3d(1.3, 0.2, 10), picking.flagPair[3] };
            Assert.True(picking.check_picking_flag());
            Assert.Equal(0, picking.delete_picking_flag(ref cube, distance));
            Assert.Equal(-1, picking.delete_picking_flag(ref cube, distance));
            Assert.Single(picking.pickingVCList);

            // Two parallel directions whose unit dot product rounds past 1 are 0 apart.
            Assert.Equal(0, new Geometry().geo_VectorAngle(Vector3d.Zero, new Vector3d(0.1, 1.1, 0.1), Vector3d.Zero, new Vector3d(0.1, 1.1, 0.1) * 7));
        }
    }
}
