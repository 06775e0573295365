/*
 * Reads an STL file into a ModelMesh. The file is treated as binary only when its length equals 84
 * + 50 × the face count read from bytes 80-83; otherwise Read_Ascii_Stl_File parses it as text.
 * Both parsers merge vertices with equal positions through a Hashtable keyed by position, add each
 * facet's normal into its three vertices, and append one MeshFace per facet. Results are appended
 * to mesh.vertices, mesh.bbox and mesh.faces.
 */
using OpenTK;
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
namespace BraviTra
{
    class StlReader
    {
        private string str_temp;
        private string[] str_split;
        public bool Read_Stl_File(string path, long length, ref ModelMesh mesh)
        {
            try
            {
                BinaryReader br = new BinaryReader(File.OpenRead(path), Encoding.ASCII);
                // The 80-byte header is read and discarded without checking its text, so the
                // choice of parser rests only on the size test.
                Encoding.ASCII.GetString(br.ReadBytes(80));
                uint faces = br.ReadUInt32();

                // A binary facet is 12 floats plus a 2-byte field, 50 bytes. With 2 faces the file
                // must be 84 + 100 = 184 bytes; any other length, such as text whose bytes 80-83
                // read as some count, goes to the text parser.
                if (length != 84 + faces * 50)
                {
                    Read_Ascii_Stl_File(path, ref mesh);
                }
                else
                {
                    int index = 0;
                    int v1, v2, v3;
                    ColorVertex cv = new ColorVertex();
                    Vector3 n = new Vector3(), vn = new Vector3();
                    // Equal Vector3 positions map to the same index. A new index is handed out in
                    // order of first appearance and matches the vertex's position in
                    // mesh.vertices, provided the list started empty.
                    Hashtable ht = new Hashtable();
                    ht.Clear();
                    for (uint i = 0; i < faces; ++i)
                    {
                        n = new Vector3();
                        n.X = br.ReadSingle(); n.Y = br.ReadSingle(); n.Z = br.ReadSingle();

                        cv = new ColorVertex();
                        vn = new Vector3();
                        vn.X = br.ReadSingle(); vn.Y = br.ReadSingle(); vn.Z = br.ReadSingle();
                        cv.x = vn.X; cv.y = vn.Y; cv.z = vn.Z;
                        if (!ht.Contains(vn))
                        {
                            ht.Add(vn, index);
                            v1 = index;
                            index++;
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                        }
                        else
                        {
                            v1 = (int)ht[vn];
                            // A repeated position adds to vertexUsed on the existing vertex
                            // instead of adding a new one.
                            mesh.vertices[v1].vertexUsed++;
                        }
                        // Facet normals are summed, not averaged. A vertex shared by three facets,
                        // each with normal (0,0,1), ends with (0,0,3).
                        mesh.vertices[v1].nX += n.X;
                        mesh.vertices[v1].nY += n.Y;
                        mesh.vertices[v1].nZ += n.Z;

                        cv = new ColorVertex();
                        vn = new Vector3();
                        vn.X = br.ReadSingle(); vn.Y = br.ReadSingle(); vn.Z = br.ReadSingle();
                        cv.x = vn.X; cv.y = vn.Y; cv.z = vn.Z;
                        if (!ht.Contains(vn))
                        {
                            ht.Add(vn, index);
                            v2 = index;
                            index++;
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                        }
                        else
                        {
                            v2 = (int)ht[vn];
                            mesh.vertices[v2].vertexUsed++;
                        }
                        mesh.vertices[v2].nX += n.X;
                        mesh.vertices[v2].nY += n.Y;
                        mesh.vertices[v2].nZ += n.Z;

                        cv = new ColorVertex();
                        vn = new Vector3();
                        vn.X = br.ReadSingle(); vn.Y = br.ReadSingle(); vn.Z = br.ReadSingle();
                        cv.x = vn.X; cv.y = vn.Y; cv.z = vn.Z;
                        if (!ht.Contains(vn))
                        {
                            ht.Add(vn, index);
                            v3 = index;
                            index++;
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                        }
                        else
                        {
                            v3 = (int)ht[vn];
                            mesh.vertices[v3].vertexUsed++;
                        }
                        mesh.vertices[v3].nX += n.X;
                        mesh.vertices[v3].nY += n.Y;
                        mesh.vertices[v3].nZ += n.Z;

                        // Skips the 2-byte field that ends each facet record.
                        br.ReadUInt16();

                        mesh.faces.Add(new MeshFace(v1, v2, v3));
                    }
                }
                br.Close();

                return true;
            }
            catch
            {
                // Any read or parse error returns false without logging.
                return false;
            }
        }

