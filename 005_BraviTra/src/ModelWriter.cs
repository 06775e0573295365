/*
 * Writes a ModelMesh to disk as OBJ, binary STL or ASCII PLY, or as FBX by way of a temporary OBJ,
 * with Create_Model choosing the writer by a mode number. Every writer divides coordinates by
 * mesh.scale and, unless SoftWareInfo.ImportModelMode is set, multiplies them by 1000. OBJ_Writer
 * first runs mesh_data_reduction, which fills the private reduced lists and disable_indices; those
 * fields are the state the two share, so the reduction must run right before the OBJ is written.
 * The STL and PLY writers read the mesh's flat verticesData, colorsData and indices directly and
 * never touch the reduced lists.
 */
using OpenTK;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace BraviTra {
    /// <summary>
    /// Class to write OBJ,STL,PLY files
    /// </summary>
    class ModelWriter {
        public ModelWriter() {

        }

        /// <summary>
        /// Filled by mesh_data_reduction and read by OBJ_Writer: one entry per distinct vertex
        /// position, in the order the index list first uses it.
        /// </summary>
        private List<Vector3> vertices_reduced = new List<Vector3>();
        /// <summary>
        /// Color of each reduced vertex, taken from the first original vertex that had that
        /// position; left empty when the mesh has no colors.
        /// </summary>
        private List<Vector4> colors_reduced = new List<Vector4>();
        /// <summary>
        /// One texture coordinate per entry of the index list, not per reduced vertex, so the OBJ
        /// face lines can address it by position in the index list; rebuilt only when the mesh uses
        /// a texture.
        /// </summary>
        private List<Vector2> textCoors_reduced = new List<Vector2>();
        /// <summary>
        /// Same length as mesh.indices, with each entry renumbered into vertices_reduced.
        /// </summary>
        private List<uint> indices_reduced = new List<uint>();
        /// <summary>
        /// Numbers of triangles (position in the index list divided by 3) whose three reduced
        /// indices are not all different; OBJ_Writer leaves these out of the face lines.
        /// </summary>
        private List<int> disable_indices = new List<int>();//崩れたポリゴンのインデックス

        /// <summary>
        /// Vertex Create model by ModelMesh
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool Create_Model(string path, ModelMesh mesh, int mode) {
            try
            {
                // Mode 1 writes OBJ, 2 binary STL, 3 PLY and 4 FBX. Any other value writes
                // nothing. A failed write shows on the console and gives false.
                switch (mode) {
                    case 1:
                        OBJ_Writer(path, mesh);
                        break;
                    case 2:
                        STL_Writer(path, mesh);
                        break;
                    case 3:
                        PLY_Writer(path, mesh);
                        break;
                    case 4:
                        // FBX_Writer catches and logs its own exceptions, so its result is passed
                        // back as is; the other writers' return values are not used, and only an
                        // exception from them turns the outcome to false.
                        return FBX_Writer(path, mesh);
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// FBX Writer
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        private bool FBX_Writer(string path, ModelMesh mesh) {
            try
            {
                // The FBX goes into a folder named after the target file: for "C:\out\scan.fbx",
                // FolderName is "C:\out\scan", path_obj is "C:\out\scan\scan.fbx" and, with a
                // ".png" texture, path_texture is "C:\out\scan\scan.png".
                var FolderName = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
                var path_obj = Path.Combine(FolderName, Path.GetFileName(path));
                // The intermediate OBJ sits under the user's application data folder with a fixed
                // file name, so each export replaces the previous temporary file.
                var path_temp_obj = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
              "WelleLio Handy", "Model", "OBJTOFBXTEMP.obj");
                // Path.Combine with a single argument returns it unchanged, so this is the same
                // folder as FolderName and the second CreateDirectory finds it already made.
                var FolderNameTempObj = Path.Combine(Path.GetDirectoryName(path_obj));
                string path_texture = Path.Combine(Path.GetDirectoryName(path_obj), Path.GetFileNameWithoutExtension(path_obj) + mesh.TextureInfo?.Extension);

                Directory.CreateDirectory(FolderName);
                Directory.CreateDirectory(FolderNameTempObj);
                // Writing through OBJ_Writer also saves the .mtl file and .png image beside the
                // temporary OBJ when the mesh uses a texture.
                OBJ_Writer(path_temp_obj, mesh);
                //一時的に.objを生成
                if (mesh.TextureUsing && mesh.TextureInfo != null) {
                    // The converter gets the temporary OBJ, the target path and the texture file
                    // name as it will sit next to the output; the texture itself is copied there
                    // in the next step.
                    Functions.FBX_Converter(path_temp_obj, path_obj, 4, Path.GetFileNameWithoutExtension(path_obj) + mesh.TextureInfo.Extension);
                    // A texture left by an earlier export to the same path is overwritten.
                    File.Copy(mesh.TextureInfo.FullName, path_texture, true);
                }
                else {
                    // Without a usable texture an empty texture name is passed.
                    Functions.FBX_Converter(path_temp_obj, path_obj, 4, "");
                }
                return true;
            }
            catch (Exception ex) {
                // Failures here go to the log through Functions.Edit_Log rather than to the
                // console, and never reach the catch in Create_Model.
                Functions.Edit_Log(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Merges vertices that share a position and renumbers the index list to match. Example:
        /// positions 0:(0,0,0), 1:(1,0,0), 2:(0,1,0), 3:(0,0,0), 4:(0,0,0), 5:(1,1,0) with indices
        /// 0..5 give reduced indices 0,1,2,0,0,3 and four reduced vertices; the second triangle
        /// uses reduced vertex 0 twice, so triangle 1 goes into disable_indices.
        /// </summary>
        private void mesh_data_reduction(ModelMesh mesh) {
            // Integer division drops trailing values that do not make up a whole item: 10
            // coordinates give 3 vertices, 9 color values give 2 colors.
            Vector3[] vertices_temp = new Vector3[mesh.verticesData.Count / 3];
            Vector4[] colors_temp = new Vector4[mesh.colorsData.Count / 4];
            Vector2[] textCoors_temp;
            uint[] indices_temp = new uint[mesh.indices.Count];

            //List型に変換
            List<Vector3> vertices_list = new List<Vector3>(vertices_temp);
            // Built at full length from the arrays so the loops below can assign by index.
            List<Vector4> colors_list = new List<Vector4>(colors_temp);
            // Sized to mesh.indices so each slot i can be overwritten by position.
            indices_reduced = new List<uint>(indices_temp);

            vertices_reduced = new List<Vector3>();
            colors_reduced = new List<Vector4>();
            disable_indices = new List<int>();

            List<Vector2> textCoors_list;
            int indices_counter = 0;
            int vertices_index;
            // Keyed by the position after conversion to float, so two vertices whose doubles
            // differ only beyond float precision merge into one.
            Dictionary<Vector3, uint> idict = new Dictionary<Vector3, uint>();//重複頂点

            //intをVector3に変換
            for (int i = 0; i < mesh.verticesData.Count / 3; i++) {
                // Each vertex takes three consecutive values of verticesData as x, y and z.
                vertices_list[i] = new Vector3((float)mesh.verticesData[i * 3], (float)mesh.verticesData[i * 3 + 1], (float)mesh.verticesData[i * 3 + 2]);
            }

            //doubleをVector4に変換
            for (int i = 0; i < mesh.colorsData.Count / 4; i++) {
                // Each color takes four consecutive values of colorsData.
                colors_list[i] = new Vector4((float)mesh.colorsData[i * 4], (float)mesh.colorsData[i * 4 + 1], (float)mesh.colorsData[i * 4 + 2], (float)mesh.colorsData[i * 4 + 3]);
            }


            //doubleをVector2に変換
            if (mesh.TextureUsing) {
                // Two values of textCoor per coordinate, indexed the same way as the vertices.
                textCoors_temp = new Vector2[mesh.textCoor.Count / 2];
                textCoors_list = new List<Vector2>(textCoors_temp);
                textCoors_reduced = new List<Vector2>();

                for (int i = 0; i < mesh.textCoor.Count / 2; i++)
                {
                    textCoors_list[i] = new Vector2(mesh.textCoor[i * 2], mesh.textCoor[i * 2 + 1]);
                }
            }
            else 
            {
                // Without a texture this list stays empty and is never read.
                textCoors_list = new List<Vector2>();
            }


            #region 頂点インデックスの重複削除

            // para1 is the corner (0, 1 or 2) of the current triangle and cycles with i; ver holds
            // the reduced indices of that triangle's corners.
            var para1 = 0;//三角面であることをチェック
            var para2 = 0;

            uint[] ver;
            uint[] ind_temp = new uint[3];
            ver = new uint[3];
            for (int i = 0; i < mesh.indices.Count; i++) {

                // Every index must be below the vertex count; a larger one throws and fails the
                // whole write.
                vertices_index = (int)mesh.indices[i];

                if (mesh.TextureUsing) {
                    // Added for every index, repeated vertices included, which keeps this list in
                    // step with the index list.
                    textCoors_reduced.Add(textCoors_list[vertices_index]);
                }

                ind_temp[para1] = mesh.indices[i];

                // A position already seen reuses the reduced number it got first, and the color of
                // that first vertex is kept.
                if (idict.ContainsKey(vertices_list[vertices_index]) == true) //頂点ありの時
				{
                    indices_reduced[i] = idict[vertices_list[vertices_index]];
                    ver[para1] = indices_reduced[i];
			
		}
                else //頂点情報なしの時
                {
                    // A new position gets the next number, starting at 0, and its position and
                    // color are appended, so the numbers match positions in vertices_reduced.
                    idict.Add(vertices_list[vertices_index], (uint)indices_counter);
                    indices_reduced[i] = (uint)indices_counter;
                    ver[para1] = indices_reduced[i];
                    vertices_reduced.Add(vertices_list[vertices_index]);
                    if (colors_list.Count != 0) {
                        colors_reduced.Add(colors_list[vertices_index]);
                    }

                    indices_counter++;
                }
                // At the third corner i - 2 is the first corner's position, so (i - 2) / 3 is the
                // triangle number; for i = 5 that gives 1.
                if (para1 == 2) {
                    
                    if ((ver[0] == ver[1]) || (ver[0] == ver[2]) || (ver[1] == ver[2])) {
                        para2 ++;
                        disable_indices.Add((i - 2) / 3);
                    }
                }
                para1++;
                para1 %= 3;

            }

            #endregion
            Console.WriteLine("indexCounter = " + indices_counter);
            Console.WriteLine("Original vertices count = " + vertices_list.Count);
            Console.WriteLine("Reduced vertices count = " + vertices_reduced.Count);
        }
        /// <summary>
        /// Writes an OBJ from the reduced data: vertex lines, then for textured meshes the vt
        /// lines, material lines and faces as vertex/texture pairs, otherwise faces of vertex
        /// numbers only.
        /// </summary>
        private bool OBJ_Writer(string path, ModelMesh mesh) {

            mesh_data_reduction(mesh);

            //書き込み
            using (var wr = new StreamWriter(path)) {
                // The en-US number format makes every number use a point as the decimal separator
                // whatever the system culture.
                CultureInfo cultureInfo = new CultureInfo("en-US");
                Regex reg = new Regex(@"\s+");
                NumberFormatInfo nfi = cultureInfo.NumberFormat;
                double r = 0;
                double g = 0;
                double b = 0;
                double x = 0;
                double y = 0;
                double z = 0;
                //mtlファイルを生成
                if (mesh.TextureUsing) {
                    // The .mtl and .png share the OBJ's base name and folder; Create_MTL also sets
                    // a default material name on the mesh, which the usemtl line below repeats.
                    string mtlpath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".mtl");
                    Create_MTL(Path.GetFileNameWithoutExtension(path), mtlpath, mesh);

                    string imgpath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".png");
                    mesh.texture.Save(imgpath);
                }
                //頂点情報を書き込む
                for (int i = 0; i < vertices_reduced.Count; i++) {

                    // Colors are clamped to 0..1 before writing; a component of 1.3 is written as
                    // 1.
                    r = colors_reduced[i].X;
                    g = colors_reduced[i].Y;
                    b = colors_reduced[i].Z;
                    if (r > 1) r = 1;
                    if (r < 0) r = 0;
                    if (g > 1) g = 1;
                    if (g < 0) g = 0;
                    if (b > 1) b = 1;
                    if (b < 0) b = 0;
                    x = vertices_reduced[i].X;
                    y = vertices_reduced[i].Y;
                    z = vertices_reduced[i].Z;

                    // Example: x = 0.5 with scale 2 gives 0.25, written as 250 when
                    // ImportModelMode is false.
                    x /= mesh.scale;
                    y /= mesh.scale;
                    z /= mesh.scale;
                    if (SoftWareInfo.ImportModelMode == false) {
                        x *= 1000.0;
                        y *= 1000.0;
                        z *= 1000.0;
                    }
                    //モード判別
                    if (mesh.TextureUsing) {
                        // A textured vertex gets only its position; otherwise r, g and b follow
                        // the position on the same line.
                        wr.WriteLine("v {0} {1} {2}", (x).ToString(nfi), (y).ToString(nfi), (z).ToString(nfi));
                    }
                    else {
                        wr.WriteLine("v {0} {1} {2} {3} {4} {5}", x.ToString(nfi), y.ToString(nfi), z.ToString(nfi),
                            r.ToString(nfi), g.ToString(nfi), b.ToString(nfi));
                    }
                }
                //構造体からfaceを取得して書き込みを行う
                //faceの情報は三角面で取得する
                //テクスチャの場合
                if (mesh.TextureUsing) {
                    //テクスチャ処理
                    //テクスチャ座標を記入
                    for (int i = 0; i < textCoors_reduced.Count; i++) {
                        // Written once per index-list entry, so the vt numbering stays aligned
                        // even though disabled triangles are left out of the faces.
                        wr.WriteLine("vt {0} {1}", textCoors_reduced[i].X.ToString(nfi), textCoors_reduced[i].Y.ToString(nfi));
                    }

                    wr.WriteLine("mtllib " + Path.GetFileNameWithoutExtension(path) + ".mtl");

                    wr.WriteLine("usemtl " + mesh.MaterialName);

                    for (int i = 0; i < indices_reduced.Count / 3; i++) {
                       // Triangles listed in disable_indices are skipped in both branches.
                       if (!(disable_indices.Contains(i))) {
                            int v1 = (int)indices_reduced[i * 3];
                            int v2 = (int)indices_reduced[i * 3 + 1];
                            int v3 = (int)indices_reduced[i * 3 + 2];

                            wr.WriteLine("f {0} {1} {2}", v1 + 1 + "/" + (i * 3 + 1), v2 + 1 + "/" + (i * 3 + 1 + 1), v3 + 1 + "/" + (i * 3 + 2 + 1));


                        }
                    }
                    
                } //テクスチャなしの場合
                else if (!mesh.TextureUsing) {
                    //頂点情報
                    for (int i = 0; i < indices_reduced.Count / 3; i++) {
                        if (!(disable_indices.Contains(i))) {
                            wr.WriteLine("f {0} {1} {2}", (indices_reduced[i * 3] + 1).ToString(), (indices_reduced[i * 3 + 1] + 1).ToString(), (indices_reduced[i * 3 + 2] + 1).ToString());
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Writes binary STL from the original, unmerged data: an 80-byte header, a 32-bit triangle
        /// count and, per triangle, twelve 32-bit floats and a 2-byte attribute, 50 bytes each,
        /// little-endian as BinaryWriter writes them.
        /// </summary>
        private bool STL_Writer(string path, ModelMesh mesh) {
            //ファイルに書き込み
            using (var wr = new BinaryWriter(File.Open(path, FileMode.Create))) {
                //各変数を宣言
                byte[] header = new byte[80];
                double nx = 0;
                double ny = 0;
                double nz = 0;
                double x1 = 0;
                double y1 = 0;
                double z1 = 0;
                double x2 = 0;
                double y2 = 0;
                double z2 = 0;
                double x3 = 0;
                double y3 = 0;
                double z3 = 0;
                // The count and the loop both use indices.Count / 3, so leftover indices short of
                // a whole triangle are dropped and the header matches what follows.
                uint triangle = (uint)((mesh.indices.Count) / 3);
                ushort attribute = 0;

                //ヘッダー情報を書き込み
                string s = "# Software = WelleLio Handy\n# Unit = m";
                // The ASCII text is copied into the start of the zeroed header; the remaining
                // bytes stay 0.
                var temp = Encoding.ASCII.GetBytes(s);
                Buffer.BlockCopy(temp, 0, header, 0, temp.Length);
                Console.WriteLine(header.Length);
                wr.Write(header);
                wr.Write(triangle);

                for (int i = 0; i < mesh.indices.Count / 3; i++) {
                    //vertices
                    x1 = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3];
                    y1 = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3 + 1];
                    z1 = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3 + 2];
                    x2 = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3];
                    y2 = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3 + 1];
                    z2 = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3 + 2];
                    x3 = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3];
                    y3 = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3 + 1];
                    z3 = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3 + 2];

                    x1 /= mesh.scale;
                    y1 /= mesh.scale;
                    z1 /= mesh.scale;
                    x2 /= mesh.scale;
                    y2 /= mesh.scale;
                    z2 /= mesh.scale;
                    x3 /= mesh.scale;
                    y3 /= mesh.scale;
                    z3 /= mesh.scale;

                    if (SoftWareInfo.ImportModelMode == false) {
                        x1 *= 1000.0;
                        y1 *= 1000.0;
                        z1 *= 1000.0;
                        x2 *= 1000.0;
                        y2 *= 1000.0;
                        z2 *= 1000.0;
                        x3 *= 1000.0;
                        y3 *= 1000.0;
                        z3 *= 1000.0;
                    }
                    // The normal is the cross product of the edges p2 - p1 and p3 - p1, not scaled
                    // to length 1: (0,0,0), (1,0,0), (0,1,0) gives (0,0,1), and after the ×1000
                    // step (0,0,1000000); a degenerate triangle gets (0,0,0).
                    nx = (y2 - y1) * (z3 - z1) - (z2 - z1) * (y3 - y1);
                    ny = (z2 - z1) * (x3 - x1) - (x2 - x1) * (z3 - z1);
                    nz = (x2 - x1) * (y3 - y1) - (y2 - y1) * (x3 - x1);

                    wr.Write((Single)nx);
                    wr.Write((Single)ny);
                    wr.Write((Single)nz);
                    wr.Write((Single)x1);
                    wr.Write((Single)y1);
                    wr.Write((Single)z1);
                    wr.Write((Single)x2);
                    wr.Write((Single)y2);
                    wr.Write((Single)z2);
                    wr.Write((Single)x3);
                    wr.Write((Single)y3);
                    wr.Write((Single)z3);
                    // attribute stays 0 for every triangle.
                    wr.Write(attribute);

                }
            }

            return true;
        }
        /// <summary>
        /// Writes an ASCII PLY without merging: every index-list entry becomes its own vertex line
        /// with position and 0..255 color, and the faces then number these lines in threes, 0 1 2,
        /// 3 4 5 and so on.
        /// </summary>
        private bool PLY_Writer(string path, ModelMesh mesh) {
            //書き込み
            using (var wr = new StreamWriter(path)) {
                CultureInfo cultureInfo = new CultureInfo("en-US");
                Regex reg = new Regex(@"\s+");
                NumberFormatInfo nfi = cultureInfo.NumberFormat;

                //ヘッダー情報を記入
                wr.WriteLine("ply");
                wr.WriteLine("format ascii 1.0");
                // The vertex count is the index count, one line per corner.
                wr.WriteLine("element vertex {0}", mesh.indices.Count);
                wr.WriteLine("property float x");
                wr.WriteLine("property float y");
                wr.WriteLine("property float z");
                wr.WriteLine("property uchar red");
                wr.WriteLine("property uchar green");
                wr.WriteLine("property uchar blue");
                wr.WriteLine("element face {0}", mesh.indices.Count / 3);
                wr.WriteLine("property list uchar int vertex_indices");
                wr.WriteLine("end_header");
                //上記は抜くとDEGITAL ARCHIVEで読み込めない

                int r = 0;
                int g = 0;
                int b = 0;
                double x = 0;
                double y = 0;
                double z = 0;

                //頂点情報を書き込む
                for (int i = 0; i < mesh.indices.Count / 3; i++) {
                    // colorsData must hold four values per vertex; the value is scaled by 255 and
                    // truncated, so 0.5 becomes 127, then clamped to 0..255.
                    r = (int)(mesh.colorsData[(int)(mesh.indices[i * 3]) * 4] * 255);
                    g = (int)(mesh.colorsData[(int)(mesh.indices[i * 3]) * 4 + 1] * 255);
                    b = (int)(mesh.colorsData[(int)(mesh.indices[i * 3]) * 4 + 2] * 255);
                    if (r > 255) r = 255;
                    if (r < 0) r = 0;
                    if (g > 255) g = 255;
                    if (g < 0) g = 0;
                    if (b > 255) b = 255;
                    if (b < 0) b = 0;
                    x = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3];
                    y = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3 + 1];
                    z = mesh.verticesData[(int)(mesh.indices[i * 3]) * 3 + 2];

                    x /= mesh.scale;
                    y /= mesh.scale;
                    z /= mesh.scale;
                    if (SoftWareInfo.ImportModelMode == false) {
                        x *= 1000.0;
                        y *= 1000.0;
                        z *= 1000.0;
                    }
                    // Positions get the same scaling as in the OBJ writer; only the color format
                    // differs.
                    wr.WriteLine("{0} {1} {2} {3} {4} {5}", x.ToString(nfi), y.ToString(nfi), z.ToString(nfi),
                        r.ToString(nfi), g.ToString(nfi), b.ToString(nfi));

                    //同上
                    r = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 1]) * 4] * 255);
                    g = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 1]) * 4 + 1] * 255);
                    b = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 1]) * 4 + 2] * 255);
                    if (r > 255) r = 255;
                    if (r < 0) r = 0;
                    if (g > 255) g = 255;
                    if (g < 0) g = 0;
                    if (b > 255) b = 255;
                    if (b < 0) b = 0;
                    x = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3];
                    y = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3 + 1];
                    z = mesh.verticesData[(int)(mesh.indices[i * 3 + 1]) * 3 + 2];

                    x /= mesh.scale;
                    y /= mesh.scale;
                    z /= mesh.scale;
                    if (SoftWareInfo.ImportModelMode == false) {
                        x *= 1000.0;
                        y *= 1000.0;
                        z *= 1000.0;
                    }
                    wr.WriteLine("{0} {1} {2} {3} {4} {5}", x.ToString(nfi), y.ToString(nfi), z.ToString(nfi),
                        r.ToString(nfi), g.ToString(nfi), b.ToString(nfi));

                    //同上
                    r = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 2]) * 4] * 255);
                    g = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 2]) * 4 + 1] * 255);
                    b = (int)(mesh.colorsData[(int)(mesh.indices[i * 3 + 2]) * 4 + 2] * 255);
                    if (r > 255) r = 255;
                    if (r < 0) r = 0;
                    if (g > 255) g = 255;
                    if (g < 0) g = 0;
                    if (b > 255) b = 255;
                    if (b < 0) b = 0;
                    x = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3];
                    y = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3 + 1];
                    z = mesh.verticesData[(int)(mesh.indices[i * 3 + 2]) * 3 + 2];

                    x /= mesh.scale;
                    y /= mesh.scale;
                    z /= mesh.scale;
                    if (SoftWareInfo.ImportModelMode == false) {
                        x *= 1000.0;
                        y *= 1000.0;
                        z *= 1000.0;
                    }
                    wr.WriteLine("{0} {1} {2} {3} {4} {5}", x.ToString(nfi), y.ToString(nfi), z.ToString(nfi),
                        r.ToString(nfi), g.ToString(nfi), b.ToString(nfi));
                }

                //faceの情報を三角面で書き込む
                for (int i = 0; i < mesh.indices.Count / 3; i++) {
                    wr.WriteLine("3 {0} {1} {2}", i * 3, i * 3 + 1, i * 3 + 2);
                }
            }

            return true;
        }

        /// <summary>
        /// Create MTL File
        /// </summary>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        private void Create_MTL(string name, string path, ModelMesh mesh) {
            // Writes a single material whose diffuse map is the .png of the given base name, the
            // file OBJ_Writer saves next to it, with Kd set to black.
            using (var wr = new StreamWriter(path)) {
                // The default written back to mesh.MaterialName is what OBJ_Writer then puts on
                // its usemtl line, so both files name the same material; ObjReader sets the same
                // name when it loads a texture.
                if (mesh.MaterialName == null) {
                    mesh.MaterialName = "MaterialName";
                }
                wr.WriteLine("newmtl " + mesh.MaterialName);
                wr.WriteLine("Kd 0 0 0");
                wr.WriteLine("map_Kd " + name + ".png");
            }
        }
    }
}
