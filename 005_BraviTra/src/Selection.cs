/*
 * Turns a screen drag into bounding planes and classifies mesh triangles against them. select
 * records outline points, either a rectangle or two points across a two-click line, while the
 * planes themselves are added through boundSurfaceAddItem. select_Process rebuilds faceVSet from
 * mesh.verticesData and keeps each triangle that is not wholly on the positive side of any plane.
 * For each kept triangle that crosses or touches a plane, it stores where the plane cuts it in
 * selectIDBoundCross. deselect clears the outline and selected IDs and tells DrawGL to deselect.
 */
using OpenTK;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BraviTra
{
    class Selection
    {
        public List<Vector2> edgePoints = new List<Vector2>();
        public List<BoundSurface> boundSurfaces = new List<BoundSurface>();

        private List<Vector3d> faceVSet = new List<Vector3d>();
        private List<Vector3d> selected_faceVSet = new List<Vector3d>();
        public List<Vector3d> cornerP = new List<Vector3d>();
        // 紀錄Intersection Triangle index
        public List<int> selectIDList = new List<int>();
        /// <summary>
        /// The key is a triangle index from selectIDList, and the value holds one record per plane
        /// that cuts or touches that triangle. select_Process clears and rebuilds it on each run.
        /// </summary>
        public Dictionary<int, List<SelectIDBoundCrossPair>> selectIDBoundCross = new Dictionary<int, List<SelectIDBoundCrossPair>>();

        public void boundSurfaceAddItem(Vector3d v1, Vector3d v2, Vector3d v3)
        {
            boundSurfaces.Add(new BoundSurface(v1, v2, v3));
        }
        /// <summary>
        /// verticesData holds x, y, z in a row, so faceVSet entry k is values 3k to 3k+2 and the
        /// entries of mesh.indices index faceVSet directly. Each pass takes 9 values and adds three
        /// points.
        /// </summary>
        public void set_faceVSet(ref ModelMesh mesh)
        {
            faceVSet.Clear();
            for (int i = 0; i < mesh.verticesData.Count; i += 9)
            {
                faceVSet.Add(new Vector3d(
                    mesh.verticesData[i], mesh.verticesData[i + 1], mesh.verticesData[i + 2]));
                faceVSet.Add(new Vector3d(
                    mesh.verticesData[i + 3], mesh.verticesData[i + 4], mesh.verticesData[i + 5]));
                faceVSet.Add(new Vector3d(
                    mesh.verticesData[i + 6], mesh.verticesData[i + 7], mesh.verticesData[i + 8]));
            }
        }
        /// <summary>
        /// Clears the old outline and planes and calls gl.select before the new outline is built. A
        /// selectionMode other than 0 or 1 leaves the outline empty.
        /// </summary>
        public void select(int startX, int startY, int endX, int endY, int selectionMode, ref ModelMesh mesh, ref DrawGL gl)
        {
            gl.select();
            edgePoints.Clear();
            boundSurfaces.Clear();
            // mode = 0 , one drag Rectangular selection
            // mode = 1 , two clicks Rectangular selection
            if (selectionMode == 0)
            {
                // Orders the corners so start is the smaller one, and widens a zero-size side to
                // 1. Start (10,20) and end (4,20) become x 4 to 10 and y 20 to 21.
                if (startX > endX)
                {
                    int temp = startX;
                    startX = endX;
                    endX = temp;
                }
                else if (startX == endX)
                {
                    endX += 1;
                }

                if (startY > endY)
                {
                    int temp = startY;
                    startY = endY;
                    endY = temp;
                }
                else if (startY == endY)
                {
                    endY += 1;
                }

                // Five points make a closed loop, with the first corner repeated at the end.
                edgePoints.Add(new Vector2(startX, startY));
                edgePoints.Add(new Vector2(endX, startY));
                edgePoints.Add(new Vector2(endX, endY));
                edgePoints.Add(new Vector2(startX, endY));
                edgePoints.Add(new Vector2(startX, startY));
            }
            if (selectionMode == 1)
            {
                // n1 and n2 are the drag vector turned a quarter turn each way, so they keep its
                // length. For a drag from (100,100) to (103,104), temp is (3,4), n1 is (-4,3) and
                // n2 is (4,-3), giving points (96,103) and (104,97). The axis-aligned branches
                // give the same result as the general formula.
                Vector2 temp = new Vector2(endX - startX, endY - startY);
                Vector2 n1, n2;
                if (temp.X * temp.Y != 0)
                {
                    n1 = new Vector2(-temp.Y, temp.X);
                    n2 = new Vector2(temp.Y, -temp.X);
                }

                else if (temp.X == 0 && temp.Y != 0)
                {
                    n1 = new Vector2(-temp.Y, 0);
                    n2 = new Vector2(temp.Y, 0);
                }
                else if (temp.X != 0 && temp.Y == 0)
                {
                    n1 = new Vector2(0, temp.X);
                    n2 = new Vector2(0, -temp.X);
                }
                else
                {
                    // Start and end are the same point, so there is no direction to build from and
                    // the selection is dropped.
                    deselect(ref gl);
                    return;
                }
                edgePoints.Add(new Vector2(startX + n1.X, startY + n1.Y));
                edgePoints.Add(new Vector2(startX + n2.X, startY + n2.Y));
            }

        }
        /// <summary>
        /// Flips every plane's normal, so inside and outside swap for the next select_Process.
        /// </summary>
        public void select_BoundSurfaces_Reverse()
        {
            for (int i = 0; i < boundSurfaces.Count; i++)
            {
                boundSurfaces[i].reverse();
            }
        }
        /// <summary>
        /// Does nothing when no planes exist, and then leaves the previous selectIDList,
        /// selected_faceVSet and selectIDBoundCross as they were.
        /// </summary>
        public void select_Process(ref ModelMesh mesh)
        {
            if (boundSurfaces.Count == 0)
                return;
            selectIDList.Clear();
            selected_faceVSet.Clear();

            set_faceVSet(ref mesh);

            // Test All Vertices is in the selection Surface or not by dot product
            double a1, a2, a3;
            Vector3d v1, v2, v3;
            bool isIn = true;
            // For a plane with normal (0,0,1) through the origin, a triangle with z values 1, 2
            // and -1 has a3 = -1 and stays in. One with z values 1, 2 and 3 is dropped.
            for (int i = 0; i < mesh.indices.Count / 3; i++)
            {
                isIn = true;
                for (int j = 0; j < boundSurfaces.Count; j++)
                {
                    Vector3d sfN = boundSurfaces[j].Normal;
                    Vector3d bp = boundSurfaces[j].basePoint;

                    //異號為在Surface裡面
                    v1 = faceVSet[(int)mesh.indices[i * 3]] - bp;
                    Vector3d.Dot(ref sfN, ref v1, out a1);

                    v2 = faceVSet[(int)mesh.indices[i * 3 + 1]] - bp;
                    Vector3d.Dot(ref sfN, ref v2, out a2);

                    v3 = faceVSet[(int)mesh.indices[i * 3 + 2]] - bp;
                    Vector3d.Dot(ref sfN, ref v3, out a3);

                    // A triangle is kept only if, for every plane, at least one vertex has a dot
                    // product of 0 or less. A vertex lying exactly on a plane counts as inside.
                    if (a1 > 0 && a2 > 0 && a3 > 0)
                        isIn = false;
                }

                if (isIn)
                {
                    selectIDList.Add(i);
                    selected_faceVSet.Add(faceVSet[(int)mesh.indices[i * 3]]);
                    selected_faceVSet.Add(faceVSet[(int)mesh.indices[i * 3 + 1]]);
                    selected_faceVSet.Add(faceVSet[(int)mesh.indices[i * 3 + 2]]);
                }
            }
            Console.WriteLine("Selected faces number : " + selectIDList.Count);

            // 先算好Selection範圍內的triangle與所有selection mesh的交點 並把它存起來
            // 所以要計算 Intersection selection surface to triangle line;
            int situation;
            selectIDBoundCross.Clear();
            for (int i = 0; i < selectIDList.Count; i++)
            {
                for (int j = 0; j < boundSurfaces.Count; j++)
                {
                    // nn, pp and qq stay -1 for cases that store their record directly, and that
                    // skips the cut-point step below.
                    int nn = -1, pp = -1, qq = -1;
                    situation = -1;
                    Vector3d normalV = boundSurfaces[j].Normal;
                    Vector3d baseP = boundSurfaces[j].basePoint;
                    //異號為在Surface裡面
                    v1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3]] - baseP;   
                    Vector3d.Dot(ref normalV, ref v1, out a1);

                    v2 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 1]] - baseP; 
                    Vector3d.Dot(ref normalV, ref v2, out a2);

                    v3 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 2]] - baseP; 
                    Vector3d.Dot(ref normalV, ref v3, out a3);

                    if(a1 > 0 && a2 > 0 && a3 > 0)
                    {
                        continue;
                    }
                    else if(a1 < 0 && a2 < 0 && a3 < 0)
                    {
                        //does not have intersection line
                        continue;
                    }
                    else
                    {
                        // The key is added before the case is known, so a triangle that reaches
                        // the final else can keep an empty list.
                        if(!selectIDBoundCross.ContainsKey(selectIDList[i]))
                        {
                            selectIDBoundCross.Add(selectIDList[i], new List<SelectIDBoundCrossPair>());
                        }
                        // 得到兩個交際點
                        if (a1 * a2 > 0)
                        {
                            // v1, v2 都要判斷
                            nn = 0;
                            // nn and pp are the two vertices on the same side and qq is the one
                            // across from them. Odd situations mean the pair is on the positive
                            // side and even ones the negative side: 1 and 2 pair vertices 0 and 1,
                            // 3 and 4 pair 0 and 2, and 5 and 6 pair 1 and 2.
                            pp = 1;
                            qq = 2;
                            if(a1 > 0)
                                situation = 1;
                            else
                                situation = 2;
                        }
                        else if(a1 * a3 > 0)
                        {
                            // v1, v3 都要判斷
                            nn = 0;
                            pp = 2;
                            qq = 1;
                            if (a1 > 0)
                                situation = 3;
                            else
                                situation = 4;
                        }
                        else if(a2 * a3 > 0)
                        {
                            // v2, v3 都要判斷
                            nn = 1;
                            pp = 2;
                            qq = 0;
                            if (a2 > 0)
                                situation = 5;
                            else
                                situation = 6;
                        }
                        else if(a1 == 0 && a2 == 0)
                        {
                            //已經找到交點了 不用再做 // 只存1
                            Vector3d temp1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3]];
                            // In cases 7, 8 and 9, two vertices lie on the plane, so that edge is
                            // the cut itself. Its ends are stored both as the pair and as the cut
                            // points, and the third vertex is stored as oriVB.
                            Vector3d temp2 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 1]];
                            selectIDBoundCross[selectIDList[i]].Add(new SelectIDBoundCrossPair(j, temp1, temp2, faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 2]],
                                temp1, temp2, 7));
                        }
                        else if (a1 == 0 && a3 == 0)
                        {
                            //已經找到交點了 不用再做 // 只存2
                            Vector3d temp1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3]];
                            Vector3d temp2 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 2]];
                            selectIDBoundCross[selectIDList[i]].Add(new SelectIDBoundCrossPair(j, temp1, temp2, faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 1]],
                                temp1, temp2, 8));
                        }
                        else if (a2 == 0 && a3 == 0)
                        {
                            //已經找到交點了 不用再做 // 只存3
                            Vector3d temp1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 1]];
                            Vector3d temp2 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + 2]];
                            selectIDBoundCross[selectIDList[i]].Add(new SelectIDBoundCrossPair(j, temp1, temp2, faceVSet[(int)mesh.indices[selectIDList[i] * 3]],
                                temp1, temp2, 9));
                        }
                        else if (a1 == 0 && (a2 * a3 < 0))
                        {
                            // One vertex lies on the plane and the other two are on opposite
                            // sides. The on-plane vertex is paired with another as nn and pp and
                            // takes that pair's even situation whichever side the partner is on.
                            // Its own cut point then comes out as the vertex itself, because ans
                            // is 0.
                            nn = 0;
                            pp = 1;
                            qq = 2;
                            situation = 2;
                        }
                        else if (a2 == 0 && (a1 * a3 < 0))
                        {
                            nn = 1;
                            pp = 2;
                            qq = 0;
                            situation = 6;
                        }
                        else if (a3 == 0 && (a1 * a2 < 0))
                        {
                            nn = 0;
                            pp = 2;
                            qq = 1;
                            situation = 4;
                        }
                        else
                        {
                            // 垃圾值
                            continue;
                        }
                        if(nn != -1 && pp != -1 && qq != -1)
                        {
                            Vector3d temp, base1, t1;
                            double a4, a5, a6;
                            // Solves n·(base1 + t·(vqq − base1) − baseP) = 0 for t along the edge
                            // from nn to qq. With n (0,0,1), baseP at the origin, vnn (0,0,-1) and
                            // vqq (0,0,3), t = (0 − (-1)) / 4 = 0.25 and e1 = (0,0,0).
                            temp = faceVSet[(int)mesh.indices[selectIDList[i] * 3  + qq]]
                                - faceVSet[(int)mesh.indices[selectIDList[i] * 3  + nn]];

                            base1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + nn]];
                            Vector3d.Dot(ref base1, ref normalV, out a5);
                            Vector3d.Dot(ref baseP, ref normalV, out a4);
                            Vector3d.Dot(ref temp, ref normalV, out a6);

                            double ans = (a4 - a5) / a6;
                            Vector3d e1 = base1 + (temp * ans);

                            temp = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + qq]]
                                - faceVSet[(int)mesh.indices[selectIDList[i] * 3 + pp]];
                            base1 = faceVSet[(int)mesh.indices[selectIDList[i] * 3 + pp]];

                            Vector3d.Dot(ref base1, ref normalV, out a5);
                            Vector3d.Dot(ref baseP, ref normalV, out a4);
                            Vector3d.Dot(ref temp, ref normalV, out a6);
                            ans = (a4 - a5) / a6;

                            Vector3d e2 = base1 + (temp * ans);

                            // oriV1 and oriV2 are the same-side pair and oriVB the lone vertex.
                            // cutEdgeV1 lies on the oriV1–oriVB edge and cutEdgeV2 on the
                            // oriV2–oriVB edge.
                            selectIDBoundCross[selectIDList[i]].Add(new SelectIDBoundCrossPair(j,
                                faceVSet[(int)mesh.indices[selectIDList[i] * 3 + nn]], faceVSet[(int)mesh.indices[selectIDList[i] * 3 + pp]],
                                faceVSet[(int)mesh.indices[selectIDList[i] * 3 + qq]], e1, e2, situation));
                        }
                    }
                }
            }
            Console.WriteLine("Intersection lines Finish");
        }

        /// <summary>
        /// Returns the list itself rather than a copy, and the next select_Process clears and
        /// refills it.
        /// </summary>
        public List<Vector3d> get_selected_faceVSet()
        {
            return selected_faceVSet;
        }

        /// <summary>
        /// Planes, cut records and selected_faceVSet are left as they are.
        /// </summary>
        public void deselect(ref DrawGL gl)
        {
            edgePoints.Clear();
            selectIDList.Clear();
            gl.deselect();
        }
        public class BoundSurface
        {
            public Vector3d basePoint;
            public Vector3d edgePoint1, edgePoint2;

            public Vector3d Normal = new Vector3d();
            public List<Vector3d> cutEdge = new List<Vector3d>();

            /// <summary>
            /// The normal is (bp2 − bp1) × (bp2 − bp3) and is not normalized. Its direction depends
            /// on the order of the three points, and bp3 becomes the base point.
            /// </summary>
            public BoundSurface(Vector3d bp1, Vector3d bp2, Vector3d bp3)
            {
                basePoint = bp3;
                edgePoint1 = bp1;
                edgePoint2 = bp2;
                Vector3d v1 = bp2 - bp1;
                Vector3d v2 = bp2 - bp3;
                Vector3d.Cross(ref v1, ref v2, out Normal);
            }
            /// <summary>
            /// Recomputes the normal as the constructor would with the two edge points swapped,
            /// which gives exactly the negated normal. A second call restores the original.
            /// </summary>
            public void reverse()
            {
                Vector3d temp = basePoint;
                Vector3d temp2 = edgePoint1;
                Vector3d temp1 = edgePoint2;
                edgePoint1 = temp1;
                edgePoint2 = temp2;
                Vector3d v1 = temp2 - temp1;
                Vector3d v2 = temp2 - temp;
                Vector3d.Cross(ref v1, ref v2, out Normal);
            }
            public List<Vector3d> getCutEdge()
            {
                return cutEdge;
            }
        }
        public class SelectIDBoundCrossPair
        {
            public int boundSurfaceID;
            public Vector3d oriV1, oriV2, oriVB;
            public Vector3d cutEdgeV1, cutEdgeV2;
            public int situation;
            public SelectIDBoundCrossPair()
            {   

            }
            public SelectIDBoundCrossPair(int ID, Vector3d inV1, Vector3d inV2, Vector3d inVB, Vector3d v1, Vector3d v2, int s)
            {
                this.oriV1 = inV1;
                this.oriV2 = inV2;
                this.oriVB = inVB;
                this.boundSurfaceID = ID;
                this.cutEdgeV1 = v1;
                this.cutEdgeV2 = v2;
                this.situation = s;
            }
        }
    }
}
