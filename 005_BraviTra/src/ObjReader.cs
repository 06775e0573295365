/*
 * Loads an OBJ file into a ModelMesh in two passes over the file. OBJ_PreCount counts v, vn, vt
 * and f lines and replaces the mesh lists with lists of that length filled with fresh objects;
 * OBJ_ParseLine reads the file again and fills those slots in place by running counters, so the
 * second pass depends on the first. A mtllib line sets the material file, and a usemtl line reads
 * it through Read_Mtl_File to find the texture and turn TextureUsing on. Any exception ends the
 * read with false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OpenTK;
using System.Globalization;
using System.IO;

namespace BraviTra {
    /// <summary>
    /// OBJ事の行数 ,データの格納
    /// </summary>
    class ObjReader {
        public ObjReader() {

        }

        /// <summary>
        /// OBJ File read TextureUsing = True
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        public bool Read_OBJ_File(string path, ref ModelMesh mesh) {
            try {
                // A new BBox before the passes means the box grows only from this file's vertices.
                mesh.bbox = new BBox();
                // The && skips parsing when counting failed.
                return OBJ_PreCount(path, ref mesh) && OBJ_ParseLine(path, ref mesh);
            }
            catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// PreCount
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        private bool OBJ_PreCount(string path, ref ModelMesh mesh) {
            try {
                var sr = new StreamReader(path, Encoding.ASCII);
                string line = null;
                string[] parts = null;
                var vertex_count = 0;
                var normal_count = 0;
                var textureUV_count = 0;
                var face_count = 0;
                while ((line = sr.ReadLine()) != null) {
                    line = line.Trim();
                    // Splitting on whitespace into at most two parts gives the keyword and the
                    // rest of the line; an empty line yields one empty part and falls to default.
                    parts = line.Split((char[])null, 2);

                    switch (parts[0]) {
                        case "v":
                            vertex_count++;
                            break;
                        case "vn":
                            normal_count++;
                            break;
                        case "vt":
                            textureUV_count++;
                            break;
                        case "f":
                            face_count++;
                            break;
                        default:
                            break;
                    }
                }
                //終了
                ColorVertex[] vertex = new ColorVertex[vertex_count];
                for (int i = 0; i < vertex_count; i++)
                    vertex[i] = new ColorVertex();
                // Clear empties the old list for anything else still holding it before the mesh
                // gets the new one.
                mesh.vertices.Clear();
                mesh.vertices = new List<ColorVertex>(vertex);

                Vector3[] normal = new Vector3[normal_count];
                for (int i = 0; i < normal_count; i++)
                    normal[i] = new Vector3();
                mesh.normals.Clear();
                mesh.normals = new List<Vector3>(normal);

                Vector2[] textUV = new Vector2[textureUV_count];
                for (int i = 0; i < textureUV_count; i++)
                    textUV[i] = new Vector2();
                mesh.textureUV.Clear();
                mesh.textureUV = new List<Vector2>(textUV);

                // Counts every f line, while the parser fills only triangles, so slots for other
                // faces stay at the end as created here.
                MeshFace[] face = new MeshFace[face_count];
                for (int i = 0; i < face_count; i++)
                    face[i] = new MeshFace();
                mesh.faces.Clear();
                mesh.faces = new List<MeshFace>(face);

                //終了
                sr.Close();

                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// OBJ File Parser
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        private bool OBJ_ParseLine(string path, ref ModelMesh mesh) {
            try {
                CultureInfo cultureInfo = new CultureInfo("en-US");
                NumberFormatInfo nfi = cultureInfo.NumberFormat;
                var sr = new StreamReader(path, Encoding.ASCII);
                string line = null;
                string[] parts = null, t_vert = null, t_norm = null;
                // Coordinates may be separated by spaces, commas, semicolons or colons; empty
                // entries from repeated separators are removed.
                string[] separators = { " ", ",", ";", ":" };
                var vertex_num = 0;
                var norm_num = 0;
                var text_num = 0;
                var face_num = 0;
                int[] vertexIndex = new int[3];
                int[] normalIndex = new int[3];
                int[] textIndex = new int[3];
                //ファイルを開く
                while ((line = sr.ReadLine()) != null) {
                    line = line.Trim();
                    parts = line.Split((char[])null, 2);

                    switch (parts[0]) {
                        case "v":
                            // A v with nothing after it has no parts[1]; the exception ends the
                            // read with false.
                            t_vert = parts[1].Split(separators, StringSplitOptions.RemoveEmptyEntries);

                            // Three values give a position; six also give an r, g, b color.
                            if (t_vert.Length == 3) {
                                mesh.vertices[vertex_num].x = Double.Parse(t_vert[0], nfi);
                                mesh.vertices[vertex_num].y = Double.Parse(t_vert[1], nfi);
                                mesh.vertices[vertex_num].z = Double.Parse(t_vert[2], nfi);
                                mesh.bbox.addVertex(mesh.vertices[vertex_num]);
                            }
                            else if (t_vert.Length == 6) {
                                mesh.vertices[vertex_num].x = Double.Parse(t_vert[0], nfi);
                                mesh.vertices[vertex_num].y = Double.Parse(t_vert[1], nfi);
                                mesh.vertices[vertex_num].z = Double.Parse(t_vert[2], nfi);
                                mesh.vertices[vertex_num].r = float.Parse(t_vert[3], nfi);
                                mesh.vertices[vertex_num].g = float.Parse(t_vert[4], nfi);
                                mesh.vertices[vertex_num].b = float.Parse(t_vert[5], nfi);
                                mesh.bbox.addVertex(mesh.vertices[vertex_num]);
                            }
                            else {
                                // Any other count leaves a blank vertex outside the bounding box,
                                // but the counter still advances so face indices keep pointing at
                                // the right vertices.
                                mesh.vertices[vertex_num] = new ColorVertex();
                            }
                            vertex_num++;
                            break;
                        case "vn":
                            t_norm = parts[1].Split(separators, StringSplitOptions.RemoveEmptyEntries);
                            mesh.normals[norm_num] = new Vector3(float.Parse(t_norm[0], nfi), float.Parse(t_norm[1], nfi), float.Parse(t_norm[2], nfi));
                            norm_num++;
                            break;
                        case "vt":
                            t_norm = parts[1].Split(separators, StringSplitOptions.RemoveEmptyEntries);
                            mesh.textureUV[text_num] = new Vector2(float.Parse(t_norm[0], nfi), float.Parse(t_norm[1], nfi));
                            text_num++;
                            break;
                        case "f":
                            t_vert = parts[1].Split(separators, StringSplitOptions.RemoveEmptyEntries);
                            // continue moves to the next line, so quads and larger polygons are
                            // skipped without taking a face slot.
                            if (t_vert.Length != 3) continue;
                            //ポリゴンが三角形であることを確定

                            for (var i = 0; i < 3; ++i) {
                                vertexIndex[i] = -1;
                                normalIndex[i] = -1;
                                textIndex[i] = -1;
                            }
                            // Each corner is "v", "v/vt", "v/vt/vn" or "v//vn", numbered from 1 in
                            // the file and from 0 here, with -1 where a part is absent: "f 1/4/2
                            // 2//3 3" gives vertices 0,1,2 and texture indices 3,-1,-1.
                            for (var i = 0; i < 3; ++i) {
                                string[] faceIndex = t_vert[i].Split('/');
                                vertexIndex[i] = int.Parse(faceIndex[0]) - 1;
                                if (faceIndex.Length > 1) {
                                    textIndex[i] = faceIndex[1].Length == 0 ? -1 : (int.Parse(faceIndex[1]) - 1);
                                }
                                if (faceIndex.Length > 2) {
                                    // Normal indices are parsed but not stored in the face.
                                    normalIndex[i] = faceIndex[2].Length == 0 ? -1 : (int.Parse(faceIndex[2]) - 1);
                                }
                            }
                            mesh.faces[face_num].v1 = vertexIndex[0];
                            mesh.faces[face_num].v2 = vertexIndex[1];
                            mesh.faces[face_num].v3 = vertexIndex[2];
                            mesh.faces[face_num].t1 = textIndex[0];
                            mesh.faces[face_num].t2 = textIndex[1];
                            mesh.faces[face_num].t3 = textIndex[2];
                            face_num++;
                            break;
                        case "mtllib":
                            // Only the base name of the mtllib argument is kept, with ".mtl"
                            // added, in the OBJ's folder: "mtllib mats/a.mtl" resolves to a.mtl
                            // beside the OBJ.
                            mesh.MaterialInfo = new FileInfo(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(parts[1]) + ".mtl"));
                            break;
                        case "usemtl":
                            // Once one material has given an existing texture, later usemtl lines
                            // are ignored; this relies on MaterialInfo having been set by an
                            // earlier mtllib line.
                            if (mesh.TextureUsing == false) {
                                if (Read_Mtl_File(mesh.MaterialInfo.FullName, parts[1], ref mesh)) {
                                    // On success the material gets the fixed name that Create_MTL
                                    // in ModelWriter also uses, not the name found in the file.
                                    mesh.MaterialName = "MaterialName";
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }

                //終了
                sr.Close();

                // A model without a material library or texture has no file to name.
                Console.WriteLine("model : " + mesh.ModelInfo.FullName);
                Console.WriteLine("mtl : " + mesh.MaterialInfo?.FullName);
                Console.WriteLine("Texture : " + mesh.TextureInfo?.FullName);

                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// MTL File Read
        /// </summary>
        /// <param name="path"></param>
        /// <param name="material"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        private bool Read_Mtl_File(string path, string material, ref ModelMesh mesh) {
            try {
                var sr = new StreamReader(path, Encoding.ASCII);
                CultureInfo cultureInfo = new CultureInfo("en-US");
                NumberFormatInfo nfi = cultureInfo.NumberFormat;
                // search is true only between a matching newmtl and the next newmtl, so map_Kd
                // lines of other materials are passed over and a later matching map_Kd overrides
                // an earlier one.
                var search = false;
                string line = null;
                string[] parts = null;

                //ファイルを開く
                while ((line = sr.ReadLine()) != null) {
                    line = line.Trim();
                    parts = line.Split((char[])null, 2);

                    switch (parts[0]) {
                        case "newmtl":
                            // Equals compares ordinally and is case-sensitive.
                            if (parts[1].Equals(material)) {
                                search = true;
                            }
                            else {
                                search = false;
                            }
                            break;
                        case "map_Kd":
                            string path_ = null;
                            if (search) {
                                if (parts.Length == 2) {
                                    path_ = parts[1];
                                }
                                else {
                                    line = line.Remove(0, 6);
                                    line = line.Trim();
                                    path_ = line;
                                }
                                // The texture path is taken relative to the folder of the .mtl
                                // file.
                                mesh.TextureInfo = new FileInfo(Path.Combine(Path.GetDirectoryName(path), path_));
                            }
                            break;
                        default:
                            break;
                    }
                }
                sr.Close();

                // Gives true and sets TextureUsing only when the texture file exists; if no map_Kd
                // matched and TextureInfo is still null, this access throws and the catch returns
                // false.
                if (mesh.TextureInfo.Exists) {
                    mesh.TextureUsing = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex) {
                return false;
            }
        }
    }
}
