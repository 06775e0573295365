/*
 * Renders a triangle mesh with legacy fixed-function OpenGL through OpenTK and turns mouse drags
 * and clicks into transforms, picking rays and selection planes. ControlSet keeps the accumulated
 * model rotation and pan in matGlobal, computing each product on the GL modelview stack. draw_mesh
 * composes the Camera's projection and look-at view with matGlobal and a shift to the mesh's
 * bounding-box center, then draws from buffers that vbo_bindBuffer or vbo_updateBuffer must
 * already have filled. The inverse of that same model transform maps the eye and screen points
 * back into mesh coordinates for set_picking_ray and set_selection_boundSurface, and the overlays
 * are drawn in that mesh space. initialize must run first with a current GL context, because it
 * stores the view size that the screen-space maths reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace BraviTra
{
    class DrawGL
    {
        /// <summary>
        /// Holds the four parameters that LoadLight copies onto GL light 0. Every position assigned
        /// in this class has w = 0, which GL treats as a directional light shining from that
        /// direction rather than as a point source.
        /// </summary>
        private struct Light
        {
            public OpenTK.Vector4 lightPosition;
            public OpenTK.Graphics.Color4 lightAmbient; 
            public OpenTK.Graphics.Color4 lightDiffuse; 
            public OpenTK.Graphics.Color4 lightSpecular; 

        }
        private Light light_texture, Light_vertex;
        /// <summary>
        /// Presets chosen by draw_mesh from ColorMode and TextureUsing. Their values are only set
        /// in initialize, so before that call they hold the struct's default zeros.
        /// </summary>
        private Light LightWithTexture = new Light();
        private Light LightWithoutTexture = new Light();
        private Light LightColorVertex= new Light();
        /// <summary>
        /// When true, draw_mesh shows the mesh's own texture or vertex colors. When false, it
        /// disables the texture and lights the colors with the yellow LightWithoutTexture preset.
        /// </summary>
        public bool ColorMode = true;

        /// <summary>
        /// A fixed look-at camera on the negative y axis, aimed at the origin with z up, plus a
        /// perspective projection whose field of view scales with zoom. resetCam pushes both to GL.
        /// The pan and pick maths elsewhere rely on eyeDistance and angle describing this same
        /// setup.
        /// </summary>
        public class Camera
        {
            public OpenTK.Vector3 eye;
            public OpenTK.Vector3 target;
            public OpenTK.Vector3 up;
            /// <summary>
            /// fov is in degrees. angle holds the effective vertical field of view in radians after
            /// zoom is applied, and it is what the projection and the screen-to-world conversions
            /// use.
            /// </summary>
            public float fov; 
            public float zoom;
            public float zNear; 
            public float zFar; 
            public float aspect; 
            public float angle;
            /// <summary>
            /// Distance from eye to target. Multiplied by tan(angle / 2), it gives the half-height
            /// of the view at the target plane, which global_trans, set_picking_ray and
            /// set_selection_boundSurface use to turn pixels into world units.
            /// </summary>
            public float eyeDistance;
            /// <summary>
            /// Cached view matrix that resetCam rebuilds from eye, target and up, so any change to
            /// those fields must come before resetCam to take effect.
            /// </summary>
            private OpenTK.Matrix4 lookat;
            public Camera()
            {
                eyeDistance = 10;
                eye = new OpenTK.Vector3(0, -1 * eyeDistance, 0);
                target = new OpenTK.Vector3(0, 0, 0);
                up = new OpenTK.Vector3(0, 0, 1); 
                fov = 30;
                zoom = 1;
                zNear = 0.1f;
                zFar = 1000;
                aspect = 1;
                // With fov 30 and zoom 1 this gives 30 / 180 × π ≈ 0.5236 rad. zoom scales the
                // angle linearly, so zoom 0.5 narrows it to about 0.2618 rad and the image appears
                // larger.
                angle = (float)(fov / 180 * 3.1415926 * zoom);
                lookat = OpenTK.Matrix4.LookAt(eye, target, up);
            }
            /// <summary>
            /// Multiplies zoom by (1 + z), so z = 0.1 widens the view by 10 percent and z = -0.1
            /// narrows it. If the product leaves the open range 0.01 to 2, the factor is divided
            /// back out and angle is left unchanged; for example, zoom 1.9 with z = 0.1 would reach
            /// 2.09, so it returns to about 1.9. The projection is rebuilt in both cases.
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
            /// Replaces the projection and resets the modelview to the bare look-at view, which
            /// drops any model transform already on the modelview. Callers must multiply their
            /// model transform on afterwards, as draw_mesh and draw_trackBall do. GL is left in
            /// modelview mode, which the stack-based matrix updates in ControlSet depend on.
            /// </summary>
            public void resetCam()
            {
                OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Matrix4 MVP = OpenTK.Matrix4.CreatePerspectiveFieldOfView(angle, aspect,zNear,zFar);
                OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref MVP);
                OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                lookat = OpenTK.Matrix4.LookAt(eye, target, up);
                OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref lookat);
            }
        }
        /// <summary>
        /// Precomputes three unit circles of 72 points, one in each coordinate plane, which
        /// draw_trackBall renders as line loops under the trackball rotation.
        /// </summary>
        private class TrackBall
        {
            public OpenTK.Vector3[] xAxisCircle, yAxisCircle, zAxisCircle;
            private int dotNum = 72;
            public TrackBall()
            {
                xAxisCircle = new OpenTK.Vector3[dotNum];
                yAxisCircle = new OpenTK.Vector3[dotNum];
                zAxisCircle = new OpenTK.Vector3[dotNum];

                float r = 1;
                xAxisCircle[0] = new OpenTK.Vector3(0, r, 0);
                yAxisCircle[0] = new OpenTK.Vector3(0, 0, r);
                zAxisCircle[0] = new OpenTK.Vector3(r, 0, 0);
                for (int i = 0; i < dotNum; i++)
                {
                    // i * 360 / dotNum uses integer division, which is exact for 72 points: each
                    // step is 5 degrees. The angle runs from 180 degrees at i = 0 down to -175 at
                    // i = 71, so index 0 lies at -r on its circle's first axis and the loop closes
                    // back onto it.
                    double angle = (double)(180 - i * 360 / dotNum) / 180 * Math.PI;
                    // The x circle lies in the plane x = 0, the y circle in y = 0 and the z circle
                    // in z = 0, each with radius r.
                    xAxisCircle[i] = new OpenTK.Vector3(0, (float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
                    yAxisCircle[i] = new OpenTK.Vector3((float)(r * Math.Sin(angle)), 0, (float)(r * Math.Cos(angle)));
                    zAxisCircle[i] = new OpenTK.Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), 0);
                }
            }
        }
        /// <summary>
        /// Shared by the drawing code: Cam supplies projection and view, Control the accumulated
        /// transforms, and picking the measurement data that draw_picking renders.
        /// </summary>
        public Camera Cam = new Camera();
        private TrackBall TB = new TrackBall();
        public Picking picking = new Picking();
        /// <summary>
        /// Accumulates user interaction as matrices. Each update loads identity on the GL modelview
        /// stack, applies the new rotation or translation, multiplies the stored matrix on and
        /// reads the product back. This needs a current GL context in modelview mode, and the
        /// PushMatrix/PopMatrix pair leaves the caller's modelview as it was.
        /// </summary>
        public class ControlSet
        {
            /// <summary>
            /// Reads the translation part of matGlobal and premultiplies by its opposite. Since
            /// T(-t) × [R | t] = [R | 0], the pan is cleared while the accumulated rotation is
            /// kept.
            /// </summary>
            public void reset_trans()
            {
                OpenTK.Vector3d translation = new OpenTK.Vector3d();
                translation = matGlobal.ExtractTranslation();
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Graphics.OpenGL.GL.Translate(-1.0f * translation.X, -1.0f * translation.Y, -1.0f * translation.Z);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref matGlobal);
                OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal);
                OpenTK.Graphics.OpenGL.GL.PopMatrix();
            }
            /// <summary>
            /// matGlobal is the rotation and pan applied to the mesh in draw_mesh, and it is
            /// inverted for picking and selection. matGlobal_TBRotate receives the same rotations
            /// for the trackball. matLocal changes only through update_matLocal.
            /// </summary>
            public OpenTK.Matrix4d matGlobal= new OpenTK.Matrix4d();
            public OpenTK.Matrix4d matGlobal_TBRotate= new OpenTK.Matrix4d();
            public OpenTK.Matrix4d matLocal= new OpenTK.Matrix4d();
            public ControlSet()
            {
                matGlobal = OpenTK.Matrix4d.Identity;
                matGlobal_TBRotate = OpenTK.Matrix4d.Identity;
                matLocal = OpenTK.Matrix4d.Identity;
            }
            /// <summary>
            /// Turns a drag from (startX, startY) to (eX, eY) in a w by h view into three rotations
            /// in degrees. Vertical motion tilts the model about x, horizontal motion spins it
            /// about z, and a mix of both, weighted by where the drag starts, rolls it about y, the
            /// axis the camera looks along.
            /// </summary>
            public void global_rotate(int w, int h, int startX,int startY, int eX,int eY)
            {
                // The gains are parabolas: turn_z = (w - startX) · startX / w² peaks at 0.25 in
                // the horizontal middle and falls to 0 at the edges, and turn_x_y does the same
                // vertically. Drags that start near an edge therefore tilt and spin less.
                float turn_x_y = (float)(((double)(h - startY)) * startY) / (h * h);
                float turn_z = (float)(((double)(w - startX)) * startX) / (w * w);
                float dx = eX - startX;
                float dy = eY - startY;
                // cosY and cosZ range from -0.5 to 0.5 with the start point's offset from the view
                // center, so the roll temp is zero for a drag that starts at the center. Example:
                // w = 800, h = 600, a drag from (400, 300) to (410, 300) gives dx = 10 and
                // turn_x_y = 300 · 300 / 360000 = 0.25. That yields a 3.25 degree turn about z and
                // none about x or y.
                float cosY = (float)(startY - h / 2) / h;
                float cosZ = (float)(0 - startX + w / 2) / w;
                float temp = 0.5f * dx * cosY + 0.5f * dy * cosZ;

                update_matGlobal(dy * turn_z*1.3, 1, 0, 0, 0, 0, 0); 
                update_matGlobal(dx * turn_x_y*1.3, 0, 0, 1, 0, 0, 0);
                update_matGlobal(-1 * temp, 0, 1, 0, 0, 0, 0);

                // The same three rotations go into matGlobal_TBRotate so the trackball circles
                // turn in step with the mesh.
                update_matGlobal_TBRotate(dy * turn_z*1.3, 1, 0, 0, 0, 0, 0);
                update_matGlobal_TBRotate(dx * turn_x_y*1.3, 0, 0, 1, 0, 0, 0);
                update_matGlobal_TBRotate(-1 * temp, 0, 1, 0, 0, 0, 0);


            }
            /// <summary>
            /// Converts a pixel drag into a pan at the target's depth. The view's half-height there
            /// is eyeDistance · tan(angle / 2), and h / 2 pixels span it. With h = 600, eyeDistance
            /// 10 and angle 0.5236, a 30-pixel drag moves 30 / 300 × 10 × 0.268 ≈ 0.27 units.
            /// Screen x becomes world x, and screen y, which grows downward, becomes negative world
            /// z.
            /// </summary>
            public void global_trans(int w, int h, int startX, int startY, int eX, int eY,Camera cam)
            {
                float distanceRate = 1;
                float temp_tx = (float)(eX - startX) / (h / 2) * cam.eyeDistance * (float)Math.Tan(cam.angle / 2);
                float temp_ty = (float)(eY - startY) / (h / 2) * cam.eyeDistance * (float)Math.Tan(cam.angle / 2);
                // An angle of 0 makes the rotate step an identity, so only the translation is
                // composed into matGlobal.
                update_matGlobal(0, 1, 0, 0, temp_tx * distanceRate,0,-1 * temp_ty * distanceRate);

                update_matGlobal_TBRotate(0, 1, 0, 0, -1 * temp_tx * distanceRate, 0,  temp_ty * distanceRate);
            }
            /// <summary>
            /// Uses the same stack technique as update_matGlobal but composes only the rotation, so
            /// this matrix carries orientation and no translation.
            /// </summary>
            public void update_matGlobal_TBRotate(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref matGlobal_TBRotate);
                OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal_TBRotate);
                OpenTK.Graphics.OpenGL.GL.PopMatrix();
            }
            /// <summary>
            /// With GL's column-vector convention the result is R × T × matGlobal, so the stored
            /// transform acts on vertices first and the new rotation and translation act after it,
            /// in the fixed camera-aligned frame. A drag therefore turns the mesh about
            /// screen-fixed axes whatever its current orientation. GL.Rotate takes its angle in
            /// degrees about the axis (rx, ry, rz).
            /// </summary>
            public void update_matGlobal(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                OpenTK.Graphics.OpenGL.GL.Translate(tx, ty, tz);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref matGlobal);
                OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobal);
                OpenTK.Graphics.OpenGL.GL.PopMatrix();
            }
            /// <summary>
            /// Same composition as update_matGlobal, applied to matLocal.
            /// </summary>
            void update_matLocal(double angle, double rx, double ry, double rz, double tx, double ty, double tz)
            {
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Graphics.OpenGL.GL.Rotate(angle, rx, ry, rz);
                OpenTK.Graphics.OpenGL.GL.Translate(tx, ty, tz);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref matLocal);
                OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matLocal);
                OpenTK.Graphics.OpenGL.GL.PopMatrix();
            }

        }
        public ControlSet Control = new ControlSet();
        /// <summary>
        /// Must run with a current GL context before any drawing, and again with new sizes to keep
        /// ViewWidth, ViewHeight and the aspect ratio current. It fills the light presets, sets and
        /// clears the background, enables depth testing, and loads a projection and look-at view
        /// equivalent to what Cam.resetCam produces.
        /// </summary>
        public void initialize(int width, int height)
        {
            ViewWidth = width;
            ViewHeight = height;
            light_texture = new Light();
            light_texture.lightPosition = new OpenTK.Vector4(0.0f, 0, 1500, 0);
            light_texture.lightAmbient = new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            light_texture.lightDiffuse = new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            light_texture.lightSpecular = new OpenTK.Graphics.Color4(0, 0, 0, 0.5f);

            Light_vertex = new Light();
            Light_vertex.lightPosition = new OpenTK.Vector4(5*100.0f, 5*100, 1*1000, 0);
            Light_vertex.lightAmbient = new OpenTK.Graphics.Color4(1.0f, 0.9f, 0.0f, 0.50f);
            Light_vertex.lightDiffuse = new OpenTK.Graphics.Color4(1.0f, 0.9f, 0.0f, 1.0f);
            Light_vertex.lightSpecular = new OpenTK.Graphics.Color4(0, 0, 0, 0.5f);

            //с ктекстурой
            LightWithTexture.lightPosition = new OpenTK.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            // Position (0, -100, 0, 0) is a direction along -y, the side the camera sits on, so
            // faces turned toward the viewer receive the full diffuse light.
            LightWithTexture.lightAmbient = new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightWithTexture.lightDiffuse = new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightWithTexture.lightSpecular = new OpenTK.Graphics.Color4(0, 0, 0, 0.5f);

            LightWithoutTexture.lightPosition = new OpenTK.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            // A yellow ambient and diffuse light. With ColorMaterial enabled in draw_mesh, the
            // vertex colors become the material, and their product with this light gives the
            // yellow-shaded look used when ColorMode is off.
            LightWithoutTexture.lightAmbient = new OpenTK.Graphics.Color4(0.92f, 0.82f, 0.0f, 0.50f);
            LightWithoutTexture.lightDiffuse = new OpenTK.Graphics.Color4(0.92f, 0.82f, 0.0f, 1.0f);
            LightWithoutTexture.lightSpecular = new OpenTK.Graphics.Color4(0, 0, 0, 0.5f);

            //с вертексами
            LightColorVertex.lightPosition = new OpenTK.Vector4(0.0f, (-1) * 1000.0f / 10, 0, 0);
            LightColorVertex.lightAmbient = new OpenTK.Graphics.Color4(0.3f, 0.3f, 0.3f, 0.30f);
            LightColorVertex.lightDiffuse = new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f);
            LightColorVertex.lightSpecular = new OpenTK.Graphics.Color4(0, 0, 0, 0.30f);

            // 232 of 255 per channel gives a light gray. The clear color persists in GL, so
            // clearBuffer reuses it every frame.
            OpenTK.Graphics.Color4 backColor = new OpenTK.Graphics.Color4(232, 232, 232, 255);
            OpenTK.Graphics.OpenGL.GL.ClearColor(backColor);
            OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
            OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.DepthTest);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            OpenTK.Graphics.OpenGL.GL.Viewport(0, 0, width, height);
            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            Cam.aspect = (float)width / height;
            OpenTK.Matrix4 MVP = OpenTK.Matrix4.CreatePerspectiveFieldOfView(Cam.angle, Cam.aspect, Cam.zNear, Cam.zFar);
            OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref MVP);
            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            OpenTK.Matrix4 matView = OpenTK.Matrix4.LookAt(Cam.eye, Cam.target, Cam.up);
            OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref matView);
        }
        /// <summary>
        /// GL transforms the position by the modelview matrix current at this call, so the point in
        /// the frame where this is called decides which frame the light is fixed in. Only light 0
        /// is set; whether it has any effect depends on the caller enabling Lighting and Light0.
        /// </summary>
        void LoadLight(Light Lin)
        {
            OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Position, Lin.lightPosition);
            OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Ambient, Lin.lightAmbient);
            OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Diffuse, Lin.lightDiffuse);
            OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Specular, Lin.lightSpecular);
        }
        private void clearBuffer()
        {
            OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
        }
        /// <summary>
        /// Draws the three trackball circles unlit and untextured in view space, rotated only by
        /// matGlobal_TBRotate, so they spin with the mesh but ignore its pan and center shift.
        /// resetCam inside the push replaces whatever model transform was on the stack, and
        /// PopMatrix restores it.
        /// </summary>
        void draw_trackBall()
        {
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
            LoadLight(LightWithTexture);
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();

            Cam.resetCam();
            OpenTK.Graphics.OpenGL.GL.MultMatrix(ref Control.matGlobal_TBRotate);

            OpenTK.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            OpenTK.Graphics.OpenGL.GL.Color3(1f, 0f, 0f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.LineLoop);
            // The bound 72 must match TrackBall.dotNum, the length of each circle array.
            for (int i = 0; i < 72; i++)
            {
                OpenTK.Graphics.OpenGL.GL.Vertex3(TB.xAxisCircle[i]);
            }
            OpenTK.Graphics.OpenGL.GL.End();

            OpenTK.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.LineLoop);
            for (int i = 0; i < 72; i++)
            {
                OpenTK.Graphics.OpenGL.GL.Vertex3(TB.yAxisCircle[i]);
            }
            OpenTK.Graphics.OpenGL.GL.End();


            OpenTK.Graphics.OpenGL.GL.LineWidth(1f / Cam.zoom);
            OpenTK.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.LineLoop);
            for (int i = 0; i < 72; i++)
            {
                OpenTK.Graphics.OpenGL.GL.Vertex3(TB.zAxisCircle[i]);
            }
            OpenTK.Graphics.OpenGL.GL.End();

            OpenTK.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// Draws three colored axis segments of length d = bbox.MaxD from the corner (-1.05d,
        /// -1.05d, 0), plus an 11 by 11 line grid in the z = 0 plane covering -d to d. With d = 10
        /// the grid lines sit at -10, -8, …, 10, spaced 0.2d, and the two outermost lines in each
        /// direction are drawn 5 wide instead of 1.5.
        /// </summary>
        void draw_grid(ref ModelMesh mesh)
        {
            double cx = mesh.bbox.center.x;
            double cy = mesh.bbox.center.y;
            double cz = mesh.bbox.center.z;
            double d = mesh.bbox.MaxD;
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
            LoadLight(LightWithTexture);
            OpenTK.Graphics.OpenGL.GL.PushMatrix();

            cx = -1.05f * d;
            cy = -1.05f * d;
            cz = 0f;
            OpenTK.Graphics.OpenGL.GL.LineWidth(3.5f);
            OpenTK.Graphics.OpenGL.GL.Color3(1.0f, 0f, 0f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx + d, cy, cz);
            OpenTK.Graphics.OpenGL.GL.End();
            OpenTK.Graphics.OpenGL.GL.LineWidth(3.5f);
            OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy + d, cz);
            OpenTK.Graphics.OpenGL.GL.End();
            OpenTK.Graphics.OpenGL.GL.LineWidth(3.5f);
            OpenTK.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
            OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
            OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz + d);
            OpenTK.Graphics.OpenGL.GL.End();

            cx = -1 * d;
            cy = -1 * d;
            cz = 0;
            for (int i = 0; i < 11; i++)
            {
                if (i == 0 || i == 10)
                    OpenTK.Graphics.OpenGL.GL.LineWidth(5f);
                else
                    OpenTK.Graphics.OpenGL.GL.LineWidth(1.5f);

                OpenTK.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0.8f);
                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
                OpenTK.Graphics.OpenGL.GL.Vertex3(cx + 2 * d, cy, cz);
                OpenTK.Graphics.OpenGL.GL.End();

                cy += 0.2 * d;
            }
            cx = -1 * d;
            cy = -1 * d;
            cz = 0;
            for (int i = 0; i < 11; i++)
            {
                if (i == 0 || i == 10)
                    OpenTK.Graphics.OpenGL.GL.LineWidth(5f);
                else
                    OpenTK.Graphics.OpenGL.GL.LineWidth(1.5f);
                OpenTK.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0.8f);
                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy, cz);
                OpenTK.Graphics.OpenGL.GL.Vertex3(cx, cy + 2 * d, cz);
                OpenTK.Graphics.OpenGL.GL.End();

                cx += 0.2 * d;
            }

            OpenTK.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// Uploads a copy of the bitmap as a new GL 2D texture and returns its name, leaving
        /// texture 0 bound afterwards. The caller's bitmap is never flipped or locked, because all
        /// work happens on the clone, which is disposed at the end. quality 1 selects nearest
        /// filtering and any other value linear; repeat chooses tiling over clamping at the edges.
        /// </summary>
        uint LoadTexture(Bitmap texture, int quality = 1, bool repeat = false, bool flip_y = true)
        {
            Bitmap cloned = texture;
            Rectangle rext = new Rectangle(0, 0, texture.Width, texture.Height);
            System.Drawing.Imaging.PixelFormat px = texture.PixelFormat;
            cloned = texture.Clone(rext, px);

            // Rotate180FlipX amounts to a vertical flip. Bitmap rows start at the top while GL
            // texture row 0 is the bottom, so flipping makes texture coordinate v = 0 match the
            // image's bottom row.
            if (flip_y)
                cloned.RotateFlip(RotateFlipType.Rotate180FlipX);
            uint texureHandle;
            OpenTK.Graphics.OpenGL.GL.GenTextures(1, out texureHandle);
            OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, texureHandle);//бинд текстуры с хендлером
            // Both branches set a min filter that needs no mipmaps. GL's default min filter
            // expects mipmap levels, and since only level 0 is uploaded, the texture would
            // otherwise be incomplete.
            switch (quality)
            {
                case 1:
                    {
                        OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                        OpenTK.Graphics.OpenGL.TextureParameterName.TextureMagFilter, (int)OpenTK.Graphics.OpenGL.TextureMagFilter.Nearest);
                        OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                        OpenTK.Graphics.OpenGL.TextureParameterName.TextureMinFilter, (int)OpenTK.Graphics.OpenGL.TextureMinFilter.Nearest);
                        break;
                    }
                default:
                    {
                        OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                        OpenTK.Graphics.OpenGL.TextureParameterName.TextureMagFilter, (int)OpenTK.Graphics.OpenGL.TextureMagFilter.Linear);
                        OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                       OpenTK.Graphics.OpenGL.TextureParameterName.TextureMinFilter, (int)OpenTK.Graphics.OpenGL.TextureMinFilter.Linear);
                        break;
                    }
            }
            if (repeat)
            {
                OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                       OpenTK.Graphics.OpenGL.TextureParameterName.TextureWrapS, (int)OpenTK.Graphics.OpenGL.TextureWrapMode.Repeat);
                OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                       OpenTK.Graphics.OpenGL.TextureParameterName.TextureWrapT, (int)OpenTK.Graphics.OpenGL.TextureWrapMode.Repeat);
            }
            else
            {
                OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                       OpenTK.Graphics.OpenGL.TextureParameterName.TextureWrapS, (int)OpenTK.Graphics.OpenGL.TextureWrapMode.ClampToEdge);
                OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D,
                       OpenTK.Graphics.OpenGL.TextureParameterName.TextureWrapT, (int)OpenTK.Graphics.OpenGL.TextureWrapMode.ClampToEdge);
            }

            // LockBits converts to 32bpp ARGB, which on little-endian machines sits in memory as
            // B, G, R, A bytes. That is why the upload names Bgra as the source format while GL
            // stores the texture as Rgba.
            System.Drawing.Imaging.BitmapData data = cloned.LockBits(new System.Drawing.Rectangle(0, 0, cloned.Width, cloned.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                               System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            OpenTK.Graphics.OpenGL.GL.TexImage2D(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Rgba,
                cloned.Width, cloned.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, OpenTK.Graphics.OpenGL.PixelType.UnsignedByte, data.Scan0);
            // UnlockBits must follow TexImage2D, because GL reads the pixels from data.Scan0
            // during that call.
            cloned.UnlockBits(data);
            cloned.Dispose();
            OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, 0);
            return texureHandle;
        }
        /// <summary>
        /// Draws the mesh from the buffers made by vbo_bindBuffer or vbo_updateBuffer. Each pointer
        /// call records the buffer bound to ArrayBuffer at that moment, so each bind must come just
        /// before its pointer call. The expected layouts are vertices as 3 doubles, colors as 4
        /// doubles, normals as 3 floats with a 12-byte stride, and texture coordinates as 2 floats.
        /// </summary>
        void vbo_drawing(ref ModelMesh mesh)
        {
            OpenTK.Graphics.OpenGL.GL.EnableClientState(OpenTK.Graphics.OpenGL.ArrayCap.VertexArray);
            OpenTK.Graphics.OpenGL.GL.EnableClientState(OpenTK.Graphics.OpenGL.ArrayCap.NormalArray);
            OpenTK.Graphics.OpenGL.GL.EnableClientState(OpenTK.Graphics.OpenGL.ArrayCap.ColorArray);
            if (mesh.TextureUsing)
            {
                OpenTK.Graphics.OpenGL.GL.EnableClientState(OpenTK.Graphics.OpenGL.ArrayCap.TextureCoordArray);
                // Current_textureID comes from the last vbo_bindBuffer or vbo_updateBuffer.
                // Binding it here makes it the texture sampled whenever the caller has Texture2D
                // enabled.
                OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, Current_textureID);
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                OpenTK.Graphics.OpenGL.GL.TexCoordPointer(2, OpenTK.Graphics.OpenGL.TexCoordPointerType.Float, 0, new IntPtr(0));
            }

            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.VertexPointer(3, OpenTK.Graphics.OpenGL.VertexPointerType.Double, 0, new IntPtr(0));

            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.NormalPointer(OpenTK.Graphics.OpenGL.NormalPointerType.Float, OpenTK.Vector3.SizeInBytes, IntPtr.Zero);

            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.ColorPointer(4, OpenTK.Graphics.OpenGL.ColorPointerType.Double, 0, new IntPtr(0));

            // The count must match what the index buffer holds. vbo_updateBuffer uploads
            // indices_PreCut when isPreCut is set and indices otherwise, while vbo_bindBuffer
            // uploads indices. The count is in indices, three per triangle.
            if (mesh.isPreCut)
            {
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.DrawElements(OpenTK.Graphics.OpenGL.BeginMode.Triangles, mesh.indices_PreCut.Count, OpenTK.Graphics.OpenGL.DrawElementsType.UnsignedInt, 0);
            }
            else
            {
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.DrawElements(OpenTK.Graphics.OpenGL.BeginMode.Triangles, mesh.indices.Count, OpenTK.Graphics.OpenGL.DrawElementsType.UnsignedInt, 0);
            }
            if (mesh.TextureUsing)
                OpenTK.Graphics.OpenGL.GL.DisableClientState(OpenTK.Graphics.OpenGL.ArrayCap.TextureCoordArray);

            OpenTK.Graphics.OpenGL.GL.DisableClientState(OpenTK.Graphics.OpenGL.ArrayCap.NormalArray);
            OpenTK.Graphics.OpenGL.GL.DisableClientState(OpenTK.Graphics.OpenGL.ArrayCap.ColorArray);
            OpenTK.Graphics.OpenGL.GL.DisableClientState(OpenTK.Graphics.OpenGL.ArrayCap.VertexArray);
            // Blend is left off on the way out. draw_selection enables and disables it around its
            // own triangles.
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Blend);

        }
        /// <summary>
        /// These start at 0 and are overwritten with new names by vbo_bindBuffer and
        /// vbo_updateBuffer; vbo_drawing binds whichever names are current.
        /// </summary>
        private uint VBO_colorId, VBO_colorPicking,VBO_vertexId, VBO_indexId, VBO_normalId, VBO_textureId ,Current_textureID;
        /// <summary>
        /// Creates and fills one buffer per mesh array with StaticDraw, plus a texture when
        /// TextureUsing is set. Byte sizes are element count times element size: verticesData and
        /// colorsData are doubles (8 bytes), normalsData, textCoor and colorPicking are floats (4),
        /// and indices are 4-byte ints. For example, 100 vertices stored as 300 doubles take 2400
        /// bytes.
        /// </summary>
        public void vbo_bindBuffer(ref ModelMesh mesh)
        {
            if (mesh.TextureUsing)
            {
                Current_textureID = LoadTexture(mesh.texture);
                OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_textureId);
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                    (IntPtr)(mesh.textCoor.Count * sizeof(float)), mesh.textCoor.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            }
            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorsData.Count * sizeof(double)), mesh.colorsData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.verticesData.Count * sizeof(double)), mesh.verticesData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);

            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.normalsData.Count * sizeof(float)), mesh.normalsData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);
            
            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorPicking);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorPicking);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorPicking.Count * sizeof(float)), mesh.colorPicking.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);

            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                (IntPtr)(mesh.indices.Count * sizeof(int)), mesh.indices.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.StaticDraw);
        }
        /// <summary>
        /// Replaces the mesh's GL objects after its data changes. It deletes the texture and five
        /// buffers, then recreates them with DynamicDraw, choosing indices_PreCut over indices when
        /// isPreCut is set so that vbo_drawing's count matches. The texture is reloaded with
        /// nearest filtering.
        /// </summary>
        public void vbo_updateBuffer(ref ModelMesh mesh)
        {
            // GL ignores buffer and texture name 0, so these do nothing when no texture was ever
            // created.
            OpenTK.Graphics.OpenGL.GL.DeleteTexture(Current_textureID);
            OpenTK.Graphics.OpenGL.GL.DeleteBuffer(VBO_textureId);
            OpenTK.Graphics.OpenGL.GL.DeleteBuffer(VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.DeleteBuffer(VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.DeleteBuffer(VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.DeleteBuffer(VBO_indexId);

            if (mesh.TextureUsing)
            {
                Current_textureID = LoadTexture(mesh.texture, 1);
                OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_textureId);
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_textureId);
                OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                    (IntPtr)(mesh.textCoor.Count * sizeof(float)), mesh.textCoor.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_colorId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.colorsData.Count * sizeof(double)), mesh.colorsData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_vertexId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.verticesData.Count * sizeof(double)), mesh.verticesData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);

            OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, VBO_normalId);
            OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer,
                (IntPtr)(mesh.normalsData.Count * sizeof(float)), mesh.normalsData.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);

            if (mesh.isPreCut)
            {
                OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                    (IntPtr)(mesh.indices_PreCut.Count * sizeof(int)), mesh.indices_PreCut.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
            else
            {
                OpenTK.Graphics.OpenGL.GL.GenBuffers(1, out VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer, VBO_indexId);
                OpenTK.Graphics.OpenGL.GL.BufferData(OpenTK.Graphics.OpenGL.BufferTarget.ElementArrayBuffer,
                    (IntPtr)(mesh.indices.Count * sizeof(int)), mesh.indices.ToArray(), OpenTK.Graphics.OpenGL.BufferUsageHint.DynamicDraw);
            }
        }
        /// <summary>
        /// Pixel size of the view, written only by initialize. set_picking_ray,
        /// set_selection_boundSurface and draw_selection_2D read it, so it must match the current
        /// viewport.
        /// </summary>
        int ViewWidth, ViewHeight;
        /// <summary>
        /// Set by pick_Confirm after the picking ray is rebuilt; nothing in this class clears it.
        /// </summary>
        public bool pickConfirm = false;
        /// <summary>
        /// Renders one frame. It clears the buffers and rebuilds the camera, then, under matGlobal
        /// and a shift of the bounding-box center to the origin, draws cut edges, hole rings, the
        /// mesh, and unlit selection and picking overlays, and finally the 2D selection outline. A
        /// mesh with elementLenth 0 gets only a cleared frame. The modelview at the mesh is lookat
        /// × matGlobal × T(-center), the transform that the picking and selection helpers invert.
        /// </summary>
        public void draw_mesh(ref ModelMesh mesh,ref Selection selection, bool enablePick,bool enableSelection,bool isRotation)
        {
            clearBuffer();
            Cam.resetCam();
            if (mesh.elementLenth != 0)
            {
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
            // The preset is loaded after resetCam and before matGlobal is multiplied on, so the
            // light stays fixed relative to the camera and the shading moves across the mesh as it
            // turns.
            if (ColorMode)
            {
                if (mesh.TextureUsing)
                    LoadLight(LightWithTexture);
                else
                    LoadLight(LightColorVertex);
            }
            else
                LoadLight(LightWithoutTexture);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref Control.matGlobal);
                // Shifting by -center puts the bounding-box center at the origin, so the rotations
                // in matGlobal turn the mesh about that center.
                OpenTK.Graphics.OpenGL.GL.Translate(-1 * mesh.bbox.center.x, -1 * mesh.bbox.center.y, -1 * mesh.bbox.center.z);


            draw_selection_cutEdge(ref mesh,ref selection);
            draw_all_edge(ref mesh);

            // Textured with ColorMode shows the lit texture. Textured without ColorMode drops the
            // texture and lights the colors with the yellow preset. Untextured with ColorMode
            // shows the raw vertex colors unlit. Untextured without ColorMode lights them with the
            // yellow preset. ColorMaterial makes the color array act as the material color under
            // lighting.
            if (mesh.TextureUsing)
            {
                if (ColorMode)
                {
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
                else
                {
                    OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
            }
            else
            {
                OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                if (ColorMode)
                {
                    OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
                    OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
                else
                {
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
                }
            }
            vbo_drawing(ref mesh);

            // Overlays are drawn with lighting, texture and ColorMaterial off so they keep their
            // flat colors. They share the mesh's model space, so their point lists are in mesh
            // coordinates. The first PopMatrix closes this push, and the second closes the one
            // made before the mesh transform.
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
                draw_selection(ref mesh, ref selection);
                
            draw_circle_picking();
            draw_picking(ref mesh);
            OpenTK.Graphics.OpenGL.GL.PopMatrix();
            OpenTK.Graphics.OpenGL.GL.PopMatrix();

            // The 2D outline is skipped while rotating or when selection is off. draw_selection_2D
            // leaves an orthographic projection loaded, and the resetCam at the start of the next
            // frame replaces it.
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
            if (enableSelection && !isRotation)
            {
                draw_selection_2D(ref selection);
            }
            OpenTK.Graphics.OpenGL.GL.PopMatrix();
            }
        }
        public bool selectConfirm = false;


        /// <summary>
        /// Draws holeRingPoints as a closed loop of segments from point i to point i + 1, with the
        /// modulo joining the last point back to the first. Colors fade from red to green along the
        /// loop: with 5 points the step is 0.25, so segment 0 is pure red and segment 4 is pure
        /// green.
        /// </summary>
        void draw_all_edge(ref ModelMesh mesh)
        {
            int length_a = mesh.holeRingPoints.Count;
            int length = length_a;
            float step = 1f / (length_a - 1);
            for (int i = 0; i < mesh.holeRingPoints.Count; i++)
            {
                if (i < length)
                    OpenTK.Graphics.OpenGL.GL.Color3(1f - i * step, 0f + i * step, 0f);
                else
                    OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f - (i - length) * step, 0f + (i - length) * step);
                OpenTK.Graphics.OpenGL.GL.LineWidth(3);
                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                OpenTK.Graphics.OpenGL.GL.Vertex3(mesh.holeRingPoints[i]);
                OpenTK.Graphics.OpenGL.GL.Vertex3(mesh.holeRingPoints[(i + 1) % mesh.holeRingPoints.Count]);
                OpenTK.Graphics.OpenGL.GL.End();
            }
        }
        /// <summary>
        /// Draws the measurement flags kept in picking. matLocalTemp = T(center) ×
        /// inverse(matGlobal) undoes draw_mesh's model transform. Applied to Cam.eye, it gives the
        /// camera position in mesh coordinates, which sizes the flag points by distance.
        /// </summary>
        void draw_picking(ref ModelMesh mesh)
        {
            if (picking.pickingIDList.Count != 0)
            {
                int pickingID;
                OpenTK.Vector3d point0, point1, point2,center, cameraPoint;
                cameraPoint = new OpenTK.Vector3d();
                OpenTK.Vector4d v4_camera = new OpenTK.Vector4d();
                OpenTK.Matrix4d matLocalTemp = new OpenTK.Matrix4d();
                // Matrix4d is a struct, so temp_m is a copy and Invert leaves Control.matGlobal
                // unchanged.
                OpenTK.Matrix4d temp_m = Control.matGlobal;
                temp_m.Invert();
                OpenTK.Graphics.OpenGL.GL.PushMatrix();
                OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                OpenTK.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
                OpenTK.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
                OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matLocalTemp);
                OpenTK.Graphics.OpenGL.GL.PopMatrix();

                // Faces are stored as three consecutive entries of indices, so face n uses
                // indices[3n] to indices[3n + 2], and normalsData holds nine floats per face, one
                // normal per corner.
                for (int i = 0; i < picking.pickingIDList.Count; i++)
                {
                    pickingID = picking.pickingIDList[i];
                    point0 = picking.faceVSet[(int)mesh.indices[pickingID * 3]];
                    point1 = picking.faceVSet[(int)mesh.indices[pickingID * 3 + 1]];
                    point2 = picking.faceVSet[(int)mesh.indices[pickingID * 3 + 2]];
                    center = (point0 + point1 + point2) / 3;
                    OpenTK.Vector3d normal = new OpenTK.Vector3d((double)mesh.normalsData[pickingID * 9], (double)mesh.normalsData[pickingID * 9 + 1], (double)mesh.normalsData[pickingID * 9 + 2]);
                }
                // Cam.eye is widened to doubles and given w = 1 so that the translation parts of
                // matLocalTemp apply.
                v4_camera = new OpenTK.Vector4d((OpenTK.Vector3d)Cam.eye, 1);
                OpenTK.Vector4d.Transform(ref v4_camera, ref matLocalTemp, out v4_camera);
                cameraPoint = v4_camera.Xyz;
                // Entries i and i + 1 of flagPair form a pair, joined by a yellow line with a
                // point drawn at i + 1. Outside measurement mode 2, each pair after the first also
                // gets an orange line from the previous pair's second point (i - 1) to this pair's
                // second point, chaining the measured points. An odd count would make i + 1 run
                // past the end.
                for (int i = 0; i < picking.flagPair.Count; i += 2)
                {
                    if (i>1 && picking.measurementMode != 2)
                    { 
                        OpenTK.Graphics.OpenGL.GL.Color3(0.8f, 0.4f, 0f);
                        OpenTK.Graphics.OpenGL.GL.LineWidth(1.5f);
                        OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                        OpenTK.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i - 1]);
                        OpenTK.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                        OpenTK.Graphics.OpenGL.GL.End();
                    }

                    OpenTK.Graphics.OpenGL.GL.Color3(0.8f, 0.8f, 0f);
                    OpenTK.Graphics.OpenGL.GL.LineWidth(1.5f);
                    OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i]);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                    OpenTK.Graphics.OpenGL.GL.End();

                    // The first pair's point is blue, the last pair's magenta and the rest green.
                    // With a single pair, i = 0 matches the first test, so its point is blue.
                    if (i == 0)
                        OpenTK.Graphics.OpenGL.GL.Color3(0f, 0f, 1f);
                    else if (i == picking.flagPair.Count - 2)
                        OpenTK.Graphics.OpenGL.GL.Color3(1f, 0f, 1f);
                    else
                        OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);

                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.PointSmooth);
                    // Point size shrinks linearly with distance from the camera: 20 × (15 - dist)
                    // / 15 gives 20 at distance 0, 10 at 7.5 and 0 at 15.
                    OpenTK.Graphics.OpenGL.GL.PointSize((float)(20 * (15 - (picking.flagPair[i + 1] - cameraPoint).Length) / 15));
                    OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.flagPair[i + 1]);
                    OpenTK.Graphics.OpenGL.GL.End();
                }
            }
        }
        /// <summary>
        /// Draws pickingCircle as separate segments from consecutive pairs of points, first 3
        /// pixels wide in yellow-green and then again 8 pixels wide in red over the same points.
        /// The count must be even, because each step reads i + 1.
        /// </summary>
        void draw_circle_picking()
        {
            if (picking.pickingCircle.Count != 0)
            {
                OpenTK.Graphics.OpenGL.GL.Color3(0.8f, 1f, 0f);
                OpenTK.Graphics.OpenGL.GL.LineWidth(3);
                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                for (int i = 0; i < picking.pickingCircle.Count; i += 2)
                {
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i]);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i + 1]);
                }
                OpenTK.Graphics.OpenGL.GL.End();

                OpenTK.Graphics.OpenGL.GL.Color3(1f, 0f, 0f);
                OpenTK.Graphics.OpenGL.GL.LineWidth(8);
                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                for (int i = 0; i < picking.pickingCircle.Count; i += 2)
                {
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i]);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(picking.pickingCircle[i + 1]);
                }
                OpenTK.Graphics.OpenGL.GL.End();
            }
        }
        /// <summary>
        /// Forwards the click position and measurement mode to picking and returns its result
        /// unchanged.
        /// </summary>
        public double  pick(int x,int y,ref ModelMesh mesh,int measurementMode)
        {
            return  picking.pick(x, y, ref mesh,measurementMode);
        }
        /// <summary>
        /// Rebuilds picking.pickingRay as exactly two mesh-space points: the eye, and the clicked
        /// pixel placed on the plane y = 0 through the target, which faces the camera set up by
        /// Camera's constructor. Both points are mapped with T(center) × inverse(matGlobal), the
        /// inverse of draw_mesh's model transform, so the ray can be tested against untransformed
        /// mesh data.
        /// </summary>
        public void set_picking_ray(ref ModelMesh mesh)
        {
            float signX = 0, signY = 0;
            OpenTK.Vector3d center,pickrayPoint, originPoint;
            originPoint = new OpenTK.Vector3d();
            pickrayPoint = new OpenTK.Vector3d();
            OpenTK.Vector4d v4_camera_p = new OpenTK.Vector4d();
            OpenTK.Matrix4d matGlobalTemp = new OpenTK.Matrix4d();
            OpenTK.Matrix4d temp_m = Control.matGlobal;
            temp_m.Invert();
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            OpenTK.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
            OpenTK.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
            OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobalTemp);
            OpenTK.Graphics.OpenGL.GL.PopMatrix();


            picking.pickingRay.Clear();
            v4_camera_p = new OpenTK.Vector4d((OpenTK.Vector3d)Cam.eye, 1);
            OpenTK.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
            originPoint = v4_camera_p.Xyz;
            // Both axes divide by half the height because angle is the vertical field of view.
            // With an 800 by 600 view, eyeDistance 10 and angle 0.5236, a click at x = 700 gives
            // (700 - 400) / 300 × 10 × tan(0.2618) ≈ 2.68. Screen y grows downward, so it is
            // subtracted from the center to get world z. ViewWidth / 2 and ViewHeight / 2 are
            // integer divisions.
            signX = (float)(picking.pickingPoint.X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
            signY = (float)(ViewHeight / 2 - picking.pickingPoint.Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
            
            v4_camera_p = new OpenTK.Vector4d(signX, 0, signY, 1);
            OpenTK.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
            pickrayPoint = v4_camera_p.Xyz;
            picking.pickingRay.Add(originPoint);
            picking.pickingRay.Add(pickrayPoint);
        }

        /// <summary>
        /// check_picking_flag, delete_picking_flag and unpick forward to picking and return its
        /// results unchanged.
        /// </summary>
        public bool check_picking_flag()
        {
            return picking.check_picking_flag();
        }
        public double delete_picking_flag(ref ModelMesh mesh , int measurementMode)
        {
           return picking.delete_picking_flag(ref mesh, measurementMode);
        }
        /// <summary>
        /// The order matters: the ray is rebuilt from the current picking.pickingPoint and the
        /// current matGlobal before pickConfirm is raised.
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
        /// Draws every point in the nested midPoint lists as a 2-pixel blue dot. Then, for each
        /// group k in holeEdgePairGroup whose holeEdgePairSurface[k][0] equals 1, it draws the
        /// group's entries, taken in pairs, as 3-pixel segments.
        /// </summary>
        void draw_selection_cutEdge(ref ModelMesh mesh, ref Selection selection)
        {
            for (int i = 0; i < mesh.midPoint.Count; i++)
            {
                for (int j = 0; j < mesh.midPoint[i].Count; j++)
                {
                    OpenTK.Graphics.OpenGL.GL.Color3(0, 0, 1);
                    OpenTK.Graphics.OpenGL.GL.PointSize(2);
                    OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(mesh.midPoint[i][j]);
                    OpenTK.Graphics.OpenGL.GL.End();
                }
            }
            for (int k = 0; k < mesh.holeEdgePairGroup.Count; k++)
            {
                int length_a = mesh.holeEdgePairGroup[k].Count;
                int length = length_a / 2;
                // (length_a - 1) / 2 is integer division. For a group of 10 entries, length is 5
                // and step is 1 / 4 = 0.25. Segments starting at i = 0, 2 and 4 fade from red (1,
                // 0, 0) through (0.5, 0.5, 0) to green, and those at i = 6 and 8 fade toward blue
                // as (0, 0.75, 0.25) and (0, 0.25, 0.75).
                float step = 1f / ((length_a - 1) / 2);
                for (int i = 0; i < mesh.holeEdgePairGroup[k].Count; i += 2)
                {
                    if(mesh.holeEdgePairSurface[k][0]==1)
                    {
                        if (i < length)
                            OpenTK.Graphics.OpenGL.GL.Color3(1f - i * step, 0f + i * step, 0f);
                        else
                            OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f - (i - length) * step, 0f + (i - length) * step);
                        OpenTK.Graphics.OpenGL.GL.LineWidth(3);
                        OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Lines);
                        OpenTK.Graphics.OpenGL.GL.Vertex3(mesh.holeEdgePairGroup[k][i]);
                        OpenTK.Graphics.OpenGL.GL.Vertex3(mesh.holeEdgePairGroup[k][i + 1]);
                        OpenTK.Graphics.OpenGL.GL.End();
                    }
                }

            }
        }
        /// <summary>
        /// Overlays every selected triangle in translucent red. SrcAlpha and OneMinusSrcAlpha
        /// blending at alpha 0.2 mixes 20 percent red with 80 percent of what lies behind. The list
        /// from get_selected_faceVSet is read as consecutive triples of triangle corners.
        /// </summary>
        void draw_selection(ref ModelMesh mesh, ref Selection selection)
        {
            if (selection.selectIDList.Count != 0)
            {
                OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
                OpenTK.Graphics.OpenGL.GL.BlendEquation(OpenTK.Graphics.OpenGL.BlendEquationMode.FuncAdd);
                OpenTK.Graphics.OpenGL.GL.BlendFunc(OpenTK.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, OpenTK.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                OpenTK.Vector3d point0, point1, point2,center;
                List<OpenTK.Vector3d> faceVSet_temp = selection.get_selected_faceVSet();
                for (int i = 0; i < faceVSet_temp.Count; i += 3)
                {
                    point0 = faceVSet_temp[i];
                    point1 = faceVSet_temp[i + 1];
                    point2 = faceVSet_temp[i + 2];
                    center = (point0 + point1 + point2) / 3;

                    OpenTK.Graphics.OpenGL.GL.Color4(1f, 0f, 0f, 0.2f);
                    OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Triangles);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(point0);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(point1);
                    OpenTK.Graphics.OpenGL.GL.Vertex3(point2);
                    OpenTK.Graphics.OpenGL.GL.End();
                }
                OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Blend);
            }
        }
        /// <summary>
        /// Draws the selection outline in window pixels. The orthographic projection maps x from 0
        /// to ViewWidth and y from ViewHeight down to 0, with the top at 0, so edgePoints in mouse
        /// coordinates are used as they stand. Depth testing and depth writes are off so the mesh
        /// cannot hide the outline, and both are restored afterwards.
        /// </summary>
        void draw_selection_2D(ref Selection selection)
        {
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.DepthTest);
            OpenTK.Graphics.OpenGL.GL.DepthMask(false);
            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            OpenTK.Graphics.OpenGL.GL.Ortho(0, ViewWidth, ViewHeight, 0, 0, -1000);
            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
                // The outline is green and 2 pixels wide once select_Confirm has fixed the
                // selection, and black and 1 pixel wide before that.
                if (selectConfirm)
                {
                    OpenTK.Graphics.OpenGL.GL.Color3(0f, 1f, 0f);
                    OpenTK.Graphics.OpenGL.GL.LineWidth(2f);//рисует рамку выделения
                }
                else
                {
                    OpenTK.Graphics.OpenGL.GL.Color3(0f, 0f, 0f);
                    OpenTK.Graphics.OpenGL.GL.LineWidth(1f);//рисует рамку выделения
                }

                OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.LineLoop);
                // LineLoop joins the last outline point back to the first, so the outline is
                // closed on screen.
                for (int i = 0; i < selection.edgePoints.Count; i++)
                {
                    OpenTK.Graphics.OpenGL.GL.Vertex2(selection.edgePoints[i]);
                }
                OpenTK.Graphics.OpenGL.GL.End();

            OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.DepthTest);
            OpenTK.Graphics.OpenGL.GL.DepthMask(true);
            OpenTK.Graphics.OpenGL.GL.PopMatrix();
        }
        /// <summary>
        /// Turns the screen outline into triangles in mesh space. For each consecutive pair of
        /// outline points, it maps both onto the plane y = 0 with the same scaling as
        /// set_picking_ray, pairs them with the eye mapped the same way, and passes the three
        /// points to selection.boundSurfaceAddItem. n outline points yield n - 1 triangles, each
        /// spanning a plane through the eye along one outline edge.
        /// </summary>
        void set_selection_boundSurface(ref ModelMesh mesh, ref Selection selection)
        {
            float signX = 0, signY = 0;
            OpenTK.Vector3d p1, p2,p3, center;
            p1 = new OpenTK.Vector3d();
            p2 = new OpenTK.Vector3d();
            p3 = new OpenTK.Vector3d();
            OpenTK.Vector4d v4_camera_p = new OpenTK.Vector4d();
            OpenTK.Matrix4d matGlobalTemp = new OpenTK.Matrix4d();
            OpenTK.Matrix4d temp_m = Control.matGlobal;
            temp_m.Invert();
            OpenTK.Graphics.OpenGL.GL.PushMatrix();
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();
            OpenTK.Graphics.OpenGL.GL.Translate(mesh.bbox.center.x, mesh.bbox.center.y, mesh.bbox.center.z);
            OpenTK.Graphics.OpenGL.GL.MultMatrix(ref temp_m);
            OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, out matGlobalTemp);
            OpenTK.Graphics.OpenGL.GL.PopMatrix();
            
            for (int i = 0; i < selection.edgePoints.Count-1; i++)
            {
                signX = (float)(selection.edgePoints[i].X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                signY = (float)(ViewHeight / 2 - selection.edgePoints[i].Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                v4_camera_p = new OpenTK.Vector4d(signX, 0, signY, 1);
                OpenTK.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                p1 = v4_camera_p.Xyz;
                signX = (float)(selection.edgePoints[i + 1].X - ViewWidth / 2) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                signY = (float)(ViewHeight / 2 - selection.edgePoints[i + 1].Y) / (ViewHeight / 2) * Cam.eyeDistance * (float)Math.Tan(Cam.angle / 2);
                v4_camera_p = new OpenTK.Vector4d(signX, 0, signY, 1);
                OpenTK.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                p2 = v4_camera_p.Xyz;
                v4_camera_p = new OpenTK.Vector4d((OpenTK.Vector3d)Cam.eye, 1);
                OpenTK.Vector4d.Transform(ref v4_camera_p, ref matGlobalTemp, out v4_camera_p);
                p3 = v4_camera_p.Xyz;

                selection.boundSurfaceAddItem(p1, p2, p3);
            }
        }
        /// <summary>
        /// select and deselect both clear selectConfirm, which returns the 2D outline to its
        /// unconfirmed black style.
        /// </summary>
        public void select()
        {
            selectConfirm = false;
        }
        /// <summary>
        /// The bounding triangles are built before selectConfirm is raised, so they exist once the
        /// outline turns green.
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
