/*
 * Measures distances, angles and cross-section perimeters on a triangle mesh from picks made along
 * a ray. set_faceVSet must run first, because pick and circle_picking look up vertex positions in
 * faceVSet through mesh.indices; pickingRay must hold two points before pick or check_picking_flag
 * runs. Each accepted pick appends a triangle index to pickingIDList, a hit point to pickingVCList
 * and two points to flagPair, and these lists stay aligned so delete_picking_flag and unpick can
 * remove entry i from each. calcute_picking_result turns the current picks into the value for the
 * measurement mode; in diameter mode, circle_picking slices the mesh with the plane through the
 * last three picks and sums the connected slice segments.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using System.Linq;

namespace BraviTra
{
    class Picking
    {

        /// <summary>
        /// Number of groups in circleGroup while circle_picking runs, and so the index a new group
        /// gets; each merge lowers it by one.
        /// </summary>
        public int groupNum;
        public int measurementMode;

        /// <summary>
        /// Triangle number (position in mesh.indices divided by three) of each pick; entry i
        /// matches pickingVCList[i] and flagPair[2i], flagPair[2i+1].
        /// </summary>
        public List<int> pickingIDList = new List<int>();
        /// <summary>
        /// Point where the ray hit the picked triangle, one per pick in pick order; every
        /// measurement is computed from these points.
        /// </summary>
        public List<Vector3d> pickingVCList = new List<Vector3d>();

        /// <summary>
        /// While circle_picking runs, holds two endpoints per cut triangle; afterwards only the
        /// segments of groups that contain a picked triangle.
        /// </summary>
        public List<Vector3d> pickingCircle = new List<Vector3d>();
        public List<int> pickingCircleID = new List<int>();
        public List<List<Vector3d>> circleGroup = new List<List<Vector3d>>(); //每組Vector3
        public List<List<int>> circleGroupID = new List<List<int>>();         //每組ID
        public List<List<Vector3d>> circleGroupVC = new List<List<Vector3d>>();//每組VCenter

        /// <summary>
        /// Indices into circleGroup of the groups holding at least one picked triangle, each listed
        /// once.
        /// </summary>
        public List<int> mainCircleGroupNum = new List<int>();

        /// <summary>
        /// Two points per pick: the hit point, then a point 0.05 along the face normal, which
        /// check_picking_flag tests against the ray.
        /// </summary>
        public List<Vector3d> flagPair = new List<Vector3d>();
        /// <summary>
        /// Pick whose flag check_picking_flag found under the ray, or -1 for none;
        /// delete_picking_flag uses it and sets it back to -1.
        /// </summary>
        public int selectedFlag = -1;


        public double distSum;
        public double pickingAngle;   //存量測角度
        public Vector2 pickingPoint = new Vector2();
        /// <summary>
        /// Index 0 is the ray origin and index 1 a second point on the ray; the direction is their
        /// difference.
        /// </summary>
        public List<Vector3d> pickingRay = new List<Vector3d>();
        /// <summary>
        /// Vertex positions that mesh.indices point into.
        /// </summary>
        public List<Vector3d> faceVSet = new List<Vector3d>();

        // Some temp values
        private Vector3d intersectionP;
        private Vector3d p1Temp, p2Temp, p3Temp, middleP;
        private Vector3d v1Temp, v2Temp, v3Temp;
        private double angle12, angle13, angle23;

        private Geometry geo = new Geometry();
        private List<int> pickingListIDTemp = new List<int>();
        private List<Vector3d> pickingListMiddleTemp = new List<Vector3d>();
        private List<Vector3d> pickingListIntersectPointTemp = new List<Vector3d>();
        /// <summary>
        /// Tolerance around 2π for the inside-triangle test in pick.
        /// </summary>
        private double epsilon = 0.0001;
        /// <summary>
        /// Maps each slice segment endpoint, converted to single-precision Vector3, to the index of
        /// its group in circleGroup; endpoints equal after that conversion share one entry.
        /// </summary>
        private Dictionary<Vector3, int> picking_circle_hash = new Dictionary<Vector3, int>();

        /// <summary>
        /// Compared with pickingMode.FRONT (0); with any other value pick finds hits but records
        /// none.
        /// </summary>
        public int mode; //for picking angle = 0 only pick one

        private enum pickingMode
        {
            FRONT,
            ALL
        }

        /// <summary>
        /// Reads verticesData in blocks of nine values and appends each block as three points, so
        /// faceVSet entry k is built from values 3k to 3k+2. The count must be a multiple of nine,
        /// or the last block reads past the end.
        /// </summary>
        public void set_faceVSet(ref ModelMesh mesh)
        {
            faceVSet.Clear();
            for (int i = 0; i < mesh.verticesData.Count; i += 9)
            {
                faceVSet.Add(new Vector3d(mesh.verticesData[i], mesh.verticesData[i + 1], mesh.verticesData[i + 2]));
                faceVSet.Add(new Vector3d(mesh.verticesData[i + 3], mesh.verticesData[i + 4], mesh.verticesData[i + 5]));
                faceVSet.Add(new Vector3d(mesh.verticesData[i + 6], mesh.verticesData[i + 7], mesh.verticesData[i + 8]));
            }
            Console.WriteLine("faceVSet.Count = " + faceVSet.Count);
        }

        #region Measurements

        /// <summary>
        /// Tests the ray against every triangle and, in FRONT mode, records the hit whose triangle
        /// centroid lies nearest the ray origin. Returns the measurement for all picks so far, or
        /// -1 while there is at most one pick.
        /// </summary>
        public double pick(int x, int y, ref ModelMesh mesh, int measurementMode)
        {
            this.measurementMode = measurementMode;
            // Fresh lists on each call, so the hits of one click never mix with those of an
            // earlier click.
            pickingListIDTemp = new List<int>();
            pickingListMiddleTemp = new List<Vector3d>();
            pickingListIntersectPointTemp = new List<Vector3d>();
            double angle;

            Vector3d rayDir = pickingRay[1] - pickingRay[0];
            Vector3d observe = pickingRay[0];

            // Each triangle is three consecutive entries of mesh.indices; n is the triangle number
            // stored as the pick ID.
            for (int n = 0; n < mesh.indices.Count / 3; n++)
            {
                p1Temp = faceVSet[(int)mesh.indices[n * 3]];
                p2Temp = faceVSet[(int)mesh.indices[n * 3 + 1]];
                p3Temp = faceVSet[(int)mesh.indices[n * 3 + 2]];

                // here we have a group of 3 points.
                middleP = (p1Temp + p2Temp + p3Temp) / 3.0;
                geo.geo_TriangleLineIntersecPoint(ref rayDir, ref observe, ref p1Temp, ref p2Temp, ref p3Temp, out intersectionP);

                v1Temp = p1Temp - intersectionP;
                v2Temp = p2Temp - intersectionP;
                v3Temp = p3Temp - intersectionP;

                Vector3d.CalculateAngle(ref v1Temp, ref v2Temp, out angle12);
                Vector3d.CalculateAngle(ref v1Temp, ref v3Temp, out angle13);
                Vector3d.CalculateAngle(ref v2Temp, ref v3Temp, out angle23);

                // The angles that the three edges subtend at the point add up to 2π only when the
                // point lies inside the triangle in its plane, and to less outside. Example: at
                // the centroid of an equilateral triangle each angle is 2π/3, so the sum is 2π.
                angle = angle12 + angle13 + angle23;
                // The outer 6.2–6.3 window is coarse; the inner ±0.0001 test around 2π decides.
                if (angle > 6.2 && angle < 6.3)
                {
                    if (angle > 2 * Math.PI - epsilon && angle < 2 * Math.PI + epsilon)
                    {
                        pickingListIDTemp.Add(n);  // this item is important. it stores the index of the triangle mesh that was selected.
                        pickingListMiddleTemp.Add(middleP);
                        pickingListIntersectPointTemp.Add(intersectionP);
                    }
                }
            }

            //找最近的面
            if (pickingListIDTemp.Count == 0)
            {
                // nothing was found
                return calcute_picking_result(ref mesh, measurementMode);
            }

            // Nearest is measured from the triangle's centroid, not from the hit point, to the ray
            // origin.
            if (mode == (int)pickingMode.FRONT)  
            {
                double minDis = double.MaxValue, dis;
                int minID = 0;
                for (int i = 0; i < pickingListMiddleTemp.Count; i++)
                {
                    // distance of a picked point to the camera observing window.
                    dis = (pickingListMiddleTemp[i] - pickingRay[0]).Length;
                    if (dis < minDis)
                    {
                        minDis = dis;
                        minID = i;
                    }
                }
                Console.WriteLine("Picking face index = " + pickingListIDTemp[minID]);

                // Skips a click whose hit point equals the last recorded one exactly, so clicking
                // the same spot again adds no pick; the first pick is always accepted.
                if (pickingIDList.Count == 0 || pickingListIntersectPointTemp[minID] != pickingVCList.Last())
                {
                    pickingIDList.Add(pickingListIDTemp[minID]);
                    pickingVCList.Add(pickingListIntersectPointTemp[minID]);

                    Vector3d v1 = faceVSet[(int)mesh.indices[pickingIDList.Last() * 3]],
                        v2 = faceVSet[(int)mesh.indices[pickingIDList.Last() * 3 + 1]],
                        v3 = faceVSet[(int)mesh.indices[pickingIDList.Last() * 3 + 2]];

                    flagPair.Add(pickingVCList.Last());

                    // Normal is (v2−v1)×(v3−v2), so its side follows the triangle's winding order;
                    // the flag is 0.05 units long.
                    Vector3d vector1 = v2 - v1,
                        vector2 = v3 - v2,
                        vectorC = new Vector3d();
                    Vector3d.Cross(ref vector1, ref vector2, out vectorC);
                    vectorC.Normalize();
                    Vector3d FlagEndPoint = pickingVCList.Last() + vectorC * 0.05;
                    flagPair.Add(FlagEndPoint);
                }
            }

            // With fewer than two picks there is nothing to measure.
            if (pickingVCList.Count > 1)
            {
                return calcute_picking_result(ref mesh, measurementMode);
            }
            return -1;
        }

        /// <summary>
        /// Recomputes from all of pickingVCList. DISTANCE returns the polyline length, ANGLE the
        /// angle at the middle of the last three picks, DIAMETER the slice perimeter; other modes
        /// and too few picks give -1. It also sets the fields distSum and pickingAngle.
        /// </summary>
        private double calcute_picking_result(ref ModelMesh mesh, int measurementMode)
        {
            distSum = 0;
            // angle with three points
            if (pickingVCList.Count > 2)
            {
                // difference between the first and middle point
                Vector3d tempV1 = pickingVCList[pickingVCList.Count - 2] - pickingVCList[pickingVCList.Count - 3];
                // difference between the middle and last point
                Vector3d tempV2 = pickingVCList[pickingVCList.Count - 2] - pickingVCList[pickingVCList.Count - 1];
                // Gives 180° minus the angle at the middle point. Example: (0,0,0), (1,0,0),
                // (1,1,0) give vectors (1,0,0) and (0,−1,0), 90° apart, so 90; a straight run
                // (2,0,0) as the third point gives 180° and so 0.
                pickingAngle = 180 - Vector3d.CalculateAngle(tempV1, tempV2) / Math.PI * 180.0;
            }
            switch (measurementMode)
            {
                // 如果是距離量測法
                case (int)Measurement.MeasurementType.DISTANCE:
                    // Example: picks (0,0,0), (3,0,0), (3,4,0) give 3 + 4 = 7.
                    for (int i = 1; i < pickingVCList.Count; ++i)
                    {
                        distSum += (pickingVCList[i] - pickingVCList[i - 1]).Length;
                    }
                    return distSum;
                case (int)Measurement.MeasurementType.ANGLE:
                    if (pickingVCList.Count < 3)
                        return -1;
                    return pickingAngle;
                case (int)Measurement.MeasurementType.DIAMETER:
                    // Only exactly three picks are measured; with a fourth the result is -1 until
                    // picks are removed.
                    if (pickingVCList.Count == 3)
                    {
                        return circle_picking(ref mesh);
                    }
                    return -1;
            }
            return -1;
        }
        /// <summary>
        /// Finds the flag end point nearest to the ray's line and returns true, with selectedFlag
        /// set, if it lies within 0.05 of it.
        /// </summary>
        public bool check_picking_flag()
        {
            double minDis = double.MaxValue;
            double distToCenter, angle;

            Vector3d N = pickingRay[1] - pickingRay[0];
            Vector3d O = pickingRay[0];

            if (flagPair.Count < 1)
            {
                selectedFlag = -1;
                return false;
            }

            //for each set of <Offset, endpoint> 
            for (int i = 0; i < flagPair.Count / 2; i++)
            {
                Vector3d tempV = flagPair[i * 2 + 1] - O;
                Vector3d.CalculateAngle(ref N, ref tempV, out angle);

                // |tempV|·sin(angle) is the distance from the flag end to the line through the
                // ray. Example: an end 3 units away at 0.01 rad off the ray gives about 0.03,
                // which is within the 0.05 limit.
                distToCenter = tempV.Length * Math.Sin(angle);
                if (distToCenter < minDis)
                {
                    selectedFlag = i;
                    minDis = distToCenter;
                }
            }
            Console.WriteLine("Selected Flag is : " + selectedFlag);
            Console.WriteLine("Check minDis = " + minDis);
            if (minDis < 0.05)
                return true;
            selectedFlag = -1;
            return false;
        }

        /// <summary>
        /// Removes the pick found by check_picking_flag from all three aligned lists and returns
        /// the new measurement, or -1 if no flag is selected.
        /// </summary>
        public double delete_picking_flag(ref ModelMesh mesh, int measurementMode)
        {
            if (selectedFlag != -1)
            {
                pickingIDList.RemoveAt(selectedFlag);
                pickingVCList.RemoveAt(selectedFlag);
                // Removed twice at the same index because the first removal shifts the end point
                // down into that slot.
                flagPair.RemoveAt(selectedFlag * 2);
                flagPair.RemoveAt(selectedFlag * 2);
                selectedFlag = -1;
                if (measurementMode == (int)Measurement.MeasurementType.DIAMETER)
                {
                    // The slice grouping was built from the old picks, so it is dropped.
                    reset_circleGroup();
                }
                return calcute_picking_result(ref mesh, measurementMode);
            }
            return -1;
        }

        /// <summary>
        /// Discards the cross-section and its grouping, so the next three-point measurement
        /// groups it afresh.
        /// </summary>
        void reset_circleGroup()
        {
            pickingCircle = new List<Vector3d>();
            pickingCircleID = new List<int>();
            circleGroup = new List<List<Vector3d>>();
            circleGroupID = new List<List<int>>();
            circleGroupVC = new List<List<Vector3d>>();
            mainCircleGroupNum = new List<int>();
            // New groups take index groupNum, so it must equal circleGroup.Count.
            groupNum = 0;
            picking_circle_hash = new Dictionary<Vector3, int>();
        }

        /// <summary>
        /// Cuts each triangle that straddles the plane through the last three picks into a segment,
        /// joins segments that share endpoints into groups, and sums the lengths of the groups that
        /// contain picked triangles. Returns -1 if that sum is 0.
        /// </summary>
        public double circle_picking(ref ModelMesh mesh)
        {
            // Every measurement groups the cross-section afresh, also when the same three picks
            // are measured again after a click that adds no pick.
            reset_circleGroup();
            List<int> tempID = new List<int>();
            List<Vector3d> tempVC = new List<Vector3d>();
            Vector3d p1 = pickingVCList[pickingVCList.Count - 3],
                     p2 = pickingVCList[pickingVCList.Count - 2],
                     p3 = pickingVCList[pickingVCList.Count - 1],
                     circleCenter = (p1 + p2 + p3) / 3.0;
            // tempC is the plane normal; for collinear picks it is zero, every res below is 0, no
            // triangle is cut, and the result is -1.
            Vector3d v1 = p2 - p1, v2 = p2 - p3, tempC = new Vector3d();
            Vector3d.Cross(ref v1, ref v2, out tempC);
            // Refers to the same list as pickingIDList, not a copy.
            List<int> userPickID = pickingIDList;
            List<Vector3> userPickMiddleP = new List<Vector3>();
            // This local hides the field, so circle_picking leaves the field distSum unchanged.
            double distSum = 0;

            double res1, res2, res3;
            for (int i = 0; i < mesh.indices.Count / 3; i++)
            {
                int id1 = -1;
                int id2 = -1;
                int id3 = -1;

                int index1 = (int)mesh.indices[i * 3];
                int index2 = (int)mesh.indices[i * 3 + 1];
                int index3 = (int)mesh.indices[i * 3 + 2];

                // The sign of each res says on which side of the plane the vertex lies.
                Vector3d vec1 = faceVSet[index1] - circleCenter;
                Vector3d.Dot(ref tempC, ref vec1, out res1);

                Vector3d vec2 = faceVSet[index2] - circleCenter;
                Vector3d.Dot(ref tempC, ref vec2, out res2);

                Vector3d vec3 = faceVSet[index3] - circleCenter;
                Vector3d.Dot(ref tempC, ref vec3, out res3);

                // Triangles wholly on one side are not cut.
                if (res1 > 0 && res2 > 0 && res3 > 0)
                    continue;
                if (res1 < 0 && res2 < 0 && res3 < 0)
                    continue;

                // Picks the vertex alone on its side as id3. Example: res1=2, res2=3, res3=−1 give
                // id1=0, id2=1, id3=2.
                if (res1 * res2 > 0)
                {
                    id1 = 0;
                    id2 = 1;
                    id3 = 2;
                }
                else if (res1 * res3 > 0)
                {
                    id1 = 0;
                    id2 = 2;
                    id3 = 1;
                }
                else if (res2 * res3 > 0)
                {
                    id1 = 1;
                    id2 = 2;
                    id3 = 0;
                }
                else if (res1 == 0 && res2 == 0)
                {
                    v1 = faceVSet[index1];
                    v2 = faceVSet[index2];
                }
                else if (res1 == 0 && res3 == 0)
                {
                    v1 = faceVSet[index1];
                    v2 = faceVSet[index3];
                }
                else if (res2 == 0 && res3 == 0)
                {
                    v1 = faceVSet[index2];
                    v2 = faceVSet[index3];
                }
                else
                    continue;
                // Only triangles where one of the three cases above set the ids go on to produce a
                // segment.
                if (id1 == -1 || id2 == -1 || id3 == -1)
                    continue;

                tempID.Add(i);
                tempVC.Add((faceVSet[index1] + faceVSet[index2] + faceVSet[index3]) / 3.0);
                // Point where edge id1→id3 meets the plane: A + t(B−A) with t = (n·c −
                // n·A)/(n·(B−A)). Example: n=(0,0,1), c at z=0, A at z=−1, B at z=1 give t=0.5,
                // the edge midpoint.
                Vector3d vTemp = faceVSet[(int)mesh.indices[i * 3 + id3]] - faceVSet[(int)mesh.indices[i * 3 + id1]];
                Vector3d vTemp2 = faceVSet[(int)mesh.indices[i * 3 + id1]];
                double weight, denominator, numerator;
                Vector3d.Dot(ref vTemp2, ref tempC, out numerator);
                Vector3d.Dot(ref circleCenter, ref tempC, out denominator);
                Vector3d.Dot(ref vTemp, ref tempC, out weight);
                weight = (denominator - numerator) / weight;
                v1 = vTemp2 + vTemp * weight;

                // Same cut on the edge id2→id3 gives the segment's other end.
                vTemp = faceVSet[(int)mesh.indices[i * 3 + id3]] - faceVSet[(int)mesh.indices[i * 3 + id2]];
                vTemp2 = faceVSet[(int)mesh.indices[i * 3 + id2]];
                Vector3d.Dot(ref vTemp2, ref tempC, out numerator);
                Vector3d.Dot(ref circleCenter, ref tempC, out denominator);
                Vector3d.Dot(ref vTemp, ref tempC, out weight);
                weight = (denominator - numerator) / weight;
                v2 = vTemp2 + vTemp * weight;

                // Segment i occupies entries 2i and 2i+1 and belongs to triangle tempID[i].
                pickingCircle.Add(v1);
                pickingCircle.Add(v2);
            }

            // The i*2 indexing relies on pickingCircle holding no segments on entry, as reset above.
            for (int i = 0; i < tempID.Count; i++)
            {
                // Groups segments by shared endpoints: a segment whose ends are both new starts a
                // group, one known end adds it to that group, and two known ends in different
                // groups merge them.
                bool flag1 = picking_circle_hash.ContainsKey((Vector3)pickingCircle[i * 2]);
                bool flag2 = picking_circle_hash.ContainsKey((Vector3)pickingCircle[i * 2 + 1]);
                for (int j = 0; j < userPickID.Count; j++)
                {
                    if (tempID[i] == userPickID[j])
                    {
                        // The point is stored rather than a group index because later merges
                        // renumber groups; it is looked up after grouping ends.
                        userPickMiddleP.Add((Vector3)pickingCircle[i * 2]);
                        break;
                    }
                }
                if (!flag1 && !flag2)
                {
                    circleGroup.Add(new List<Vector3d>());
                    circleGroupID.Add(new List<int>());
                    circleGroupVC.Add(new List<Vector3d>());
                    picking_circle_hash.Add((Vector3)pickingCircle[i * 2], groupNum);
                    picking_circle_hash.Add((Vector3)pickingCircle[i * 2 + 1], groupNum);
                    circleGroup[groupNum].Add(pickingCircle[i * 2]);
                    circleGroup[groupNum].Add(pickingCircle[i * 2 + 1]);
                    circleGroupID[groupNum].Add(tempID[i]);
                    circleGroupVC[groupNum].Add(tempVC[i]);
                    groupNum++;
                    continue;
                }
                else if (flag1 && flag2)
                {
                    int key1 = picking_circle_hash[(Vector3)pickingCircle[i * 2]];
                    int key2 = picking_circle_hash[(Vector3)pickingCircle[i * 2 + 1]];
                    if (key1 == key2)
                    {
                        circleGroup[key1].Add(pickingCircle[i * 2]);
                        circleGroup[key1].Add(pickingCircle[i * 2 + 1]);
                        circleGroupID[key1].Add(tempID[i]);
                        circleGroupVC[key1].Add(tempVC[i]);
                        continue;
                    }
                    else if (key1 < key2)
                    {
                        // The higher-indexed group is merged into the lower one and its endpoints
                        // are re-keyed to key1.
                        circleGroup[key1].AddRange(circleGroup[key2]);
                        circleGroupID[key1].AddRange(circleGroupID[key2]);
                        circleGroupVC[key1].AddRange(circleGroupVC[key2]);
                        for (int j = 0; j < circleGroup[key2].Count; j++)
                        {
                            picking_circle_hash[(Vector3)circleGroup[key2][j]] = key1;
                        }
                        circleGroup.RemoveAt(key2);
                        circleGroupID.RemoveAt(key2);
                        circleGroupVC.RemoveAt(key2);
                        groupNum--;
                        // RemoveAt shifted every group after key2 down by one, so their keys are
                        // lowered to match. Example: with groups 0–3, merging 2 into 0 turns group
                        // 3 into group 2.
                        List<Vector3> tempList = new List<Vector3>();
                        foreach (KeyValuePair<Vector3, int> list in picking_circle_hash)
                        {
                            if (list.Value >= key2)
                                tempList.Add(list.Key);
                        }
                        for (int j = 0; j < tempList.Count; j++)
                        {
                            picking_circle_hash[tempList[j]]--;
                        }
                        circleGroup[key1].Add(pickingCircle[i * 2]);
                        circleGroup[key1].Add(pickingCircle[i * 2 + 1]);
                        circleGroupID[key1].Add(tempID[i]);
                        circleGroupVC[key1].Add(tempVC[i]);
                        continue;
                    }
                    else
                    {
                        // Mirror of the case above, with key1 as the higher index being removed.
                        circleGroup[key2].AddRange(circleGroup[key1]);
                        circleGroupID[key2].AddRange(circleGroupID[key1]);
                        circleGroupVC[key2].AddRange(circleGroupVC[key1]);
                        for (int j = 0; j < circleGroup[key1].Count; j++)
                        {
                            picking_circle_hash[(Vector3)circleGroup[key1][j]] = key2;
                        }
                        circleGroup.RemoveAt(key1);
                        circleGroupID.RemoveAt(key1);
                        circleGroupVC.RemoveAt(key1);
                        groupNum--;
                        List<Vector3> tempList = new List<Vector3>();
                        foreach (KeyValuePair<Vector3, int> list in picking_circle_hash)
                        {
                            if (list.Value >= key1)
                                tempList.Add(list.Key);
                        }
                        for (int j = 0; j < tempList.Count; j++)
                        {
                            picking_circle_hash[tempList[j]]--;
                        }
                        circleGroup[key2].Add(pickingCircle[i * 2]);
                        circleGroup[key2].Add(pickingCircle[i * 2 + 1]);
                        circleGroupID[key2].Add(tempID[i]);
                        circleGroupVC[key2].Add(tempVC[i]);
                        continue;
                    }
                }
                else if (flag1 && !flag2)
                {
                    // Only one end is known, so the new end joins that group.
                    int key1 = picking_circle_hash[(Vector3)pickingCircle[i * 2]];
                    picking_circle_hash.Add((Vector3)pickingCircle[i * 2 + 1], key1);
                    circleGroup[key1].Add(pickingCircle[i * 2]);
                    circleGroup[key1].Add(pickingCircle[i * 2 + 1]);
                    circleGroupID[key1].Add(tempID[i]);
                    circleGroupVC[key1].Add(tempVC[i]);
                    continue;
                }
                else
                {
                    int key1 = picking_circle_hash[(Vector3)pickingCircle[i * 2 + 1]];
                    picking_circle_hash.Add((Vector3)pickingCircle[i * 2], key1);
                    circleGroup[key1].Add(pickingCircle[i * 2]);
                    circleGroup[key1].Add(pickingCircle[i * 2 + 1]);
                    circleGroupID[key1].Add(tempID[i]);
                    circleGroupVC[key1].Add(tempVC[i]);
                    continue;
                }
            }

            // Collects, once each, the groups holding a segment of a picked triangle.
            for (int i = 0; i < userPickMiddleP.Count; i++)
            {
                if (!mainCircleGroupNum.Contains(picking_circle_hash[userPickMiddleP[i]]))
                    mainCircleGroupNum.Add(picking_circle_hash[userPickMiddleP[i]]);
            }
            Console.WriteLine("GroupNum = " + mainCircleGroupNum.Count);
            pickingCircle.Clear();
            pickingCircleID.Clear();
            // Rebuilds pickingCircle from the chosen groups only; segments stay in pairs because
            // groups always receive both endpoints together.
            for (int j = 0; j < mainCircleGroupNum.Count; j++)
            {
                pickingCircle.AddRange(circleGroup[mainCircleGroupNum[j]]);
                pickingCircleID.AddRange(circleGroupID[mainCircleGroupNum[j]]);
            }
            // The sum of segment lengths is the perimeter of the chosen slice loops.
            for (int i = 0; i < pickingCircle.Count; i += 2)
            {
                distSum += (pickingCircle[i] - pickingCircle[i + 1]).Length;
            }
            Console.WriteLine("distSum = " + distSum);
            if (distSum != 0)
            {
                return distSum;
            }
            return -1;

        }

        /// <summary>
        /// Removes the last pick, or clears all picks, according to the mode, and returns the
        /// updated angle in ANGLE mode or distSum otherwise.
        /// </summary>
        public double unpick(int measurementMode)
        {
            if (pickingIDList.Count > 0)
            {
                switch (measurementMode)
                {
                    case (int)Measurement.MeasurementType.DISTANCE:
                        if (pickingIDList.Count > 1)
                        {
                            // Takes off the last leg so distSum keeps matching the remaining
                            // polyline without a full recount.
                            distSum -= (pickingVCList[pickingVCList.Count - 1] - pickingVCList[pickingVCList.Count - 2]).Length;
                        }
                        pickingIDList.RemoveAt(pickingIDList.Count - 1);
                        pickingVCList.RemoveAt(pickingVCList.Count - 1);
                        flagPair.RemoveAt(flagPair.Count - 1);
                        flagPair.RemoveAt(flagPair.Count - 1);
                        break;
                    case (int)Measurement.MeasurementType.ANGLE:
                        pickingIDList.RemoveAt(pickingIDList.Count - 1);
                        pickingVCList.RemoveAt(pickingVCList.Count - 1);
                        flagPair.RemoveAt(flagPair.Count - 1);
                        flagPair.RemoveAt(flagPair.Count - 1);
                        if (pickingVCList.Count > 2)
                        {
                            Vector3d tempV1 = pickingVCList[pickingVCList.Count - 2] - pickingVCList[pickingVCList.Count - 3];
                            Vector3d tempV2 = pickingVCList[pickingVCList.Count - 2] - pickingVCList[pickingVCList.Count - 1];
                            // The angle is recomputed from the new last three picks, or set to 0
                            // when fewer than three remain.
                            pickingAngle = 180 - Vector3d.CalculateAngle(tempV1, tempV2) / Math.PI * 180.0;
                        }
                        else
                            pickingAngle = 0;
                        break;
                    case (int)Measurement.MeasurementType.DIAMETER:
                        // distSum is set to 0, so DIAMETER mode always returns 0 here.
                        distSum = 0;
                        // With three or more picks, all picks, flags and slice grouping are
                        // dropped together rather than only the last pick.
                        if (pickingIDList.Count < 3)
                        {
                            pickingIDList.RemoveAt(pickingIDList.Count - 1);
                            pickingVCList.RemoveAt(pickingVCList.Count - 1);
                            flagPair.RemoveAt(flagPair.Count - 1);
                            flagPair.RemoveAt(flagPair.Count - 1);
                        }
                        else
                        {
                            pickingIDList = new List<int>();
                            pickingVCList = new List<Vector3d>();
                            reset_circleGroup();
                            flagPair = new List<Vector3d>();
                        }
                        break;
                    // Mode value 3 clears every pick, flag and slice grouping.
                    case 3:
                        pickingIDList = new List<int>();
                        pickingVCList = new List<Vector3d>();
                        reset_circleGroup();
                        flagPair = new List<Vector3d>();
                        break;
                    default:
                        break;
                }
            }
            // No picks remain, so there is no distance.
            if (pickingIDList.Count == 0)
                distSum = 0;
            if (measurementMode == (int)Measurement.MeasurementType.ANGLE)
                return pickingAngle;
            return distSum;

        }
        #endregion
    }
}