        /// <summary>
        /// Works line by line with no check of the solid or loop structure. A facet's face is built
        /// from the vertices seen since its facet line.
        /// </summary>
        public void Read_Ascii_Stl_File(string path, ref ModelMesh mesh)
        {
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
            System.Globalization.NumberFormatInfo fmti = cultureInfo.NumberFormat;

            StreamReader SR = new StreamReader(path);
            int nowVertex = 0;
            int[] vertexNum = new int[3];
            int vn = 0;

            ColorVertex cv = new ColorVertex();
            Vector3 n = new Vector3(), vv = new Vector3();
            Hashtable ht = new Hashtable();
            ht.Clear();

            while ((str_temp = SR.ReadLine()) != null)
            {
                try
                {
                    str_temp = str_temp.Trim();
                    // Collapsing each run of whitespace to one space lets tabs or repeated spaces
                    // split into clean tokens.
                    Regex regex = new Regex(@"\s+");
                    str_temp = regex.Replace(str_temp, " ");
                    str_split = str_temp.Split(' ');


                    if (str_split[0].Equals("facet"))
                    {
                        // The normal is taken from the last three tokens of "facet normal nx ny
                        // nz", and vn is reset so the next vertex fills slot 0.
                        n = new Vector3(float.Parse(str_split[str_split.Length - 3], fmti), float.Parse(str_split[str_split.Length - 2], fmti), float.Parse(str_split[str_split.Length - 1], fmti));
                        vn = 0;
                    }

                    if (str_split[0].Equals("vertex"))
                    {
                        vv = new Vector3(float.Parse(str_split[str_split.Length - 3], fmti), float.Parse(str_split[str_split.Length - 2], fmti), float.Parse(str_split[str_split.Length - 1], fmti));
                        cv = new ColorVertex(double.Parse(str_split[str_split.Length - 3], fmti), double.Parse(str_split[str_split.Length - 2], fmti), double.Parse(str_split[str_split.Length - 1], fmti));
                        // The key comes from float parsing while the stored vertex uses double, so
                        // two positions that differ only beyond float precision share one index.
                        if (!ht.Contains(vv))
                        {
                            ht.Add(vv, nowVertex);
                            vertexNum[vn] = nowVertex;
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                            nowVertex += 1;
                        }
                        else
                        {
                            vertexNum[vn] = (int)ht[vv];
                            mesh.vertices[vertexNum[vn]].vertexUsed++;
                        }
                        // As in the binary reader, every facet normal is added to its vertices.
                        mesh.vertices[vertexNum[vn]].nX += n.X;
                        mesh.vertices[vertexNum[vn]].nY += n.Y;
                        mesh.vertices[vertexNum[vn]].nZ += n.Z;
                        vn += 1;
                    }
                    if (str_split[0].Equals("endfacet"))
                    {
                        // Uses the three slots filled since the last facet line. A slot not
                        // refilled keeps the previous facet's index.
                        mesh.faces.Add(new MeshFace(vertexNum[0], vertexNum[1], vertexNum[2]));
                    }
                }
                catch (Exception)
                {

                }
            }
            SR.Close();
        }
    }

}
