using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using GLNKG = OpenTK;

namespace BraviTra
{
    /// <summary>
    /// Fixed-function OpenGL renderer holding the camera, the trackball and the accumulated model
    /// transform. Every method that issues GL calls needs the GL context current on the calling
    /// thread.
    /// </summary>
    class DrawGL
    {
        /// <summary>
        /// These values go to GL_LIGHT0 through LoadLight. A position with w = 0 makes the light
        /// directional, arriving from the direction of the given vector.
        /// </summary>
        private struct Light
        {
            public GLNKG.Vector4 lightPosition;
            public GLNKG.Graphics.Color4 lightAmbient; 
            public GLNKG.Graphics.Color4 lightDiffuse; 
            public GLNKG.Graphics.Color4 lightSpecular; 

        }
        private Light light_texture, Light_vertex;
        private Light LightWithTexture = new Light();
        private Light LightWithoutTexture = new Light();
        private Light LightColorVertex= new Light();
        /// <summary>
        /// When false, draw_mesh disables texturing and lights the mesh with LightWithoutTexture.
        /// </summary>
        public bool ColorMode = true;

        public class Camera
        {
            public GLNKG.Vector3 eye;
            public GLNKG.Vector3 target;
            public GLNKG.Vector3 up;
            public float fov; 
            public float zoom;
            public float zNear; 
            public float zFar; 
            public float aspect; 
            public float angle;
            /// <summary>
            /// This is the eye's distance from the target. zooming changes angle, not eye, and the
            /// screen-to-world conversions take the target plane to be eyeDistance from the eye.
            /// </summary>
            public float eyeDistance;
            private GLNKG.Matrix4 lookat;
            public Camera()
            {
                eyeDistance = 10;
                eye = new GLNKG.Vector3(0, -1 * eyeDistance, 0);
                target = new GLNKG.Vector3(0, 0, 0);
                // Looking from −Y toward the origin with Z up puts screen right on +X and screen
                // up on +Z. The pixel-to-world conversions rely on this and map a screen (x, y) to
                // (X, Z) with Y = 0.
                up = new GLNKG.Vector3(0, 0, 1); 
                fov = 30;
                zoom = 1;
                zNear = 0.1f;
                zFar = 1000;
                aspect = 1;
                // fov is in degrees, and the field of view used is fov·zoom in radians. With fov
                // 30 and zoom 1 that is 30/180·3.1415926 ≈ 0.5236.
                angle = (float)(fov / 180 * 3.1415926 * zoom);
                lookat = GLNKG.Matrix4.LookAt(eye, target, up);
            }
            /// <summary>
            /// z is a relative step: zoom is scaled by 1 + z, and the step is undone unless the
            /// result stays strictly between 0.01 and 2. Because angle is fov·zoom in radians, zoom
            /// 2 would mean 60°; a smaller zoom narrows the view and magnifies the model.
            /// </summary>
            public void zooming(float z)
            {
                zoom *= 1 + z;
                if (zoom < 2 && zoom > 0.01)
                {
                    angle = (float)(fov / 180 * 3.1415926 * zoom);
                    resetCam();
                }
                else
                    zoom /= (1 + z);
                resetCam();
            }
            /// <summary>
            /// Reloads the perspective projection and replaces the modelview with the bare look-at
            /// view, discarding what was on it; it ends in modelview mode. draw_mesh calls this
            /// first on every frame, which also drops the ortho projection set by
            /// draw_selection_2D.
            /// </summary>
            public void resetCam()
            {
                GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Projection);
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Matrix4 MVP = GLNKG.Matrix4.CreatePerspectiveFieldOfView(angle, aspect,zNear,zFar);
                GLNKG.Graphics.OpenGL.GL.LoadMatrix(ref MVP);
                GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Modelview);
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                lookat = GLNKG.Matrix4.LookAt(eye, target, up);
                GLNKG.Graphics.OpenGL.GL.LoadMatrix(ref lookat);
            }
        }
        /// <summary>
        /// Three unit circles of dotNum points each, lying in the YZ, XZ and XY planes, drawn as
        /// the rotation gizmo.
        /// </summary>
        private class TrackBall
        {
            public GLNKG.Vector3[] xAxisCircle, yAxisCircle, zAxisCircle;
            private int dotNum = 72;
            public TrackBall()
            {
                xAxisCircle = new GLNKG.Vector3[dotNum];
                yAxisCircle = new GLNKG.Vector3[dotNum];
                zAxisCircle = new GLNKG.Vector3[dotNum];

                float r = 1;
                xAxisCircle[0] = new GLNKG.Vector3(0, r, 0);
                yAxisCircle[0] = new GLNKG.Vector3(0, 0, r);
                zAxisCircle[0] = new GLNKG.Vector3(r, 0, 0);
                for (int i = 0; i < dotNum; i++)
                {
                    // i * 360 / dotNum is integer arithmetic. It gives even 5° steps only because
                    // 72 divides 360, so dotNum must stay a divisor of 360. Angles run downward
                    // from 180°.
                    double angle = (double)(180 - i * 360 / dotNum) / 180 * Math.PI;
                    xAxisCircle[i] = new GLNKG.Vector3(0, (float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
                    yAxisCircle[i] = new GLNKG.Vector3((float)(r * Math.Sin(angle)), 0, (float)(r * Math.Cos(angle)));
                    zAxisCircle[i] = new GLNKG.Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), 0);
                }
            }
        }
        public Camera Cam = new Camera();
        private TrackBall TB = new TrackBall();
        public Picking picking = new Picking();
        public class ControlSet
        {
            /// <summary>
            /// Pre-multiplying by the negated translation of matGlobal zeroes that translation and
            /// keeps the rotation. This recentres the model without undoing its turns. It has the
            /// same GL-stack precondition as update_matGlobal.
            /// </summary>
            public void reset_trans()
            {
                GLNKG.Vector3d translation = new GLNKG.Vector3d();
                translation = matGlobal.ExtractTranslation();
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Graphics.OpenGL.GL.Translate(-1.0f * translation.X, -1.0f * translation.Y, -1.0f * translation.Z);
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref matGlobal);
                GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal);
                GLNKG.Graphics.OpenGL.GL.PopMatrix();
            }
            public GLNKG.Matrix4d matGlobal= new GLNKG.Matrix4d();
            public GLNKG.Matrix4d matGlobal_TBRotate= new GLNKG.Matrix4d();
            public GLNKG.Matrix4d matLocal= new GLNKG.Matrix4d();
            public ControlSet()
            {
                matGlobal = GLNKG.Matrix4d.Identity;
                matGlobal_TBRotate = GLNKG.Matrix4d.Identity;
                matLocal = GLNKG.Matrix4d.Identity;
            }
            /// <summary>
            /// Turns a mouse drag into three view-space rotations, in degrees. They are applied
            /// identically to matGlobal and matGlobal_TBRotate so the trackball stays in step. A
            /// vertical drag turns about X and a horizontal drag about Z; a start point away from
            /// the centre adds a roll about the view axis Y.
            /// </summary>
            public void global_rotate(int w, int h, int startX,int startY, int eX,int eY)
            {
                // This is a parabolic weight: 0 at the top and bottom edges and 0.25 at
                // mid-height. With h = 600, startY = 300 gives 0.25 and startY = 60 gives 0.09.
                // turn_z does the same across the width.
                float turn_x_y = (float)(((double)(h - startY)) * startY) / (h * h);
                float turn_z = (float)(((double)(w - startX)) * startX) / (w * w);
                float dx = (float)(eX - startX);
                float dy = (float)(eY - startY);
                // cosY and cosZ run from −0.5 to 0.5 and are both 0 at the centre, so a drag that
                // starts in the middle adds no roll. Example: in an 800×600 view, starting at
                // (400, 300) with dx = 10 gives 10·0.25·1.3 = 3.25° about Z and no roll.
                float cosY = (float)(startY - h / 2) / h;
                float cosZ = (float)(0 - startX + w / 2) / w;
                float temp = 0.5f * dx * cosY + 0.5f * dy * cosZ;

                // Each call pre-multiplies, so the turns compose in the order X, then Z, then Y.
                // The trackball matrix repeats the same order.
                update_matGlobal(dy * turn_z*1.3, 1, 0, 0, 0, 0, 0); 
                update_matGlobal(dx * turn_x_y*1.3, 0, 0, 1, 0, 0, 0);
                update_matGlobal(-1 * temp, 0, 1, 0, 0, 0, 0);

                update_matGlobal_TBRotate(dy * turn_z*1.3, 1, 0, 0, 0, 0, 0);
                update_matGlobal_TBRotate(dx * turn_x_y*1.3, 0, 0, 1, 0, 0, 0);
                update_matGlobal_TBRotate(-1 * temp, 0, 1, 0, 0, 0, 0);


            }
            /// <summary>
            /// Converts a pixel drag into world units on the target plane, with the same scale as
            /// the picking ray: d/(h/2)·eyeDistance·tan(angle/2). Example: at h = 600 and 30°, a 30
            /// px drag moves 30/300·10·0.268 ≈ 0.27 units. h/2 is integer division.
            /// </summary>
            public void global_trans(int w, int h, int startX, int startY, int eX, int eY,Camera cam)
            {
                float distanceRate = 1;
                float temp_tx = (float)(eX - startX) / (h / 2) * cam.eyeDistance * (float)Math.Tan(cam.angle / 2);
                float temp_ty = (float)(eY - startY) / (h / 2) * cam.eyeDistance * (float)Math.Tan(cam.angle / 2);
                // Screen right is +X and screen down is −Z, hence the negated ty. The angle is 0,
                // so only the translation takes effect.
                update_matGlobal(0, 1, 0, 0, temp_tx * distanceRate,0,-1 * temp_ty * distanceRate);

                // With a zero angle and the translation ignored, panning leaves the trackball
                // matrix as it was.
                update_matGlobal_TBRotate(0, 1, 0, 0, -1 * temp_tx * distanceRate, 0,  temp_ty * distanceRate);
            }
            /// <summary>
            /// Composes like update_matGlobal, but the translation arguments are ignored. This
            /// matrix therefore only ever accumulates rotation.
            /// </summary>
            public void update_matGlobal_TBRotate(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref matGlobal_TBRotate);
                GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal_TBRotate);
                GLNKG.Graphics.OpenGL.GL.PopMatrix();
            }
            /// <summary>
            /// Uses the GL modelview stack as a calculator: matGlobal becomes R·T·matGlobal, so the
            /// new rotation (degrees) and translation act in view axes after everything accumulated
            /// so far. The result is read back from the modelview stack, so a current GL context in
            /// modelview mode is required. Push and pop leave that stack as it was.
            /// </summary>
            public void update_matGlobal(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                GLNKG.Graphics.OpenGL.GL.Translate(tx, ty, tz);
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref matGlobal);
                GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal);
                GLNKG.Graphics.OpenGL.GL.PopMatrix();
            }
            void update_matLocal(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                GLNKG.Graphics.OpenGL.GL.Translate(tx, ty, tz);
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref matLocal);
                GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matLocal);
                GLNKG.Graphics.OpenGL.GL.PopMatrix();
            }

        }
        public ControlSet Control = new ControlSet();
        /// <summary>
        /// Sets the viewport, clear colour, depth test, both matrices and the light presets for a
        /// width×height view. ViewWidth and ViewHeight set here are what picking, panning and the
        /// 2D outline use.
        /// </summary>
        public void initialize(int width, int height)
        {
            ViewWidth = width;
            ViewHeight = height;
            light_texture = new Light();
            light_texture.lightPosition = new GLNKG.Vector4(0.0f, 0, 1500, 0);
            light_texture.lightAmbient = new GLNKG.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            light_texture.lightDiffuse = new GLNKG.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            light_texture.lightSpecular = new GLNKG.Graphics.Color4(0, 0, 0, 0.5f);

            Light_vertex = new Light();
            Light_vertex.lightPosition = new GLNKG.Vector4(5*100.0f, 5*100, 1*1000, 0);
            Light_vertex.lightAmbient = new GLNKG.Graphics.Color4(1.0f, 0.9f, 0.0f, 0.50f);
            Light_vertex.lightDiffuse = new GLNKG.Graphics.Color4(1.0f, 0.9f, 0.0f, 1.0f);
            Light_vertex.lightSpecular = new GLNKG.Graphics.Color4(0, 0, 0, 0.5f);

            //с ктекстурой
            LightWithTexture.lightPosition = new GLNKG.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            LightWithTexture.lightAmbient = new GLNKG.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightWithTexture.lightDiffuse = new GLNKG.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightWithTexture.lightSpecular = new GLNKG.Graphics.Color4(0, 0, 0, 0.5f);

            // w = 0 with a −Y vector gives a directional light from the viewer's side, since the
            // eye sits on −Y.
            LightWithoutTexture.lightPosition = new GLNKG.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            LightWithoutTexture.lightAmbient = new GLNKG.Graphics.Color4(0.92f, 0.82f, 0.0f, 0.50f);
            LightWithoutTexture.lightDiffuse = new GLNKG.Graphics.Color4(0.92f, 0.82f, 0.0f, 1.0f);
            LightWithoutTexture.lightSpecular = new GLNKG.Graphics.Color4(0, 0, 0, 0.5f);

            //с вертексами
            LightColorVertex.lightPosition = new GLNKG.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            LightColorVertex.lightAmbient = new GLNKG.Graphics.Color4(0.3f, 0.3f, 0.3f, 0.30f);
            LightColorVertex.lightDiffuse = new GLNKG.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightColorVertex.lightSpecular = new GLNKG.Graphics.Color4(0, 0, 0, 0.30f);

            GLNKG.Graphics.Color4 backColor = new GLNKG.Graphics.Color4((byte)232, (byte)232, (byte)232, (byte)255);
            GLNKG.Graphics.OpenGL.GL.ClearColor(backColor);
            GLNKG.Graphics.OpenGL.GL.Clear(GLNKG.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | GLNKG.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
            GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.DepthTest);
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            GLNKG.Graphics.OpenGL.GL.Viewport(0, 0, width, height);
            GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Projection);
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            // height must be non-zero; resetCam reuses this aspect later.
            Cam.aspect = (float)width / height;
            GLNKG.Matrix4 MVP = GLNKG.Matrix4.CreatePerspectiveFieldOfView(Cam.angle, Cam.aspect, Cam.zNear, Cam.zFar);
            GLNKG.Graphics.OpenGL.GL.LoadMatrix(ref MVP);
            GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Modelview);
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            GLNKG.Matrix4 matView = GLNKG.Matrix4.LookAt(Cam.eye, Cam.target, Cam.up);
            GLNKG.Graphics.OpenGL.GL.LoadMatrix(ref matView);
        }
        /// <summary>
        /// GL transforms the position by the modelview matrix current when this runs, so where the
        /// caller invokes it decides whether the light follows the view or the model. Only
        /// GL_LIGHT0 is set here; enabling it is left to the caller.
        /// </summary>
        void LoadLight(Light Lin)
        {
            GLNKG.Graphics.OpenGL.GL.Light(GLNKG.Graphics.OpenGL.LightName.Light0, GLNKG.Graphics.OpenGL.LightParameter.Position, Lin.lightPosition);
            GLNKG.Graphics.OpenGL.GL.Light(GLNKG.Graphics.OpenGL.LightName.Light0, GLNKG.Graphics.OpenGL.LightParameter.Ambient, Lin.lightAmbient);
            GLNKG.Graphics.OpenGL.GL.Light(GLNKG.Graphics.OpenGL.LightName.Light0, GLNKG.Graphics.OpenGL.LightParameter.Diffuse, Lin.lightDiffuse);
            GLNKG.Graphics.OpenGL.GL.Light(GLNKG.Graphics.OpenGL.LightName.Light0, GLNKG.Graphics.OpenGL.LightParameter.Specular, Lin.lightSpecular);
        }
        private void clearBuffer()
        {
            GLNKG.Graphics.OpenGL.GL.Clear(GLNKG.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | GLNKG.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
        }
        /// <summary>
        /// Draws the gizmo at the view centre with the rotation-only matrix, so it turns with the
        /// model but does not pan. resetCam replaces the pushed modelview, and the pop restores it.
        /// </summary>
        void draw_trackBall()
        {
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
            LoadLight(LightWithTexture);
            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();

            Cam.resetCam();
            GLNKG.Graphics.OpenGL.GL.MultMatrix(ref Control.matGlobal_TBRotate);

            // Line width is 1/zoom, so zoom 0.5 gives 2 px and lines thicken as the view
            // magnifies.
            GLNKG.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            GLNKG.Graphics.OpenGL.GL.Color3(1f, 0f, 0f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.LineLoop);
            // 72 must equal TrackBall.dotNum, the length of the circle arrays.
            for (int i = 0; i < 72; i++)
            {
                GLNKG.Graphics.OpenGL.GL.Vertex3(TB.xAxisCircle[i]);
            }
            GLNKG.Graphics.OpenGL.GL.End();

            GLNKG.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.LineLoop);
            for (int i = 0; i < 72; i++)
            {
                GLNKG.Graphics.OpenGL.GL.Vertex3(TB.yAxisCircle[i]);
            }
            GLNKG.Graphics.OpenGL.GL.End();


            GLNKG.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            GLNKG.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.LineLoop);
            for (int i = 0; i < 72; i++)
            {
                GLNKG.Graphics.OpenGL.GL.Vertex3(TB.zAxisCircle[i]);
            }
            GLNKG.Graphics.OpenGL.GL.End();

            GLNKG.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// Draws axes of length d from (−1.05d, −1.05d, 0), red X, green Y and blue Z. It then
        /// draws 11 lines each way on z = 0 covering −d to d at 0.2d spacing, with the outermost
        /// lines wider. Example: d = 10 gives lines at −10, −8, …, 10.
        /// </summary>
        void draw_grid(ref ModelMesh mesh)
        {
            double cx = mesh.bbox.center.x;
            double cy = mesh.bbox.center.y;
            double cz = mesh.bbox.center.z;
            double d = mesh.bbox.MaxD;
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
            LoadLight(LightWithTexture);
            GLNKG.Graphics.OpenGL.GL.PushMatrix();

            cx = -1.05f * d;
            cy = -1.05f * d;
            cz = 0f;
            GLNKG.Graphics.OpenGL.GL.LineWidth(3.5f);
            GLNKG.Graphics.OpenGL.GL.Color3(1.0f, 0f, 0f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx + d, cy, cz);
            GLNKG.Graphics.OpenGL.GL.End();
            GLNKG.Graphics.OpenGL.GL.LineWidth(3.5f);
            GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy + d, cz);
            GLNKG.Graphics.OpenGL.GL.End();
            GLNKG.Graphics.OpenGL.GL.LineWidth(3.5f);
            GLNKG.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
            GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz + d);
            GLNKG.Graphics.OpenGL.GL.End();

            cx = -1 * d;
            cy = -1 * d;
            cz = 0;
            for (int i = 0; i < 11; i++)
            {
                if (i == 0 || i == 10)
                    GLNKG.Graphics.OpenGL.GL.LineWidth(5f);
                else
                    GLNKG.Graphics.OpenGL.GL.LineWidth(1.5f);

                GLNKG.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0.8f);
                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
                GLNKG.Graphics.OpenGL.GL.Vertex3(cx + 2 * d, cy, cz);
                GLNKG.Graphics.OpenGL.GL.End();

                cy += 0.2 * d;
            }
            cx = -1 * d;
            cy = -1 * d;
            cz = 0;
            for (int i = 0; i < 11; i++)
            {
                if (i == 0 || i == 10)
                    GLNKG.Graphics.OpenGL.GL.LineWidth(5f);
                else
                    GLNKG.Graphics.OpenGL.GL.LineWidth(1.5f);
                GLNKG.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0.8f);
                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
                GLNKG.Graphics.OpenGL.GL.Vertex3(cx, cy + 2 * d, cz);
                GLNKG.Graphics.OpenGL.GL.End();

                cx += 0.2 * d;
            }

            GLNKG.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// Uploads a copy of the bitmap as a new GL texture and returns its name. The caller keeps
        /// the bitmap and owns the texture. quality 1 selects nearest filtering and any other value
        /// linear. No texture is left bound.
        /// </summary>
        uint LoadTexture(Bitmap texture, int quality = 1, bool repeat = false, bool flip_y = true)
        {
            // Working on a clone means the flip and Dispose never touch the caller's bitmap.
            Bitmap cloned = texture;
            Rectangle rext = new Rectangle(0, 0, texture.Width, texture.Height);
            System.Drawing.Imaging.PixelFormat px = texture.PixelFormat;
            cloned = texture.Clone(rext, px);

            if (flip_y)
                cloned.RotateFlip(RotateFlipType.Rotate180FlipX);
            uint texureHandle;
            GLNKG.Graphics.OpenGL.GL.GenTextures(1, out texureHandle);
            GLNKG.Graphics.OpenGL.GL.BindTexture(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D, texureHandle);//бинд текстуры с хендлером
            // Only non-mipmap filters are set because no mipmaps are uploaded; a mipmap min filter
            // would leave the texture incomplete.
            switch (quality)
            {
                case 1:
                    {
                        GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                        GLNKG.Graphics.OpenGL.TextureParameterName.TextureMagFilter, (int)GLNKG.Graphics.OpenGL.TextureMagFilter.Nearest);
                        GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                        GLNKG.Graphics.OpenGL.TextureParameterName.TextureMinFilter, (int)GLNKG.Graphics.OpenGL.TextureMinFilter.Nearest);
                        break;
                    }
                default:
                    {
                        GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                        GLNKG.Graphics.OpenGL.TextureParameterName.TextureMagFilter, (int)GLNKG.Graphics.OpenGL.TextureMagFilter.Linear);
                        GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                       GLNKG.Graphics.OpenGL.TextureParameterName.TextureMinFilter, (int)GLNKG.Graphics.OpenGL.TextureMinFilter.Linear);
                        break;
                    }
            }
            if (repeat)
            {
                GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                       GLNKG.Graphics.OpenGL.TextureParameterName.TextureWrapS, (int)GLNKG.Graphics.OpenGL.TextureWrapMode.Repeat);
                GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                       GLNKG.Graphics.OpenGL.TextureParameterName.TextureWrapT, (int)GLNKG.Graphics.OpenGL.TextureWrapMode.Repeat);
            }
            else
            {
                GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                       GLNKG.Graphics.OpenGL.TextureParameterName.TextureWrapS, (int)GLNKG.Graphics.OpenGL.TextureWrapMode.ClampToEdge);
                GLNKG.Graphics.OpenGL.GL.TexParameter(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D,
                       GLNKG.Graphics.OpenGL.TextureParameterName.TextureWrapT, (int)GLNKG.Graphics.OpenGL.TextureWrapMode.ClampToEdge);
            }

            // Locking as 32bppArgb makes GDI+ supply 4-byte pixels in B, G, R, A byte order
            // whatever the source format, which matches PixelFormat.Bgra below. At 4 bytes per
            // pixel the rows carry no padding.
            System.Drawing.Imaging.BitmapData data = cloned.LockBits(new System.Drawing.Rectangle(0, 0, cloned.Width, cloned.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                               System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            GLNKG.Graphics.OpenGL.GL.TexImage2D(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D, 0, GLNKG.Graphics.OpenGL.PixelInternalFormat.Rgba,
                cloned.Width, cloned.Height, 0, GLNKG.Graphics.OpenGL.PixelFormat.Bgra, GLNKG.Graphics.OpenGL.PixelType.UnsignedByte, data.Scan0);
            cloned.UnlockBits(data);
            cloned.Dispose();
            GLNKG.Graphics.OpenGL.GL.BindTexture(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D, 0);
            return texureHandle;
        }
        /// <summary>
        /// Draws from the buffers made by vbo_bindBuffer or vbo_updateBuffer. The layouts are 3
        /// doubles per vertex, 3 floats per normal, 4 doubles of RGBA per colour, 2 floats per
        /// texture coordinate, and 3 unsigned int indices per triangle.
        /// </summary>
        void vbo_drawing(ref ModelMesh mesh)
        {
            GLNKG.Graphics.OpenGL.GL.EnableClientState(GLNKG.Graphics.OpenGL.ArrayCap.VertexArray);
            GLNKG.Graphics.OpenGL.GL.EnableClientState(GLNKG.Graphics.OpenGL.ArrayCap.NormalArray);
            GLNKG.Graphics.OpenGL.GL.EnableClientState(GLNKG.Graphics.OpenGL.ArrayCap.ColorArray);
            if (mesh.TextureUsing)
            {
                GLNKG.Graphics.OpenGL.GL.EnableClientState(GLNKG.Graphics.OpenGL.ArrayCap.TextureCoordArray);
                GLNKG.Graphics.OpenGL.GL.BindTexture(GLNKG.Graphics.OpenGL.TextureTarget.Texture2D, Current_textureID);
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                GLNKG.Graphics.OpenGL.GL.TexCoordPointer(2, GLNKG.Graphics.OpenGL.TexCoordPointerType.Float, 0, new IntPtr(0));
            }

            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.VertexPointer(3, GLNKG.Graphics.OpenGL.VertexPointerType.Double, 0, new IntPtr(0));

            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            // Vector3.SizeInBytes is 12, the same as three tightly packed floats.
            GLNKG.Graphics.OpenGL.GL.NormalPointer(GLNKG.Graphics.OpenGL.NormalPointerType.Float, GLNKG.Vector3.SizeInBytes, IntPtr.Zero);

            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.ColorPointer(4, GLNKG.Graphics.OpenGL.ColorPointerType.Double, 0, new IntPtr(0));

            // The count must match the index list last uploaded. vbo_updateBuffer picks between
            // indices_PreCut and indices by this same flag, while vbo_bindBuffer always uploads
            // indices.
            if (mesh.isPreCut)
            {
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                // DrawElements takes the number of indices, not triangles.
                GLNKG.Graphics.OpenGL.GL.DrawElements(GLNKG.Graphics.OpenGL.BeginMode.Triangles, mesh.indices_PreCut.Count, GLNKG.Graphics.OpenGL.DrawElementsType.UnsignedInt, 0);
            }
            else
            {
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                GLNKG.Graphics.OpenGL.GL.DrawElements(GLNKG.Graphics.OpenGL.BeginMode.Triangles, mesh.indices.Count, GLNKG.Graphics.OpenGL.DrawElementsType.UnsignedInt, 0);
            }
            if (mesh.TextureUsing)
                GLNKG.Graphics.OpenGL.GL.DisableClientState(GLNKG.Graphics.OpenGL.ArrayCap.TextureCoordArray);

            GLNKG.Graphics.OpenGL.GL.DisableClientState(GLNKG.Graphics.OpenGL.ArrayCap.NormalArray);
            GLNKG.Graphics.OpenGL.GL.DisableClientState(GLNKG.Graphics.OpenGL.ArrayCap.ColorArray);
            GLNKG.Graphics.OpenGL.GL.DisableClientState(GLNKG.Graphics.OpenGL.ArrayCap.VertexArray);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Blend);

        }
        private uint VBO_colorId, VBO_colorPicking,VBO_vertexId, VBO_indexId, VBO_normalId, VBO_textureId ,Current_textureID;
        /// <summary>
        /// Uploads the mesh lists into new static buffers. Every list is flat, so each size is
        /// element count times component size. Each call generates fresh names and overwrites the
        /// stored ids; vbo_updateBuffer deletes the previous buffers before creating new ones.
        /// </summary>
        public void vbo_bindBuffer(ref ModelMesh mesh)
        {
            if (mesh.TextureUsing)
            {
                Current_textureID = LoadTexture(mesh.texture);
                GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_textureId);
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                    (IntPtr)(mesh.textCoor.Count * sizeof(float)), mesh.textCoor.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            }
            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorsData.Count * sizeof(double)), mesh.colorsData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.verticesData.Count * sizeof(double)), mesh.verticesData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);

            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_normalId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.normalsData.Count * sizeof(float)), mesh.normalsData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            
            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorPicking);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorPicking);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorPicking.Count * sizeof(float)), mesh.colorPicking.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);

            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
            // Indices go up as int and are drawn as UnsignedInt, both 4 bytes, so every value must
            // be non-negative.
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                (IntPtr)(mesh.indices.Count * sizeof(int)), mesh.indices.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.StaticDraw);
        }
        /// <summary>
        /// Re-uploads the mesh data as dynamic buffers. VBO_colorPicking is neither deleted nor
        /// rebuilt here and keeps the data from vbo_bindBuffer.
        /// </summary>
        public void vbo_updateBuffer(ref ModelMesh mesh)
        {
            // GL ignores buffer and texture name 0, so these do nothing when no texture was ever
            // created.
            GLNKG.Graphics.OpenGL.GL.DeleteTexture(Current_textureID);
            GLNKG.Graphics.OpenGL.GL.DeleteBuffer(VBO_textureId);
            GLNKG.Graphics.OpenGL.GL.DeleteBuffer(VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.DeleteBuffer(VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.DeleteBuffer(VBO_normalId);
            GLNKG.Graphics.OpenGL.GL.DeleteBuffer(VBO_indexId);

            if (mesh.TextureUsing)
            {
                Current_textureID = LoadTexture(mesh.texture, 1);
                GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_textureId);
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                    (IntPtr)(mesh.textCoor.Count * sizeof(float)), mesh.textCoor.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorsData.Count * sizeof(double)), mesh.colorsData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.verticesData.Count * sizeof(double)), mesh.verticesData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);

            GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_normalId);
            GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.normalsData.Count * sizeof(float)), mesh.normalsData.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);

            // vbo_drawing takes its count from the same flag, so isPreCut must not change between
            // this call and drawing.
            if (mesh.isPreCut)
            {
                GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                    (IntPtr)(mesh.indices_PreCut.Count * sizeof(int)), mesh.indices_PreCut.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
            else
            {
                GLNKG.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
                GLNKG.Graphics.OpenGL.GL.BindBuffer(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                GLNKG.Graphics.OpenGL.GL.BufferData(GLNKG.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                    (IntPtr)(mesh.indices.Count * sizeof(int)), mesh.indices.ToArray(), GLNKG.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
        }
        int ViewWidth, ViewHeight;
        public bool pickConfirm = false;
        /// <summary>
        /// Renders one frame; with elementLenth 0, only the buffers are cleared. The mesh is drawn
        /// first, then the overlays with lighting and texturing off so their Color3 values show
        /// unshaded, and last the 2D outline.
        /// </summary>
        public void draw_mesh(ref ModelMesh mesh,ref Selection selection, bool enablePick,bool enableSelection,bool isRotation)
        {
            clearBuffer();
            Cam.resetCam();
            if (mesh.elementLenth != 0)
            {
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
            // Lights are loaded after resetCam but before matGlobal is multiplied in. GL stores a
            // light position through the modelview current at that moment, so the light stays
            // fixed to the view while the model turns under it.
            if (ColorMode)
            {
                if (mesh.TextureUsing)
                    LoadLight(LightWithTexture);
                else
                    LoadLight(LightColorVertex);
            }
            else
                LoadLight(LightWithoutTexture);
                // The model transform is view × matGlobal × translate(−bbox center). The mesh is
                // therefore drawn centred on the origin, and every rotation in matGlobal turns it
                // about its bounding-box centre.
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref Control.matGlobal);
                GLNKG.Graphics.OpenGL.GL.Translate(-1 * mesh.bbox.center.x, -1 * mesh.bbox.center.y, -1 * mesh.bbox.center.z);


            draw_selection_cutEdge(ref mesh,ref selection);
            draw_all_edge(ref mesh);

            // With a texture and ColorMode, the lit texture is shown. With ColorMode off, there is
            // no texture and the mesh is lit by LightWithoutTexture. Without a texture in
            // ColorMode, the vertex colours show unlit. ColorMaterial lets the colour array feed
            // the material.
            if (mesh.TextureUsing)
            {
                if (ColorMode)
                {
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
                else
                {
                    GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
            }
            else
            {
                GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
                if (ColorMode)
                {
                    GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
                    GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
                else
                {
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
            }
            vbo_drawing(ref mesh);

            // This is the inner push; the two pops below close it and the push at the top of the
            // block.
            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
                draw_selection(ref mesh, ref selection);
                
            draw_circle_picking();
            draw_picking(ref mesh);
            GLNKG.Graphics.OpenGL.GL.PopMatrix();
            GLNKG.Graphics.OpenGL.GL.PopMatrix();

            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Texture2D);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Lighting);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Light0);
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.ColorMaterial);
            // The 2D outline is skipped while the view is rotating.
            if (enableSelection && !isRotation)
            {
                draw_selection_2D(ref selection);
            }
            GLNKG.Graphics.OpenGL.GL.PopMatrix();
            }
        }
        public bool selectConfirm = false;


        /// <summary>
        /// holeRingPoints is a closed ring; the modulo joins the last point back to the first.
        /// Colours ramp from red at the first point to green at the last, so 5 points give a step
        /// of 0.25.
        /// </summary>
        void draw_all_edge(ref ModelMesh mesh)
        {
            int length_a = mesh.holeRingPoints.Count;
            int length = length_a;
            float step = 1f / (length_a - 1);
            for (int i = 0; i < mesh.holeRingPoints.Count; i++)
            {
                if (i < length)
                    GLNKG.Graphics.OpenGL.GL.Color3(1f - i * step, 0f + i * step, 0f);
                else
                    GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f - (i - length) * step, 0f + (i - length) * step);
                GLNKG.Graphics.OpenGL.GL.LineWidth(3);
                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                GLNKG.Graphics.OpenGL.GL.Vertex3(mesh.holeRingPoints[i]);
                GLNKG.Graphics.OpenGL.GL.Vertex3(mesh.holeRingPoints[(i + 1) % mesh.holeRingPoints.Count]);
                GLNKG.Graphics.OpenGL.GL.End();
            }
        }
        /// <summary>
        /// Markers are drawn only while pickingIDList is non-empty. In flagPair, each even index is
        /// the foot of a flag line and the next odd index its head, so Count must be even.
        /// </summary>
        void draw_picking(ref ModelMesh mesh)
        {
            if (picking.pickingIDList.Count != 0)
            {
                int pickingID;
                GLNKG.Vector3d point0, point1, point2,center, cameraPoint;
                cameraPoint = new GLNKG.Vector3d();
                GLNKG.Vector4d v4_camera = new GLNKG.Vector4d();
                GLNKG.Matrix4d matLocalTemp = new GLNKG.Matrix4d();
                // This is the same struct copy and inverse as in set_picking_ray; it is used to
                // bring the eye into mesh coordinates.
                GLNKG.Matrix4d temp_m = Control.matGlobal;
                temp_m.Invert();
                GLNKG.Graphics.OpenGL.GL.PushMatrix();
                GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                GLNKG.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
                GLNKG.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
                GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matLocalTemp);
                GLNKG.Graphics.OpenGL.GL.PopMatrix();

                for (int i = 0; i < picking.pickingIDList.Count; i++)
                {
                    pickingID = picking.pickingIDList[i];
                    point0 = picking.faceVSet[(int)mesh.indices[pickingID * 3]];
                    point1 = picking.faceVSet[(int)mesh.indices[pickingID * 3 + 1]];
                    point2 = picking.faceVSet[(int)mesh.indices[pickingID * 3 + 2]];
                    center = (point0 + point1 + point2) / 3;
                    GLNKG.Vector3d normal = new GLNKG.Vector3d((double)mesh.normalsData[pickingID * 9], (double)mesh.normalsData[pickingID * 9 + 1], (double)mesh.normalsData[pickingID * 9 + 2]);
                }
                v4_camera = new GLNKG.Vector4d((GLNKG.Vector3d)Cam.eye, 1);
                GLNKG.Vector4d.Transform(ref v4_camera, ref matLocalTemp, out v4_camera);
                cameraPoint = v4_camera.Xyz;
                for (int i = 0; i < picking.flagPair.Count; i += 2)
                {
                    // From the second pair on, unless measurementMode is 2, this joins the
                    // previous head flagPair[i−1] to this head flagPair[i+1]. The markers form a
                    // polyline.
                    if (i>1 && picking.measurementMode != 2)
                    { 
                        GLNKG.Graphics.OpenGL.GL.Color3(0.8f, 0.4f, 0f);
                        GLNKG.Graphics.OpenGL.GL.LineWidth(1.5f);
                        GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                        GLNKG.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i - 1]);
                        GLNKG.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                        GLNKG.Graphics.OpenGL.GL.End();
                    }

                    GLNKG.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0f);
                    GLNKG.Graphics.OpenGL.GL.LineWidth(1.5f);
                    GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i]);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                    GLNKG.Graphics.OpenGL.GL.End();

                    // The first marker is blue, the last magenta and the rest green; with a single
                    // pair, the first rule wins.
                    if (i == 0)
                        GLNKG.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
                    else if (i == picking.flagPair.Count - 2)
                        GLNKG.Graphics.OpenGL.GL.Color3(1f, 0f, 1f);
                    else
                        GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);

                    GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.PointSmooth);
                    // Marker size falls with distance from the eye in mesh units: 20 px at the
                    // eye, 13.3 px at 5 units and 0 at 15.
                    GLNKG.Graphics.OpenGL.GL.PointSize((float)(20 * (15 - (picking.flagPair[i + 1] - cameraPoint).Length) / 15));
                    GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Points);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                    GLNKG.Graphics.OpenGL.GL.End();
                }
            }
        }
        /// <summary>
        /// pickingCircle holds segment end points in pairs, so Count must be even. The same
        /// segments are drawn thin in yellow-green and then wide in red.
        /// </summary>
        void draw_circle_picking()
        {
            if (picking.pickingCircle.Count != 0)
            {
                GLNKG.Graphics.OpenGL.GL.Color3(0.8f, 1f, 0f);
                GLNKG.Graphics.OpenGL.GL.LineWidth(3);
                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                for (int i = 0; i < picking.pickingCircle.Count; i += 2)
                {
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i]);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i + 1]);
                }
                GLNKG.Graphics.OpenGL.GL.End();

                GLNKG.Graphics.OpenGL.GL.Color3(1f, 0f, 0f);
                GLNKG.Graphics.OpenGL.GL.LineWidth(8);
                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                for (int i = 0; i < picking.pickingCircle.Count; i += 2)
                {
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i]);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i + 1]);
                }
                GLNKG.Graphics.OpenGL.GL.End();
            }
        }
        public double  pick(int x,int y,ref ModelMesh mesh,int measurementMode)
        {
            return  picking.pick(x, y, ref mesh,measurementMode);
        }
        /// <summary>
        /// Builds a two-point ray in mesh coordinates: the eye, then the pointer position on the
        /// target plane. It reads picking.pickingPoint and the current matGlobal, so it has to run
        /// before the view is turned or panned for the ray to match the screen. The list is cleared
        /// first, so it always holds exactly these two points.
        /// </summary>
        public void set_picking_ray(ref ModelMesh mesh)
        {
            float signX = 0, signY = 0;
            GLNKG.Vector3d center,pickrayPoint, originPoint;
            originPoint = new GLNKG.Vector3d();
            pickrayPoint = new GLNKG.Vector3d();
            GLNKG.Vector4d v4_camera_p = new GLNKG.Vector4d();
            GLNKG.Matrix4d matGlobalTemp = new GLNKG.Matrix4d();
            // This is a struct copy, so Invert leaves Control.matGlobal unchanged.
            // T(center)·matGlobal⁻¹ undoes the draw-time transform and carries eye-frame points
            // into mesh coordinates.
            GLNKG.Matrix4d temp_m = Control.matGlobal;
            temp_m.Invert();
            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            GLNKG.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
            GLNKG.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
            GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobalTemp);
            GLNKG.Graphics.OpenGL.GL.PopMatrix();


            picking.pickingRay.Clear();
            v4_camera_p = new GLNKG.Vector4d((GLNKG.Vector3d)Cam.eye, 1);
            GLNKG.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
            originPoint = v4_camera_p.Xyz;
            // Maps the pixel onto the plane through Cam.target, which lies eyeDistance in front of
            // the eye; half the view height spans eyeDistance·tan(angle/2) there. Both axes divide
            // by the half height because the field of view is vertical. Example: in an 800×600
            // view at 30°, a click at (500, 300) gives signX = 100/300·10·0.268 ≈ 0.89 and signY =
            // 0.
            signX = (float)(picking.pickingPoint.X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
            signY = (float)(ViewHeight / 2 - picking.pickingPoint.Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
            
            // This is the screen point on the target plane (Y = 0 in the eye frame); together with
            // the eye it fixes the ray direction.
            v4_camera_p = new GLNKG.Vector4d(signX, 0, signY, 1);
            GLNKG.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
            pickrayPoint = v4_camera_p.Xyz;
            picking.pickingRay.Add(originPoint);
            picking.pickingRay.Add(pickrayPoint);
        }

        public bool check_picking_flag()
        {
            return picking.check_picking_flag();
        }
        public double delete_picking_flag(ref ModelMesh mesh , int measurementMode)
        {
           return picking.delete_picking_flag(ref mesh, measurementMode);
        }
        /// <summary>
        /// picking.pickingPoint must already hold the pointer position for this pick.
        /// </summary>
        public void pick_Confirm(ref ModelMesh mesh)
        {
            set_picking_ray(ref mesh); //set origin point
            pickConfirm = true;
        }
        public double unpick(int measurementMode)
        {
            return picking.unpick(measurementMode);
        }
        /// <summary>
        /// Draws mesh.midPoint as 2 px blue points. It also draws the segments of each group whose
        /// holeEdgePairSurface[k][0] is 1; holeEdgePairGroup[k] holds end points in pairs, so its
        /// Count must be even.
        /// </summary>
        void draw_selection_cutEdge(ref ModelMesh mesh, ref Selection selection)
        {
            for (int i = 0; i < mesh.midPoint.Count; i++)
            {
                for (int j = 0; j < mesh.midPoint[i].Count; j++)
                {
                    GLNKG.Graphics.OpenGL.GL.Color3(0, 0, 1);
                    GLNKG.Graphics.OpenGL.GL.PointSize(2);
                    GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Points);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(mesh.midPoint[i][j]);
                    GLNKG.Graphics.OpenGL.GL.End();
                }
            }
            for (int k = 0; k < mesh.holeEdgePairGroup.Count; k++)
            {
                int length_a = mesh.holeEdgePairGroup[k].Count;
                int length = length_a / 2;
                // This is integer division: 8 points give length 4 and step 1/3. i = 0 is red, i =
                // 2 is (0.33, 0.67, 0), i = 4 is green and i = 6 is (0, 0.33, 0.67).
                float step = 1f / ((length_a - 1) / 2);
                for (int i = 0; i < mesh.holeEdgePairGroup[k].Count; i += 2)
                {
                    if(mesh.holeEdgePairSurface[k][0]==1)
                    {
                        if (i < length)
                            GLNKG.Graphics.OpenGL.GL.Color3(1f - i * step, 0f + i * step, 0f);
                        else
                            GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f - (i - length) * step, 0f + (i - length) * step);
                        GLNKG.Graphics.OpenGL.GL.LineWidth(3);
                        GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Lines);
                        GLNKG.Graphics.OpenGL.GL.Vertex3(mesh.holeEdgePairGroup[k][i]);
                        GLNKG.Graphics.OpenGL.GL.Vertex3(mesh.holeEdgePairGroup[k][i + 1]);
                        GLNKG.Graphics.OpenGL.GL.End();
                    }
                }

            }
        }
        /// <summary>
        /// get_selected_faceVSet yields three points per triangle. They are drawn red at 20%
        /// opacity with standard alpha blending, which is switched off again afterwards.
        /// </summary>
        void draw_selection(ref ModelMesh mesh, ref Selection selection)
        {
            if (selection.selectIDList.Count != 0)
            {
                GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.Blend);
                GLNKG.Graphics.OpenGL.GL.BlendEquation(GLNKG.Graphics.OpenGL.BlendEquationMode.FuncAdd);
                GLNKG.Graphics.OpenGL.GL.BlendFunc(GLNKG.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, GLNKG.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                GLNKG.Vector3d point0, point1, point2,center;
                List<GLNKG.Vector3d> faceVSet_temp = selection.get_selected_faceVSet();
                for (int i = 0; i < faceVSet_temp.Count; i += 3)
                {
                    point0 = faceVSet_temp[i];
                    point1 = faceVSet_temp[i + 1];
                    point2 = faceVSet_temp[i + 2];
                    center = (point0 + point1 + point2) / 3;

                    GLNKG.Graphics.OpenGL.GL.Color4(1f, 0f, 0f, 0.2f);
                    GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.Triangles);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(point0);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(point1);
                    GLNKG.Graphics.OpenGL.GL.Vertex3(point2);
                    GLNKG.Graphics.OpenGL.GL.End();
                }
                GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.Blend);
            }
        }
        /// <summary>
        /// Draws the selection outline in window pixels. Depth test and depth writes are off, so
        /// the mesh never hides the outline. Only the modelview is pushed; the projection stays
        /// ortho until the next Cam.resetCam().
        /// </summary>
        void draw_selection_2D(ref Selection selection)
        {
            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.Disable(GLNKG.Graphics.OpenGL.EnableCap.DepthTest);
            GLNKG.Graphics.OpenGL.GL.DepthMask(false);
            GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Projection);
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            // Bottom = ViewHeight and top = 0 flip y, so window coordinates with y growing
            // downward map directly.
            GLNKG.Graphics.OpenGL.GL.Ortho(0, (double)ViewWidth, (double)ViewHeight, 0, 0, -1000);
            GLNKG.Graphics.OpenGL.GL.MatrixMode(GLNKG.Graphics.OpenGL.MatrixMode.Modelview);
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
                if (selectConfirm)
                {
                    GLNKG.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
                    GLNKG.Graphics.OpenGL.GL.LineWidth(2f);//рисует рамку выделения
                }
                else
                {
                    GLNKG.Graphics.OpenGL.GL.Color3(0f, 0f, 0f);
                    GLNKG.Graphics.OpenGL.GL.LineWidth(1f);//рисует рамку выделения
                }

                GLNKG.Graphics.OpenGL.GL.Begin(GLNKG.Graphics.OpenGL.PrimitiveType.LineLoop);
                for (int i = 0; i < selection.edgePoints.Count; i++)
                {
                    GLNKG.Graphics.OpenGL.GL.Vertex2(selection.edgePoints[i]);
                }
                GLNKG.Graphics.OpenGL.GL.End();

            GLNKG.Graphics.OpenGL.GL.Enable(GLNKG.Graphics.OpenGL.EnableCap.DepthTest);
            GLNKG.Graphics.OpenGL.GL.DepthMask(true);
            GLNKG.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// For each consecutive pair of outline points, builds a plane through the eye and both
        /// points on the target plane, all in mesh coordinates. Only consecutive pairs are used, so
        /// the edge from the last point back to the first gives a plane only if the list repeats
        /// its first point. Fewer than two points adds nothing.
        /// </summary>
        void set_selection_boundSurface(ref ModelMesh mesh, ref Selection selection)
        {
            float signX = 0, signY = 0;
            GLNKG.Vector3d p1, p2,p3, center;
            p1 = new GLNKG.Vector3d();
            p2 = new GLNKG.Vector3d();
            p3 = new GLNKG.Vector3d();
            GLNKG.Vector4d v4_camera_p = new GLNKG.Vector4d();
            GLNKG.Matrix4d matGlobalTemp = new GLNKG.Matrix4d();
            GLNKG.Matrix4d temp_m = Control.matGlobal;
            temp_m.Invert();
            GLNKG.Graphics.OpenGL.GL.PushMatrix();
            GLNKG.Graphics.OpenGL.GL.LoadIdentity();
            GLNKG.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
            GLNKG.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
            GLNKG.Graphics.OpenGL.GL.GetDouble(GLNKG.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobalTemp);
            GLNKG.Graphics.OpenGL.GL.PopMatrix();
            
            for (int i = 0; i < selection.edgePoints.Count-1; i++)
            {
                signX = (float)(selection.edgePoints[i].X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                signY = (float)(ViewHeight / 2 - selection.edgePoints[i].Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                v4_camera_p = new GLNKG.Vector4d(signX, 0, signY, 1);
                GLNKG.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                p1 = v4_camera_p.Xyz;
                signX = (float)(selection.edgePoints[i + 1].X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                signY = (float)(ViewHeight / 2 - selection.edgePoints[i + 1].Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                v4_camera_p = new GLNKG.Vector4d(signX, 0, signY, 1);
                GLNKG.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                p2 = v4_camera_p.Xyz;
                v4_camera_p = new GLNKG.Vector4d((GLNKG.Vector3d)Cam.eye, 1);
                GLNKG.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                // The eye is the same for every edge and is the point shared by all the planes.
                p3 = v4_camera_p.Xyz;

                selection.boundSurfaceAddItem(p1, p2, p3);
            }
        }
        public void select()
        {
            selectConfirm = false;
        }
        /// <summary>
        /// The planes come from the current matGlobal and view size, so this has to run before the
        /// view is turned or panned again. boundSurfaceAddItem appends, and nothing here clears
        /// earlier planes.
        /// </summary>
        public void select_Confirm(ref ModelMesh mesh, ref Selection selection)
        {
            set_selection_boundSurface(ref mesh, ref selection);
            selectConfirm = true;
        }
        public void deselect()
        {
            selectConfirm = false;
        }
    }
}
