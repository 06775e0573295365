/*
 * Loads a PLY mesh into a ModelMesh. The header is read one single-byte char at a time through a
 * BinaryReader, and collects the vertex and face counts, whether the format is ascii, and an
 * optional texture file named in a comment line. For ascii files a separate StreamReader reads the
 * body after skipping past end_header again. For other formats the same BinaryReader carries on
 * from the byte after the header. Vertices go to mesh.vertices and mesh.bbox, triangles to
 * mesh.faces and per-corner texture coordinates to mesh.textureUV, with colour values divided by
 * 255.
 */
using OpenTK;
using System;
using System.Text;
using System.IO;
namespace BraviTra
{
    class PlyReader
    {
        /// <summary>
        /// Appends to whatever the mesh lists already hold and clears nothing first. It returns
        /// true once the whole body is read, and false after logging if anything throws.
        /// </summary>
        public bool Read_Ply_File(string path, ref ModelMesh mesh)
        {
            try
            {
                BinaryReader br = new BinaryReader(File.OpenRead(path), Encoding.ASCII);

                StringBuilder lineBuilder = new StringBuilder();
                // The en-US number format makes decimals with a '.' parse the same whatever the
                // machine culture is.
                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
                System.Globalization.NumberFormatInfo fmti = cultureInfo.NumberFormat;

                int numVerts = 0;
                int numFaces = 0;

                char c = new char();
                bool isline = false;
                bool isAscii = false;
                bool isTextured = false;
                string line;
                string[] items;

                for (; ; )
                {
                    // With ASCII encoding each char uses one byte, so after the header loop breaks
                    // the reader sits just past the character that ended the end_header line, and
                    // past the line feed of a CRLF pair.
                    c = br.ReadChar();
                    // Either CR or LF ends a line. A CRLF pair inside the header yields an extra
                    // empty line, which does no harm because each test below checks items[0] first
                    // and && stops before items[1] is touched.
                    switch (c)
                    {
                        case '\n':
                            isline = true;
                            break;
                        case '\r':
                            isline = true;
                            break;
                        default:
                            lineBuilder.Append(c);
                            break;
                    }
                    if (isline)
                    {
                        isline = false;
                        line = lineBuilder.ToString();

                        if (line.Equals("end_header"))
                        {
                            if (c == '\r' && br.PeekChar() == '\n')
                                br.ReadChar();
                            break;
                        }

                        items = line.Split(' ');
                        // For "element vertex 8", numVerts becomes 8, taken from the last token.
                        // If no such line appears the count stays 0 and no vertex records are
                        // read.
                        if (items[0].Equals("element") && items[1].Equals("vertex"))
                            numVerts = Convert.ToInt32(items[items.Length - 1]);

                        if (items[0].Equals("element") && items[1].Equals("face"))
                            numFaces = Convert.ToInt32(items[items.Length - 1]);

                        // A format value other than these two leaves isAscii false, so the binary
                        // branch reads it, and BinaryReader decodes numbers as little-endian.
                        if (items[0].Equals("format") && items[1].Equals("binary_little_endian"))
                            isAscii = false;

                        if (items[0].Equals("format") && items[1].Equals("ascii"))
                            isAscii = true;
                        // "comment TextureFile name" points to a file beside the PLY and selects the
                        // textured binary record layout below. Texturing is switched on only if
                        // that file exists.
                        if(items[0].Equals("comment") && items[1].Equals("TextureFile"))
                        {
                            isTextured = true;
                            // TextureInfo is set and isTextured becomes true even when the file is
                            // missing. Only the single token after TextureFile is used as the
                            // name.
                            mesh.TextureInfo = new FileInfo(Path.Combine(Path.GetDirectoryName(path), items[2]));                            
                            if(mesh.TextureInfo.Exists)
                            {
                                mesh.TextureUsing = true;
                                mesh.MaterialName = "MaterialName";
                            }
                        }
                        lineBuilder.Clear();
                    }
                }

                if (isAscii)
                {
                    // The text path does not use br's position. It reopens the file and finds the
                    // body by matching the end_header line again.
                    StreamReader SR = new StreamReader(path);
                    int val = 0;
                    while ((line = SR.ReadLine()) != null)
                    {
                        if (line.Equals("end_header"))
                            break;
                    }

                    for (int i = 0; i < numVerts; ++i)
                    {
                        
                        line = SR.ReadLine();

                        items = line.Split(' ');
                        // Tokens 0-2 are the position and tokens 3-5 the colour. The header's
                        // property lines are not consulted, so this column order is fixed. For
                        // example, "1 2 3 255 51 0" gives colour 1.0, 0.2, 0.0.
                        ColorVertex cv = new ColorVertex(double.Parse(items[0], fmti), double.Parse(items[1], fmti), double.Parse(items[2], fmti),
                            (double)(float.Parse(items[3], fmti) / 255f), (double)(float.Parse(items[4], fmti) / 255f), (double)(float.Parse(items[5], fmti) / 255f));
                        mesh.vertices.Add(cv);
                        mesh.bbox.addVertex(cv);
                    }
                    
                    for (int i = 0; i < numFaces; ++i)
                    {
                        line = SR.ReadLine();
                        line = line.Trim();
                        items = line.Split(' ');
                        // "3 a b c" has 4 tokens and gives a plain triangle, with the leading
                        // count ignored. "3 a b c 6 u1 v1 u2 v2 u3 v3" has 11 tokens and adds a
                        // triangle plus three UV pairs. A line of any other length adds nothing.
                        if(items.Length == 4)
                        {
                            mesh.faces.Add(new MeshFace(int.Parse(items[1], fmti), int.Parse(items[2], fmti), int.Parse(items[3], fmti)));
                        }
                        else if(items.Length == 11)
                        {
                            mesh.textureUV.Add(new Vector2(float.Parse(items[5], fmti), float.Parse(items[6], fmti)));
                            mesh.textureUV.Add(new Vector2(float.Parse(items[7], fmti), float.Parse(items[8], fmti)));
                            mesh.textureUV.Add(new Vector2(float.Parse(items[9], fmti), float.Parse(items[10], fmti)));
                            // val counts the UVs this call has appended, starting at 0, so the
                            // face's texture indices point at the three pairs just added. The
                            // second face, for example, gets 3, 4, 5.
                            mesh.faces.Add(new MeshFace(int.Parse(items[1], fmti), int.Parse(items[2], fmti), int.Parse(items[3], fmti), val, val + 1, val + 2));
                            val += 3;
                        }
                        
                    }

                    
                    SR.Close();

                }
                else
                {
                    for (int i = 0; i < numVerts; ++i)
                    {    
                        if(isTextured)
                        {
                            // A textured vertex record is six floats, 24 bytes: the position and
                            // then the three colour values stored as floats.
                            float vx = br.ReadSingle(), vy = br.ReadSingle(), vz = br.ReadSingle();
                            float b, g, r;
                            b = br.ReadSingle();
                            g = br.ReadSingle();
                            r = br.ReadSingle();

                            // Each float goes through text in the en-US format, so the double
                            // takes the float's printed decimal value rather than its exact binary
                            // value. For example, 0.1f becomes 0.1.
                            ColorVertex cv = new ColorVertex(double.Parse(vx.ToString(fmti), fmti), double.Parse(vy.ToString(fmti), fmti),double.Parse(vz.ToString(fmti), fmti),
                                            (double)(float.Parse(b.ToString(fmti), fmti) / 255f), (double)(float.Parse(g.ToString(fmti),fmti)/255f), (double)(float.Parse(r.ToString(fmti),fmti)/255f));
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                        }
                        else
                        {
                            // An untextured vertex record is three position floats, one float that
                            // is read and dropped, and three colour bytes, 19 bytes in all.
                            float vx = br.ReadSingle(), vy = br.ReadSingle(), vz = br.ReadSingle();
                            br.ReadSingle();
                            byte b = br.ReadByte(), g = br.ReadByte(), r = br.ReadByte();

                            ColorVertex cv = new ColorVertex(double.Parse(vx.ToString(fmti), fmti), double.Parse(vy.ToString(fmti), fmti), double.Parse(vz.ToString(fmti), fmti),
                                            (double)(float.Parse(b.ToString(fmti), fmti) / 255f), (double)(float.Parse(g.ToString(fmti), fmti) / 255f), (double)(float.Parse(r.ToString(fmti), fmti) / 255f));
                            mesh.vertices.Add(cv);
                            mesh.bbox.addVertex(cv);
                        }
                        
                    }
                    int texVal = 0;
                    for (int i = 0; i < numFaces; ++i)
                    {
                        // A textured face record is a count byte, three int32 indices, a second
                        // count byte, then three u v float pairs, 38 bytes in all. The counts are
                        // read only to move past them.
                        if(isTextured)
                        {
                            int vertexCount = br.ReadByte();
                            MeshFace mf = new MeshFace();
                            mf.v1 = br.ReadInt32();
                            mf.v2 = br.ReadInt32();
                            mf.v3 = br.ReadInt32();

                            int texNum = br.ReadByte();
                            mesh.textureUV.Add(new Vector2(br.ReadSingle(), br.ReadSingle()));
                            mesh.textureUV.Add(new Vector2(br.ReadSingle(), br.ReadSingle()));
                            mesh.textureUV.Add(new Vector2(br.ReadSingle(), br.ReadSingle()));

                            mf.t1 = texVal;
                            mf.t2 = texVal + 1;
                            mf.t3 = texVal + 2;
                            texVal += 3;

                            mesh.faces.Add(mf);
                        }
                        else
                        {
                            // An untextured face record is a count byte and three int32 indices,
                            // 13 bytes. The count is not checked, so every face is read as a
                            // triangle.
                            int vertexCount = br.ReadByte();
                            mesh.faces.Add(new MeshFace(br.ReadInt32(), br.ReadInt32(), br.ReadInt32()));
                        }
                        
                    }
                }

                br.Close();

                return true;
            }
            catch(Exception ex)
            {
                // A missing file, a bad number or reading past the end of the stream all land
                // here. Vertices and faces added before the failure stay in the mesh.
                Functions.Edit_Log(ex.Message);
                return false;
            }
           
        }

      
    }
}
