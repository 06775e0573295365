/*
 * Opens a generated model in a shown Form_GL and drives it through its private handlers and action
 * methods, called by reflection, reading its controls and fields back. Open writes the model,
 * points DisplayModelPath at it and builds the form, so each test starts with that model loaded;
 * the single form is kept in a field for Dispose. The constructor sets the static SoftWareInfo
 * switches, and Dispose clears ImportModelMode again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using Xunit;

namespace BraviTra.Tests
{
    /// <summary>
    /// The model viewer's jobs, through Form_GL's own handlers on a shown window.
    /// </summary>
    public class ModelViewerTests : IDisposable
    {
        /// <summary>
        /// Public and non-public instance members, so private handlers and fields are found by
        /// name.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bravitra-viewer-" + Guid.NewGuid().ToString("N"));
        private Form_GL form;

        public ModelViewerTests()
        {
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Model"));
            // Called with "en-US" before any form exists; the label checks build their expected
            // text from StringTable's fields.
            StringTable.GetString("en-US");
            SoftWareInfo.ImportModelMode = true;
            SoftWareInfo.EnableSliceWarning = false;
            SoftWareInfo.EnableMeasureWarning = false;
        }

        public void Dispose()
        {
            form?.Dispose();
            Directory.Delete(folder, true);
            SoftWareInfo.ImportModelMode = false;
        }

        private void Open(string name, string obj)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, obj);
            // The path is set before the form is constructed; the tests take the form's mesh to be
            // this file.
            SoftWareInfo.DisplayModelPath = path;
            form = new Form_GL();
            form.Show();
            // DoEvents lets the messages queued by Show run before the test reads the view or the
            // fields.
            Application.DoEvents();
        }

        private object Call(string method, params object[] args)
        {
            // GetMethod matches by name alone, and Invoke throws unless the arguments fit the
            // method's parameters.
            return typeof(Form_GL).GetMethod(method, Members).Invoke(form, args);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Form_GL).GetField(name, Members).GetValue(form);
        }

        private void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        [Fact]
        public void Slice_RemovesTheSelectionWithACapAndUndoesAndRedoes()
        {
            Open("sphere.obj", ModelFilesTests.SphereObj());
            Control view = Field<Control>("glControl");
            ModelMesh mesh = Field<ModelMesh>("mesh");
            int whole = mesh.indices.Count;

            Click("btn_slice_Click");
            // A line down the view 13 pixels right of the middle, drawn by a drag across it: the
            // vertical plane through it and the eye at (0, -10, 0), on which x / (y + 10) is
            // 13 / (height / 2) * tan(angle / 2). Inverted, what lies left of it is removed.
            Field<RadioButton>("rb_line").Checked = true;
            Call("Select_Area", new System.Drawing.Point(view.Width / 2 + 13, view.Height / 2), new System.Drawing.Point(view.Width / 2 + 113, view.Height / 2));
            // isPreCut is set as soon as an area is selected, before anything is removed.
            Assert.True(mesh.isPreCut);
            Click("btn_invert_Click");
            Click("btn_remove_Click");

            int cut = mesh.indices.Count;
            // view.Height / 2 is an integer division, so for an odd height the half is rounded
            // down.
            double plane = 13.0 / (view.Height / 2) * Math.Tan(Field<DrawGL>("drawGL").Cam.angle / 2);
            Func<int, double> side = i => mesh.verticesData[(int)mesh.indices[i] * 3] / (mesh.verticesData[(int)mesh.indices[i] * 3 + 1] + 10);
            Assert.InRange(cut, 3, whole - 3);
            // Kept vertices must lie on the right of the plane or on it, and at least one face
            // must lie exactly on it as the cap.
            Assert.All(Enumerable.Range(0, cut), i => Assert.True(side(i) > plane - 1e-6, "left of the cut"));
            Assert.Contains(Enumerable.Range(0, cut / 3), f => Enumerable.Range(0, 3).All(k => Math.Abs(side(f * 3 + k) - plane) < 1e-6));

            Click("btn_undo_Click");
            Assert.Equal(whole, mesh.indices.Count);
            Click("btn_redo_Click");
            Assert.Equal(cut, mesh.indices.Count);
            Click("btn_quitSlice_Click");
            // Leaving slice mode clears isPreCut.
            Assert.False(mesh.isPreCut);
        }

        [Fact]
        public void Measure_LengthAndPerimeterInTheModelsUnits()
        {
            Open("cube.obj", ModelFilesTests.CubeObj(-1));
            Control view = Field<Control>("glControl");
            Label value = Field<Label>("lb_measureValue");
            Click("btn_measure_Click");

            // Two points 200 pixels apart on the cube's front face, which is 7.5 of the view's
            // 10 units away from the eye: 2 * 100 / 356 * 10 * tan(15°) * 0.75 / 2.5 = 0.4516.
            Call("Measure_Point", new System.Drawing.Point(view.Width / 2 - 100, view.Height / 2));
            Call("Measure_Point", new System.Drawing.Point(view.Width / 2 + 100, view.Height / 2));
            // The label shows two decimals, so 0.4516 appears as 0.45.
            Assert.Equal(StringTable.lb_MeasureLength + " : 0.45", value.Text);

            Click("btn_MarkerDelete_Click");
            Call("Measure_Point", new System.Drawing.Point(view.Width / 2 + 100, view.Height / 2));
            // After MarkerDelete the next point starts over, and only one marker is held.
            Assert.Single(Field<DrawGL>("drawGL").picking.pickingVCList);
            // Removing the markers, by their button or by another measure, redraws the view.
            int paints = 0;
            view.Paint += (sender, e) => paints++;
            Func<string, bool> repaints = handler =>
            {
                // Pending paints are flushed before the count is reset, so only a repaint caused
                // by the handler counts.
                Application.DoEvents();
                paints = 0;
                Click(handler);
                // A second DoEvents lets the invalidated view paint before the count is read.
                Application.DoEvents();
                return paints > 0;
            };
            Assert.True(repaints("btn_MarkerRemove_Click"));
            Assert.Empty(Field<DrawGL>("drawGL").picking.pickingVCList);

            // The perimeter through three points at mid-height on three sides is the square around
            // the cube, 4 * 2 in its own units.
            Assert.True(repaints("btn_MeasurePerimeter_Click"));
            DrawGL drawGL = Field<DrawGL>("drawGL");
            ModelMesh mesh = Field<ModelMesh>("mesh");
            int perimeter = (int)Measurement.MeasurementType.DIAMETER;
            double measured = 0;
            // The rays come from -x, -y and +x at z = 0 and hit the cube's sides, which lie at
            // ±2.5 once loaded.
            foreach (var ray in new[] { new[] { new Vector3d(-10, 0.5, 0), new Vector3d(-9, 0.5, 0) },
                                        new[] { new Vector3d(0.3, -10, 0), new Vector3d(0.3, -9, 0) },
                                        new[] { new Vector3d(10, -0.4, 0), new Vector3d(9, -0.4, 0) } })
            {
                drawGL.picking.pickingRay = ray.ToList();
                // Only the result of the third pick is kept, the one made once all three points
                // are in.
                measured = drawGL.pick(0, 0, ref mesh, perimeter);
            }
            Call("Show_Measure", measured);
            Assert.Equal(StringTable.lb_MeasurePerimeter + " : 8.00", value.Text);
            // A click beside the model measures the same three points again.
            drawGL.picking.pickingRay = new[] { new Vector3d(-10, 5, 0), new Vector3d(-9, 5, 0) }.ToList();
            // y = 5 lies outside the cube's ±2.5.
            Assert.Equal(measured, drawGL.pick(0, 0, ref mesh, perimeter), 6);
        }

        [Fact]
        public void Save_WritesEachFormatThatReadsBack()
        {
            Open("cube.obj", ModelFilesTests.CubeObj(0));
            int mode = 1;
            // mode counts 1 to 4 alongside the extensions, so each format is saved under its own
            // mode.
            foreach (string extension in new[] { ".obj", ".stl", ".ply", ".fbx" })
            {
                string path = Path.Combine(folder, "saved" + extension);
                Call("Save_Model", path, mode++);

                // An FBX goes into a folder named after it.
                string written = extension == ".fbx" ? Path.Combine(folder, "saved", "saved.fbx") : path;
                // Each saved file is read back through the same loading as in ModelFilesTests and
                // must give the 12 faces and the extent of 2 of cube.obj.
                ModelMesh back = ModelFilesTests.Load(written);
                Assert.Equal(12, back.faces.Count);
                Assert.Equal(2f, back.bbox.MaxD / (float)back.scale, 3);
            }
        }

        [Fact]
        public void Information_DescribesTheLoadedModel()
        {
            // Set before Open builds the form; 75 seconds shows as 00:01:15.
            SoftWareInfo.ElapsedTime = 75;
            Open("cube.obj", ModelFilesTests.CubeObj(0));

            Assert.Equal(StringTable.lb_faces + " : 12", Field<Label>("lb_faces").Text);
            Assert.Equal(StringTable.lb_vertices + " : 8", Field<Label>("lb_vertices").Text);
            Assert.Equal(StringTable.lb_height + " : 200.00", Field<Label>("lb_height").Text);
            Assert.Equal(StringTable.lb_elapsedTime + " : 00:01:15", Field<Label>("lb_elapsedTime").Text);
            // CubeObj gives vertex colours and no texture, so the texture label names vertex
            // colour.
            Assert.Equal(StringTable.lb_with_vertex_color, Field<Label>("lb_texture").Text);
        }
    }
}
