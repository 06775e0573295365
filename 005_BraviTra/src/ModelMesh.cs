/*
 * Keeps a triangle mesh as flat per-corner buffers for drawing, and cuts selected faces out of it
 * with an undo history. dataConvert turns the shared vertices and faces into scaled positions,
 * RGBA colors, flat normals, pick colors that encode face numbers, optional UVs and a sequential
 * index list, then pushes that list as the first undo state. pre_remove_selected_indices works on
 * a copy, indices_PreCut: it splits faces crossed by bound surfaces into pieces appended to the
 * shared buffers, and leaves a trimmed index list in indicesTemp. remove_selected_indices must
 * follow it; it can first cap the cut openings with ear-clipped triangles through
 * surfaceCut_repair, then makes indicesTemp the new indices and pushes it onto the history. Undo
 * and redo swap whole index lists, while between dataConvert calls the per-vertex buffers only
 * grow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OpenTK;
using System.Drawing;
using System.Drawing.Imaging;
namespace BraviTra {
    /// <summary>
    /// The per-vertex buffers that cutting appends to are parallel, so drawn vertex n sits at n*3
    /// in verticesData and normalsData, n*4 in colorsData and ColorData_origial, and n*2 in
    /// textCoor; any method that appends a vertex must append to all of them together.
    /// </summary>
    class ModelMesh {
        /// <summary>
        /// Shared source vertices with position and color; faces refer to them by index, and
        /// dataConvert copies them out once per face corner.
        /// </summary>
        public List<ColorVertex> vertices = new List<ColorVertex>();
        /// <summary>
        /// Positions per drawn vertex, three doubles each, already multiplied by scale; dataConvert
        /// writes one vertex per face corner and the cut and fill code append more.
        /// </summary>
        public List<double> verticesData;
        /// <summary>
        /// RGBA per drawn vertex; dataConvert sets alpha to 0.6 for loaded faces, while fill
        /// triangles get 0.687.
        /// </summary>
        public List<double> colorsData;
        /// <summary>
        /// Copy of colorsData taken at load; cut pieces and fill triangles are appended to it as
        /// well, and reset_HSV converts it.
        /// </summary>
        public List<double> ColorData_origial;
        /// <summary>
        /// Three color values per face corner from the source vertices, written only in
        /// dataConvert.
        /// </summary>
        public List<double> temp_vertice_Colors;
        /// <summary>
        /// Per-vertex normals, three floats each; all three corners of a face hold the same flat
        /// face normal.
        /// </summary>
        public List<float> normalsData;
        /// <summary>
        /// Two UV floats per drawn vertex; created only when TextureUsing is true, so it stays null
        /// otherwise and every writer here checks the flag first.
        /// </summary>
        public List<float> textCoor;
        /// <summary>
        /// Three floats per drawn vertex holding the bytes of the owning face number, each over
        /// 255.
        /// </summary>
        public List<float> colorPicking;
        public List<Vector3> normals = new List<Vector3>();
        /// <summary>
        /// Loaded data filled elsewhere; faces refer to vertices through v1, v2, v3 and to
        /// textureUV through t1, t2, t3.
        /// </summary>
        public List<Vector2> textureUV = new List<Vector2>();
        public List<MeshFace> faces = new List<MeshFace>();
        /// <summary>
        /// Cut outline chains built by surfaceCut_repair: each inner list holds segments as
        /// consecutive start and end points, and holeEdgePairSurface holds one bound surface ID per
        /// segment at the same position.
        /// </summary>
        public List<List<Vector3d>> holeEdgePairGroup = new List<List<Vector3d>>();
        /// <summary>
        /// Ring currently handed to the filler by surfaceCut_repair, one point per segment start.
        /// </summary>
        public List<Vector3d> holeRingPoints = new List<Vector3d>();
        public List<List<Vector3d>> midPoint = new List<List<Vector3d>>();
        public List<List<int>> holeEdgePairSurface = new List<List<int>>();
        /// <summary>
        /// Result index list of pre_remove_selected_indices, read by remove_selected_indices;
        /// surfaceCut_repair appends fill triangles to it.
        /// </summary>
        private List<uint> indicesTemp;
        /// <summary>
        /// Working copy of indices during a cut; the face-splitting methods read the corners of
        /// face FIndex at FIndex*3 to FIndex*3+2 and overwrite or extend it.
        /// </summary>
        public List<uint> indices_PreCut = new List<uint>();
        /// <summary>
        /// Current triangle list, three vertex numbers per face; undo and redo replace it with a
        /// copy from the history.
        /// </summary>
        public List<uint> indices = new List<uint>();
        /// <summary>
        /// Saved index lists, oldest first; undo_currentStep points at the entry matching indices.
        /// </summary>
        private List<List<uint>> undo_Buffer = new List<List<uint>>();
        public FileInfo ModelInfo;
        public FileInfo MaterialInfo;
        public FileInfo TextureInfo;
        public Bitmap texture;
        public Bitmap texture_original;
        /// <summary>
        /// Bounding box of the loaded vertices; dataConvert rescales it by scale and update_bbox
        /// rebuilds it from the scaled buffers.
        /// </summary>
        public BBox bbox = new BBox();
        /// <summary>
        /// Factor applied to all loaded positions, set by dataConvert to 5 / bbox.MaxD.
        /// </summary>
        public double scale = 1.0;

        /// <summary>
        /// Number of index entries right after dataConvert, three per face.
        /// </summary>
        public int elementLenth;
        /// <summary>
        /// True while a cut preview is pending, from pre_remove_selected_indices until
        /// remove_selected_indices.
        /// </summary>
        public bool isPreCut;

        public bool TextureUsing; //判断是否由纹理

        public string MaterialName; //材质名 

        public double ModelScale; //模型缩放倍数

        /// <summary>
        /// Output of reset_HSV, nine values per face.
        /// </summary>
        public double[] color_hsv;

        /// <summary>
        /// Source of geo_PlaneNormal and geo_PointInTriangle used by the fill code.
        /// </summary>
        Geometry geo = new Geometry();
        double lengthTemp;
        /// <summary>
        /// Scratch values shared by the point helpers near the end; each helper writes them before
        /// reading, so nothing carries between calls.
        /// </summary>
        Vector3d vTemp, v1Temp, v2Temp;
        /// <summary>
        /// Most entries undo_Buffer keeps; add_to_undo_Buffer drops the oldest beyond it.
        /// </summary>
        int undo_Limit = 10;
        /// <summary>
        /// Index into undo_Buffer of the state now in indices; -1 means nothing has been pushed
        /// yet.
        /// </summary>
        int undo_currentStep = -1;
        /// <summary>
        /// Index count recorded by dataConvert, equal to elementLenth at that moment.
        /// </summary>
        int indices_MaxLength = 0;
        public ModelMesh() {         

        }
        //模型数据转换
        public bool dataConvert() {
            // Turns faces into unshared per-corner buffers: face i owns drawn vertices 3i, 3i+1
            // and 3i+2, so every buffer is sized from faces.Count and indices is simply 0, 1, 2
            // and so on. Returns true when every step succeeds.
            try {
                // Scales the model so its largest bounding extent becomes 5; for example MaxD = 20
                // gives scale 0.25, and a vertex at x = 8 is stored as 2.
                scale = 5.0 / bbox.MaxD;
                bbox.bboxScale(scale);
                // Lists are created at full length, filled with zeros, so the loop can write by
                // index; the stride per corner is 3 for positions, normals and pick colors, 4 for
                // RGBA and 2 for UVs.
                verticesData = new List<double>(new double[faces.Count * 3 * 3]);
                colorsData = new List<double>(new double[faces.Count * 3 * 4]);
                temp_vertice_Colors = new List<double>(new double[faces.Count * 3 * 3]);
                normalsData = new List<float>(new float[faces.Count * 3 * 3]);
                colorPicking = new List<float>(new float[faces.Count * 3 * 3]);
                if (TextureUsing) {
                    textCoor = new List<float>(new float[faces.Count * 3 * 2]);
                    // The bitmap read from the file is copied twice and then disposed, so texture
                    // can be changed while texture_original keeps the loaded image, and the file
                    // is not held open.
                    using (Bitmap read=new Bitmap(TextureInfo.FullName)) {
                        texture = new Bitmap(read);
                        texture_original = new Bitmap(read);
                    }
                }
                this.indices = new List<uint>(new uint[faces.Count * 3]);
                Vector3 normalTemp;
                // Each face writes its corners in v1, v2, v3 order; position data for face i
                // starts at i*9, so face 2 covers entries 18 to 26.
                for (int i = 0; i < faces.Count; i++) {
                    //写入顶点坐标数据
                    verticesData[i * 3 * 3 + 0] = vertices[faces[i].v1].x * scale;
                    verticesData[i * 3 * 3 + 1] = vertices[faces[i].v1].y * scale;
                    verticesData[i * 3 * 3 + 2] = vertices[faces[i].v1].z * scale;

                    verticesData[i * 3 * 3 + 3] = vertices[faces[i].v2].x * scale;
                    verticesData[i * 3 * 3 + 4] = vertices[faces[i].v2].y * scale;
                    verticesData[i * 3 * 3 + 5] = vertices[faces[i].v2].z * scale;

                    verticesData[i * 3 * 3 + 6] = vertices[faces[i].v3].x * scale;
                    verticesData[i * 3 * 3 + 7] = vertices[faces[i].v3].y * scale;
                    verticesData[i * 3 * 3 + 8] = vertices[faces[i].v3].z * scale;
                    //写入颜色数据
                    colorsData[i * 3 * 4 + 0] = vertices[faces[i].v1].r;
                    colorsData[i * 3 * 4 + 1] = vertices[faces[i].v1].g;
                    colorsData[i * 3 * 4 + 2] = vertices[faces[i].v1].b;
                    // Alpha is fixed at 0.6 for every loaded corner; the source vertex color
                    // supplies only RGB.
                    colorsData[i * 3 * 4 + 3] = 0.6;

                    colorsData[i * 3 * 4 + 4] = vertices[faces[i].v2].r;
                    colorsData[i * 3 * 4 + 5] = vertices[faces[i].v2].g;
                    colorsData[i * 3 * 4 + 6] = vertices[faces[i].v2].b;
                    colorsData[i * 3 * 4 + 7] = 0.6;

                    colorsData[i * 3 * 4 + 8] = vertices[faces[i].v3].r;
                    colorsData[i * 3 * 4 + 9] = vertices[faces[i].v3].g;
                    colorsData[i * 3 * 4 + 10] = vertices[faces[i].v3].b;
                    colorsData[i * 3 * 4 + 11] = 0.6;
                    //选择拾色数据
                    colorPicking[i * 3 * 3 + 0] = (i & 0X0000ff) / 255.0f;
                    // The face number is split into bytes, low byte in red, next in green, third
                    // in blue, each over 255, and all three corners get the same values. Face 300
                    // (0x12C) gives red 44/255, green 1/255, blue 0; only the low 24 bits of i are
                    // kept.
                    colorPicking[i * 3 * 3 + 1] = ((i & 0x00ff00) >> 8) / 255.0f;
                    colorPicking[i * 3 * 3 + 2] = ((i & 0xff0000) >> 16) / 255.0f;

                    colorPicking[i * 3 * 3 + 3] = (i & 0X0000ff) / 255.0f;
                    colorPicking[i * 3 * 3 + 4] = ((i & 0x00ff00) >> 8) / 255.0f;
                    colorPicking[i * 3 * 3 + 5] = ((i & 0xff0000) >> 16) / 255.0f;

                    colorPicking[i * 3 * 3 + 6] = (i & 0X0000ff) / 255.0f;
                    colorPicking[i * 3 * 3 + 7] = ((i & 0x00ff00) >> 8) / 255.0f;
                    colorPicking[i * 3 * 3 + 8] = ((i & 0xff0000) >> 16) / 255.0f;
                    //修改前颜色
                    //写入修改前顶点颜色
                    temp_vertice_Colors[i * 3 * 3 + 0] = vertices[faces[i].v1].r;
                    // RGB only, three per corner, unlike colorsData which also carries alpha.
                    temp_vertice_Colors[i * 3 * 3 + 1] = vertices[faces[i].v1].g;
                    temp_vertice_Colors[i * 3 * 3 + 2] = vertices[faces[i].v1].b;

                    temp_vertice_Colors[i * 3 * 3 + 3] = vertices[faces[i].v2].r;
                    temp_vertice_Colors[i * 3 * 3 + 4] = vertices[faces[i].v2].g;
                    temp_vertice_Colors[i * 3 * 3 + 5] = vertices[faces[i].v2].b;

                    temp_vertice_Colors[i * 3 * 3 + 6] = vertices[faces[i].v3].r;
                    temp_vertice_Colors[i * 3 * 3 + 7] = vertices[faces[i].v3].g;
                    temp_vertice_Colors[i * 3 * 3 + 8] = vertices[faces[i].v3].b;

                    //写入纹理坐标数据
                    if (TextureUsing) {
                        // UVs come from textureUV through the face's own t1 to t3 indices, which
                        // may differ from its vertex indices.
                        textCoor[i * 3 * 2 + 0] = textureUV[faces[i].t1].X;
                        textCoor[i * 3 * 2 + 1] = textureUV[faces[i].t1].Y;

                        textCoor[i * 3 * 2 + 2] = textureUV[faces[i].t2].X;
                        textCoor[i * 3 * 2 + 3] = textureUV[faces[i].t2].Y;

                        textCoor[i * 3 * 2 + 4] = textureUV[faces[i].t3].X;
                        textCoor[i * 3 * 2 + 5] = textureUV[faces[i].t3].Y;
                    }
                    //写入法向量数据
                    Get_Normal(vertices[faces[i].v1], vertices[faces[i].v2], vertices[faces[i].v3], out normalTemp);
                    // The same flat face normal goes to all three corners, so lighting is per
                    // face.
                    normalsData[i * 3 * 3 + 0] = normalTemp.X;
                    normalsData[i * 3 * 3 + 1] = normalTemp.Y;
                    normalsData[i * 3 * 3 + 2] = normalTemp.Z;

                    normalsData[i * 3 * 3 + 3] = normalTemp.X;
                    normalsData[i * 3 * 3 + 4] = normalTemp.Y;
                    normalsData[i * 3 * 3 + 5] = normalTemp.Z;

                    normalsData[i * 3 * 3 + 6] = normalTemp.X;
                    normalsData[i * 3 * 3 + 7] = normalTemp.Y;
                    normalsData[i * 3 * 3 + 8] = normalTemp.Z;
                    //写入三角面片索引数据
                    this.indices[i * 3 + 0] = (uint)(i * 3 + 0);
                    // Corners are not shared, so face i is drawn from vertices 3i, 3i+1 and 3i+2.
                    this.indices[i * 3 + 1] = (uint)(i * 3 + 1);
                    this.indices[i * 3 + 2] = (uint)(i * 3 + 2);

                }

                // Snapshot of the colors before any edit; reset_HSV and the cut code read from it.
                ColorData_origial = new List<double>(colorsData);
                // indices.Count / 3 is the face count, so color_hsv gets nine values per face.
                reset_HSV(indices.Count/3);
                
                // Both counts are the index total, three per face; a 1,000-face model gives 3,000.
                elementLenth = this.indices.Count;
                indices_MaxLength = elementLenth;

                // The initial index list becomes history entry 0, the floor that undo_Process
                // can't go below.
                add_to_undo_Buffer(this.indices);

                return true;

            } catch {
                // Any failure, such as an unreadable texture file or a face index past the vertex
                // list, gives false. The buffers may then be partly filled, and no undo entry is
                // pushed.
                Console.WriteLine();
                return false;
            }


        }

        /// <summary>
        /// Rebuilds color_hsv from ColorData_origial for length faces: the output holds nine values
        /// per face, three per corner, and the count passed for the input is twelve per face, the
        /// RGBA values of three corners. For 100 faces that is 900 outputs and 1,200 inputs.
        /// </summary>
        public void reset_HSV(int length) {
            //将顶点颜色RGB格式提取转为HSV格式提取

               color_hsv = new double[length * 9];
               Functions.RGBToHSV_Array(ColorData_origial.ToArray(), color_hsv, length * 12);

        }
        //更新模型包围盒
        public void update_bbox() {
            // Starts from an empty box so only vertices still referenced by indices count;
            // vertices left behind by a cut, or kept only by the undo history, no longer widen it.
            bbox = new BBox();
            // Each face reads its three vertex numbers and looks up their scaled positions at
            // number*3; vertex 7 reads verticesData[21] to [23].
            for (int i = 0; i < this.indices.Count / 3; i++) {
                //双精度
                bbox.addVertex(verticesData[(int)indices[i * 3] * 3], verticesData[(int)indices[i * 3] * 3 + 1], verticesData[(int)indices[i * 3] * 3 + 2]);
                bbox.addVertex(verticesData[(int)indices[i * 3 + 1] * 3], verticesData[(int)indices[i * 3 + 1] * 3 + 1], verticesData[(int)indices[i * 3 + 1] * 3 + 2]);
                bbox.addVertex(verticesData[(int)indices[i * 3 + 2] * 3], verticesData[(int)indices[i * 3 + 2] * 3 + 1], verticesData[(int)indices[i * 3 + 2] * 3 + 2]);
            }
            // The center is computed once, after every referenced vertex has been added.
            this.bbox.getCenter();
        }
        //解算法向量
        void Get_Normal(ColorVertex vertices1, ColorVertex vertices2, ColorVertex vertices3,out Vector3 nor) {

            // Works on the unscaled source positions; scale is one positive factor for all axes,
            // so the direction is the same as for the stored positions.
            Vector3d vertices1_Temp = new Vector3d(vertices1.x, vertices1.y, vertices1.z);
            Vector3d vertices2_Temp = new Vector3d(vertices2.x, vertices2.y, vertices2.z);
            Vector3d vertices3_Temp = new Vector3d(vertices3.x, vertices3.y, vertices3.z);

            // Edges a = v2 - v1 and b = v3 - v2; their cross product follows the right-hand rule
            // for the corner order v1, v2, v3.
            double ax = vertices2_Temp.X - vertices1_Temp.X;
            double ay = vertices2_Temp.Y - vertices1_Temp.Y;
            double az = vertices2_Temp.Z - vertices1_Temp.Z;

            double bx = vertices3_Temp.X - vertices2_Temp.X;
            double by = vertices3_Temp.Y - vertices2_Temp.Y;
            double bz = vertices3_Temp.Z - vertices2_Temp.Z;

            // Example: v1 (0,0,0), v2 (1,0,0), v3 (1,1,0) give a = (1,0,0), b = (0,1,0) and a
            // normal of (0,0,1).
            nor = new Vector3((float)(ay * bz - az * by),(float)(az * bx - ax * bz),(float)(ax * by - ay * bx));

            nor.Normalize();

        }


        /// <summary>
        /// Collapses the history to the current state alone, so neither undo nor redo can move
        /// afterwards.
        /// </summary>
        public void reset_undo_Buffer() {
            // Acts only when the current step is past entry 0; at step 0 the history, including
            // any redo entries after it, is left as it is.
            if (undo_currentStep > 0) {
               // temp keeps the list object after the history is cleared; add_to_undo_Buffer then
               // stores a copy of it.
               List<uint> temp = undo_Buffer[undo_currentStep];
                undo_Buffer.Clear();
                undo_currentStep = -1;
                // Pushing from step -1 puts the kept list at entry 0 with step 0.
                add_to_undo_Buffer(temp);
            }


        }

        /// <summary>
        /// Splits every face crossed by a bound surface, using the face-to-pairs map in
        /// selection.selectIDBoundCross. A face with two or more crossing pairs goes through
        /// cutFace_crossSplit with its first two; a face with one goes through cutFace_phase_1 and
        /// cutFace_phase_2. Faces the two-pair split reports as not cut are retried with the pairs
        /// left, or dropped from the selection if none are left.
        /// </summary>
        int modify_cutEdge_faces(ref Selection selection) {
            // result is not changed below, so the method returns 0.
            int result = 0;
            // Faces that cutFace_crossSplit reports as not cut, revisited after the main loop.
            List<int> uselessPK = new List<int>();

            List<Vector3d> triPointSet_in = new List<Vector3d>();
            List<Vector2> triPointSetUV_in = new List<Vector2>();

            
            Vector3d temp = new Vector3d();

            // Entries are only read in this loop; removals from selectIDBoundCross wait for the
            // second loop, since changing a Dictionary while enumerating it throws.
            foreach (KeyValuePair<int, List<Selection.SelectIDBoundCrossPair>> kvp in selection.selectIDBoundCross) {
                if (kvp.Value.Count > 1) {
                    temp = new Vector3d();
                    //如果有两个相交BC对
                    cutFace_crossSplit(kvp.Key, kvp.Value[0], kvp.Value[1], selection.boundSurfaces[kvp.Value[0].boundSurfaceID], selection.boundSurfaces[kvp.Value[1].boundSurfaceID],ref temp,ref uselessPK);
                    // temp keeps length 0 unless the two cut segments meet inside the face; only
                    // then is the meeting point added to selection.cornerP.
                    if (temp.Length!=0) {
                        selection.cornerP.Add(temp);
                    }
                }
                else {
                    // Fresh lists for each face, because cutFace_phase_1 appends to whatever it is
                    // given.
                    triPointSet_in = new List<Vector3d>();
                    triPointSetUV_in = new List<Vector2>();
                    cutFace_phase_1(kvp.Key, kvp.Value[0], selection.boundSurfaces[kvp.Value[0].boundSurfaceID], ref triPointSet_in, ref triPointSetUV_in);    
                    // phase_1 must run first: it reads the face's corners from indices_PreCut,
                    // which phase_2 then points at the first new piece.
                    cutFace_phase_2(kvp.Key, ref triPointSet_in,ref triPointSetUV_in);


                }
            }
            //去除空BC
            for (int i = 0; i < uselessPK.Count; i++) {

                // A pair whose two ends coincide carries no cut and is removed. Index 1 is checked
                // before index 0 so that removing it can't shift the pair at 0.
                if (selection.selectIDBoundCross[uselessPK[i]][1].cutEdgeV1 == selection.selectIDBoundCross[uselessPK[i]][1].cutEdgeV2) {
                    selection.selectIDBoundCross[uselessPK[i]].Remove(selection.selectIDBoundCross[uselessPK[i]][1]);
                }
                if (selection.selectIDBoundCross[uselessPK[i]][0].cutEdgeV1 == selection.selectIDBoundCross[uselessPK[i]][0].cutEdgeV2) {
                    selection.selectIDBoundCross[uselessPK[i]].Remove(selection.selectIDBoundCross[uselessPK[i]][0]);
                }

                // One real pair left: the face is cut like a single-pair face.
                if (selection.selectIDBoundCross[uselessPK[i]].Count==1) {
                    Selection.SelectIDBoundCrossPair temp3 = selection.selectIDBoundCross[uselessPK[i]][0];
                    triPointSet_in = new List<Vector3d>();
                    triPointSetUV_in = new List<Vector2>();
                    cutFace_phase_1(uselessPK[i], temp3, selection.boundSurfaces[temp3.boundSurfaceID], ref triPointSet_in,ref triPointSetUV_in);
                    cutFace_phase_2(uselessPK[i], ref triPointSet_in,ref triPointSetUV_in);

                }
                // No pair left: the face no longer counts as selected or crossed, so
                // pre_remove_selected_indices keeps it whole.
                if (selection.selectIDBoundCross[uselessPK[i]].Count==0) {
                    selection.selectIDList.Remove(uselessPK[i]);
                    selection.selectIDBoundCross.Remove(uselessPK[i]);
                }

            }



            return result;

        }
         /// <summary>
         /// Handles a face crossed by two bound surfaces. When the two cut segments meet inside the
         /// face, both are trimmed at the meeting point and the kept region is re-triangulated
         /// around it; otherwise each segment is tested against the other plane, and either cleared
         /// with the face added to uselessPK, or both are cut through cutFace_phase_1 into one
         /// point set. crossPoint is written only in the meeting case.
         /// </summary>
         void cutFace_crossSplit(int FIndex, Selection.SelectIDBoundCrossPair BCP1, Selection.SelectIDBoundCrossPair BCP2, Selection.BoundSurface BS1, Selection.BoundSurface BS2,ref Vector3d crossPoint,ref List<int> uselessPK) {
            List<Vector3d> triPointSet_tem = new List<Vector3d>();
            List<Vector2> triPointSetUV_tem = new List<Vector2>();

            Vector3d bcp1Vector, bcp2Vector, tempV1, tempV2;
            // Segment vectors; tempV1 and tempV2 run from BCP1's start to each end of BCP2.
            bcp1Vector = BCP1.cutEdgeV2 - BCP1.cutEdgeV1;
            bcp2Vector = BCP2.cutEdgeV2 - BCP2.cutEdgeV1;

            tempV1 = BCP2.cutEdgeV1 - BCP1.cutEdgeV1;
            tempV2 = BCP2.cutEdgeV2 - BCP1.cutEdgeV1;

            Vector3d direction = bcp1Vector;
            direction.Normalize();
            double crossDis1, crossDis2, crossDis3, crossDis4,triAngle;
            double disTemp;
            // crossDis1 and crossDis3 are the distances of BCP2's ends along BCP1's line;
            // crossDis2 and crossDis4 are their distances from that line, found as length times
            // the sine of the angle to it, so both are never negative.
            Vector3d.Dot(ref direction,ref tempV1,out crossDis1);
            triAngle = Math.Acos(crossDis1 / tempV1.Length);
            crossDis2 = tempV1.Length * Math.Sin(triAngle);
            Vector3d.Dot(ref direction, ref tempV2, out crossDis3);
            triAngle = Math.Acos(crossDis3 / tempV2.Length);
            crossDis4 = tempV2.Length * Math.Sin(triAngle);
            // Finds where BCP2 meets BCP1's line by weighting the along-line distances with the
            // off-line ones. Example: BCP1 from (0,0,0) to (2,0,0) and BCP2 from (0.5,1,0) to
            // (1.5,-3,0) give crossDis1 0.5, crossDis2 1, crossDis3 1.5 and crossDis4 3, so
            // disTemp = 1.5 - 1 * 3/4 = 0.75, the point (0.75,0,0).
            disTemp = crossDis3 + (crossDis1 - crossDis3) * (crossDis4 / (crossDis2 + crossDis4));

            Vector3d VectorJQL,VectorJQQ;
            //计算交点
            Vector3d point1 = BCP1.cutEdgeV1 + direction * disTemp;

            //检验入射角度
            VectorJQL = BCP2.cutEdgeV1 - point1;
            // Unit vectors from the candidate point to both ends of BCP2; they point opposite ways
            // only when the point lies between those ends.
            VectorJQQ = BCP2.cutEdgeV2 - point1;
            VectorJQL.Normalize();
            VectorJQQ.Normalize();

            double angle, dis_1, dis_2, dis_3, dis_4;

            Vector3d.Dot(ref VectorJQL, ref VectorJQQ, out angle);

            // The point is accepted only if it lies within BCP1 (0 to its length along it) and
            // within BCP2, whose two directions must be within about 0.8 degrees of opposite (dot
            // below -0.9999).
            if (disTemp >= 0 && disTemp <= bcp1Vector.Length && angle < -0.9999) {//成功计算出交点
                crossPoint = point1;

                List<Vector3d> pointPlaneCut = new List<Vector3d>();
                List<Vector3d> face_Temp = new List<Vector3d>();
                // The corners are read from indices_PreCut before any piece is written, so they
                // are still the face's own corners.
                for (int j = 0; j < 3; j++) {
                    face_Temp.Add(new Vector3d(verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3], verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3 + 1], verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3 + 2]));
                }

                //检查在另一个平面法线方向是否有点不包括
                Vector3d temp = new Vector3d();


                Vector3d face_plane_n;
                // face_plane_n = (c0 - c1) x (c2 - c1) carries the face's winding, used below to
                // orient the new triangles the same way.
                Vector3d temp1_1 = face_Temp[0] - face_Temp[1], temp1_2 = face_Temp[2] - face_Temp[1];
                Vector3d.Cross(ref temp1_1,ref temp1_2, out face_plane_n);

                double disCheck;

                // Corners behind both planes, with negative distance to each, lie in the part cut
                // away and are dropped; the rest, 0 to 3 of them, stay. i-- makes the loop recheck
                // the index that the removal shifted into place.
                for (int i = 0; i < face_Temp.Count; i++) {
                    temp = face_Temp[i] - BS1.basePoint;
                    Vector3d.Dot(ref temp,ref BS1.Normal,out dis_2);

                    temp = face_Temp[i] - BS2.basePoint;
                    Vector3d.Dot(ref temp, ref BS2.Normal, out dis_3);

                    if (dis_2 < 0 && dis_3 < 0) {
                        face_Temp.Remove(face_Temp[i]);

                        i--;

                    }
                }

                //检查两个平面法线方向，确定剖取方向
                temp = BCP1.cutEdgeV1 - crossPoint;
                // Each segment keeps the half behind the other plane: if BCP1's start is in front
                // of BS2 the start moves to crossPoint, otherwise the end does, and the far end
                // kept goes into pointPlaneCut.
                Vector3d.Dot(ref temp,ref BS2.Normal,out dis_3);
                if (dis_3>0) {
                    BCP1.cutEdgeV1 = crossPoint;
                    pointPlaneCut.Add(BCP1.cutEdgeV2);
                }
                else {
                    BCP1.cutEdgeV2 = crossPoint;
                    pointPlaneCut.Add(BCP1.cutEdgeV1);
                }

                // Same trimming for BCP2 against BS1, so pointPlaneCut holds the outer end of
                // BCP1, then that of BCP2.
                temp = BCP2.cutEdgeV1 - crossPoint;
                Vector3d.Dot(ref temp,ref BS1.Normal,out dis_3);
                if (dis_3 > 0) {
                    BCP2.cutEdgeV1 = crossPoint;
                    pointPlaneCut.Add(BCP2.cutEdgeV2);
                }
                else {
                    BCP2.cutEdgeV2 = crossPoint;
                    pointPlaneCut.Add(BCP2.cutEdgeV1);
                }

                Vector3d surface_normal = new Vector3d();
                // The cross product of (pointPlaneCut[1] - crossPoint) and (pointPlaneCut[0] -
                // crossPoint) is compared with the face normal; a negative dot swaps the two ends
                // so the fans below wind like the original face.
                temp1_2 = pointPlaneCut[0] - crossPoint;
                temp1_1 = pointPlaneCut[1] - crossPoint;
                Vector3d.Cross(ref temp1_1, ref temp1_2, out surface_normal);

                Vector3d.Dot(ref face_plane_n,ref surface_normal,out disCheck);

                if (disCheck<0) {
                    pointPlaneCut.Reverse();
                }


                // The kept region is fanned from crossPoint according to how many corners
                // survived. Each case fills triangles three points at a time, passes them to
                // cutFace_crossUV when textured, then to cutFace_phase_2, which must come second
                // because it repoints the face's indices.
                switch (face_Temp.Count) {
                    // No corners kept: the piece is the single triangle between crossPoint and the
                    // two cut ends.
                    case 0:


                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(pointPlaneCut[0]);
                        triPointSet_tem.Add(pointPlaneCut[1]);
                        if (TextureUsing) cutFace_crossUV(FIndex, triPointSet_tem, triPointSetUV_tem);
                        cutFace_phase_2(FIndex, ref triPointSet_tem, ref triPointSetUV_tem);

                        break;

                    // One kept corner: the quad crossPoint, pointPlaneCut[1], corner,
                    // pointPlaneCut[0] becomes two triangles sharing crossPoint.
                    case 1:

                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(pointPlaneCut[1]);
                        triPointSet_tem.Add(face_Temp[0]);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(face_Temp[0]);
                        triPointSet_tem.Add(pointPlaneCut[0]);

                        if (TextureUsing) cutFace_crossUV(FIndex, triPointSet_tem, triPointSetUV_tem);
                        cutFace_phase_2(FIndex, ref triPointSet_tem, ref triPointSetUV_tem);

                        break;
                    case 2:

                        // Two kept corners: their order is checked against the face winding and
                        // reversed if needed, then the pentagon is fanned from crossPoint into
                        // three triangles.
                        temp1_1 = face_Temp[0]- crossPoint;
                        temp1_2 = face_Temp[1] - crossPoint;

                        Vector3d.Cross(ref temp1_2, ref temp1_1, out surface_normal);

                        Vector3d.Dot(ref face_plane_n, ref surface_normal, out disCheck);

                        if (disCheck < 0) {
                            face_Temp.Reverse();
                        }
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(pointPlaneCut[1]);
                        triPointSet_tem.Add(face_Temp[0]);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(face_Temp[0]);
                        triPointSet_tem.Add(face_Temp[1]);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(face_Temp[1]);
                        triPointSet_tem.Add(pointPlaneCut[0]);

                        if (TextureUsing) cutFace_crossUV(FIndex, triPointSet_tem, triPointSetUV_tem);
                        cutFace_phase_2(FIndex, ref triPointSet_tem, ref triPointSetUV_tem);

                        break;

                    // All three corners kept: the cut is a notch inside the face, and the
                    // six-point outline crossPoint, pointPlaneCut[1], three corners,
                    // pointPlaneCut[0] becomes four triangles.
                    case 3:

                        int k = 0;
                        // k is the corner that follows pointPlaneCut[1] around the outline: the
                        // step from pointPlaneCut[1] to corner m must point the same way, within
                        // dot 0.999, as the step from the corner before m to pointPlaneCut[0]. If
                        // no corner passes, k stays 0.
                        for (int m = 0; m < 3; m++) {
                            temp1_2 = face_Temp[m]- pointPlaneCut[1];
                            temp1_1= pointPlaneCut[0] - face_Temp[(m+2)%3];
                            temp1_2.Normalize();
                            temp1_1.Normalize();

                            Vector3d.Dot(ref temp1_2,ref temp1_1,out disCheck);

                            Console.WriteLine(FIndex + ": dotTemp " + m + " = " + disCheck);
                            if (disCheck >= 0.999f) {

                                k = m;
                                Console.WriteLine("startPoint = " + m);

                            }
                        }

                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(pointPlaneCut[1]);
                        triPointSet_tem.Add(face_Temp[k]);
                        triPointSet_tem.Add(face_Temp[k]);
                        triPointSet_tem.Add(face_Temp[(k+1)%3]);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(face_Temp[(k + 1) % 3]);
                        triPointSet_tem.Add(face_Temp[(k + 2) % 3]);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(crossPoint);
                        triPointSet_tem.Add(face_Temp[(k + 2) % 3]);
                        triPointSet_tem.Add(pointPlaneCut[0]);

                        if (TextureUsing) cutFace_crossUV(FIndex, triPointSet_tem, triPointSetUV_tem);
                        cutFace_phase_2(FIndex, ref triPointSet_tem, ref triPointSetUV_tem);

                        break;
                }

                // Returning here skips the no-meeting tests below.
                return;

            }



            // No usable meeting point: signed distances of each segment's ends to the other bound
            // surface, positive on the side its Normal points to.
            double boundSurface1_BC, boundSurface2_BC, boundSurface3_BC, boundSurface4_BC;

            Vector3d tempV3;

            tempV3 = BCP1.cutEdgeV1 - BS2.basePoint;
            
            Vector3d.Dot(ref tempV3,ref BS2.Normal,out boundSurface1_BC);
            tempV3 = BCP1.cutEdgeV2 - BS2.basePoint;
            Vector3d.Dot(ref tempV3, ref BS2.Normal, out boundSurface2_BC);
            tempV3 = BCP2.cutEdgeV1 - BS1.basePoint;
            Vector3d.Dot(ref tempV3, ref BS1.Normal, out boundSurface3_BC);
            tempV3= BCP2.cutEdgeV2- BS1.basePoint;
            Vector3d.Dot(ref tempV3, ref BS1.Normal, out boundSurface4_BC);

            
            // Both segments wholly in front of the other plane: all four ends are set to zero
            // vectors and the face is queued in uselessPK, where modify_cutEdge_faces drops pairs
            // whose ends coincide.
            if (boundSurface1_BC > 0 && boundSurface2_BC > 0 && boundSurface3_BC > 0 && boundSurface4_BC > 0) {
                BCP1.cutEdgeV1 = new Vector3d();
                BCP1.cutEdgeV2 = new Vector3d();
                BCP2.cutEdgeV1 = new Vector3d();
                BCP2.cutEdgeV2 = new Vector3d();

                uselessPK.Add(FIndex);

            }
            else if (boundSurface1_BC > 0 && boundSurface2_BC > 0) {
                // Only BCP1 is in front of BS2: BCP1 is cleared and the face is queued for the
                // retry.
                BCP1.cutEdgeV1 = new Vector3d();
                BCP1.cutEdgeV2 = new Vector3d();

                uselessPK.Add(FIndex);

            }
            else if (boundSurface3_BC > 0 && boundSurface4_BC > 0) {
                // Mirror case for BCP2 in front of BS1.
                BCP2.cutEdgeV1 = new Vector3d();
                BCP2.cutEdgeV2 = new Vector3d();

                uselessPK.Add(FIndex);

            }
            else {
                // Otherwise both segments cut the face on their own; both phase_1 calls append to
                // one set and read the untouched corners before the single phase_2 call rewrites
                // the face.
                List<Vector3d> triPointSetIn = new List<Vector3d>();
                List<Vector2> triPointSetUVIn = new List<Vector2>();
                cutFace_phase_1(FIndex, BCP1, BS1, ref triPointSetIn, ref triPointSetUVIn);
                cutFace_phase_1(FIndex, BCP2, BS2, ref triPointSetIn, ref triPointSetUVIn);
                cutFace_phase_2(FIndex, ref triPointSetIn, ref triPointSetUVIn);
            }


        }
        /// <summary>
        /// Appends to triPointSet the triangles of the part of face FIndex that one cut segment
        /// keeps, with matching UVs when textured. BCP.situation, set elsewhere, picks the kept
        /// corners: 2, 6 and 4 keep corner 2, 0 or 1 alone as one triangle, while 1, 5 and 3 keep
        /// corners 0 and 1, 1 and 2, or 0 and 2 as a quad split in two. Any other value adds
        /// nothing. In every case the points follow the face's corner order, so the pieces face the
        /// same way.
        /// </summary>
        void cutFace_phase_1(int FIndex, Selection.SelectIDBoundCrossPair BCP, Selection.BoundSurface BS, ref List<Vector3d> triPointSet, ref List<Vector2> triPointSetUV) {

            List<Vector3d> triPointSet_in = new List<Vector3d>();
            List<Vector2> triPointSetUV_in = new List<Vector2>();

            // Corners come from indices_PreCut, so this must run before cutFace_phase_2 changes
            // that face's entries.
            for (int j = 0; j < 3; j++) {
                triPointSet_in.Add(new Vector3d(verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3], verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3 + 1], verticesData[(int)indices_PreCut[FIndex * 3 + j] * 3 + 2]));

            }


            // UVs are looked up by the same vertex numbers at stride 2.
            if (TextureUsing) {
                for (int j = 0; j < 3; j++) {
                    triPointSetUV_in.Add(new Vector2(textCoor[(int)indices_PreCut[FIndex * 3 + j] * 2], textCoor[(int)indices_PreCut[FIndex * 3 + j] * 2 + 1]));

                }
            }

            switch (BCP.situation) {
                case 2:

                
                    // Situation 2: cutEdgeV2 lies on the edge from corner 2 to corner 1 and
                    // cutEdgeV1 on the edge from corner 2 to corner 0.
                    triPointSet.Add(BCP.cutEdgeV2);
                    triPointSet.Add(triPointSet_in[2]);
                    triPointSet.Add(BCP.cutEdgeV1);
                    if (TextureUsing) {

                        // Each cut end's UV is interpolated along its edge by distance: uv_a +
                        // (uv_b - uv_a) * |cut - p_a| / |p_b - p_a|. A cut point a quarter of the
                        // way from corner 2 to corner 1 gets uv2 + 0.25 * (uv1 - uv2).
                        triPointSetUV.Add(triPointSetUV_in[2] + (triPointSetUV_in[1] - triPointSetUV_in[2]) * (float)((BCP.cutEdgeV2 - triPointSet_in[2]).Length / (triPointSet_in[1] - triPointSet_in[2]).Length));
                        triPointSetUV.Add(triPointSetUV_in[2]);
                        triPointSetUV.Add(triPointSetUV_in[2] + (triPointSetUV_in[0] - triPointSetUV_in[2]) * (float)((BCP.cutEdgeV1 - triPointSet_in[2]).Length / (triPointSet_in[0] - triPointSet_in[2]).Length));
                    }
                    break;
                // Situation 6: corner 0 kept; cutEdgeV2 on the edge from 0 to 2, cutEdgeV1 on the
                // edge from 0 to 1.
                case 6:

                
                    triPointSet.Add(BCP.cutEdgeV2);
                    triPointSet.Add(triPointSet_in[0]);
                    triPointSet.Add(BCP.cutEdgeV1);
                    if (TextureUsing) {

                        triPointSetUV.Add(triPointSetUV_in[0] + (triPointSetUV_in[2] - triPointSetUV_in[0]) * (float)((BCP.cutEdgeV2 - triPointSet_in[0]).Length / (triPointSet_in[2] - triPointSet_in[0]).Length));
                        triPointSetUV.Add(triPointSetUV_in[0]);
                        triPointSetUV.Add(triPointSetUV_in[0] + (triPointSetUV_in[1] - triPointSetUV_in[0]) * (float)((BCP.cutEdgeV1 - triPointSet_in[0]).Length / (triPointSet_in[1] - triPointSet_in[0]).Length));
                    }

                    break;
                // Situation 4: corner 1 kept; cutEdgeV1 on the edge from 1 to 0, cutEdgeV2 on the
                // edge from 1 to 2, so V1 is listed first here.
                case 4:

                
                    triPointSet.Add(BCP.cutEdgeV1);
                    triPointSet.Add(triPointSet_in[1]);
                    triPointSet.Add(BCP.cutEdgeV2);
                    if (TextureUsing) {

                        triPointSetUV.Add(triPointSetUV_in[1] + (triPointSetUV_in[0] - triPointSetUV_in[1]) * (float)((BCP.cutEdgeV1 - triPointSet_in[1]).Length / (triPointSet_in[0] - triPointSet_in[1]).Length));
                        triPointSetUV.Add(triPointSetUV_in[1]);
                        triPointSetUV.Add(triPointSetUV_in[1] + (triPointSetUV_in[2] - triPointSetUV_in[1]) * (float)((BCP.cutEdgeV2 - triPointSet_in[1]).Length / (triPointSet_in[2] - triPointSet_in[1]).Length));
                    }

                    break;
                // Situation 1: corners 0 and 1 kept; cutEdgeV2 on the edge from 1 to 2, cutEdgeV1
                // on the edge from 0 to 2. The quad is split along corner 1 to cutEdgeV1.
                case 1:
                
                    triPointSet.Add(triPointSet_in[1]);
                    triPointSet.Add(BCP.cutEdgeV2);
                    triPointSet.Add(BCP.cutEdgeV1);
                    triPointSet.Add(triPointSet_in[0]);
                    triPointSet.Add(triPointSet_in[1]);
                    triPointSet.Add(BCP.cutEdgeV1);
                    if (TextureUsing) {

                        // Six UVs, one per point above; the cutEdgeV1 UV is computed twice because
                        // that point is in both triangles.
                        triPointSetUV.Add(triPointSetUV_in[1]);
                        triPointSetUV.Add(triPointSetUV_in[1] + (triPointSetUV_in[2] - triPointSetUV_in[1]) * (float)((BCP.cutEdgeV2 - triPointSet_in[1]).Length / (triPointSet_in[2] - triPointSet_in[1]).Length));
                        triPointSetUV.Add(triPointSetUV_in[0] + (triPointSetUV_in[2] - triPointSetUV_in[0]) * (float)((BCP.cutEdgeV1 - triPointSet_in[0]).Length / (triPointSet_in[2] - triPointSet_in[0]).Length));
                        triPointSetUV.Add(triPointSetUV_in[0]);
                        triPointSetUV.Add(triPointSetUV_in[1]);
                        triPointSetUV.Add(triPointSetUV_in[0] + (triPointSetUV_in[2] - triPointSetUV_in[0]) * (float)((BCP.cutEdgeV1 - triPointSet_in[0]).Length / (triPointSet_in[2] - triPointSet_in[0]).Length));
                    }

                    break;
                // Situation 5: corners 1 and 2 kept; cutEdgeV2 on the edge from 2 to 0, cutEdgeV1
                // on the edge from 1 to 0.
                case 5:
                
                    triPointSet.Add(triPointSet_in[2]);
                    triPointSet.Add(BCP.cutEdgeV2);
                    triPointSet.Add(BCP.cutEdgeV1);
                    triPointSet.Add(triPointSet_in[1]);
                    triPointSet.Add(triPointSet_in[2]);
                    triPointSet.Add(BCP.cutEdgeV1);
                    if (TextureUsing) {

                        triPointSetUV.Add(triPointSetUV_in[2]);
                        triPointSetUV.Add(triPointSetUV_in[2] + (triPointSetUV_in[0] - triPointSetUV_in[2]) * (float)((BCP.cutEdgeV2 - triPointSet_in[2]).Length / (triPointSet_in[0] - triPointSet_in[2]).Length));
                        triPointSetUV.Add(triPointSetUV_in[1] + (triPointSetUV_in[0] - triPointSetUV_in[1]) * (float)((BCP.cutEdgeV1 - triPointSet_in[1]).Length / (triPointSet_in[0] - triPointSet_in[1]).Length));
                        triPointSetUV.Add(triPointSetUV_in[1]);
                        triPointSetUV.Add(triPointSetUV_in[2]);
                        triPointSetUV.Add(triPointSetUV_in[1] + (triPointSetUV_in[0] - triPointSetUV_in[1]) * (float)((BCP.cutEdgeV1 - triPointSet_in[1]).Length / (triPointSet_in[0] - triPointSet_in[1]).Length));

                    }
                    break;
                // Situation 3: corners 0 and 2 kept; cutEdgeV1 on the edge from 0 to 1, cutEdgeV2
                // on the edge from 2 to 1.
                case 3:
                
                    triPointSet.Add(triPointSet_in[0]);
                    triPointSet.Add(BCP.cutEdgeV1);
                    triPointSet.Add(BCP.cutEdgeV2);
                    triPointSet.Add(triPointSet_in[2]);
                    triPointSet.Add(triPointSet_in[0]);
                    triPointSet.Add(BCP.cutEdgeV2);
                    if (TextureUsing) {

                        triPointSetUV.Add(triPointSetUV_in[0]);
                        triPointSetUV.Add(triPointSetUV_in[0] + (triPointSetUV_in[1] - triPointSetUV_in[0]) * (float)((BCP.cutEdgeV1 - triPointSet_in[0]).Length / (triPointSet_in[1] - triPointSet_in[0]).Length));
                        triPointSetUV.Add(triPointSetUV_in[2] + (triPointSetUV_in[1] - triPointSetUV_in[2]) * (float)((BCP.cutEdgeV2 - triPointSet_in[2]).Length / (triPointSet_in[1] - triPointSet_in[2]).Length));
                        triPointSetUV.Add(triPointSetUV_in[2]);
                        triPointSetUV.Add(triPointSetUV_in[0]);
                        triPointSetUV.Add(triPointSetUV_in[2] + (triPointSetUV_in[1] - triPointSetUV_in[2]) * (float)((BCP.cutEdgeV2 - triPointSet_in[2]).Length / (triPointSet_in[1] - triPointSet_in[2]).Length));

                    }
                    break;
            }
        }
        /// <summary>
        /// Appends the UV of each point of a face crossed by two planes, interpolated from the
        /// face's corners by the point's barycentric weights.
        /// </summary>
        void cutFace_crossUV(int FIndex, List<Vector3d> triPointSet, List<Vector2> triPointSetUV) {
            // Corners and UVs are read through indices_PreCut, so this must run before
            // cutFace_phase_2 rewrites the face's entries.
            Vector3d[] p = new Vector3d[3];
            Vector2[] uv = new Vector2[3];
            for (int j = 0; j < 3; j++) {
                int v = (int)indices_PreCut[FIndex * 3 + j];
                p[j] = new Vector3d(verticesData[v * 3], verticesData[v * 3 + 1], verticesData[v * 3 + 2]);
                uv[j] = new Vector2(textCoor[v * 2], textCoor[v * 2 + 1]);
            }
            // n is twice the face's area vector; dividing by its squared length turns each
            // sub-triangle's area into a weight.
            Vector3d n = Vector3d.Cross(p[1] - p[0], p[2] - p[0]);
            foreach (Vector3d q in triPointSet) {
                // w0 is the share of the sub-triangle opposite corner 0 and w1 of the one opposite
                // corner 1; corner 2 takes the rest. At q = p0 the weights are 1, 0, 0, and at the
                // centroid each is 1/3. A point off the face's plane is weighted as its projection
                // onto it.
                float w0 = (float)(Vector3d.Dot(Vector3d.Cross(p[2] - p[1], q - p[1]), n) / n.LengthSquared);
                float w1 = (float)(Vector3d.Dot(Vector3d.Cross(p[0] - p[2], q - p[2]), n) / n.LengthSquared);
                // One UV per point, in triPointSet's order, as cutFace_phase_2 expects.
                triPointSetUV.Add(uv[0] * w0 + uv[1] * w1 + uv[2] * (1 - w0 - w1));
            }
        }

        /// <summary>
        /// Writes the triangles in triPointSet into the mesh for face FIndex: each new vertex gets
        /// its position, its UV, and the normal and color of the original corner in the same slot
        /// k. The first triangle takes over the face's three entries in indices_PreCut and later
        /// ones are appended, so the face is replaced by its pieces. An empty set changes nothing.
        /// </summary>
        void cutFace_phase_2(int FIndex,ref List<Vector3d> triPointSet,ref List<Vector2> triPointSetUV) {

            //加入三角面片顶点
            for (int j = 0; j < triPointSet.Count / 3; j++) {

                // Attributes are read through indices_PreCut[FIndex*3 + k]. After the first
                // triangle those entries point at new vertices holding copies of the same values,
                // so every piece gets the same normal and per-slot colors.
                for (int k = 0; k < 3; k++) {
                    for (int m = 0; m < 3; m++) {
                        //法线
                        normalsData.Add(normalsData[(int)indices_PreCut[FIndex * 3 + k] * 3 + m]);
                    }
                    // Four color values per vertex go into both colorsData and ColorData_origial,
                    // keeping them the same length.
                    for (int s = 0; s < 4; s++) {
                        colorsData.Add(colorsData[(int)indices_PreCut[FIndex * 3 + k] * 4 + s]);
                        ColorData_origial.Add(ColorData_origial[(int)indices_PreCut[FIndex * 3 + k] * 4 + s]);
                    }
                }

                // UVs for the three points of triangle j, two floats each.
                if (TextureUsing) {

                    textCoor.Add(triPointSetUV[j * 3 + 0].X);
                    textCoor.Add(triPointSetUV[j * 3 + 0].Y);

                    textCoor.Add(triPointSetUV[j * 3 + 1].X);
                    textCoor.Add(triPointSetUV[j * 3 + 1].Y);

                    textCoor.Add(triPointSetUV[j * 3 + 2].X);
                    textCoor.Add(triPointSetUV[j * 3 + 2].Y);
                }

                // Vertex numbers follow from the buffer size: with 100 vertices before, the 9 new
                // doubles make 309, and 309/3 - 3 = 100, so the triangle uses 100, 101 and 102.
                if (j == 0) {
                    verticesData.Add(triPointSet[j * 3 + 0].X);
                    verticesData.Add(triPointSet[j * 3 + 0].Y);
                    verticesData.Add(triPointSet[j * 3 + 0].Z);

                    verticesData.Add(triPointSet[j * 3 + 1].X);
                    verticesData.Add(triPointSet[j * 3 + 1].Y);
                    verticesData.Add(triPointSet[j * 3 + 1].Z);

                    verticesData.Add(triPointSet[j * 3 + 2].X);
                    verticesData.Add(triPointSet[j * 3 + 2].Y);
                    verticesData.Add(triPointSet[j * 3 + 2].Z);

                    //覆盖插入位置

                    indices_PreCut[FIndex * 3 + 0] = (uint)(verticesData.Count / 3 - 3);
                    indices_PreCut[FIndex * 3 + 1] = (uint)(verticesData.Count / 3 - 2);
                    indices_PreCut[FIndex * 3 + 2] = (uint)(verticesData.Count / 3 - 1);
                }
                else {
                    // Later pieces are appended as new faces at the end of indices_PreCut, after
                    // the original faces.
                    verticesData.Add(triPointSet[j * 3 + 0].X);
                    verticesData.Add(triPointSet[j * 3 + 0].Y);
                    verticesData.Add(triPointSet[j * 3 + 0].Z);

                    verticesData.Add(triPointSet[j * 3 + 1].X);
                    verticesData.Add(triPointSet[j * 3 + 1].Y);
                    verticesData.Add(triPointSet[j * 3 + 1].Z);

                    verticesData.Add(triPointSet[j * 3 + 2].X);
                    verticesData.Add(triPointSet[j * 3 + 2].Y);
                    verticesData.Add(triPointSet[j * 3 + 2].Z);

                    //开辟插入位置
                    indices_PreCut.Add((uint)(verticesData.Count / 3 - 3));
                    indices_PreCut.Add((uint)(verticesData.Count / 3 - 2));
                    indices_PreCut.Add((uint)(verticesData.Count / 3 - 1));
                }

            }


        }

      
        /// <summary>
        /// Triangulates the closed ring holeRingPoints by ear clipping and appends the triangles
        /// through add_triangle_to_current_mesh, which adds their indices to indicesTemp. The ring
        /// is kept as a linked list in three arrays, and candidates are tried shortest perimeter
        /// first; after each accepted ear the search restarts from the shortest.
        /// </summary>
        void Fast_FillPlaneCut(List<Vector3d> holeRingPoints, Selection.BoundSurface boundSurface, ref List<uint> indicesTemp) {

            List<Vector3d> point3D = new List<Vector3d>();
            List<int> Previous = new List<int>();
            List<int> Current = new List<int>();
            List<int> Next = new List<int>();
            List<double> sides = new List<double>();
            List<double> list1 = new List<double>();
            Dictionary<float, List<int>> shortest_List = new Dictionary<float, List<int>>();
            int current, next, previous, CSPK;
            double E1E3, dotTemp;
            bool isInner = false;
            Vector3d normalTemput = new Vector3d();

            // For ring point p, Previous holds p-1, Current p+1 and Next p+2, all wrapping. The
            // candidate owned by p is the triangle p, p+1, p+2, whose middle point Current[p] is
            // the one clipped. In a ring of 5, point 4 owns 4, 0, 1.
            for (previous = 0; previous < holeRingPoints.Count; previous++) {

                Previous.Add((previous + holeRingPoints.Count - 1) % holeRingPoints.Count);
                Current.Add((previous + 1) % holeRingPoints.Count);
                Next.Add((previous + 2) % holeRingPoints.Count);
            }

            shortest_List.Clear();
            // list1[p] is the perimeter of p's candidate; shortest_List maps that perimeter, cast
            // to float, to every point owning one, so equal perimeters share a key.
            for (previous = 0; previous < holeRingPoints.Count; previous++) {
                Vector3d temp1 = holeRingPoints[previous] - holeRingPoints[Next[previous]];

                E1E3 = temp1.Length + (holeRingPoints[Next[previous]] - holeRingPoints[Current[previous]]).Length + (holeRingPoints[Current[previous]] - holeRingPoints[previous]).Length;

                list1.Add(E1E3);

                if (shortest_List.ContainsKey((float)E1E3)) {
                    shortest_List[(float)E1E3].Add(previous);
                }
                else {
                    shortest_List.Add((float)E1E3, new List<int>());
                    shortest_List[(float)E1E3].Add(previous);
                }
            }
            // sides is a sorted copy of the perimeters, so index j walks candidates from the
            // shortest up.
            sides = new List<double>(list1);
            sides.Sort();

            int listLength = sides.Count;
            // listLength counts the points still in the ring; clipping stops below 3.
            for (int j = 0; j < listLength; j++) {//总循环
                if (listLength < 3 || j == listLength) {
                    break;
                }
                // A clipped point has perimeter double.MaxValue, which becomes float infinity and
                // is never a key, so its entry is skipped. For a shared perimeter only the first
                // listed owner is tried.
                if (shortest_List.ContainsKey((float)sides[j])) {
                    isInner = false;
                    CSPK = shortest_List[(float)sides[j]][0];
                    previous = Previous[CSPK];
                    current = Current[CSPK];
                    next = Next[CSPK];
                    // The candidate is taken in the order p, Next, Current.
                    geo.geo_PlaneNormal(holeRingPoints[CSPK], holeRingPoints[next], holeRingPoints[current], out normalTemput);

                    // A candidate whose normal has a positive component along the bound surface
                    // normal is passed over.
                    Vector3d.Dot(ref normalTemput, ref boundSurface.Normal, out dotTemp);
                    //添加内部判定环节
                    if (!(dotTemp > 0.0)) {

                        // The candidate is also rejected if any other ring point lies inside it,
                        // as found by geo_PointInTriangle.
                        for (int k = 0; k < holeRingPoints.Count; k++) {
                            if (k != CSPK && k != current && k != next) {
                                if (geo.geo_PointInTriangle(holeRingPoints[CSPK], holeRingPoints[next], holeRingPoints[current], holeRingPoints[k])) {
                                    isInner = true;
                                    break;
                                }
                            }
                        }
                        if (!isInner) {
                            // Accepted: the triangle p, Next, Current is saved, then Current[p] is
                            // unlinked: p now points to next and the point after it, next's
                            // predecessor becomes p, and p's predecessor now reaches next.
                            point3D.Add(holeRingPoints[CSPK]);
                            point3D.Add(holeRingPoints[next]);
                            point3D.Add(holeRingPoints[current]);
                            Current[CSPK] = next;
                            Next[CSPK] = Current[next];
                            Previous[next] = CSPK;
                            Next[previous] = next;

                            //为current元素赋值-1，在list1和shortest_List中删除相关项
                            Previous[current] = -1;
                            Current[current] = -1;
                            Next[current] = -1;

                            // The clipped point's entry leaves shortest_List, taking the key with
                            // it when it was the only owner, and list1 gets double.MaxValue so it
                            // sorts last.
                            E1E3 = list1[current];

                            if (shortest_List[(float)(E1E3)].Count > 1) {
                                shortest_List[(float)(E1E3)].Remove(current);
                            }
                            else
                                shortest_List.Remove((float)(E1E3));

                            list1[current] = double.MaxValue;

                            // p and its predecessor now own different triangles, so their old
                            // entries are removed and their perimeters recomputed and re-added.
                            E1E3 = list1[CSPK];

                            if (shortest_List[(float)(E1E3)].Count > 1) {
                                shortest_List[(float)(E1E3)].Remove(CSPK);
                            }
                            else
                                shortest_List.Remove((float)(E1E3));


                            list1[CSPK] = (holeRingPoints[CSPK] - holeRingPoints[Next[CSPK]]).Length + (holeRingPoints[Next[CSPK]] - holeRingPoints[Current[CSPK]]).Length + (holeRingPoints[Current[CSPK]] - holeRingPoints[CSPK]).Length;

                            if (!shortest_List.ContainsKey((float)list1[CSPK])) {
                                shortest_List.Add((float)list1[CSPK], new List<int>());
                            }

                            shortest_List[(float)(list1[CSPK])].Add(CSPK);


                            E1E3 = list1[previous];
                            if (shortest_List[(float)(E1E3)].Count > 1) {
                                shortest_List[(float)(E1E3)].Remove(previous);
                            }
                            else
                                shortest_List.Remove((float)(E1E3));

                            list1[previous] = (holeRingPoints[previous] - holeRingPoints[Next[previous]]).Length + (holeRingPoints[Next[previous]] - holeRingPoints[Current[previous]]).Length + (holeRingPoints[Current[previous]] - holeRingPoints[previous]).Length;

                            if (!shortest_List.ContainsKey((float)list1[previous])) {
                                shortest_List.Add((float)list1[previous], new List<int>());
                            }
                            shortest_List[(float)(list1[previous])].Add(previous);

                            // The sorted list is rebuilt from list1 so it matches the changed
                            // perimeters.
                            sides = new List<double>(list1);
                            sides.Sort();

                            // One point fewer in the ring.
                            listLength--;
                            //重置次循环条件: the loop's j++ then starts again at the shortest ear
                            j = -1;
                        }
                    }
                }
            }
            // All accepted triangles are written at once, three points each in point3D.
            add_triangle_to_current_mesh(ref point3D, ref indicesTemp);

        }

        //添加模型状态至Buffer，push操作
        void add_to_undo_Buffer(List<uint> indices_in) {

            // The history holds at most undo_Limit entries. When it is full the oldest is dropped
            // and step moves down with the entries, so it still points at the current state.
            if (undo_Buffer.Count >= undo_Limit) {
                undo_Buffer.RemoveAt(0);
                undo_currentStep--;
            }
            // Moves to the next slot and drops any redo entries after it. Example: with [A, B, C]
            // and step 1 after an undo, step becomes 2, C is dropped and the new list lands at 2,
            // giving [A, B, new]. From an empty history step goes from -1 to 0.
            if (undo_currentStep < undo_Buffer.Count) {
                undo_currentStep++;
                undo_Buffer.RemoveRange(undo_currentStep, undo_Buffer.Count - undo_currentStep);
            }


            // A copy is stored, so later changes to the caller's list leave the history as it was.
            undo_Buffer.Add(new List<uint>(indices_in));

            // Logs the step and each entry's index count to the console.
            Console.WriteLine("undo_currentStep = " + undo_currentStep);
            Console.WriteLine("undo_StepRecord :");

            for (int i = 0; i < undo_Buffer.Count; i++) {
                Console.WriteLine("[" + i + "] : " + undo_Buffer[i].Count);
            }


        }

        /// <summary>
        /// Steps back one history entry and makes indices a copy of it; returns false without
        /// change at entry 0 or with no history.
        /// </summary>
        public bool undo_Process() {
            if (undo_currentStep - 1 >= 0) {
                undo_currentStep--;
                // Clear empties the old list object before indices is pointed at a new one, so
                // code still holding the old list sees it empty and must read indices again.
                indices.Clear();
                indices = new List<uint>(undo_Buffer[undo_currentStep]);

                Console.WriteLine("undo_currentStep = " + undo_currentStep);
                Console.WriteLine("undo_StepRecord :");

                for (int i = 0; i < undo_Buffer.Count; i++) {
                    Console.WriteLine("[" + i + "] : " + undo_Buffer[i].Count);
                }
                return true;

            }
            else {
                Console.WriteLine("Undo Limit");
                return false;
            }



        }

        /// <summary>
        /// Steps forward to the next saved entry if there is one, copying it into indices as
        /// undo_Process does; returns false at the newest entry.
        /// </summary>
        public bool redo_Process() {
            if (undo_currentStep < undo_Buffer.Count - 1) {
                undo_currentStep++;

                indices.Clear();
                indices = new List<uint>(undo_Buffer[undo_currentStep]);

                Console.WriteLine("undo_currentStep = " + undo_currentStep);
                Console.WriteLine("undo_StepRecord :");

                for (int i = 0; i < undo_Buffer.Count; i++) {
                    Console.WriteLine("[" + i + "] : " + undo_Buffer[i].Count);
                }

                return true;


            }
            else {

                Console.WriteLine("Redo Limit");
                return false;


            }

        }

        /// <summary>
        /// 用于实时绘制选定的点数，解算剖切边缘
        /// </summary>
        /// <param name="selection"></param>
        public void pre_remove_selected_indices(ref Selection selection) {
            // Each call starts from the committed indices, so a repeated preview drops the index
            // changes of the one before; vertex data it appended stays in the buffers.
            indices_PreCut = new List<uint>(indices);
            // With nothing selected the preview is just the current mesh, isPreCut is left as it
            // was and indicesTemp is not rebuilt.
            if (selection.selectIDList.Count == 0) {
                return;

            }
            isPreCut = true;

            // Crossed faces are split first, which changes indices_PreCut and may remove faces
            // from the selection, so the counts below see the selection after the cut.
            int addition_cutFace = modify_cutEdge_faces(ref selection);

            Console.WriteLine("P Num = " + selection.cornerP.Count);

            // Sized for the faces that survive: all faces in indices_PreCut, new pieces included,
            // less three entries per selected face, plus three per crossed face, which stays as
            // its first piece.
            indicesTemp = new List<uint>(new uint[indices_PreCut.Count - selection.selectIDList.Count * 3 + selection.selectIDBoundCross.Count * 3 + addition_cutFace * 3]);





            // Sorted so the walk below can step through selected IDs in order with one pointer,
            // SLPKI.
            selection.selectIDList.Sort();
            int j = 0, SLPKI = 0;


            // Faces are taken in order: an unselected face is copied, a selected face only if it
            // is crossed, and a selected uncrossed face is left out. SLPKI stops at the last
            // selected ID, so later faces, appended pieces included, never equal it again and are
            // copied.
            for (int i = 0; i < indices_PreCut.Count / 3; i++) {

                if (i != selection.selectIDList[SLPKI]) {



                    indicesTemp[j++] = indices_PreCut[i * 3];
                    indicesTemp[j++] = indices_PreCut[i * 3 + 1];
                    indicesTemp[j++] = indices_PreCut[i * 3 + 2];


                }
                else {
                    if (selection.selectIDBoundCross.ContainsKey(selection.selectIDList[SLPKI])) {
                        indicesTemp[j++] = indices_PreCut[i * 3];
                        indicesTemp[j++] = indices_PreCut[i * 3 + 1];
                        indicesTemp[j++] = indices_PreCut[i * 3 + 2];

                        if (SLPKI < selection.selectIDList.Count - 1) {
                            SLPKI++;
                        }
                        continue;
                    }
                    else {
                        if (SLPKI < selection.selectIDList.Count - 1) {
                            SLPKI++;
                        }
                    }


                }





            }

            // The preview replaces indices_PreCut; indices itself is unchanged until
            // remove_selected_indices.
            indices_PreCut = new List<uint>(indicesTemp);




        }

        /// <summary>
        /// Commits the preview built by pre_remove_selected_indices, which must have run first
        /// because indicesTemp comes from it. Optionally caps the cut openings, then makes
        /// indicesTemp the new indices and records it in the undo history.
        /// </summary>
        public void remove_selected_indices(ref Selection selection,bool isRepair) {

            // No selection: nothing is committed and no history entry is added.
            if (selection.selectIDList.Count == 0) {
                return;

            }

            isPreCut = false;

            // Capping runs only when requested and the mesh has no texture; it appends fill
            // triangles to indicesTemp.
            if (isRepair&&!TextureUsing) {
                surfaceCut_repair(ref selection, ref indicesTemp);
            }

            indices.Clear();
            // indices becomes a copy, so clearing indicesTemp next leaves it intact.
            indices = new List<uint>(indicesTemp);
            indicesTemp.Clear();

            //预态栈顶
            add_to_undo_Buffer(indices);

            // Bound surfaces are cleared after the commit, so the next cut starts without any.
            selection.boundSurfaces.Clear();

        }
        //重组相交边界至面
        void surfaceCut_repair(ref Selection selection,ref List<uint> indicesTemp) {

            // Caps the openings left by a cut. Cut segments from every crossed face are chained
            // into closed outlines, outlines lying inside others are found, each outer outline is
            // joined with its holes, and each resulting ring is ear-clipped into indicesTemp. Caps
            // are built only when there is at most one bound surface.
            List<Vector3d> triPointSet_in = new List<Vector3d>();
            List<int> FIndex_in = new List<int>();
            // Maps each segment end, cast to a float Vector3, to the index of the chain holding
            // it; ends must match exactly after the cast to be joined.
            Dictionary<Vector3, int> superVertices = new Dictionary<Vector3, int>();
            holeEdgePairGroup = new List<List<Vector3d>>();
            holeEdgePairSurface = new List<List<int>>();

            int groupCount = 0;
            List<List<Vector3d>> BSPairTemp = new List<List<Vector3d>>();
            int BSPairCount = 0;

            // Flattens all pairs into a list of start and end points, two per segment, with each
            // segment's bound surface ID alongside.
            foreach (KeyValuePair<int,List<Selection.SelectIDBoundCrossPair>> kvp in selection.selectIDBoundCross) {
                for (int i = 0; i < kvp.Value.Count; i++) {
                    triPointSet_in.Add(kvp.Value[i].cutEdgeV1);
                    triPointSet_in.Add(kvp.Value[i].cutEdgeV2);

                    FIndex_in.Add(kvp.Value[i].boundSurfaceID);
                }
                
            }

            for (int i = 0; i < triPointSet_in.Count / 2; i++) {

                // A segment whose two ends give the same float hash code, such as a zero-length
                // one, joins no chain.
                if (((Vector3)triPointSet_in[i * 2]).GetHashCode() != ((Vector3)triPointSet_in[i * 2 + 1]).GetHashCode()) {


                    bool exist1 = superVertices.ContainsKey((Vector3)triPointSet_in[i * 2]);
                    bool exist2 = superVertices.ContainsKey((Vector3)triPointSet_in[i * 2 + 1]);

                    // Neither end seen yet: the segment starts a new chain.
                    if (!exist1 && !exist2) {
                        //添加到新组
                        holeEdgePairGroup.Add(new List<Vector3d>());
                        holeEdgePairSurface.Add(new List<int>());

                        superVertices.Add((Vector3)triPointSet_in[i * 2], groupCount);
                        superVertices.Add((Vector3)triPointSet_in[i * 2 + 1], groupCount);

                        holeEdgePairGroup[groupCount].Add(triPointSet_in[i * 2]);
                        holeEdgePairGroup[groupCount].Add(triPointSet_in[i * 2 + 1]);

                        holeEdgePairSurface[groupCount].Add(FIndex_in[i]);


                        groupCount++;

                    }
                    else if (exist1 && exist2) {
                        //仅添加到对应组&合并两组

                        int groupA = superVertices[(Vector3)triPointSet_in[i * 2]];
                        // Different chains: the segment goes to the lower-numbered chain, the
                        // other chain is joined onto it, reversed where needed so the shared point
                        // sits next to the segment, and the higher-numbered chain is removed.
                        int groupB = superVertices[(Vector3)triPointSet_in[i * 2 + 1]];


                        // Both ends in one chain: the segment closes it; it is appended if it
                        // starts at the chain's last point, otherwise put at the front.
                        if (groupA == groupB) {//同组
                            if (((Vector3)holeEdgePairGroup[groupA].Last()).Equals((Vector3)triPointSet_in[i * 2])) {
                                holeEdgePairGroup[groupA].Add(triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupA].Add(triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupA].Add(FIndex_in[i]);
                            }
                            else {
                                // Front insertion places V1 and then V2 at index 0, leaving the
                                // order V2, V1 ahead of the old first point.
                                holeEdgePairGroup[groupA].Insert(0, triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupA].Insert(0, triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupA].Insert(0, FIndex_in[i]);
                            }
                        }
                        else if (groupA < groupB) {
                            //划入a组

                            if (((Vector3)holeEdgePairGroup[groupA].Last()).Equals((Vector3)triPointSet_in[i * 2])) {
                                holeEdgePairGroup[groupA].Add(triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupA].Add(triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupA].Add(FIndex_in[i]);


                                //合并入a组
                                if (((Vector3)holeEdgePairGroup[groupB].Last()).Equals((Vector3)triPointSet_in[i * 2 + 1])) {
                                    //反向插入a组
                                    holeEdgePairGroup[groupB].Reverse();
                                    holeEdgePairSurface[groupB].Reverse();

                                    //正向插入a组
                                    holeEdgePairGroup[groupA].AddRange(holeEdgePairGroup[groupB]);
                                    holeEdgePairSurface[groupA].AddRange(holeEdgePairSurface[groupB]);
                                }
                                else {
                                    //正向插入a组
                                    holeEdgePairGroup[groupA].AddRange(holeEdgePairGroup[groupB]);
                                    holeEdgePairSurface[groupA].AddRange(holeEdgePairSurface[groupB]);
                                }


                            }
                            else {
                                holeEdgePairGroup[groupA].Insert(0, triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupA].Insert(0, triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupA].Insert(0, FIndex_in[i]);
                                //合并入a组
                                if (((Vector3)holeEdgePairGroup[groupB].Last()).Equals((Vector3)triPointSet_in[i * 2 + 1])) {
                                    holeEdgePairGroup[groupA].InsertRange(0, holeEdgePairGroup[groupB]);
                                    holeEdgePairSurface[groupA].InsertRange(0, holeEdgePairSurface[groupB]);
                                }
                                else {
                                    //反向插入a组
                                    holeEdgePairGroup[groupB].Reverse();
                                    holeEdgePairSurface[groupB].Reverse();

                                    holeEdgePairGroup[groupA].InsertRange(0, holeEdgePairGroup[groupB]);
                                    holeEdgePairSurface[groupA].InsertRange(0, holeEdgePairSurface[groupB]);
                                }


                            }

                            // Points moved from chain B now map to chain A.
                            for (int j = 0; j < holeEdgePairGroup[groupB].Count; j++) {
                                superVertices[(Vector3)holeEdgePairGroup[groupB][j]] = groupA;
                            }

                            //移除无效b组
                            holeEdgePairGroup.RemoveAt(groupB);
                            holeEdgePairSurface.RemoveAt(groupB);
                            groupCount--;

                            // Removing chain B shifts every later chain down one place, so each
                            // map value at or above B is lowered by one. Example: with chains 0 to
                            // 3 and B = 1, the points of chains 2 and 3 now map to 1 and 2.
                            List<Vector3> superVertices_key_temp = new List<Vector3>();

                            foreach (KeyValuePair<Vector3, int> kvp2 in superVertices) {
                                if (kvp2.Value >= groupB) {
                                    superVertices_key_temp.Add(kvp2.Key);
                                }

                            }
                            for (int j = 0; j < superVertices_key_temp.Count; j++) {
                                superVertices[(superVertices_key_temp[j])]--;
                            }

                            

                        }
                        else {
                            //划入b组
                            if (((Vector3)holeEdgePairGroup[groupB].Last()).Equals((Vector3)triPointSet_in[i * 2 + 1])) {
                                // Mirror case with chain B lower: the segment is stored end first,
                                // V2 then V1, so the chain runs on from its shared point.
                                holeEdgePairGroup[groupB].Add(triPointSet_in[i * 2 + 1]);
                                holeEdgePairGroup[groupB].Add(triPointSet_in[i * 2]);
                                holeEdgePairSurface[groupB].Add(FIndex_in[i]);

                                //合并入b组
                                if (((Vector3)holeEdgePairGroup[groupA].Last()).Equals((Vector3)triPointSet_in[i * 2])) {
                                    //反向插入b组
                                    holeEdgePairGroup[groupA].Reverse();
                                    holeEdgePairSurface[groupA].Reverse();
                                    holeEdgePairGroup[groupB].AddRange(holeEdgePairGroup[groupA]);

                                    holeEdgePairSurface[groupB].AddRange(holeEdgePairSurface[groupA]);
                                }
                                else {
                                    //正向插入b组
                                    holeEdgePairGroup[groupB].AddRange(holeEdgePairGroup[groupA]);
                                    holeEdgePairSurface[groupB].AddRange(holeEdgePairSurface[groupA]);
                                }


                            }
                            else {
                                holeEdgePairGroup[groupB].Insert(0, triPointSet_in[i * 2 + 1]);
                                holeEdgePairGroup[groupB].Insert(0, triPointSet_in[i * 2]);
                                holeEdgePairSurface[groupB].Insert(0, FIndex_in[i]);
                                //合并入b组
                                if (((Vector3)holeEdgePairGroup[groupA].Last()).Equals((Vector3)triPointSet_in[i * 2])) {
                                    holeEdgePairGroup[groupB].InsertRange(0, holeEdgePairGroup[groupA]);
                                    holeEdgePairSurface[groupB].InsertRange(0, holeEdgePairSurface[groupA]);
                                }
                                else {
                                    //反向插入b组
                                    holeEdgePairGroup[groupA].Reverse();
                                    holeEdgePairSurface[groupA].Reverse();

                                    holeEdgePairGroup[groupB].InsertRange(0, holeEdgePairGroup[groupA]);
                                    holeEdgePairSurface[groupB].InsertRange(0, holeEdgePairSurface[groupA]);
                                }


                            }

                            // Points of chain A now map to B before A is removed, and values above
                            // A are lowered the same way.
                            for (int j = 0; j < holeEdgePairGroup[groupA].Count; j++) {
                                superVertices[(Vector3)holeEdgePairGroup[groupA][j]] = groupB;
                            }

                            //移除无效a组
                            holeEdgePairGroup.RemoveAt(groupA);
                            holeEdgePairSurface.RemoveAt(groupA);
                            groupCount--;

                            List<Vector3> superVertices_key_temp = new List<Vector3>();

                            foreach (KeyValuePair<Vector3, int> kvp2 in superVertices) {
                                if (kvp2.Value >= groupA) {
                                    superVertices_key_temp.Add(kvp2.Key);
                                }

                            }
                            for (int j = 0; j < superVertices_key_temp.Count; j++) {
                                superVertices[(superVertices_key_temp[j])]--;
                            }

                        }





                    }
                    else {//仅添加顶点编组

                        // Only one end known: the other end joins that chain, and the segment is
                        // appended or put at the front so the known end sits next to its twin.
                        if (exist1 == true && exist2 != true) {

                            superVertices.Add((Vector3)triPointSet_in[i * 2 + 1], superVertices[(Vector3)triPointSet_in[i * 2]]);

                            int groupV1 = superVertices[(Vector3)triPointSet_in[i * 2]];
                            if (((Vector3)holeEdgePairGroup[groupV1].Last()).Equals((Vector3)triPointSet_in[i * 2])) {
                                holeEdgePairGroup[groupV1].Add(triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupV1].Add(triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupV1].Add(FIndex_in[i]);

                            }
                            else {
                                holeEdgePairGroup[groupV1].Insert(0, triPointSet_in[i * 2]);
                                holeEdgePairGroup[groupV1].Insert(0, triPointSet_in[i * 2 + 1]);
                                holeEdgePairSurface[groupV1].Insert(0, FIndex_in[i]);

                            }


                        }
                        else {

                            // Known end is V2: the pair is stored as V2, V1 when appended, keeping
                            // the chain continuous.
                            superVertices.Add((Vector3)triPointSet_in[i * 2], superVertices[(Vector3)triPointSet_in[i * 2 + 1]]);

                            int groupV2 = superVertices[(Vector3)triPointSet_in[i * 2 + 1]];

                            if (((Vector3)holeEdgePairGroup[groupV2].Last()).Equals((Vector3)triPointSet_in[i * 2 + 1])) {
                                holeEdgePairGroup[groupV2].Add(triPointSet_in[i * 2 + 1]);
                                holeEdgePairGroup[groupV2].Add(triPointSet_in[i * 2]);
                                holeEdgePairSurface[groupV2].Add(FIndex_in[i]);

                            }
                            else {
                                holeEdgePairGroup[groupV2].Insert(0, triPointSet_in[i * 2 + 1]);
                                holeEdgePairGroup[groupV2].Insert(0, triPointSet_in[i * 2]);
                                holeEdgePairSurface[groupV2].Insert(0, FIndex_in[i]);

                            }

                        }
                    }


                }



            }



            Console.WriteLine("Group Number = " + groupCount);
            #region 稳定范围内后续优化
            //推算盖面边界
            Dictionary<int, List<int>> clockWise_Hash = new Dictionary<int, List<int>>();

            //生成组边缘
            List<List<Vector3d>> cuttingEdge_List = new List<List<Vector3d>>();
            List<Vector3d> cuttingEdge_Temp = new List<Vector3d>();
            List<Matrix3d> cuttingEdge_Matrix = new List<Matrix3d>();

            // Per-chain 2D box in the rotated frame: [0] max X, [1] max Y, [2] min X, [3] min Y,
            // each started from the opposite extreme.
            Matrix3d temp_RMatrix = new Matrix3d();

            List<List<double>> boundBoxData = new List<List<double>>();
            //添加点数检测盖面数量
            for (int i = 0; i < holeEdgePairGroup.Count; i++) {
                //生成0数据至组
                Set_to_XY_plane(holeEdgePairGroup[i], selection.boundSurfaces[BSPairCount], out cuttingEdge_Temp, out temp_RMatrix);
                // BSPairCount is 0 throughout, so every chain is rotated by bound surface 0.
                cuttingEdge_List.Add(cuttingEdge_Temp);

                //旋转解算记录表
                cuttingEdge_Matrix.Add(temp_RMatrix);
                //添加包围盒数据
                boundBoxData.Add(new List<double>());
                boundBoxData.Last().Add(double.MinValue);
                boundBoxData.Last().Add(double.MinValue);
                boundBoxData.Last().Add(double.MaxValue);
                boundBoxData.Last().Add(double.MaxValue);

                for (int j = 0; j < cuttingEdge_List[i].Count; j++) {
                    if (cuttingEdge_List[i][j].X > boundBoxData.Last()[0]) {
                        boundBoxData.Last()[0] = cuttingEdge_List[i][j].X;
                    }
                    if (cuttingEdge_List[i][j].Y > boundBoxData.Last()[1]) {
                        boundBoxData.Last()[1] = cuttingEdge_List[i][j].Y;

                    }
                    if (cuttingEdge_List[i][j].X < boundBoxData.Last()[2]) {
                        boundBoxData.Last()[2] = cuttingEdge_List[i][j].X;

                    }
                    if (cuttingEdge_List[i][j].Y < boundBoxData.Last()[3]) {
                        boundBoxData.Last()[3] = cuttingEdge_List[i][j].Y;

                    }
                }
            }

            #region 包围盒判定
            // Chain i is a candidate parent of chain j when i's box strictly encloses j's on all
            // four sides; clockWise_Hash maps each such parent to its candidates.
            for (int i = 0; i < boundBoxData.Count; i++) {
                for (int j = 0; j < boundBoxData.Count; j++) {
                    //按照包围区域查找内部组，或覆盖组，添加到父子组中
                    if (j != i) {

                        if (boundBoxData[i][0] > boundBoxData[j][0] && boundBoxData[i][1] > boundBoxData[j][1] && boundBoxData[i][2] < boundBoxData[j][2] && boundBoxData[i][3] < boundBoxData[j][3]) {
                            //该组父组
                            if (!clockWise_Hash.ContainsKey(i)) {
                                clockWise_Hash.Add(i, new List<int>());
                            }
                            //其中一个子组
                            clockWise_Hash[i].Add(j);
                        }

                    }

                }
            }
            #endregion


            #region 射线判断部分
            // One box can enclose another without one outline lying inside the other, so each
            // parent and candidate pair is checked with a horizontal line through the middle of
            // the child's box.
            double cuttingEdge_Combine_Y = 0;//精裁区域组合体Y坐标定位
            double cuttingEdgeD1 = 0, cuttingEdgeD2 = 0;

            Dictionary<int, List<int>> concentric_Confirm_Hash = new Dictionary<int, List<int>>();

            SortedList<double, int> X_fix_List = new SortedList<double, int>();
            List<int> concentric_Confirm_Hash_V_Int = new List<int>();
            List<int> concentric_Confirm_Hash_V_Int_Resave = new List<int>();

            //根据射线判断每一组是否为同心的内切内孔
            for (int i = 0; i < groupCount; i++) {
                // concentric_Confirm_Hash_V_Int will count, per chain, how many confirmed parents
                // contain it.
                concentric_Confirm_Hash_V_Int.Add(0);
            }
            foreach (KeyValuePair<int, List<int>> kvp in clockWise_Hash) {

                concentric_Confirm_Hash_V_Int_Resave.Clear();
                concentric_Confirm_Hash_V_Int_Resave = new List<int>();

                for (int j = 0; j < kvp.Value.Count; j++) {
                    //重置拾取坐标表
                    X_fix_List = new SortedList<double, int>();


                    // The line's Y lies halfway between the child's max and min Y.
                    cuttingEdge_Combine_Y = (boundBoxData[kvp.Value[j]][1] + boundBoxData[kvp.Value[j]][3]) / 2;

                    #region  拾取X坐标添加至X_fix中
                    //添加外组匹配X坐标至拾取表
                    for (int k = 0; k < cuttingEdge_List[kvp.Key].Count / 2; k++) {
                        // Segments are read as consecutive point pairs, and one crosses the line
                        // when its ends lie on opposite sides. Example: (0,0) to (2,4) with Y = 1
                        // gives D1 = -1, D2 = 3 and X = 0 + 2 * 1/4 = 0.5.
                        cuttingEdgeD1 = cuttingEdge_List[kvp.Key][k * 2].Y - cuttingEdge_Combine_Y;
                        cuttingEdgeD2 = cuttingEdge_List[kvp.Key][k * 2 + 1].Y - cuttingEdge_Combine_Y;

                        if (cuttingEdgeD1 * cuttingEdgeD2 < 0) {
                            double temp_X = cuttingEdge_List[kvp.Key][k * 2].X + (cuttingEdge_List[kvp.Key][k * 2 + 1].X - cuttingEdge_List[kvp.Key][k * 2].X) * (Math.Abs(cuttingEdgeD1) / (Math.Abs(cuttingEdgeD1) + Math.Abs(cuttingEdgeD2)));
                            // Tag 1 marks a parent crossing and tag 2 a child crossing; the
                            // SortedList keeps all of them ordered by X.
                            X_fix_List.Add(temp_X, 1);
                        }
                        else if (cuttingEdgeD1 == 0) {
                            // A segment starting exactly on the line is counted once, at its start
                            // X scaled by 1.0001.
                            X_fix_List.Add(cuttingEdge_List[kvp.Key][k * 2].X * 1.0001, 1);

                        }

                    }
                    //添加圆组匹配X坐标至拾取表
                    for (int k = 0; k < cuttingEdge_List[kvp.Value[j]].Count / 2; k++) {
                        cuttingEdgeD1 = cuttingEdge_List[kvp.Value[j]][k * 2].Y - cuttingEdge_Combine_Y;
                        cuttingEdgeD2 = cuttingEdge_List[kvp.Value[j]][k * 2 + 1].Y - cuttingEdge_Combine_Y;

                        if (cuttingEdgeD1 * cuttingEdgeD2 < 0) {
                            //添加拾取X坐标数据
                            double temp_X = cuttingEdge_List[kvp.Value[j]][k * 2].X + (cuttingEdge_List[kvp.Value[j]][k * 2 + 1].X - cuttingEdge_List[kvp.Value[j]][k * 2].X) * (Math.Abs(cuttingEdgeD1) / (Math.Abs(cuttingEdgeD1) + Math.Abs(cuttingEdgeD2)));
                            X_fix_List.Add(temp_X, 2);
                        }
                        else if (cuttingEdgeD1 == 0) {
                            X_fix_List.Add(cuttingEdge_List[kvp.Value[j]][k * 2].X * 1.0001, 2);

                        }
                    }

                    //统计判断是否符合同心内切、内孔情况
                    int isInner = 0;
                    // isInner counts parent crossings left of the child's first crossing; an odd
                    // count means the child lies inside the parent on that line. Example: parent
                    // crossings at X = 0 and 10 and child crossings at 3 and 7 give 1, confirming
                    // the child.
                    for (int k = 0; k < X_fix_List.Count; k++) {
                        if (X_fix_List.Values[k] == 2) {
                            break;
                        }
                        else
                            isInner++;
                    }
                    #endregion
                    if (isInner % 2 != 0) {


                        concentric_Confirm_Hash_V_Int_Resave.Add(kvp.Value[j]);


                    }





                }
                // Only parents with at least one confirmed child are kept.
                if (concentric_Confirm_Hash_V_Int_Resave.Count > 0) {
                    concentric_Confirm_Hash.Add(kvp.Key, new List<int>(concentric_Confirm_Hash_V_Int_Resave));
                }
            }

            foreach (KeyValuePair<int, List<int>> kvp in concentric_Confirm_Hash) {
                Console.Write("Original concentric_Confirm_Hash : Key : " + kvp.Key + ", Value :");
                for (int i = 0; i < kvp.Value.Count; i++) {
                    Console.Write(" " + kvp.Value[i]);
                }
                Console.WriteLine("");
            }


            #region 整合删除表

            int max_Num = 0;
            foreach (KeyValuePair<int, List<int>> kvp in concentric_Confirm_Hash) {
                for (int j = 0; j < kvp.Value.Count; j++) {
                    // Depth of each chain: the number of confirmed parents that contain it.
                    concentric_Confirm_Hash_V_Int[kvp.Value[j]]++;

                    max_Num = concentric_Confirm_Hash_V_Int[kvp.Value[j]] > max_Num ? concentric_Confirm_Hash_V_Int[kvp.Value[j]] : max_Num;
                }
            }

            #region  整数判断
            // A parent of odd depth is itself a hole and is removed as a parent; an even-depth
            // parent keeps only children exactly one level deeper. Example: A contains B contains
            // C gives depths 0, 1, 2; A keeps B and drops C, B is removed as a parent, and C is
            // later filled alone as an island.
            List<int> rooster = new List<int>();
            List<int> remove_temp = new List<int>();
            foreach (KeyValuePair<int, List<int>> kvp in concentric_Confirm_Hash) {
                if (concentric_Confirm_Hash_V_Int[kvp.Key] % 2 != 0) {
                    rooster.Add(kvp.Key);
                }
                else {
                    remove_temp.Clear();

                    for (int j = 0; j < kvp.Value.Count; j++) {
                        if (concentric_Confirm_Hash_V_Int[kvp.Value[j]] - concentric_Confirm_Hash_V_Int[kvp.Key] != 1) {
                            remove_temp.Add(kvp.Value[j]);
                        }
                    }

                    // Removals are collected first and applied after the scan of the list.
                    for (int j = 0; j < remove_temp.Count; j++) {
                        kvp.Value.Remove(remove_temp[j]);
                    }
                }
            }

            #endregion

            //去除无效项
            for (int i = 0; i < rooster.Count; i++) {
                // rooster keys are removed after the loop, because a Dictionary can't lose keys
                // while it is being enumerated.
                concentric_Confirm_Hash.Remove(rooster[i]);
            }

            #region 使用栈顶坐标与初始组数据重新匹配生成数据
            foreach (KeyValuePair<int, List<int>> kvp in concentric_Confirm_Hash) {
                Console.Write("Final concentric_Confirm_Hash : Key : " + kvp.Key + ", Value :");
                for (int i = 0; i < kvp.Value.Count; i++) {
                    Console.Write(" " + kvp.Value[i]);
                }
                Console.WriteLine("");

            }
            #endregion
            #endregion


            #endregion

            #endregion

            #region 截断部分
            // Capping is built only with zero or one bound surface.
            if (selection.boundSurfaces.Count <= 1) {

                //精裁部分
                for (int i = 0; i < groupCount; i++) {
                    // Each chain becomes a ring of its segments' start points, one point per
                    // segment.
                    BSPairTemp.Add(new List<Vector3d>());

                    //生成全部组半边数据

                    for (int j = 0; j < holeEdgePairGroup[i].Count / 2; j++) {
                        BSPairTemp.Last().Add(holeEdgePairGroup[i][j * 2]);
                    }

                    // The ring point nearest the chain's first surface base point is where the
                    // ring's turning direction is read.
                    int BD_Order = 0;
                    //计算组有效端点
                    holeRingPoints = BSPairTemp.Last();
                    double minDis0 = (holeRingPoints[0] - selection.boundSurfaces[holeEdgePairSurface[i][0]].basePoint).Length;
                    for (int j = 1; j < holeRingPoints.Count; j++) {
                        double dis1 = (holeRingPoints[j] - selection.boundSurfaces[holeEdgePairSurface[i][0]].basePoint).Length;
                        if (dis1 < minDis0) {
                            minDis0 = dis1;
                            BD_Order = j;
                        }
                    }

                    Vector3d segment_Normal;

                    // The local normal there is compared with the surface normal; a negative dot
                    // reverses the ring, and an exact zero falls back to which neighbour is nearer
                    // edgePoint1.
                    get_Normal_from_Pair(ref holeRingPoints, BD_Order, out segment_Normal);

                    //计算有效端点的剖切方向
                    double dotTemp;
                    Vector3d.Dot(ref segment_Normal, ref selection.boundSurfaces[holeEdgePairSurface[i][0]].Normal, out dotTemp);

                    if (dotTemp < 0) {
                        BSPairTemp.Last().Reverse();
                    }
                    else if (dotTemp == 0) {
                        double leftDis1 = (holeRingPoints[(BD_Order + 1) % holeRingPoints.Count] - selection.boundSurfaces[holeEdgePairSurface[i][0]].edgePoint1).Length;
                        double leftDis2 = (holeRingPoints[(BD_Order + holeRingPoints.Count - 1) % holeRingPoints.Count] - selection.boundSurfaces[holeEdgePairSurface[i][0]].edgePoint1).Length;


                        // Reversed when the next point is farther from edgePoint1 than the
                        // previous one.
                        if (leftDis1 > leftDis2) {
                            BSPairTemp.Last().Reverse();
                        }
                    }

                }
                //对BC进行重构

                //判断并修正旋转方向
                int nearestGroup = 0;
                // Rings are filled per outer chain: a parent with confirmed children is joined
                // with them first, an even-depth chain without children is filled alone, and
                // odd-depth chains are filled only as part of their parent.
                for (int i = 0; i < BSPairTemp.Count; i++) {

                    if (concentric_Confirm_Hash.ContainsKey(i)) {
                        for (int j = 0; j < concentric_Confirm_Hash[i].Count; j++) {
                            // Children are reversed so they run against the parent before being
                            // joined.
                            BSPairTemp[concentric_Confirm_Hash[i][j]].Reverse();
                        }
                        for (int j = 0; j < concentric_Confirm_Hash[i].Count; j++) {
                            //限制每次仅与最外圈区域进行盖面
                            int FX1 = 0, FX2 = 0;
                            double minDis;
                            List<Vector3d> segTemp;

                            minDis = double.MaxValue;
                            // Finds the closest pair of points between the parent ring and any
                            // child not yet joined; a joined child is emptied, so it offers no
                            // points.
                            for (int k = 0; k < BSPairTemp[i].Count; k++) {
                                for (int m = 0; m < concentric_Confirm_Hash[i].Count; m++) {
                                    int kvp_t = concentric_Confirm_Hash[i][m];
                                    for (int n = 0; n < BSPairTemp[kvp_t].Count; n++) {
                                        double dis = (BSPairTemp[i][k] - BSPairTemp[kvp_t][n]).Length;
                                        if (dis < minDis) {
                                            nearestGroup = kvp_t;
                                            minDis = dis;
                                            FX1 = k;
                                            FX2 = n;
                                        }
                                    }
                                }
                            }
                            // Joins that child with a bridge: its ring is rotated to start at the
                            // nearest point, that start is repeated to close it, the parent point
                            // is added, and the whole is inserted after that parent point.
                            // Example: parent [P0,P1,P2,P3], child [C0,C1,C2] and nearest P1 and
                            // C2 give [P0,P1,C2,C0,C1,C2,P1,P2,P3].
                            segTemp = BSPairTemp[nearestGroup].GetRange(0, FX2);
                            BSPairTemp[nearestGroup].RemoveRange(0, FX2);
                            BSPairTemp[nearestGroup].AddRange(segTemp);
                            BSPairTemp[nearestGroup].Add(BSPairTemp[nearestGroup][0]);
                            BSPairTemp[nearestGroup].Add(BSPairTemp[i][FX1]);
                            BSPairTemp[i].InsertRange((FX1 + 1) % BSPairTemp[i].Count, BSPairTemp[nearestGroup]);
                            // Emptied so later passes skip it.
                            BSPairTemp[nearestGroup].Clear();

                        }
                        holeRingPoints = new List<Vector3d>(BSPairTemp[i]);

                        // The joined ring is filled against the parent chain's first bound
                        // surface.
                        Fast_FillPlaneCut(holeRingPoints, selection.boundSurfaces[holeEdgePairSurface[i][0]], ref indicesTemp);

                        holeRingPoints.Clear();
                    }
                    else if (concentric_Confirm_Hash_V_Int[i] % 2 == 0) {
                        // An even-depth chain that is not a parent, such as an island inside a
                        // hole, is filled on its own.
                        holeRingPoints = new List<Vector3d>(BSPairTemp[i]);
                        Fast_FillPlaneCut(holeRingPoints, selection.boundSurfaces[holeEdgePairSurface[i][0]], ref indicesTemp);

                        holeRingPoints.Clear();

                    }

                }
            }
            else {
                //精裁部分
                //按剖切面拆分边缘组
                List<List<Vector3d>> surfaceEdgeGroup = new List<List<Vector3d>>();
                List<int> surfaceEdgeID = new List<int>();
                List<List<int>> surfaceEdgeSurface = new List<List<int>>();
                List<Vector3d> segGroupTemp = new List<Vector3d>();
                List<int> segSurfaceTemp = new List<int>();

                for (int i = 0; i < holeEdgePairGroup.Count / 2; i++) {
                    int surfaceID = holeEdgePairSurface[i][0];
                    //将组起点移至剖切面交界处
                    for (int j = 0; j < holeEdgePairGroup[i].Count / 2; j++) {
                        if (holeEdgePairSurface[i][j] != surfaceID) {
                            segGroupTemp = holeEdgePairGroup[i].GetRange(0, j * 2);
                            segSurfaceTemp = holeEdgePairSurface[i].GetRange(0, j);
                            holeEdgePairGroup[i].RemoveRange(0, j * 2);
                            holeEdgePairSurface[i].RemoveRange(0, j);
                            holeEdgePairGroup[i].AddRange(segGroupTemp);
                            holeEdgePairSurface[i].AddRange(segSurfaceTemp);
                            surfaceID = holeEdgePairSurface[i][j];
                            break;
                        }
                    }

                    surfaceEdgeGroup.Add(new List<Vector3d>());
                    surfaceEdgeID.Add(surfaceID);
                    surfaceEdgeSurface.Add(new List<int>());
                    for (int j = 0; j < holeEdgePairGroup[i].Count / 2; j++) {
                        if (holeEdgePairSurface[i][j] != surfaceID) {
                            surfaceID = holeEdgePairSurface[i][j];
                            surfaceEdgeGroup.Add(new List<Vector3d>());
                            surfaceEdgeID.Add(surfaceID);
                            surfaceEdgeSurface.Add(new List<int>());
                        }
                        surfaceEdgeGroup.Last().Add(holeEdgePairGroup[i][j * 2]);
                        surfaceEdgeGroup.Last().Add(holeEdgePairGroup[i][j * 2 + 1]);
                        surfaceEdgeSurface.Last().Add(surfaceID);
                    }
                }
            }


            #endregion

        }

        /// <summary>
        /// Turns the points by R, a rotation about the axis refZ x n through the angle between refZ
        /// and n, where n is the reversed bound surface normal. The turned points go to
        /// pointListOut and the inverse of R to ROut. When n equals +Z or -Z exactly, R is the
        /// identity.
        /// </summary>
        void Set_to_XY_plane(List<Vector3d> pointListIn, Selection.BoundSurface boundSurface, out List<Vector3d> pointListOut, out Matrix3d ROut) {
            pointListOut = new List<Vector3d>();
            Matrix3d R = new Matrix3d();
            Vector3d n = -boundSurface.Normal;
            Vector3d refZ = new Vector3d(0, 0, 1);

            //归一化
            n.Normalize();
            refZ.Normalize();

            // The axis would be zero when n is parallel to Z, so that case takes the identity; the
            // comparison is exact, so a normal only nearly parallel still gets an axis.
            if (n != refZ && n != -refZ) {
                Vector3d axis;
                Vector3d.Cross(ref refZ, ref n, out axis);
                axis.Normalize();
                double angle;
                Vector3d.Dot(ref refZ, ref n, out angle);
                angle = Math.Acos(angle);
                // Example: n = (1,0,0) gives axis (0,1,0) and an angle of 90 degrees.
                R = Matrix3d.CreateFromAxisAngle(axis, angle);
            }
            else {
                R = Matrix3d.Identity;
            }
            Vector3d outTemp;
            Matrix_mult_Vector_3d(R, n, out outTemp);

            for (int k = 0; k < pointListIn.Count; k++) {
                Matrix_mult_Vector_3d(R, pointListIn[k], out outTemp);
                pointListOut.Add(outTemp);

            }

            // ROut is a copy of R that is then inverted, so R itself is not changed.
            ROut = R;
            ROut.Invert();




        }
        /// <summary>
        /// Treats V as a column: each component is one row of M dotted with V.
        /// </summary>
        void Matrix_mult_Vector_3d(Matrix3d M, Vector3d V, out Vector3d R) {
            R = new Vector3d(M.M11 * V.X + M.M12 * V.Y + M.M13 * V.Z, M.M21 * V.X + M.M22 * V.Y + M.M23 * V.Z, M.M31 * V.X + M.M32 * V.Y + M.M33 * V.Z);
        }
        //三角形为钝角时生成较短边法线方向上的点
        void creat_addition_point_1(ref List<Vector3d> holeRingPoints, int index, out Vector3d point) {
            v1Temp = holeRingPoints[(index + holeRingPoints.Count - 1) % holeRingPoints.Count] - holeRingPoints[index];
            v2Temp = holeRingPoints[(index + 1) % holeRingPoints.Count] - holeRingPoints[index];
            lengthTemp = (v1Temp.Length + v2Temp.Length) / 3.0;
            v1Temp.Normalize();
            v2Temp.Normalize();
            vTemp = v1Temp + v2Temp;
            vTemp.Normalize();
            vTemp = vTemp * lengthTemp;
            point = holeRingPoints[index] + vTemp;
        }
        //三角形为锐角时生成较长边法线方向上的点
        void creat_addition_point_2(ref List<Vector3d> holeRingPoints, int index, out Vector3d point1, out Vector3d point2) {

            v1Temp = holeRingPoints[(index + holeRingPoints.Count - 1) % holeRingPoints.Count] - holeRingPoints[index];
            v2Temp = holeRingPoints[(index + 1) % holeRingPoints.Count] - holeRingPoints[index];
            lengthTemp = (v1Temp.Length + v2Temp.Length) / 3.0;
            v1Temp.Normalize();
            v2Temp.Normalize();
            vTemp = v1Temp + v2Temp;
            vTemp.Normalize();
            v1Temp = v1Temp + vTemp * 2.0;
            v2Temp = v2Temp + vTemp * 2.0;
            v1Temp.Normalize();
            v2Temp.Normalize();
            v1Temp = v1Temp * lengthTemp;
            v2Temp = v2Temp * lengthTemp;
            point1 = holeRingPoints[index] + v1Temp;
            point2 = holeRingPoints[index] + v2Temp;

        }
        //计算法向量
        void get_Normal_from_Pair(ref List<Vector3d> holeRingPoints, int index, out Vector3d n) {
            // Normal of the ring at index from its neighbours: v1 points to the point lengthTest
            // steps back and v2 to the one lengthTest steps ahead, both wrapping.
            double dotTemp2;
            int lengthTest = 0;
            // Widens the step while the two directions are within 0.001 of parallel or opposite,
            // where their cross product would be near zero. If points 4, 5 and 6 lie in a line,
            // index 5 next tries 3 and 7.
            do {
                lengthTest++;

                v1Temp = holeRingPoints[(index + holeRingPoints.Count - lengthTest) % holeRingPoints.Count] - holeRingPoints[index];
                v1Temp.Normalize();

                v2Temp = holeRingPoints[(index + lengthTest) % holeRingPoints.Count] - holeRingPoints[index];
                v2Temp.Normalize();

                Vector3d.Dot(ref v1Temp, ref v2Temp, out dotTemp2);


            } while (Math.Abs(Math.Abs(dotTemp2) - 1.0) < 0.001);
            // n = v2 x v1, normalized; its sign follows the ring's direction, which the caller
            // uses to orient the ring.
            Vector3d.Cross(ref v2Temp, ref v1Temp, out n);

            n.Normalize();

        }



        /// <summary>
        /// Appends each triangle of triPointSet to the mesh as three new vertices, keeping all
        /// appended buffers in step, and adds their numbers to indicesTemp.
        /// </summary>
        void add_triangle_to_current_mesh(ref List<Vector3d> triPointSet, ref List<uint> indicesTemp) {


            Vector3d normalTemp = new Vector3d();

            for (int j = 0; j < triPointSet.Count / 3; j++) {



                // One flat normal per triangle from geo_PlaneNormal, stored for all three corners.
                geo.geo_PlaneNormal(triPointSet[j * 3 + 0], triPointSet[j * 3 + 1], triPointSet[j * 3 + 2],out normalTemp);


                //写入法线

                normalsData.Add((float)normalTemp.X);
                normalsData.Add((float)normalTemp.Y);
                normalsData.Add((float)normalTemp.Z);

                normalsData.Add((float)normalTemp.X);
                normalsData.Add((float)normalTemp.Y);
                normalsData.Add((float)normalTemp.Z);

                normalsData.Add((float)normalTemp.X);
                normalsData.Add((float)normalTemp.Y);
                normalsData.Add((float)normalTemp.Z);
                //写入颜色数据
                for (int k = 0; k < 3; k++) {
                    // Fill triangles get a fixed color, the same in colorsData and
                    // ColorData_origial, with alpha 0.687.
                    colorsData.Add(0.687);
                    colorsData.Add(0.400);
                    colorsData.Add(0.400);
                    colorsData.Add(0.687);

                    ColorData_origial.Add(0.687);
                    ColorData_origial.Add(0.400);
                    ColorData_origial.Add(0.400);
                    ColorData_origial.Add(0.687);
                }
                //写入经纬度坐标
                if (TextureUsing) {

                    // Zero UVs keep textCoor aligned with the vertex count when textured.
                    for (int m = 0; m < 3; m++) {
                        for (int n = 0; n < 2; n++) {
                            textCoor.Add(0.0f);

                        }
                    }


                }
                //写入顶点
                verticesData.Add(triPointSet[j * 3 + 0].X);
                verticesData.Add(triPointSet[j * 3 + 0].Y);
                verticesData.Add(triPointSet[j * 3 + 0].Z);

                verticesData.Add(triPointSet[j * 3 + 1].X);
                verticesData.Add(triPointSet[j * 3 + 1].Y);
                verticesData.Add(triPointSet[j * 3 + 1].Z);

                verticesData.Add(triPointSet[j * 3 + 2].X);
                verticesData.Add(triPointSet[j * 3 + 2].Y);
                verticesData.Add(triPointSet[j * 3 + 2].Z);
                // The new vertex numbers come from the buffer size, as in cutFace_phase_2.
                indicesTemp.Add((uint)(verticesData.Count / 3 - 3));
                indicesTemp.Add((uint)(verticesData.Count / 3 - 2));
                indicesTemp.Add((uint)(verticesData.Count / 3 - 1));
            }



        }





    }

}
