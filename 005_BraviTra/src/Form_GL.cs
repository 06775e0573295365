/*
 * Loads one mesh when the form is built, uploads it to GL buffers when the form loads, and redraws
 * it through draw_mesh whenever a handler invalidates the control. The mouse handlers share the
 * drag start point and button in fields, so MouseDown must run before MouseMove and MouseUp can
 * act. The tool mode decides whether a left drag turns the view, draws a slice outline or places
 * measurement markers. Leaving slice mode drops any pending preview cut. Every edit to the mesh
 * (remove, undo, redo) is followed, in this order, by registering the faces for picking again,
 * refreshing the vertex buffer and refilling the information panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK;

namespace BraviTra
{
    /// <summary>
    /// Shows the model at SoftWareInfo.DisplayModelPath: a left drag turns it, a right drag moves
    /// it, the wheel zooms. Its tools colour, slice, measure, describe and save the model.
    /// </summary>
    public partial class Form_GL : Form
    {
        /// <summary>
        /// Only one mode is active at a time; paint passes the Measure and Slice tests to
        /// draw_mesh, and Enter_Mode shows the panel that matches.
        /// </summary>
        enum ToolMode
        {
            View,
            Slice,
            Measure
        }

        /// <summary>
        /// This one instance is passed by ref to the reader, drawer, selection and writer, so every
        /// tool reads and edits the same mesh.
        /// </summary>
        ModelMesh mesh = new ModelMesh();
        Selection selection = new Selection();
        DrawGL drawGL = new DrawGL();
        /// <summary>
        /// Start of the current drag; a rotate or pan step moves it to the pointer, but a slice
        /// drag leaves it fixed so the outline stays anchored.
        /// </summary>
        Point mouseStart;
        /// <summary>
        /// None means no drag is under way, so MouseMove returns without changing the view.
        /// </summary>
        MouseButtons dragButton = MouseButtons.None;
        ToolMode toolMode = ToolMode.View;
        /// <summary>
        /// Set to 0 for rectangle and 1 otherwise, and passed unchanged to selection.select.
        /// </summary>
        int selectionMode;
        /// <summary>
        /// Holds a Measurement.MeasurementType as an int; it picks Show_Measure's label and what
        /// pick and delete_picking_flag measure.
        /// </summary>
        int measurementMode = (int)Measurement.MeasurementType.DISTANCE;
        /// <summary>
        /// When true, a left click in measure mode deletes a marker instead of adding one.
        /// </summary>
        bool deleteMarker;

        public Form_GL()
        {
            InitializeComponent();
            // Load_Model must come before Set_Text, which reads the mesh's texture flag and its
            // file and size data.
            Load_Model();
            Set_Text();
        }

        private void Load_Model()
        {
            // ModelInfo is set before reading, so the information panel and the save dialog have a
            // file even when loading fails; a missing file leaves those labels blank.
            mesh.ModelInfo = new FileInfo(SoftWareInfo.DisplayModelPath);
            ModelReader reader = new ModelReader();
            // Only a successful load centres, converts and sizes the mesh; GetSize is given
            // mesh.scale as it stands after dataConvert.
            if (reader.Load_Model(SoftWareInfo.DisplayModelPath, ref mesh))
            {
                mesh.bbox.getCenter();
                mesh.dataConvert();
                mesh.bbox.GetSize(mesh.scale);
            }
        }

        private void Set_Text()
        {
            toolTip.SetToolTip(btn_slice, StringTable.tooltip_slice);
            toolTip.SetToolTip(btn_invert, StringTable.tooltip_invert);
            toolTip.SetToolTip(btn_remove, StringTable.tooltip_remove);
            toolTip.SetToolTip(btn_measure, StringTable.tooltip_measure);
            toolTip.SetToolTip(btn_MeasureLength, StringTable.tooltip_MeasureLength);
            toolTip.SetToolTip(btn_MeasurePerimeter, StringTable.tootip_MeasurePerimeter);
            toolTip.SetToolTip(btn_MarkerAdd, StringTable.tooltip_MeasureMakerAdd);
            toolTip.SetToolTip(btn_MarkerDelete, StringTable.tooltip_MeasureMakerDelete);
            toolTip.SetToolTip(btn_MarkerRemove, StringTable.tooltip_MeasureMakerRemove);
            lb_SliceTitle.Text = StringTable.lb_SliceTitle;
            lb_selectMode.Text = StringTable.lb_selectMode;
            cb_dontShow.Text = StringTable.lb_DontShowHint;
            btn_warningOk.Text = StringTable.btn_ok;
            btn_save.Text = StringTable.btn_save;
            lb_texture.Text = mesh.TextureUsing ? StringTable.lb_with_texture : StringTable.lb_with_vertex_color;
            // The information panel is filled here at start and filled again after each edit.
            Fill_Information();
        }

        private void Form_GL_Load(object sender, EventArgs e)
        {
            // The context is made current before any GL call, and every handler that touches
            // drawGL repeats this.
            glControl.MakeCurrent();
            drawGL.initialize(glControl.Width, glControl.Height);
            // For an empty mesh no buffers are bound and no faces are registered for picking.
            if (mesh.elementLenth != 0)
            {
                drawGL.vbo_bindBuffer(ref mesh);
                drawGL.picking.set_faceVSet(ref mesh);
            }
        }

        private void glControl_Paint(object sender, PaintEventArgs e)
        {
            glControl.MakeCurrent();
            // The last flag tells the drawer a right drag is in progress; it stays true until
            // MouseUp clears dragButton.
            drawGL.draw_mesh(ref mesh, ref selection, toolMode == ToolMode.Measure, toolMode == ToolMode.Slice, dragButton == MouseButtons.Right);
            glControl.SwapBuffers();
        }

        private void glControl_Resize(object sender, EventArgs e)
        {
            // A zero height is skipped, so initialize never receives one.
            if (glControl.Height == 0)
            {
                return;
            }
            glControl.MakeCurrent();
            drawGL.initialize(glControl.Width, glControl.Height);
            glControl.Invalidate();
        }

        private void glControl_MouseDown(object sender, MouseEventArgs e)
        {
            mouseStart = e.Location;
            dragButton = e.Button;
            // A left press in measure mode places or deletes a marker at once, with no drag
            // needed.
            if (e.Button == MouseButtons.Left && toolMode == ToolMode.Measure)
            {
                Measure_Point(e.Location);
            }
        }

        /// <summary>
        /// The left button turns the model in view mode and draws the slice outline in slice mode;
        /// the right button moves the model in view mode and turns it in the tool modes.
        /// </summary>
        private void glControl_MouseMove(object sender, MouseEventArgs e)
        {
            glControl.MakeCurrent();
            if (dragButton == MouseButtons.Left && toolMode == ToolMode.Slice)
            {
                // The selection spans from the fixed start to the current pointer on every move,
                // so the outline follows the whole drag.
                selection.select(mouseStart.X, mouseStart.Y, e.X, e.Y, selectionMode, ref mesh, ref drawGL);
                glControl.Invalidate();
                return;
            }
            // Rotation happens for a left drag in view mode or a right drag in slice or measure
            // mode.
            if ((dragButton == MouseButtons.Left && toolMode == ToolMode.View) || (dragButton == MouseButtons.Right && toolMode != ToolMode.View))
            {
                drawGL.Control.global_rotate(glControl.Width, glControl.Height, mouseStart.X, mouseStart.Y, e.X, e.Y);
            }
            else if (dragButton == MouseButtons.Right)
            {
                // Only a right drag in view mode reaches here, and it pans using the camera.
                drawGL.Control.global_trans(glControl.Width, glControl.Height, mouseStart.X, mouseStart.Y, e.X, e.Y, drawGL.Cam);
            }
            else
            {
                return;
            }
            // Moving the start to the pointer makes the next step rotate or pan by the new motion
            // only.
            mouseStart = e.Location;
            glControl.Invalidate();
        }

        private void glControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A click with no movement selects nothing; mouseStart still holds the press point
            // here because the slice branch never moves it.
            if (dragButton == MouseButtons.Left && toolMode == ToolMode.Slice && e.Location != mouseStart)
            {
                Select_Area(mouseStart, e.Location);
            }
            dragButton = MouseButtons.None;
            glControl.Invalidate();
        }

        private void glControl_MouseWheel(object sender, MouseEventArgs e)
        {
            glControl.MakeCurrent();
            // WheelEvent Delta is a multiple of 120 per notch, so one notch forward passes -0.1
            // and one notch back passes 0.1.
            drawGL.Cam.zooming(-e.Delta / 1200f);
            glControl.Invalidate();
        }

        private void btn_view_reset_Click(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            drawGL.Control.reset_trans();
            glControl.Invalidate();
        }

        private void btn_back_Click(object sender, EventArgs e)
        {
            // Hide keeps this form and its mesh alive while the other form opens.
            FormSwitch.open = 1;
            FormSwitch.openform();
            Hide();
        }

        private void btn_color_Click(object sender, EventArgs e)
        {
            drawGL.ColorMode = !drawGL.ColorMode;
            glControl.Invalidate();
        }

        private void Enter_Mode(ToolMode mode)
        {
            // Only a change from slice to another mode drops the preview; choosing slice again
            // keeps it.
            if (toolMode == ToolMode.Slice && mode != ToolMode.Slice)
            {
                Leave_Slice();
            }
            toolMode = mode;
            panel_slice.Visible = mode == ToolMode.Slice;
            panel_measure.Visible = mode == ToolMode.Measure;
            // Any earlier warning is hidden first, so it does not linger into a mode that has
            // none.
            panel_warning.Visible = false;
            if (mode == ToolMode.Slice && SoftWareInfo.EnableSliceWarning)
            {
                Show_Warning(StringTable.lb_SliceWarning);
            }
            else if (mode == ToolMode.Measure && SoftWareInfo.EnableMeasureWarning)
            {
                Show_Warning(StringTable.lb_MeasureWarning);
            }
            glControl.Invalidate();
        }

        private void Show_Warning(string text)
        {
            lb_warning.Text = text;
            // The box is cleared each time, so an earlier tick never carries over to the other
            // mode's warning.
            cb_dontShow.Checked = false;
            panel_warning.BringToFront();
            panel_warning.Visible = true;
        }

        private void btn_warningOk_Click(object sender, EventArgs e)
        {
            // The tick applies to whichever tool is active when OK is pressed; in view mode
            // nothing is stored.
            if (cb_dontShow.Checked && toolMode == ToolMode.Slice)
            {
                SoftWareInfo.Edit_SliceWarning(false);
            }
            else if (cb_dontShow.Checked && toolMode == ToolMode.Measure)
            {
                SoftWareInfo.Edit_MeasureWarning(false);
            }
            panel_warning.Visible = false;
        }

        private void btn_slice_Click(object sender, EventArgs e)
        {
            // The button toggles: slice goes back to view, and view or measure goes to slice.
            Enter_Mode(toolMode == ToolMode.Slice ? ToolMode.View : ToolMode.Slice);
        }

        private void rb_rectangle_CheckedChanged(object sender, EventArgs e)
        {
            selectionMode = rb_rectangle.Checked ? 0 : 1;
        }

        /// <summary>
        /// Selects what lies inside the dragged rectangle, or on one side of the drawn line, and
        /// shows the model without it.
        /// </summary>
        private void Select_Area(Point start, Point end)
        {
            glControl.MakeCurrent();
            // The drag is selected first, then confirmed in the drawer, and only then previewed.
            selection.select(start.X, start.Y, end.X, end.Y, selectionMode, ref mesh, ref drawGL);
            drawGL.select_Confirm(ref mesh, ref selection);
            Preview_Cut();
        }

        private void Preview_Cut()
        {
            // The selection is processed and passed to pre_remove_selected_indices, and the buffer
            // is refreshed so the preview appears.
            selection.select_Process(ref mesh);
            mesh.pre_remove_selected_indices(ref selection);
            drawGL.vbo_updateBuffer(ref mesh);
            glControl.Invalidate();
        }

        private void btn_invert_Click(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            // Reversing the bound surfaces and previewing again shows the other part of the model.
            selection.select_BoundSurfaces_Reverse();
            Preview_Cut();
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            // After removal the faces are registered again for picking, because the face set has
            // changed.
            mesh.remove_selected_indices(ref selection, true);
            selection.deselect(ref drawGL);
            drawGL.picking.set_faceVSet(ref mesh);
            drawGL.vbo_updateBuffer(ref mesh);
            Fill_Information();
            glControl.Invalidate();
        }

        private void btn_undo_Click(object sender, EventArgs e)
        {
            // undo_Process and redo_Process return whether anything changed; Step does nothing
            // when they return false.
            Step(mesh.undo_Process());
        }

        private void btn_redo_Click(object sender, EventArgs e)
        {
            Step(mesh.redo_Process());
        }

        private void Step(bool changed)
        {
            if (!changed)
            {
                return;
            }
            glControl.MakeCurrent();
            drawGL.picking.set_faceVSet(ref mesh);
            drawGL.vbo_updateBuffer(ref mesh);
            Fill_Information();
            glControl.Invalidate();
        }

        private void btn_quitSlice_Click(object sender, EventArgs e)
        {
            Enter_Mode(ToolMode.View);
        }

        private void Leave_Slice()
        {
            glControl.MakeCurrent();
            // Clearing isPreCut, deselecting and refreshing the buffer draw the whole model again.
            mesh.isPreCut = false;
            selection.deselect(ref drawGL);
            drawGL.vbo_updateBuffer(ref mesh);
        }

        private void btn_measure_Click(object sender, EventArgs e)
        {
            Enter_Mode(toolMode == ToolMode.Measure ? ToolMode.View : ToolMode.Measure);
        }

        private void btn_MeasureLength_Click(object sender, EventArgs e)
        {
            Measure_With((int)Measurement.MeasurementType.DISTANCE);
        }

        private void btn_MeasurePerimeter_Click(object sender, EventArgs e)
        {
            Measure_With((int)Measurement.MeasurementType.DIAMETER);
        }

        private void Measure_With(int mode)
        {
            // A new measurement type clears the picks with unpick(3), goes back to adding markers
            // and shows the label name alone.
            drawGL.unpick(3);
            measurementMode = mode;
            deleteMarker = false;
            // Passing -1 shows the name only, because Show_Measure treats any negative value as
            // "no value".
            Show_Measure(-1);
            glControl.Invalidate();
        }

        private void btn_MarkerAdd_Click(object sender, EventArgs e)
        {
            deleteMarker = false;
        }

        private void btn_MarkerDelete_Click(object sender, EventArgs e)
        {
            deleteMarker = true;
        }

        private void btn_MarkerRemove_Click(object sender, EventArgs e)
        {
            drawGL.unpick(3);
            Show_Measure(-1);
            glControl.Invalidate();
        }

        /// <summary>
        /// Adds a marker where the pointer hits the model, or deletes the marker under it.
        /// </summary>
        private void Measure_Point(Point point)
        {
            glControl.MakeCurrent();
            // The click point is stored before either branch runs.
            drawGL.picking.pickingPoint = new Vector2(point.X, point.Y);
            if (deleteMarker)
            {
                drawGL.set_picking_ray(ref mesh);
                // The label changes only when check_picking_flag finds a marker on the ray.
                if (drawGL.check_picking_flag())
                {
                    Show_Measure(drawGL.delete_picking_flag(ref mesh, measurementMode));
                }
            }
            else
            {
                drawGL.pick_Confirm(ref mesh);
                // A negative result from pick shows the name only.
                Show_Measure(drawGL.pick(point.X, point.Y, ref mesh, measurementMode));
            }
            glControl.Invalidate();
        }

        /// <summary>
        /// Shows a measured value in the model's own units: the view's scale is taken off, and a
        /// scan, kept in metres, is shown in millimetres as ModelWriter writes it.
        /// </summary>
        private void Show_Measure(double value)
        {
            string name = measurementMode == (int)Measurement.MeasurementType.DIAMETER ? StringTable.lb_MeasurePerimeter : StringTable.lb_MeasureLength;
            // For example, value 2.5 with scale 50 and ImportModelMode false gives 2.5 / 50 * 1000
            // = "50.00"; in import mode it gives "0.05".
            double units = value / mesh.scale * (SoftWareInfo.ImportModelMode ? 1 : 1000);
            lb_measureValue.Text = value < 0 ? name : name + " : " + units.ToString("0.00");
        }

        private void btn_info_Click(object sender, EventArgs e)
        {
            panel_info.Visible = !panel_info.Visible;
        }

        private void Fill_Information()
        {
            lb_information.Text = StringTable.lb_information;
            lb_createTime.Text = StringTable.lb_createTime + " : " + (mesh.ModelInfo.Exists ? mesh.ModelInfo.CreationTime.ToString("yyyy/MM/dd HH:mm") : "");
            // ElapsedTime is in seconds; for example, 3725 is shown as 01:02:05.
            lb_elapsedTime.Text = StringTable.lb_elapsedTime + " : " + TimeSpan.FromSeconds(SoftWareInfo.ElapsedTime).ToString(@"hh\:mm\:ss");
            // Three indices make one face, so 300 indices show 100 faces.
            lb_faces.Text = StringTable.lb_faces + " : " + mesh.indices.Count / 3;
            lb_vertices.Text = StringTable.lb_vertices + " : " + mesh.vertices.Count;
            // The length label shows the box's depth.
            lb_length.Text = StringTable.lb_length + " : " + mesh.bbox.depth.ToString("0.00");
            lb_width.Text = StringTable.lb_width + " : " + mesh.bbox.width.ToString("0.00");
            lb_height.Text = StringTable.lb_height + " : " + mesh.bbox.height.ToString("0.00");
            // Integer division rounds down, so a file of 1500 bytes shows "1 KB".
            lb_fileSize.Text = StringTable.lb_fileSize + " : " + (mesh.ModelInfo.Exists ? mesh.ModelInfo.Length / 1024 + " KB" : "");
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = StringTable.lb_export_format;
                // The filter order gives FilterIndex 1 to 4, which Save_Model passes on as the
                // format mode.
                saveFileDialog.Filter = "OBJ (*.obj)|*.obj|STL (*.stl)|*.stl|PLY (*.ply)|*.ply|FBX (*.fbx)|*.fbx";
                // The default name is the loaded file's name without its extension.
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(mesh.ModelInfo.Name);
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only OK saves; cancelling writes nothing, and the using block disposes the
                    // dialog.
                    Save_Model(saveFileDialog.FileName, saveFileDialog.FilterIndex);
                }
            }
        }

        /// <summary>
        /// Mode 1 writes OBJ, 2 STL, 3 PLY and 4 FBX, as the filter lists them.
        /// </summary>
        private void Save_Model(string path, int mode)
        {
            ModelWriter writer = new ModelWriter();
            // The writer gets the current mesh, so removals confirmed in slice mode are included.
            writer.Create_Model(path, mesh, mode);
        }
    }
}
