using System;
using System.IO;

namespace BraviTra
{
    class ModelReader
    {

        public bool Load_Model(String path, ref ModelMesh mesh)
        {
            bool result;
            switch (mesh.ModelInfo.Extension.ToLower())
            {
                case ".obj":
                    {
                        ObjReader reader = new ObjReader();
                        if (reader.Read_OBJ_File(path, ref mesh))
                        {
                            Console.WriteLine("Loading OBJ finished.");
                            result = true;
                        }
                        else
                        {
                            Console.WriteLine("Loading OBJ failed.");
                            result = false;
                        }
                    }
                    break;
                case ".stl":
                    {
                        StlReader reader = new StlReader();
                        if (reader.Read_Stl_File(path, mesh.ModelInfo.Length, ref mesh))
                        {
                            Console.WriteLine("Loading STL finished.");
                            result = true;
                        }
                        else
                        {
                            Console.WriteLine("Loading STL failed.");
                            result = false;
                        }
                    }
                    break;
                case ".ply":
                    {
                        PlyReader reader = new PlyReader();
                        if (reader.Read_Ply_File(path, ref mesh))
                        {
                            Console.WriteLine("Loading PLY finished.");
                            result = true;
                        }
                        else
                        {
                            Console.WriteLine("Loading PLY failed.");
                            result = false;
                        }
                    }
                    break;
                case ".fbx":
                    {
                        string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Model", "FBX2OBJTEMP.obj");
                        Functions.FBX_Converter(path, output, 7, "");
                        ObjReader reader = new ObjReader();
                        if (reader.Read_OBJ_File(output, ref mesh))
                        {
                            if (mesh.TextureInfo != null && !File.Exists(mesh.TextureInfo.FullName))
                            {
                                string fullName = Path.Combine(Path.GetDirectoryName(path), mesh.TextureInfo.Name);
                                if (File.Exists(fullName))
                                {
                                    File.Copy(fullName, mesh.TextureInfo.FullName);
                                    mesh.TextureUsing = true;
                                    mesh.MaterialName = "MaterialName";
                                }
                            }
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }
    }
}
